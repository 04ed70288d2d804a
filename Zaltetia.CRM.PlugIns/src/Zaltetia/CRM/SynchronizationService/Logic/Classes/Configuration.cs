/*
 * Carries the synchronization settings of one organization as a data contract. It holds license
 * data, the last sync time, the field mappings, the recipient service endpoint and a queue id. It
 * also holds credentials for the remote server and for a proxy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;



namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class Configuration : EntityBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime LastSyncronisation { get; set; }

        [DataMember]
        public DateTime LicenseEndDate { get; set; }

        [DataMember]
        public string TechOrgName { get; set; }

        [DataMember]
        public string LicenseSignature { get; set; }

        /// <summary>
        /// The update plug-in walks every entry here when it builds a recipient, so this list must
        /// not be null when it runs.
        /// </summary>
        [DataMember]
        public List<FieldMapping> Attributes { get; set; }

        [DataMember]
        public string RecipientServiceEndpointAddress { get; set; }

        [DataMember]
        public Guid QueueId { get; set; }

        [DataMember]
        public string ZaltetiaServerUrl { get; set; }

        [DataMember]
        public string ZaltetiaUser { get; set; }

        [DataMember]
        public string ZaltetiaPassword { get; set; }

        [DataMember]
        public string ProxyServerUrl { get; set; }

        [DataMember]
        public string ProxyDomain { get; set; }

        [DataMember]
        public string ProxyUser { get; set; }

        [DataMember]
        public string ProxyPassword { get; set; }
    }
}
