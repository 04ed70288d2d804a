/*
 * Defines the Zaltetia side of the synchronization, where lists and mailings are addressed by
 * integer ids: creating lists and mailings, pushing recipients, and reading back recipients,
 * templates, clicks, bounces, unsubscriptions and reports. Implementations are disposable and hold
 * a settable Configuration and ILogProvider; SynchronizeRecipientsRequest builds one, assigns the
 * logger, then calls SynchronizeRecipients.
 */
using System;
using System.Collections.Generic;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;

namespace Zaltetia.CRM.SynchronizationService.Logic.Interfaces
{

    public interface IZaltetiaAdapter : IDisposable
    {
        ILogProvider LogProvider { get; set; }
        Configuration config { get; set; }

        int CreateZaltetiaList(List listToCreate);

        int CreateMailing(CampaignActivity activity);

        void UpdateRecipient(Recipient recipient);

        bool MailingIsSent(int listId);

        int UpdateList(CampaignActivity campaignActivity);

        void SynchronizeRecipients(int listId, Guid campaignActivityId, MarketingList marketingList, IEnumerable<Recipient> recipients);

        void DeleteFilter(int listId, Guid campaignActivityId, MarketingList marketingList);

        MailingTemplate GetMailingTemplateForList(int listId);

        IEnumerable<Recipient> GetRecipientsForList(int listId);

        IEnumerable<Recipient> GetNewRecipientsByList(int listId);

        IEnumerable<ClickInfo> GetClicksByList(int listId, ECreateCampaignResponses getClicksFor, DateTime lastSyncDate);

        /// <summary>
        /// Unlike the other readers, bounces are fetched across all lists, filtered only by time.
        /// </summary>
        IEnumerable<BounceInfo> GetBouncesSince(DateTime lastSyncDate);
        IEnumerable<Recipient> GetUnsubscriptionsSince(int listId, DateTime lastSyncDate);

        string RetrieveReport(int ListId, string reportLocale, string reportTimezone);

        String GetListName(int ListId);

        DateTime GetServerTime();
    }
}
