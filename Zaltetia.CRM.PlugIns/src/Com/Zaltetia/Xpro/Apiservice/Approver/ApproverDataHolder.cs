/*
 * Pairs one ApproverData value with one ExceptionDesc in a single serializable object, so one
 * result can carry data and an error description together.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ApproverDataHolder", TypeNamespace="http://approver.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ApproverDataHolder {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Approver.ApproverData value;
        /// <summary>
        /// Nothing here links this field to value or requires that only one of the two is set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Approver.ExceptionDesc excDesc;
    }
}
