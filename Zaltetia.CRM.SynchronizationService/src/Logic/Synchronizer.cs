using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;

namespace Zaltetia.CRM.SynchronizationService.Logic
{
    /// <summary>
    /// Brings back into CRM what happened on the mailing platform for one organization: sent
    /// mailings, clicks, unsubscriptions, bounces and web registrations.
    /// </summary>
    public class Synchronizer
    {
        private readonly OrganizationConfigurationElement orgConfig;
        private Stopwatch sinceLastPass;

        public Synchronizer(OrganizationConfigurationElement orgConfig)
        {
            this.orgConfig = orgConfig;
            LogProvider = new NullLogProvider();
        }

        /// <summary>
        /// Also handed to the adapters that Synchronize() creates.
        /// </summary>
        public ILogProvider LogProvider { get; set; }

        /// <summary>
        /// True until a pass has started in this instance, then once the interval has passed since
        /// the start of the last pass, whether that pass succeeded or not.
        /// </summary>
        public bool SyncNeeded(int syncIntervalMinutes)
        {
            return sinceLastPass == null || sinceLastPass.Elapsed >= TimeSpan.FromMinutes(syncIntervalMinutes);
        }

        /// <summary>
        /// Connects to CRM and to the mailing platform and runs one pass. Errors, the licence
        /// refusal among them, are thrown to the caller.
        /// </summary>
        public void Synchronize()
        {
            sinceLastPass = Stopwatch.StartNew();
            using (var crm = new CrmAdapter(orgConfig) { LogProvider = LogProvider })
            {
                Configuration config = crm.RetrieveConfiguration();
                if (config == null)
                {
                    LogProvider.Error("No single active Zaltetia configuration in organization " + orgConfig.Name);
                    return;
                }
                using (var zaltetia = new ZaltetiaAdapter(config) { LogProvider = LogProvider })
                {
                    Synchronize(crm, zaltetia, config);
                }
            }
        }

        /// <summary>
        /// One pass over connected adapters. Everything is read since config.LastSyncronisation;
        /// the platform's time at the start of the pass is saved as the next one. A failure on one
        /// item is logged and the pass goes on.
        /// </summary>
        internal void Synchronize(ICrmAdapter crm, IZaltetiaAdapter zaltetia, Configuration config)
        {
            DateTime lastSync = config.LastSyncronisation;
            DateTime passStart = zaltetia.GetServerTime();

            // sent mailings become e-mail activities, and their campaign activity is marked sent
            foreach (CampaignActivity activity in crm.RetrieveCampaignActivitesNotStarted())
            {
                if (!zaltetia.MailingIsSent(activity.ListId))
                {
                    continue;
                }
                MailingTemplate template = zaltetia.GetMailingTemplateForList(activity.ListId);
                if (template != null && activity.CreateEmailActivities != CreateEmailActivities.Nothing)
                {
                    // recipients not pushed from CRM (no id or type) have no record to address
                    ForEach(zaltetia.GetRecipientsForList(activity.ListId), "e-mail activity", r =>
                    {
                        if (r.Id != Guid.Empty && r.RecipientType != RecipientType.Unknown)
                        {
                            crm.CreateMailActivity(r, template, activity);
                        }
                    });
                }
                crm.MarkCampaignActivityAsSent(activity.Id);
                LogProvider.Info("Campaign activity marked as sent: " + activity.Id);
            }

            // clicks become campaign responses; unsubscriptions set donotbulkemail
            foreach (CampaignActivity activity in crm.GetActiveZaltetiaCampaignActivities(false).Values)
            {
                if (activity.CreateCampaignResponses != ECreateCampaignResponses.None)
                {
                    ForEach(zaltetia.GetClicksByList(activity.ListId, activity.CreateCampaignResponses, lastSync), "click",
                            click => crm.ProcessClick(click, activity));
                }
                ForEach(zaltetia.GetUnsubscriptionsSince(activity.ListId, lastSync), "unsubscription", crm.UnsubscribeRecipient);
            }

            // bounces count on the recipient and on the campaign activity
            List<BounceInfo> bounces = zaltetia.GetBouncesSince(lastSync).ToList();
            ForEach(bounces.Where(b => b.RecipientId != Guid.Empty), "recipient bounce", crm.ProcessRecipientBounce);
            ForEach(bounces.Where(b => b.CampaignActivityId != Guid.Empty), "campaign activity bounce", crm.ProcessCampaignActivityBounce);

            // web registrations find or create a CRM record, whose id goes back to the platform
            foreach (CampaignActivity activity in crm.GetActiveZaltetiaCampaignActivities(true).Values)
            {
                ForEach(zaltetia.GetNewRecipientsByList(activity.ListId), "web registration", r =>
                {
                    Guid id = crm.ProcessWebRegistration(r);
                    if (id != Guid.Empty)
                    {
                        zaltetia.UpdateRecipient(new Recipient { Id = id, RecipientType = r.RecipientType, Email = r.Email });
                    }
                });
            }

            crm.UpdateLastSync(config.Id, passStart);
            LogProvider.Info("Synchronization done, next one reads from " + passStart);
        }

        private void ForEach<T>(IEnumerable<T> items, string what, Action<T> action)
        {
            foreach (T item in items)
            {
                try
                {
                    action(item);
                }
                catch (Exception ex)
                {
                    LogProvider.Error("Error processing " + what, ex);
                }
            }
        }
    }
}
