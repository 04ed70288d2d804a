/*
 * Carries one schedule date as a TDatetime from the Api namespace.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("ScheduleDateHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ScheduleDateHolder
    {
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime scheduleDate;
    }
}
