/*
 * Error details carried in ApproverDataHolder: two numeric codes, type and source, plus a message
 * string.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://approver.apiservice.xpro.zaltetia.com")]
    public class ExceptionDesc {
        
        public int type;
        
        public int source;
        
        public string msg;
    }
}
