/*
 * Locates one render error by type and mail part codes and by begin and end line and column. The
 * TString arguments are kept for building its message.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("RenderErrorData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class RenderErrorData {
        
        public int errorType;
        
        public int mailPart;
        
        public int beginLine;
        
        public int endLine;
        
        public int beginColumn;
        
        public int endColumn;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString[] msgArgs;
    }
}
