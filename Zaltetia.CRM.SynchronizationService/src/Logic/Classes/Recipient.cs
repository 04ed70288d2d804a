/*
 * Serializable recipient with an email, a recipient type and a map of string attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class Recipient : EntityBase
    {
        [DataMember]
        public String Email { get; set; }
        [DataMember]
        public RecipientType RecipientType { get; set; }
        [DataMember]
        public Dictionary<string, string> Attributes { get; set; }

        public Recipient()
        {
            // DataContractSerializer does not run constructors, so on deserialized instances this
            // map comes only from the data.
            Attributes = new Dictionary<string, string>();
        }
    }
}
