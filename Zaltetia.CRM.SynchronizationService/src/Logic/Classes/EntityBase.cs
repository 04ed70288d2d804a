/*
 * Serializable base for entities, carrying the entity name and id that each derived record
 * inherits.
 */
using System;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class EntityBase
    {
        [DataMember]
        public String EntityName { get; set; }
        [DataMember]
        public Guid Id { get; set; }
    }
}
