/*
 * A serializable record of a format type string and a creation date of the TDatetime type from
 * Com.Zaltetia.Xpro.Api. FetchData carries one of these in its reportResult field.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    using Com.Zaltetia.Xpro.Api;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="DownloadableResultData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class DownloadableResultData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string formatType;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime creationDate;
    }
}
