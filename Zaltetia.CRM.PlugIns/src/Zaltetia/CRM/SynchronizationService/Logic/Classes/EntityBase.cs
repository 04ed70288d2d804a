/*
 * Base for the data contract classes, giving each an entity logical name and a record id.
 */
using System;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class EntityBase {
        [DataMember]
        public string EntityName {
            get;
            set;
        }

        [DataMember]
        public Guid Id {
            get;
            set;
        }
    }
}
