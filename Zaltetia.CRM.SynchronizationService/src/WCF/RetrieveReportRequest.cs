/*
 * Handles a report request by opening an adapter over the request's Configuration and passing
 * ListId, ReportLocale and ReportTimezone to its RetrieveReport. The returned text goes back in a
 * RetrieveReportResponse. Any failure is logged when a log provider is set, then rethrown as a
 * SOAP fault that carries only the exception message.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class RetrieveReportRequest : ZaltetiaRequest
    {
        [DataMember]
        public int ListId { get; set; }

        [DataMember]
        public string ReportLocale { get; set; }

        [DataMember]
        public string ReportTimezone { get; set; }

        public override ZaltetiaResponse Exceute()
        {
            RetrieveReportResponse response = new RetrieveReportResponse();
            try
            {
                using (IZaltetiaAdapter adapter = new ZaltetiaAdapter(Configuration, true))
                {
                    if (LogProvider != null)
                    {
                        // Assigned only when non-null, so the adapter's own provider is left
                        // untouched otherwise.
                        adapter.LogProvider = LogProvider;
                    }

                    response.ReportData = adapter.RetrieveReport(ListId, ReportLocale, ReportTimezone);
                }
            }
            catch (Exception exc)
            {
                if (LogProvider != null)
                {
                    LogProvider.Error("Error retrieving report", exc);
                }

                throw new FaultException<VallaVoFault>(new VallaVoFault(), exc.Message);
            }

            // Reached only when no exception was raised, because the catch block always throws.
            response.Success = true;

            return response;
        }
    }
}
