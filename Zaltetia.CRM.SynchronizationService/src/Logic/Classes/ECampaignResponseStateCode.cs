namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// statecode of a campaign response: 0 = Open, 1 = Closed.
    /// </summary>
    public enum ECampaignResponseStateCode
    {
        Active = 0
    }
}
