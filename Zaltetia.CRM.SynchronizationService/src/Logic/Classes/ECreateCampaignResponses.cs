/*
 * Data-contract enum choosing no responses, clicks only, or clicks and opens; GetClicksByList
 * takes it as its filter.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [DataContract(Namespace = "http://apiservice.example")]
    public enum ECreateCampaignResponses
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        ClicksOnly = 121550000,

        [EnumMember]
        ClickAndOpen = 121550001,
    }
}
