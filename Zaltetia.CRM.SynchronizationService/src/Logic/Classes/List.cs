/*
 * Serializable list record that adds a list name and sender and answer addresses to the base
 * entity fields.
 */
using System;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class List : EntityBase
    {
        [DataMember]
        public String ListName { get; set; }
        [DataMember]
        public String SenderAddress { get; set; }
        [DataMember]
        public String AnswerAddress { get; set; }
    }
}
