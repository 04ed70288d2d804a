/*
 * Parse outcome with a remoteRefId, an integer resultType and an array of RenderErrorData, where
 * BuildResult holds only one.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ParseResult", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ParseResult {
        
        public string remoteRefId;
        
        public int resultType;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.RenderErrorData[] errors;
    }
}
