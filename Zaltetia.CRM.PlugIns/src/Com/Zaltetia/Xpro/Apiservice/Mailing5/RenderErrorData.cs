/*
 * Locates one rendering error by mail part and by begin and end line and column. It also carries a
 * type code and TString message arguments; BuildResult and ParseResult carry it.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("RenderErrorData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class RenderErrorData
    {
        [ComVisible(true)]
        public int errorType;
        [ComVisible(true)]
        public int mailPart;
        [ComVisible(true)]
        public int beginLine;
        [ComVisible(true)]
        public int endLine;
        [ComVisible(true)]
        public int beginColumn;
        [ComVisible(true)]
        public int endColumn;
        [ComVisible(true)]
        public TString[] msgArgs;
    }
}
