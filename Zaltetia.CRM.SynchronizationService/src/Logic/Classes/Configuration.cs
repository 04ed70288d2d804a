using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// Every DataMember name travels on the wire under this namespace, so renaming a property or
    /// changing the namespace breaks clients built against the current contract.
    /// </summary>
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class Configuration : EntityBase
    {
        [DataMember]
        public string Name { get; set; }
        #region properties for synchronization

        /// <summary>
        /// LastSyncronisation, spelled this way, is the serialized member name; change it on both
        /// ends together or not at all.
        /// </summary>
        [DataMember]
        public DateTime LastSyncronisation
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime LicenseEndDate
        {
            get;
            set;
        }

        [DataMember]
        public string TechOrgName
        {
            get;
            set;
        }

        [DataMember]
        public string LicenseSignature
        {
            get;
            set;
        }

        /// <summary>
        /// Null, not an empty list, when the incoming message omits this member; check before
        /// iterating.
        /// </summary>
        [DataMember]
        public List<FieldMapping> Attributes
        {
            get;
            set;
        }

        [DataMember]
        public string RecipientServiceEndpointAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Guid.Empty when never set.
        /// </summary>
        [DataMember]
        public Guid QueueId
        {
            get;
            set;
        }

        #endregion

        #region properties for zaltetia connection
        /// <summary>
        /// Gets or sets the zaltetia server URL.
        /// </summary>
        /// <value>The zaltetia server URL.</value>
        [DataMember]
        public string ZaltetiaServerUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the zaltetia user.
        /// </summary>
        /// <value>The name of the zaltetia user.</value>
        [DataMember]
        public string ZaltetiaUser
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the zaltetia password.
        /// </summary>
        /// <value>The zaltetia password.</value>
        [DataMember]
        public string ZaltetiaPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the proxy server URL.
        /// </summary>
        /// <value>The proxy server URL.</value>
        [DataMember]
        public string ProxyServerUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the proxy domain.
        /// </summary>
        /// <value>The proxy domain.</value>
        [DataMember]
        public string ProxyDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the proxy user.
        /// </summary>
        /// <value>The name of the proxy user.</value>
        [DataMember]
        public string ProxyUser
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the proxy password.
        /// </summary>
        /// <value>The proxy password.</value>
        [DataMember]
        public string ProxyPassword
        {
            get;
            set;
        }
        #endregion
    }
}
