namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// channeltypecode of the campaign activities and responses this connector handles.
    /// </summary>
    public enum ECampaignResponseChannelTypeCode
    {
        Email = 121550000
    }
}
