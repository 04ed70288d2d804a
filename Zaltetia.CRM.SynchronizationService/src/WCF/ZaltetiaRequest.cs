/*
 * Abstract base for service requests: each subclass implements Exceute, using the serialized
 * Configuration, and returns a response.
 */
using System;using Zaltetia.CRM.SynchronizationService.Logic.Classes;using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    [KnownType(typeof (SynchronizeRecipientsRequest))]
    [KnownType(typeof (DeleteMarketingListRequest))]
    [KnownType(typeof (RetrieveReportRequest))]
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public abstract class ZaltetiaRequest
    {
        public abstract ZaltetiaResponse Exceute();

        [DataMember]
        public Configuration Configuration { get; set; }
        /// <summary>
        /// Not a data member, so it is not serialized; set it on the service side before calling
        /// Exceute.
        /// </summary>
        public ILogProvider LogProvider { get; set; }
    }
}
