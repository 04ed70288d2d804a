namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// statuscode written to a campaign activity whose mailing was sent.
    /// </summary>
    public enum ECampaignActivityState
    {
        Sent = 0
    }
}
