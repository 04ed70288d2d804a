/*
 * Declares three data contract enums, for mailing type, recipient type and field type, serialized
 * under the given namespace.
 */
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.xpro.example")]
    public enum MailingType
    {
        [System.Runtime.Serialization.EnumMember] Text=1,
        [System.Runtime.Serialization.EnumMember] HTML=2
    }
    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.xpro.example")]
    public enum RecipientType
    {
        /// <summary>
        /// not specified
        /// </summary>
        [System.Runtime.Serialization.EnumMember] Unknown = 0,
        /// <summary>
        /// contact
        /// </summary>
        [System.Runtime.Serialization.EnumMember] Contact = 2,
        /// <summary>
        /// lead
        /// </summary>
        [System.Runtime.Serialization.EnumMember] Lead = 4
    }

    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.xpro.example")]
    public enum FieldType
    {
        [System.Runtime.Serialization.EnumMember] Text=121550000,
        [System.Runtime.Serialization.EnumMember] OptionSet=121550001
    }
}
