/*
 * Base response with a Success flag; known types let the listed subclass responses be sent where
 * this type is declared.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    [KnownType(typeof (RetrieveReportResponse))]
    [KnownType(typeof (DeleteMarketingListResponse))]
    [KnownType(typeof (SynchronizeRecipientsResponse))]
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class ZaltetiaResponse
    {
        /// <summary>
        /// Stays false unless a request sets it.
        /// </summary>
        [DataMember]
        public bool Success { get; set; }
    }

    
}
