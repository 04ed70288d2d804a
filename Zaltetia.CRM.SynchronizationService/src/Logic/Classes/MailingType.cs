/*
 * Data-contract enum for a mailing's format, plain text (1) or HTML (2).
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = "http://apiservice.example")]
    public enum MailingType
    {
        [EnumMember]
        Text = 1,
        [EnumMember]
        HTML = 2
    }
}
