/*
 * Data-contract enum telling text fields from option-set fields, numbered from 121550000 like the
 * other option enums here.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.example")]
    public enum FieldType
    {
        [System.Runtime.Serialization.EnumMember]
        Text = 121550000,

        [System.Runtime.Serialization.EnumMember]
        OptionSet = 121550001,
    }
}
