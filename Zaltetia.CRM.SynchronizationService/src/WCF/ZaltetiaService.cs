/*
 * Exposes a WCF service whose single Execute operation takes a ZaltetiaRequest and returns a
 * ZaltetiaResponse, with failures reported as VallaVoFault. SynchronizeRecipientsRequest carries a
 * marketing list, its recipients, a list id and a campaign activity id; its Exceute override hands
 * them to a ZaltetiaAdapter built from the request's Configuration, copying the request's logger
 * first, and turns any exception into a logged fault.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Logic;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Microsoft.Crm.Services.Utility;
using Microsoft.Xrm.Sdk.Client;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    #region Contracts
    [ServiceContract(Namespace = "http://apiservice.example")]
    public interface IRecipientService
    {
        /// <summary>
        /// Failures reach the client as a typed VallaVoFault rather than an untyped service
        /// error.
        /// </summary>
        [OperationContract, FaultContract(typeof(VallaVoFault))]
        ZaltetiaResponse Execute(ZaltetiaRequest request);
    }

    [DataContract(Namespace = "http://apiservice.example")]
    public class SynchronizeRecipientsRequest : ZaltetiaRequest
    {
        [DataMember]
        public MarketingList MarketingList { get; set; }

        [DataMember]
        public System.Collections.Generic.IEnumerable<Recipient> Recipients { get; set; }

        [DataMember]
        public int ListId { get; set; }

        [DataMember]
        public Guid CampaignActivityId { get; set; }

        public override ZaltetiaResponse Exceute()
        {
            var response = new SynchronizeRecipientsResponse();
            try
            {
                // The using block disposes the adapter whether SynchronizeRecipients returns or
                // throws, before the catch below runs.
                using(IZaltetiaAdapter inxAdapter = new ZaltetiaAdapter(Configuration, true))
            {

                    // Only a non-null logger is copied, so a missing one never replaces whatever
                    // logger the adapter already has.
                    if(LogProvider != null)
                     inxAdapter.LogProvider = LogProvider;
                    inxAdapter.SynchronizeRecipients(ListId, CampaignActivityId, MarketingList, Recipients);
                }
            }
            catch (Exception e)
            {
                if (LogProvider != null) {
                    LogProvider.Error("Error synchronizing recipients", e);
                }
                // The fault detail is a default VallaVoFault; the caught exception's message
                // travels as the fault reason, not in Message or Details.
                throw new FaultException<VallaVoFault>(new VallaVoFault(), e.Message);
            }
            // Reached only when no exception occurred, since the catch always throws.
            response.Success = true;
            return response;
        }
    }

    [DataContract(Namespace = "http://apiservice.example")]
    public class VallaVoFault
    {
        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public String Details { get; set; }

        /// <summary>
        /// Chains to the two-argument constructor, so a default fault has a generic message and an
        /// empty Details.
        /// </summary>
        public VallaVoFault() : this("A server side error occured") { }

        public VallaVoFault(String message) : this(message, String.Empty) { }

        public VallaVoFault(String message, String details)
        {
            this.Message = message;
            this.Details = details;
        }

    }

    #endregion
}
