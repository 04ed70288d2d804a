/*
 * A plain SOAP-serializable record with no logic, holding an integer id, a name, an email, a
 * comment and an array of list ids. The SoapType attribute fixes the XML type name and namespace
 * used when it is written or read.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ApproverData", TypeNamespace="http://approver.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ApproverData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int id;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string name;
        /// <summary>
        /// Nothing here checks this array, so it may be null or empty.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int[] listIds;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string email;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string comment;
    }
}
