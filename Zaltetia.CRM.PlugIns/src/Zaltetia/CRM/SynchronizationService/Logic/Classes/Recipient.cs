/*
 * Data contract sent for one contact or lead: its email, its recipient type, and mapped attribute
 * values keyed by remote field name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class Recipient : EntityBase {
        [DataMember]
        public string Email {
            get; 
            set;
        }

        [DataMember]
        public RecipientType RecipientType {
            get;
            set;
        }

        [DataMember]
        public Dictionary<string, string> Attributes {
            get;
            set;
        } 

        /// <summary>
        /// Attributes starts empty, so callers can add mapped values without a null check.
        /// </summary>
        public Recipient() : base() {
            Attributes = new Dictionary<string, string>();
        } 

    }


}
