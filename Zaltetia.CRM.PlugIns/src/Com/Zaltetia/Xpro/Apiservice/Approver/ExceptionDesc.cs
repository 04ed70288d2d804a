/*
 * Describes an error in serializable form as two plain integers, type and source, plus a message
 * string. ApproverDataHolder carries one next to its value.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ExceptionDesc", TypeNamespace="http://approver.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ExceptionDesc {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int type;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int source;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string msg;
    }
}
