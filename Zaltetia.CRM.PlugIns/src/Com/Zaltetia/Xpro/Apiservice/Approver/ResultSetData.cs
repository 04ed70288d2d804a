/*
 * Groups an array of ApproverData records with an integer size and a remoteRefId string. Size is a
 * stored field, not computed from data, so callers should not assume it equals data.Length.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ResultSetData", TypeNamespace="http://approver.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ResultSetData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string remoteRefId;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int size;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Approver.ApproverData[] data;
    }
}
