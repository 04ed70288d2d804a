/*
 * The outermost reporting record: a remoteRefId string plus a FetchData. That FetchData in turn
 * holds the error description and the downloadable result, so readers go from ticket to fetch data
 * to either part.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="TicketData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class TicketData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string remoteRefId;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Reporting.FetchData fetchData;
    }
}
