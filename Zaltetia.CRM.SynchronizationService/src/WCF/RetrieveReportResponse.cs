/*
 * Returns the report text from the adapter as ReportData, alongside the inherited response fields.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
  [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class RetrieveReportResponse : ZaltetiaResponse
    {
        [DataMember]
        public string ReportData { get; set; }
    }
}
