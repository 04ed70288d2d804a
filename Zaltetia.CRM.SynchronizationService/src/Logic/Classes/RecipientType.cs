/*
 * Marks a recipient's entity type; [Flags] with power-of-two values lets types combine, e.g.
 * Account|Contact = 3, while Unknown (0) means none.
 */
using System;
using System.Runtime.Serialization;


namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [Flags]
    [DataContract(Namespace = "http://apiservice.example")]
    public enum RecipientType
    {
        [EnumMember]
        Unknown = 0,
        /// <summary>
        /// Classifies a bounce as hard, soft or unknown; each BounceInfo carries one of these.
        /// </summary>
        [EnumMember]
        Account = 1,
        [EnumMember]
        Contact = 2,
        [EnumMember]
        Lead = 4

    }
}
