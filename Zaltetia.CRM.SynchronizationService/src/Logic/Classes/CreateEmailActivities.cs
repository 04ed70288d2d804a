/*
 * Data-contract enum with three options whose explicit values start at 121550000; EnumMember makes
 * each serialize by name.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = "http://apiservice.example")]
    public enum CreateEmailActivities
    {
        [EnumMember]
        Nothing = 121550000,
        [EnumMember]
        HeaderOnly = 121550001,
        [EnumMember]
        Complete = 121550002
    }

}
