/*
 * Keeps a list on an external marketing service in step with campaign activity records as they are
 * created and updated. Execute reads the plug-in context, builds an organization service for the
 * calling user, and sends Create messages to CreateListAndMailing and Update messages to
 * UpdateMailing. Each path reads the service configuration through CrmAdapter, opens a
 * ZaltetiaAdapter on it, and writes the list id and list name the service returns back into the
 * Target entity as inx_listid and inx_listname. On Update, the stored record is read first, so
 * values missing from the update can be filled in before anything is sent. Any exception raised
 * along the way reaches the platform as an InvalidPluginExecutionException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using System.ServiceModel;

namespace Zaltetia.CRM.PlugIns {
    /// <summary>
    /// Creates the marketing-service list for a new campaign activity, and keeps the list in step
    /// with later edits.
    /// </summary>
    public class CampaignActivityPlugin : IPlugin {
        /// <summary>
        /// Entry point the platform calls for each registered step; every piece of state comes from
        /// serviceProvider, and nothing is kept between calls.
        /// </summary>
        public void Execute(IServiceProvider serviceProvider) {
            IPluginExecutionContext context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));
            // The exception here is raised only when all three tests hold: the message is neither
            // Create nor Update, and the primary entity is not a campaign activity.
            if (!context.MessageName.Equals("Create") && !context.MessageName.Equals("Update") && !context.PrimaryEntityName.Equals(Campaignactivity.EntityLogicalName)) {
                throw new InvalidPluginExecutionException(String.Format("Plug-In '{0}' is not supported for message '{1}' of '{2}'", GetType().FullName, context.MessageName, context.PrimaryEntityName));
            }
            
            try {
                IOrganizationServiceFactory serviceFactory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));
                // The organization service runs as context.UserId, so reads made through
                // CrmAdapter use that user's permissions.
                IOrganizationService service = serviceFactory.CreateOrganizationService(context.UserId);
                // Create and Update take separate paths. Any other message does nothing here.
                if (context.MessageName.Equals("Create")) {
                    this.CreateListAndMailing(context, service);
                }
                else if(context.MessageName.Equals("Update")) {
                    this.UpdateMailing(context, service);
                }
            }
            catch (Exception e) {
                // Every failure, including one that is already an InvalidPluginExecutionException,
                // is wrapped again, and its full ToString text, stack trace included, becomes part
                // of the message the user sees.
                throw new InvalidPluginExecutionException(String.Format("An error occured in Plug-In '{0}' \n:{1}", GetType().FullName, e.ToString()));
            }

        }

        /// <summary>
        /// Writes the new list id and name into Target. They are saved with the record only when
        /// the step runs before the core operation.
        /// </summary>
        private void CreateListAndMailing(IPluginExecutionContext context, IOrganizationService service) {
            // Target must be present and its runtime type must be exactly Entity; otherwise the
            // method returns without doing anything.
            if (context.InputParameters.Contains("Target") && context.InputParameters["Target"].GetType() == typeof(Entity)) {
                    Entity campaignActivity = (Entity)context.InputParameters["Target"];
                    // A campaign activity with no regardingobjectid in Target gets no list.
                    if (campaignActivity.Contains("regardingobjectid")) {
                        CrmAdapter adapter = new CrmAdapter(service, context.OrganizationName);
                        // Only activities whose channel is the marketing service get a list. If
                        // channeltypecode is absent, nothing is created.
                        if (campaignActivity.Contains("channeltypecode") && campaignActivity.GetAttributeValue<OptionSetValue>("channeltypecode").Value == CampaignActivity.zaltetiaProfessionalTypeCode) {
                            var configuration = adapter.RetrieveConfiguration();
                            using (ZaltetiaAdapter zaltetiaAdapter = new ZaltetiaAdapter(configuration)) {
                                // List here is the non-generic class from the imported namespaces,
                                // not the generic collection.
                                List zaltetiaList = new List();
                                zaltetiaList.ListName = campaignActivity.GetAttributeValue<string>("inx_listname");
                                // The list carries the campaign activity's own id, which ties the
                                // external list to this record.
                                zaltetiaList.Id = campaignActivity.Id;
                                zaltetiaList.SenderAddress = campaignActivity.GetAttributeValue<string>("inx_sender");
                                zaltetiaList.AnswerAddress = campaignActivity.GetAttributeValue<string>("inx_answerto");
                                // The returned id is then used to read back the list name as the
                                // service stores it.
                                int listId = zaltetiaAdapter.CreateZaltetiaList(zaltetiaList);
                                campaignActivity["inx_listid"] = listId;
                                campaignActivity["inx_listname"] = zaltetiaAdapter.GetListName(listId);
                            }
                        }
                    }
                }
            
        }

        /// <summary>
        /// Handles Update in one of two ways. If the stored record has no list yet, a list is
        /// created, but only when the update carries the marketing channel code. If a list exists
        /// and the mailing is not sent, a merged snapshot of the record is sent to the service.
        /// Either way, results go back into Target.
        /// </summary>
        private void UpdateMailing(IPluginExecutionContext context, IOrganizationService service) {
            if (context.InputParameters.Contains("Target") && context.InputParameters["Target"].GetType() == typeof(Entity)) {
                Entity campaignActivityFromContext = (Entity)context.InputParameters["Target"];
                CrmAdapter adapter = new CrmAdapter(service, context.OrganizationName);
                // The stored record supplies every value the update does not carry.
                var existingCampaignActivity = adapter.RetrieveExistingCampaignActivity(campaignActivityFromContext.Id);
                var configuration = adapter.RetrieveConfiguration();
                // Disposed in the finally block so the connection is released even if a call
                // throws.
                ZaltetiaAdapter zaltetiaAdapter = new ZaltetiaAdapter(configuration);
                try {
                    // A value in the update overrides the stored flag.
                    bool mailingSent = existingCampaignActivity.MailingSent;
                    if (campaignActivityFromContext.Contains("inx_mailingsent")) {
                        mailingSent = campaignActivityFromContext.GetAttributeValue<bool>("inx_mailingsent");
                    }

                    // ListId 0 means no list exists yet, so one is created whether or not the
                    // mailing was sent.
                    if (existingCampaignActivity.ListId == 0) {
                        // The channel code must be in this update itself. A stored channel code
                        // alone does not create a list.
                        if (campaignActivityFromContext.Contains("channeltypecode") && campaignActivityFromContext.GetAttributeValue<OptionSetValue>("channeltypecode").Value == CampaignActivity.zaltetiaProfessionalTypeCode) {

                            // Example: an update with the channel code and only inx_sender creates
                            // a list that uses the new sender, with the stored list name and
                            // stored answer-to address.
                            List zaltetiaList = new List();
                            zaltetiaList.Id = campaignActivityFromContext.Id;
                            if (campaignActivityFromContext.Contains("inx_listname")) {
                                zaltetiaList.ListName = campaignActivityFromContext.GetAttributeValue<string>("inx_listname");
                            }
                            else {
                                // Fields missing from the update fall back to the stored values,
                                // so the list gets the record's full data.
                                zaltetiaList.ListName = existingCampaignActivity.ListName;
                            }

                            if (campaignActivityFromContext.Contains("inx_sender")) {
                                zaltetiaList.SenderAddress = campaignActivityFromContext.GetAttributeValue<string>("inx_sender");
                            }
                            else {
                                zaltetiaList.SenderAddress = existingCampaignActivity.Sender;
                            }

                            if (campaignActivityFromContext.Contains("inx_answerto")) {
                                zaltetiaList.AnswerAddress = campaignActivityFromContext.GetAttributeValue<string>("inx_answerto");
                            }
                            else {
                                zaltetiaList.AnswerAddress = existingCampaignActivity.AnswerTo;
                            }

                            int listId = zaltetiaAdapter.CreateZaltetiaList(zaltetiaList);
                            existingCampaignActivity.ListId = listId;
                            // As on Create, both the id and the name the service reports are
                            // written into Target.
                            campaignActivityFromContext["inx_listid"] = listId;
                            campaignActivityFromContext["inx_listname"] = zaltetiaAdapter.GetListName(listId);
                        }
                    }
                    else if (!mailingSent) { // only update mailings that have not been sent yet
                        // Each tracked field takes the update's value when present and the stored
                        // value otherwise, so the service always receives a complete record.
                        CampaignActivity campaignActivity = new CampaignActivity();
                        campaignActivity.EntityName = campaignActivityFromContext.LogicalName;
                        campaignActivity.Id = campaignActivityFromContext.Id;
                        // The regarding campaign always comes from the stored record, even if the
                        // update changes it.
                        campaignActivity.RegardingCampaignId = existingCampaignActivity.RegardingCampaignId;
                        // Set when any tracked field is present in the update. If none are, the
                        // service is not called.
                        bool isChanged = false;
                        // Only the fields tested below set isChanged. An update that carries only
                        // inx_mailingsent or channeltypecode leaves it false, so the service is
                        // not called.
                        if (campaignActivityFromContext.Contains("subject")) {
                            campaignActivity.Subject = campaignActivityFromContext.GetAttributeValue<string>("subject");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Subject = existingCampaignActivity.Subject;
                        }

                        if (campaignActivityFromContext.Contains("inx_error")) {
                            campaignActivity.Error = campaignActivityFromContext.GetAttributeValue<string>("inx_error");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Error = existingCampaignActivity.Error;
                        }

                        if (campaignActivityFromContext.Contains("inx_createmailactivities")) {
                            // The option set's integer value is cast straight to the
                            // CreateEmailActivities enum.
                            campaignActivity.CreateEmailActivities = (CreateEmailActivities)campaignActivityFromContext.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
                            isChanged = true;
                        }
                        else {
                            campaignActivity.CreateEmailActivities = existingCampaignActivity.CreateEmailActivities;
                        }

                        if (campaignActivityFromContext.Contains("inx_softbounce")) {
                            // GetAttributeValue returns default(int) for an attribute that is
                            // present but null, so clearing a bounce count sends 0 and still
                            // counts as a change.
                            campaignActivity.Softbounce = campaignActivityFromContext.GetAttributeValue<int>("inx_softbounce");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Softbounce = existingCampaignActivity.Softbounce;
                        }

                        if (campaignActivityFromContext.Contains("inx_hardbounce")) {
                            campaignActivity.Hardbounce = campaignActivityFromContext.GetAttributeValue<int>("inx_hardbounce");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Hardbounce = existingCampaignActivity.Hardbounce;
                        }
                        if (campaignActivityFromContext.Contains("inx_otherbounce")) {
                            campaignActivity.Otherbounce = campaignActivityFromContext.GetAttributeValue<int>("inx_otherbounce");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Otherbounce = existingCampaignActivity.Otherbounce;
                        }
                        if (campaignActivityFromContext.Contains("inx_listname")) {
                            campaignActivity.ListName = campaignActivityFromContext.GetAttributeValue<string>("inx_listname");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.ListName = existingCampaignActivity.ListName;
                        }

                        if (campaignActivityFromContext.Contains("inx_listid")) {
                            // A list id supplied in the update counts as a change and is passed to
                            // UpdateList in place of the stored one.
                            campaignActivity.ListId = campaignActivityFromContext.GetAttributeValue<int>("inx_listid");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.ListId = existingCampaignActivity.ListId;
                        }

                        if (campaignActivityFromContext.Contains("inx_sender")) {
                            campaignActivity.Sender = campaignActivityFromContext.GetAttributeValue<string>("inx_sender");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.Sender = existingCampaignActivity.Sender;
                        }

                        if (campaignActivityFromContext.Contains("inx_answerto")) {
                            campaignActivity.AnswerTo = campaignActivityFromContext.GetAttributeValue<string>("inx_answerto");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.AnswerTo = existingCampaignActivity.AnswerTo;
                        }

                        if (campaignActivityFromContext.Contains("inx_webcampaign")) {
                            campaignActivity.IsWebCampaign = campaignActivityFromContext.GetAttributeValue<bool>("inx_webcampaign");
                            isChanged = true;
                        }
                        else {
                            campaignActivity.IsWebCampaign = existingCampaignActivity.IsWebCampaign;
                        }

                        if (isChanged) {
                            // The id returned by UpdateList replaces the list id stored on the
                            // record.
                            campaignActivityFromContext["inx_listid"] = zaltetiaAdapter.UpdateList(campaignActivity);
                            // The list name is refreshed only when the update itself changed it.
                            if (campaignActivityFromContext.Contains("inx_listname")) {
                                // The id read here is the one UpdateList just returned, not the
                                // one in the update. Example: the update carries inx_listid 5 and
                                // a new inx_listname, and UpdateList returns 7; Target ends with
                                // inx_listid 7 and the name the service reports for list 7.
                                campaignActivityFromContext["inx_listname"] = zaltetiaAdapter.GetListName(campaignActivityFromContext.GetAttributeValue<int>("inx_listid"));
                            }
                        }
                    }
                }
                finally {
                    if(zaltetiaAdapter != null) {
                        zaltetiaAdapter.Dispose();
                    }
                }
            }
        }
    }
}
