namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// responsecode of a campaign response created for a click.
    /// </summary>
    public enum ECampaignResponseResponseCode
    {
        Yes = 1
    }
}
