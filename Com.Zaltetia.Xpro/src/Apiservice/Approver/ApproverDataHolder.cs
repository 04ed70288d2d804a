/*
 * Reply to an approver update, with the resulting record in value and any error details in
 * excDesc.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ApproverDataHolder", "http://approver.apiservice.xpro.zaltetia.com")]
    public class ApproverDataHolder {
        
        public ApproverData value;
        
        public ExceptionDesc excDesc;
    }
}
