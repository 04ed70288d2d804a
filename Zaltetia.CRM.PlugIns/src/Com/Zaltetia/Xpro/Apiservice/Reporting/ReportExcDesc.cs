/*
 * Reporting counterpart of the approver ExceptionDesc: an integer type and a message string, with
 * no source field. FetchData holds one as reportExcDesc.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ReportExcDesc", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ReportExcDesc {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int type;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string msg;
    }
}
