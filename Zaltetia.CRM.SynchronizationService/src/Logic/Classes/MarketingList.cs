/*
 * Data contract for a marketing list with its name and recipient type.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class MarketingList : EntityBase {
        [DataMember]
        public string Name { get; set;}
        [DataMember]
        public RecipientType RecipientType { get; set; }
    }
}
