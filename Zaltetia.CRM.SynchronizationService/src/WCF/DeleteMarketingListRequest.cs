/*
 * Deletes a marketing list. It opens an adapter with the request's Configuration, passes on the
 * log provider if one is set, and calls DeleteFilter with the list id, campaign activity id and
 * marketing list. Any failure is logged and rethrown as a FaultException; otherwise Success is set
 * to true.
 */
using System;
using System.ServiceModel;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class DeleteMarketingListRequest : ZaltetiaRequest
    {
        [DataMember]
        public MarketingList MarketingList { get; set; }

        [DataMember]
        public Int32 ListId { get; set; }

        [DataMember]
        public Guid CampaignActivityId { get; set; }

        public override ZaltetiaResponse Exceute()
        {
            var deleteMarketingListResponse = new DeleteMarketingListResponse();
            try
            {
                // The using block sits inside the try, so errors raised while disposing the
                // adapter are also turned into faults.
                using (IZaltetiaAdapter adapter = new ZaltetiaAdapter(Configuration, true))
                {

                    if (LogProvider != null)
                    {
                        adapter.LogProvider = LogProvider;
                    }

                    adapter.DeleteFilter(ListId, CampaignActivityId, MarketingList);

                }
            }
            catch (Exception ex)
            {
                if (LogProvider != null)
                {
                    LogProvider.Error("Error deleting MarketingList", ex);
                }

                // Only the exception message reaches the client; the full exception goes to the
                // log.
                throw new FaultException<VallaVoFault>(new VallaVoFault(), ex.Message);
            }

            deleteMarketingListResponse.Success = true;

            return deleteMarketingListResponse;

        }
    }
}
