/*
 * Wraps a single TDatetime schedule date as its own SOAP type.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ScheduleDateHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ScheduleDateHolder {
        
        public Com.Zaltetia.Xpro.Api.TDatetime scheduleDate;
    }
}
