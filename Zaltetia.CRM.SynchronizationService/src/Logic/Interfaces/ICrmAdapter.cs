/*
 * Defines the CRM side of the synchronization: reading the configuration and campaign activities,
 * creating mail activities for recipients, and writing back web registrations, clicks,
 * unsubscriptions and bounces along with the last sync time. Implementations are disposable and
 * log through a settable ILogProvider.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.ServiceModel;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Crm.Services.Utility;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;

namespace Zaltetia.CRM.SynchronizationService.Logic.Interfaces
{
    public interface ICrmAdapter : IDisposable
    {
        ILogProvider LogProvider { get; set; }
        Configuration RetrieveConfiguration();
        IEnumerable<CampaignActivity> RetrieveCampaignActivitesNotStarted();
        void MarkCampaignActivityAsSent(Guid activityId);
        CampaignActivity RetrieveExistingCampaignActivity(Guid campaignActivityId);
        Guid CreateMailActivity(Recipient recipient, MailingTemplate template, CampaignActivity regardingActivity);
        void UpdateLastSync(Guid configId, DateTime lastSyncTime);
        IDictionary<Guid, CampaignActivity> GetActiveZaltetiaCampaignActivities(bool webOnly);
        Guid ProcessWebRegistration(Recipient registeredRcpt);
        void ProcessClick(ClickInfo clickInfo, CampaignActivity campaignActivity);
        void UnsubscribeRecipient(Recipient rcptToUnsubscribe);
        /// <summary>
        /// A bounce is applied through two separate calls that take the same BounceInfo, one for
        /// the recipient and one for its campaign activity.
        /// </summary>
        void ProcessRecipientBounce(BounceInfo bounce);
        void ProcessCampaignActivityBounce(BounceInfo bounce);
        Boolean CampaignIsTemplate(CampaignActivity campaignActivity);
    }
}
