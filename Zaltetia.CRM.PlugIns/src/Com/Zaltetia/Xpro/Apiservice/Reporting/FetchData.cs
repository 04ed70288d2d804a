/*
 * Bundles a ReportExcDesc and a DownloadableResultData in one serializable object. Both are plain
 * references with no rule tying them, so nothing here requires either one to be set.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="FetchData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class FetchData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Reporting.ReportExcDesc reportExcDesc;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Reporting.DownloadableResultData reportResult;
    }
}
