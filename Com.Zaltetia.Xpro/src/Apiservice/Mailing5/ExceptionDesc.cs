/*
 * Same shape as the approver ExceptionDesc but a separate type in the mailing namespace, so one
 * cannot be assigned to the other.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ExceptionDesc {
        
        public int type;
        
        public int source;
        
        public string msg;
    }
}
