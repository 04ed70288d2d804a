using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// Values start at 1, so a default of 0 matches no member.
    /// </summary>
    [DataContract(Namespace = "http://apiservice.example")]
    public enum MailingType
    {
        Text = 1,
        HTML = 2
    }
}
