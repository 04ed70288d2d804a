/*
 * Approver result handle, with a remoteRefId for follow-up calls, an int size and an array of
 * approver records.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://approver.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        public string remoteRefId;
        
        public int size;
        
        public ApproverData[] data;
    }
}
