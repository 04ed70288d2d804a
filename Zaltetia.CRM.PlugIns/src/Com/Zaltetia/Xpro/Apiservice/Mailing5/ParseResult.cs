/*
 * Parse outcome with a remote reference id, a result type code and an array of render errors.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("ParseResult", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ParseResult
    {
        [ComVisible(true)]
        public string remoteRefId;
        [ComVisible(true)]
        public int resultType;
        [ComVisible(true)]
        public RenderErrorData[] errors;
    }
}
