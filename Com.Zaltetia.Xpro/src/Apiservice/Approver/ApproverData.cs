/*
 * SOAP-encoded approver record. Each public field is serialized under its own name, so renaming a
 * field changes the wire format.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ApproverData", "http://approver.apiservice.xpro.zaltetia.com")]
    public class ApproverData {
        
        public int id;
        
        public string name;
        
        public int[] listIds;
        
        public string email;
        
        public string comment;
    }
}
