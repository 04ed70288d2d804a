/*
 * Declares the CRM side of synchronization. It reads configuration and campaign activities, marks
 * activities sent, creates mail activities and records the last sync time. It also applies web
 * registrations, clicks, unsubscriptions and bounces. It is IDisposable and exposes a settable
 * LogProvider.
 */
using System;
using System.Collections.Generic;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;

namespace Zaltetia.CRM.SynchronizationService.Logic.Interfaces 
{
    public interface ICrmAdapter : IDisposable
    {
        Configuration RetrieveConfiguration();

        ILogProvider LogProvider { get; set; }

        IEnumerable<CampaignActivity> RetrieveCampaignActivitesNotStarted();

        void MarkCampaignActivityAsSent(Guid activityId);

        CampaignActivity RetrieveExistingCampaignActivity(Guid campaignActivityId);

        Guid CreateMailActivity(Recipient recipient, MailingTemplate template, CampaignActivity regardingActivity);

        void UpdateLastSync(Guid configId, DateTime lastSyncTime);

        /// <summary>
        /// The result is keyed by Guid, so each activity id appears at most once.
        /// </summary>
        IDictionary<Guid,CampaignActivity> GetActiveZaltetiaCampaignActivities(bool webOnly);

        Guid ProcessWebRegistration(Recipient registeredRcpt);

        void ProcessClick(ClickInfo clickInfo, CampaignActivity campaignActivity);

        void UnsubscribeRecipient(Recipient rcptToUnsubscribe);

        void ProcessRecipientBounce(BounceInfo bounce);
        void ProcessCampaignActivityBounce(BounceInfo bounce);
    }
}
