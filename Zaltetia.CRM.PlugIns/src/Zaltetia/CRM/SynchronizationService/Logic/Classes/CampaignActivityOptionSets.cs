/*
 * Declares two data contract enums serialized under the given namespace; most values lie in the
 * 1215500xx range, while ECreateCampaignResponses.None is 0.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.xpro.example")]
    public enum CreateEmailActivities 
    {
        [System.Runtime.Serialization.EnumMember] HeaderOnly = 121550001,
        [System.Runtime.Serialization.EnumMember] Complete = 121550002,
        /// <summary>
        /// Nothing has the lowest value though it is declared last, since the explicit numbers, not
        /// the order, fix each member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember] Nothing = 121550000
    }
    [System.Runtime.Serialization.DataContract(Namespace = "http://apiservice.xpro.example")]
    public enum ECreateCampaignResponses
    {
        [System.Runtime.Serialization.EnumMember] None = 0,
        [System.Runtime.Serialization.EnumMember] ClicksOnly = 121550000,
        [System.Runtime.Serialization.EnumMember] ClickAndOpen = 121550001
    }
}
