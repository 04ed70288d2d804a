/*
 * Connects the synchronization service to a Dynamics CRM organization service, reading its
 * configuration and campaign activities and writing back e-mails, leads, campaign responses,
 * unsubscribes and bounce counts. A constructor either takes an existing IOrganizationService or
 * builds an OrganizationServiceProxy from server details and credentials, and every CRM call then
 * goes through that one proxy. The active configuration record is loaded lazily on first use and
 * cached for later e-mail creation and attribute mapping. Web registrations, clicks and
 * unsubscribes all locate the CRM contact or lead the same way: by id and entity name when both
 * are known, otherwise by e-mail address. Dispose releases the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ServiceModel.Description;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Client;

using System.Configuration;
using System.IO;

using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Microsoft.Crm.Sdk.Messages;

// needed for DeviceIDManager
using Microsoft.Crm.Services.Utility;

namespace Zaltetia.CRM.SynchronizationService.Logic.Adapter
{
    /// <summary>
    /// Implements ICrmAdapter over a single organization service connection; an instance is meant
    /// to be disposed when done, because it may own the proxy it created.
    /// </summary>
    public class CrmAdapter : ICrmAdapter, IDisposable
    {
        /// <summary>
        /// Every read and write in this class goes through this service. The constructors set it,
        /// and Dispose clears it after disposing it.
        /// </summary>
        private IOrganizationService crmProxy;
        /// <summary>
        /// The organization name given at construction; RetrieveConfiguration copies it into
        /// Configuration.TechOrgName on every call.
        /// </summary>
        private string techOrgName;

        /// <summary>
        /// Wraps a service created elsewhere. Dispose still tries to dispose it, but only succeeds
        /// when it is an OrganizationServiceProxy; any exception there is swallowed.
        /// </summary>
        public CrmAdapter(IOrganizationService proxy, string organizationName)
        {
            this.crmProxy = proxy;
            LogProvider = new NullLogProvider();
            techOrgName = organizationName;
        }

        public CrmAdapter(string serverAndPort, string organization, string domain, string username, string password)
        {
            // the full qualified name of the webserive
            Uri serviceUri = new Uri(string.Format("http://{0}/{1}/XRMServices/2011/Organization.svc", serverAndPort, organization));

            ClientCredentials deviceCredentials = new ClientCredentials();
            deviceCredentials.Windows.ClientCredential.Domain = domain;
            deviceCredentials.Windows.ClientCredential.UserName = username;
            deviceCredentials.Windows.ClientCredential.Password = password;

            // The two null arguments are the home realm and the device credentials; neither is
            // needed for a Windows logon.
            OrganizationServiceProxy organizationService = new OrganizationServiceProxy(serviceUri, null, deviceCredentials, null);

            crmProxy = organizationService;

            this.techOrgName = organization;
            LogProvider = new NullLogProvider();
        }

        /// <summary>
        /// Builds the connection from a configuration element, choosing the endpoint form and the
        /// credential kind from InstallationType.
        /// </summary>
        public CrmAdapter(AppConfiguration.OrganizationConfigurationElement crmConfig)
        {
            ClientCredentials credentials = new ClientCredentials();
            ClientCredentials deviceCredentials = null;
            Uri serviceUri;


            if (crmConfig.InstallationType == AppConfiguration.EInstallationType.OnPremises)
            {
                // the full qualified name of the webserive
                serviceUri = new Uri(string.Format("{0}/{1}/XRMServices/2011/Organization.svc", crmConfig.ServerUrl, crmConfig.Name));
            }
            else
            {
                serviceUri = new Uri(string.Format("{0}/XRMServices/2011/Organization.svc", crmConfig.ServerUrl));
            }

            // Online uses user name and password plus registered device credentials. IFD uses user
            // name credentials with the domain prefixed. Every other type, OnPremises included,
            // falls through to Windows credentials.
            if (crmConfig.InstallationType == AppConfiguration.EInstallationType.Online)
            {
                credentials.UserName.UserName = crmConfig.Username;
                credentials.UserName.Password = crmConfig.Password;

                // For Devices load or register the Device with CRM
                deviceCredentials = DeviceIdManager.LoadOrRegisterDevice();
            }
            else if (crmConfig.InstallationType == AppConfiguration.EInstallationType.IFD)
            {
                credentials.UserName.UserName = string.Format("{0}\\{1}", crmConfig.Domain, crmConfig.Username);
                credentials.UserName.Password = crmConfig.Password;
            }
            else
            {
                credentials.Windows.ClientCredential.Domain = crmConfig.Domain;
                credentials.Windows.ClientCredential.UserName = crmConfig.Username;
                credentials.Windows.ClientCredential.Password = crmConfig.Password;
            }

            // deviceCredentials stays null unless the Online branch filled it.
            OrganizationServiceProxy organizationService =
                new OrganizationServiceProxy(serviceUri, null, credentials, deviceCredentials);

            crmProxy = organizationService;

            this.techOrgName = crmConfig.Name;
            LogProvider = new NullLogProvider();
        }

        /// <summary>
        /// Backing field for the lazily loaded configuration; it stays null until ZaltetiaConfig is
        /// first read.
        /// </summary>
        private Configuration _zaltetiaConfig = null;
        /// <summary>
        /// The first read runs RetrieveConfiguration. The result is cached for the life of the
        /// adapter, so later changes in CRM are not seen here. If the load returned null, the next
        /// read queries again.
        /// </summary>
        private Configuration ZaltetiaConfig
        {
            get
            {
                if (_zaltetiaConfig == null)
                {
                    _zaltetiaConfig = RetrieveConfiguration();
                }
                return _zaltetiaConfig;
            }
        }

        #region ICrmAdapter Members

        /// <summary>
        /// Every constructor sets this to a NullLogProvider, so it is never null unless a caller
        /// assigns null. CreateLead and ProcessClick write errors through it.
        /// </summary>
        public ILogProvider LogProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the whole configuration record, sets inx_lastsyncdate and writes the record back
        /// with all of its retrieved columns.
        /// </summary>
        public void UpdateLastSync(Guid configId, DateTime lastSyncTime)
        {
            Entity crmRecipient = crmProxy.Retrieve("inx_zaltetiaconfiguration", configId, new ColumnSet(true));
            crmRecipient["inx_lastsyncdate"] = lastSyncTime;
            crmProxy.Update(crmRecipient);
        }

        /// <summary>
        /// Returns null unless exactly one active configuration record exists, so both zero records
        /// and several records give null. Otherwise it maps the record, decrypts the two stored
        /// passwords, parses the license date and attaches every active field mapping that belongs
        /// to that record.
        /// </summary>
        public Configuration RetrieveConfiguration()
        {
            QueryExpression qConfig = new QueryExpression("inx_zaltetiaconfiguration");
            qConfig.ColumnSet = new ColumnSet(true);
            qConfig.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");
            EntityCollection configCollection = crmProxy.RetrieveMultiple(qConfig);
            if (configCollection.Entities.Count == 1)
            {
                Entity configEntity = configCollection.Entities[0];

                // GetAttributeValue returns the type's default for a missing column, so an unset
                // inx_lastsyncdate gives DateTime.MinValue and an unset text column gives null.
                Configuration config = new Configuration
                {
                    Id = configEntity.Id,
                    ZaltetiaServerUrl = configEntity.GetAttributeValue<string>("inx_zaltetiaserverurl"),
                    ZaltetiaUser = configEntity.GetAttributeValue<string>("inx_zaltetiauser"),
                    ZaltetiaPassword = Cryptography.Decrypt(configEntity.GetAttributeValue<string>("inx_zaltetiapassword")),
                    QueueId = configEntity.GetAttributeValue<EntityReference>("inx_queueid").Id,
                    RecipientServiceEndpointAddress = configEntity.GetAttributeValue<string>("inx_recipientserviceendpointaddress"),
                    ProxyServerUrl = configEntity.GetAttributeValue<string>("inx_proxyurl"),
                    ProxyDomain = configEntity.GetAttributeValue<string>("inx_proxydomain"),
                    ProxyUser = configEntity.GetAttributeValue<string>("inx_proxyuser"),
                    ProxyPassword = Cryptography.Decrypt(configEntity.GetAttributeValue<string>("inx_proxypassword")),
                    Name = configEntity.GetAttributeValue<string>("inx_name"),
                    LastSyncronisation = configEntity.GetAttributeValue<DateTime>("inx_lastsyncdate"),
                    Attributes = new List<FieldMapping>()
                };

                // Field mappings are limited to the found configuration record and to active rows.
                QueryExpression qExpr = new QueryExpression("inx_zaltetiafieldmapping");
                qExpr.ColumnSet = new ColumnSet(true);
                qExpr.Criteria.AddCondition("inx_zaltetiaconfigurationid", ConditionOperator.Equal, configEntity.Id);
                qExpr.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");

                // The license end date is stored as text and parsed with the invariant culture.
                // When the text is empty or cannot be parsed, LicenseEndDate is not assigned and
                // keeps the value Configuration gives it.
                var strLicenseValidText = configEntity.GetAttributeValue<string>("inx_licensevaliduntil_text");

                DateTime validdate;
                if (!String.IsNullOrEmpty(strLicenseValidText)
                    && DateTime.TryParse(strLicenseValidText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out validdate))
                {
                    config.LicenseEndDate = validdate;
                }

                config.LicenseSignature = configEntity.GetAttributeValue<string>("inx_licensesignature");
                // Copied on every call, so the returned configuration always carries the
                // organization name this adapter was built with.
                config.TechOrgName = techOrgName;

                EntityCollection attributeCollection = crmProxy.RetrieveMultiple(qExpr);
                foreach (Entity attributeItem in attributeCollection.Entities)
                {
                    // Arguments are the mapping's record id, its CRM attribute name, its Zaltetia
                    // name and the numeric value of its inx_type option.
                    var fieldMapping = new FieldMapping(attributeItem.GetAttributeValue<Guid>("inx_zaltetiafieldmappingid"), attributeItem.GetAttributeValue<string>("inx_name"), attributeItem.GetAttributeValue<string>("inx_zaltetianame"), attributeItem.GetAttributeValue<OptionSetValue>("inx_type").Value);
                    // Set the Entity type for new fields
                    if (attributeItem.Contains("inx_entity") && ((attributeItem.GetAttributeValue<OptionSetValue>("inx_entity")).Value != 121550000) )
                    {
                        switch ((attributeItem.GetAttributeValue<OptionSetValue>("inx_entity")).Value)
                        {
                            case 121550001:
                                fieldMapping.RecipientType = RecipientType.Contact;
                                break;
                            case 121550002:
                                fieldMapping.RecipientType = RecipientType.Lead;
                                break;
                            default:
                                fieldMapping.RecipientType = RecipientType.Unknown;
                                break;
                        }
                    }
                    
                    // Every returned mapping is added, whether or not its entity was set.
                    config.Attributes.Add(fieldMapping);
                }

                return config;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds campaign activities with statuscode 1, channel option 121550000, a list id and
        /// inx_mailingsent not true. It returns them as a list, which is empty when nothing
        /// matches.
        /// </summary>
        public IEnumerable<CampaignActivity> RetrieveCampaignActivitesNotStarted()
        {
            List<CampaignActivity> activities = new List<CampaignActivity>();

            QueryExpression qExpr = new QueryExpression("campaignactivity");
            qExpr.Criteria.AddCondition("statuscode", ConditionOperator.Equal, 1);
            qExpr.Criteria.AddCondition("channeltypecode", ConditionOperator.Equal, 121550000);
            qExpr.Criteria.AddCondition("inx_listid", ConditionOperator.NotNull);
            qExpr.Criteria.AddCondition("inx_mailingsent", ConditionOperator.NotEqual, true);
            // Only the columns mapped below are fetched.
            qExpr.ColumnSet = new ColumnSet(new string[] { "inx_createmailactivities", "inx_listid", "activityid", "inx_mailingsent", "inx_sender" });

            EntityCollection rows = crmProxy.RetrieveMultiple(qExpr);

            if (rows.Entities != null)
            {
                foreach (Entity row in rows.Entities)
                {
                    var activity = new CampaignActivity();
                    // Activities without an inx_createmailactivities value default to Nothing,
                    // which later makes CreateMailActivity skip them.
                    activity.CreateEmailActivities = CreateEmailActivities.Nothing;
                    if (row.Contains("inx_createmailactivities"))
                    {
                        activity.CreateEmailActivities = (CreateEmailActivities)row.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
                    }
                    activity.Id = row.Id;
                    // A missing int column would read as 0, but the NotNull condition on
                    // inx_listid keeps such rows out.
                    activity.ListId = row.GetAttributeValue<int>("inx_listid");
                    activity.Sender = row.GetAttributeValue<string>("inx_sender");

                    activities.Add(activity);
                }
            }

            return activities;
        }

        /// <summary>
        /// Returns open activities on channel 121550000 that have a list id, keyed by activity id.
        /// The webOnly flag picks exactly one extra filter: web campaigns when true, or activities
        /// already marked as sent when false.
        /// </summary>
        public IDictionary<Guid, CampaignActivity> GetActiveZaltetiaCampaignActivities(bool webOnly)
        {
            var activities = new Dictionary<Guid, CampaignActivity>();

            QueryExpression qExpr = new QueryExpression("campaignactivity");
            qExpr.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Open");
            qExpr.Criteria.AddCondition("channeltypecode", ConditionOperator.Equal, 121550000);
            qExpr.Criteria.AddCondition("inx_listid", ConditionOperator.NotNull);
            if (!webOnly)
            {
                qExpr.Criteria.AddCondition("inx_mailingsent", ConditionOperator.Equal, true);
            }

            if (webOnly)
            {
                qExpr.Criteria.AddCondition("inx_webcampaign", ConditionOperator.Equal, true);
            }


            // regardingobjectid is fetched because each result records the campaign it belongs to,
            // which campaign responses later point at.
            qExpr.ColumnSet = new ColumnSet(new string[] { "inx_createmailactivities", "inx_listid", "activityid", "inx_mailingsent", "inx_sender", "regardingobjectid","inx_createcampaignresponses" });

            EntityCollection rows = crmProxy.RetrieveMultiple(qExpr);

            if (rows.Entities != null)
            {
                foreach (Entity row in rows.Entities)
                {
                    var activity = new CampaignActivity();
                    activity.CreateEmailActivities = CreateEmailActivities.Nothing;
                    if (row.Contains("inx_createmailactivities"))
                    {
                        activity.CreateEmailActivities = (CreateEmailActivities)row.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
                    }
                    // When inx_createcampaignresponses is unset, the activity is treated as
                    // ClicksOnly.
                    if (row.Contains("inx_createcampaignresponses"))
                    {
                        activity.CreateCampaignResponses = (ECreateCampaignResponses)row.GetAttributeValue<OptionSetValue>("inx_createcampaignresponses").Value;
                    }
                    else
                    {
                        activity.CreateCampaignResponses = ECreateCampaignResponses.ClicksOnly;
                    }
                    activity.Id = row.Id;
                    activity.ListId = row.GetAttributeValue<int>("inx_listid");
                    activity.Sender = row.GetAttributeValue<string>("inx_sender");
                    activity.RegardingCampaignId = row.GetAttributeValue<EntityReference>("regardingobjectid").Id;

                    // Keys are the record ids returned by one query, so each key appears once.
                    activities.Add(activity.Id, activity);
                }
            }

            return activities;
        }

        /// <summary>
        /// Sets statuscode to option 0 and inx_mailingsent to true. This removes the activity from
        /// RetrieveCampaignActivitesNotStarted and lets GetActiveZaltetiaCampaignActivities(false)
        /// return it. The full record is written back.
        /// </summary>
        public void MarkCampaignActivityAsSent(Guid activityId)
        {
            Entity crmRow = crmProxy.Retrieve("campaignactivity", activityId, new ColumnSet(true));

            crmRow["statuscode"] = new OptionSetValue(0);
            crmRow["inx_mailingsent"] = true;

            crmProxy.Update(crmRow);
        }

        /// <summary>
        /// Reads every column of one campaign activity. Missing int columns become 0 and missing
        /// bool columns become false. CreateEmailActivities is set only when present, so unlike the
        /// list readers it does not default to Nothing here.
        /// </summary>
        public CampaignActivity RetrieveExistingCampaignActivity(Guid campaignActivityId)
        {
            Entity crmCampaignActivity = crmProxy.Retrieve("campaignactivity", campaignActivityId, new ColumnSet(true));

            var campaignActivity = new CampaignActivity();
            campaignActivity.EntityName = crmCampaignActivity.LogicalName;
            campaignActivity.Id = crmCampaignActivity.Id;
            campaignActivity.ListId = crmCampaignActivity.GetAttributeValue<int>("inx_listid");
            campaignActivity.ListName = crmCampaignActivity.GetAttributeValue<string>("inx_listname");
            campaignActivity.Subject = crmCampaignActivity.GetAttributeValue<string>("subject");
            campaignActivity.Error = crmCampaignActivity.GetAttributeValue<string>("inx_error");
            if (crmCampaignActivity.Contains("inx_createmailactivities"))
            {
                campaignActivity.CreateEmailActivities = (CreateEmailActivities)crmCampaignActivity.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
            }
            campaignActivity.Softbounce = crmCampaignActivity.GetAttributeValue<int>("inx_softbounce");
            campaignActivity.Hardbounce = crmCampaignActivity.GetAttributeValue<int>("inx_hardbounce");
            campaignActivity.Otherbounce = crmCampaignActivity.GetAttributeValue<int>("inx_otherbounce");
            if (crmCampaignActivity.Contains("regardingobjectid"))
            {
                campaignActivity.RegardingCampaignId = crmCampaignActivity.GetAttributeValue<EntityReference>("regardingobjectid").Id;
            }
            campaignActivity.IsWebCampaign = crmCampaignActivity.GetAttributeValue<bool>("inx_webcampaign");
            campaignActivity.MailingSent = crmCampaignActivity.GetAttributeValue<bool>("inx_mailingsent");
            campaignActivity.Sender = crmCampaignActivity.GetAttributeValue<string>("inx_sender");

            return campaignActivity;
        }

        /// <summary>
        /// Creates an Email-Activity for a recipient.
        /// </summary>
        public Guid CreateMailActivity(Recipient recipient, MailingTemplate template, CampaignActivity regardingActivity)
        {
            // When CreateEmailActivities is Nothing, no e-mail is created and Guid.Empty is
            // returned without any CRM call.
            if (regardingActivity.CreateEmailActivities == CreateEmailActivities.Nothing)
            {
                return Guid.Empty;
            }

            Entity mailCol = new Entity("email");
            mailCol["subject"] = template.Subject;

            Entity partyTo = new Entity("activityparty");
            // The enum name is lowercased to get the entity logical name, so RecipientType.Lead
            // becomes "lead".
            partyTo["partyid"] = new EntityReference(recipient.RecipientType.ToString().ToLower(), recipient.Id);

            mailCol["to"] = new EntityCollection(new List<Entity>(new Entity[] { partyTo }));

            Entity partyFrom = new Entity("activityparty");
            // The sender is the queue from the cached configuration; if this is the first use of
            // ZaltetiaConfig, the configuration query runs here.
            partyFrom["partyid"] = new EntityReference("queue", this.ZaltetiaConfig.QueueId);

            mailCol["from"] = new EntityCollection(new List<Entity>(new Entity[] { partyFrom }));

            mailCol["regardingobjectid"] = new EntityReference("campaignactivity", regardingActivity.Id);

            // Only Complete adds a body, with HTML taking precedence over plain text when both
            // exist. Any other value apart from Nothing creates an e-mail with subject, parties
            // and regarding only.
            if (regardingActivity.CreateEmailActivities == CreateEmailActivities.Complete)
            {
                if (!String.IsNullOrEmpty(template.HtmlText))
                {
                    mailCol["mimetype"] = "text/html";
                    mailCol["description"] = template.HtmlText;
                }
                else
                {
                    mailCol["mimetype"] = "text/plain";
                    mailCol["description"] = template.PlainText;
                }

            }
            // Create the e-mail.
            Guid newMailId = crmProxy.Create(mailCol);
            GetTrackingTokenEmailRequest getTrackingTokenReq = new GetTrackingTokenEmailRequest();
            getTrackingTokenReq.Subject = template.Subject;
            // A tracking token is requested for the subject, and then SendEmailRequest runs with
            // IssueSend false. That marks the CRM e-mail as sent without CRM delivering it, so
            // only the record is kept.
            GetTrackingTokenEmailResponse getTrackingTokenRes = crmProxy.Execute(getTrackingTokenReq) as GetTrackingTokenEmailResponse;

            // Create the SendEmail message.
            SendEmailRequest sendEmailReq = new SendEmailRequest
            {
                EmailId = newMailId,
                TrackingToken = getTrackingTokenRes.TrackingToken,
                IssueSend = false
            };
            // Execute the SendEmail message.
            crmProxy.Execute(sendEmailReq);

            return newMailId;
        }

        /// <summary>
        /// Returns the id of the matching contact or lead, or of a newly created lead. The
        /// inx_webregistration flag is written only when it is not already set. If lead creation
        /// fails, Guid.Empty is returned while RecipientType is still set to Lead.
        /// </summary>
        public Guid ProcessWebRegistration(Recipient registeredRcpt)
        {
            Entity crmRecipient = this.TryFindRecipient(registeredRcpt.Id, registeredRcpt.EntityName, registeredRcpt.Email);
            if (crmRecipient != null)
            {
                if (!crmRecipient.GetAttributeValue<bool>("inx_webregistration"))
                {
                    crmRecipient["inx_webregistration"] = true;
                    crmProxy.Update(crmRecipient);
                }

                // Fills registeredRcpt.Attributes from the CRM record, so the caller sees the
                // stored values alongside the submitted ones.
                this.AddRecipientValues(registeredRcpt, crmRecipient);

                return crmRecipient.Id;
            }
            else
            {
                registeredRcpt.Id = this.CreateLead(registeredRcpt);
                registeredRcpt.RecipientType = RecipientType.Lead;

                return registeredRcpt.Id;
            }
        }

        /// <summary>
        /// Copies mapped CRM values into the recipient's Attributes, creating the dictionary when
        /// needed. Only mappings whose type is Unknown or matches the recipient are used, and
        /// existing keys are never overwritten. Text values are copied even when null. Option set
        /// values are stored as their number, for example "3", and only when present. Other data
        /// types are ignored.
        /// </summary>
        private void AddRecipientValues(Recipient rcpt, Entity crmRcpt)
        {
            if (this.ZaltetiaConfig.Attributes != null && this.ZaltetiaConfig.Attributes.Count > 0)
            {
                if (rcpt.Attributes == null)
                {
                    rcpt.Attributes = new Dictionary<string, string>();
                }

                foreach (FieldMapping attr in this.ZaltetiaConfig.Attributes)
                {
                    if ((attr.RecipientType == RecipientType.Unknown) || (attr.RecipientType == rcpt.RecipientType))
                    {
                        if (!rcpt.Attributes.ContainsKey(attr.CrmName))
                        {
                            if (attr.DataType == FieldType.Text)
                            {
                                rcpt.Attributes.Add(attr.CrmName, crmRcpt.GetAttributeValue<string>(attr.CrmName));
                            }
                            else if (attr.DataType == FieldType.OptionSet)
                            {
                                if (crmRcpt.Contains(attr.CrmName) && crmRcpt[attr.CrmName] != null)
                                {
                                    rcpt.Attributes.Add(attr.CrmName, crmRcpt.GetAttributeValue<OptionSetValue>(attr.CrmName).Value.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to find a Recipient in CRM (and returns the entity).
        /// If no ID is available, it tries to find a contact or a lead by e-mail (in that order).
        /// </summary>
        private Entity TryFindRecipient(Guid recipientId, string entityType, string emailaddress)
        {
            // A direct Retrieve happens only when both the entity name and a non-empty id are
            // given. Otherwise contacts are searched by e-mail first and leads only when no
            // contact matched.
            if (!string.IsNullOrEmpty(entityType) && recipientId != Guid.Empty)
            {
                return crmProxy.Retrieve(entityType, recipientId, new ColumnSet(true));
            }
            else
            {
                Entity crmRecipient = null;

                crmRecipient = this.TryFindByMail(emailaddress, "contact");
                if (crmRecipient == null)
                {
                    crmRecipient = this.TryFindByMail(emailaddress, "lead");
                }

                return crmRecipient;
            }
        }

        private Entity TryFindByMail(string mailaddress, string entitytypename)
        {
            // An empty address returns null without querying, so a recipient with no id, type or
            // e-mail is reported as not found.
            if (string.IsNullOrEmpty(mailaddress)) { return null; }

            QueryByAttribute queryForMail = new QueryByAttribute(entitytypename);
            // Matches on emailaddress1 only. When several records share the address, the first
            // returned is used.
            queryForMail.AddAttributeValue("emailaddress1", mailaddress);
            queryForMail.ColumnSet = new ColumnSet(true);
            EntityCollection retrieved = crmProxy.RetrieveMultiple(queryForMail);

            if (retrieved.Entities != null && retrieved.Entities.Count > 0)
            {
                return retrieved.Entities[0];
            }

            return null;
        }

        /// <summary>
        /// Creates a lead with inx_webregistration set, the e-mail and lead source option
        /// 121550000. It then adds each recipient attribute that has exactly one mapping with that
        /// CRM name and exists on the lead entity. Text mappings copy the string, and every other
        /// type is parsed as an option value, so {"leadqualitycode","2"} becomes OptionSetValue(2).
        /// Empty values and unmatched keys are skipped.
        /// </summary>
        private Guid CreateLead(Recipient rcpt)
        {
            Entity crmLead = new Entity("lead");
            crmLead["inx_webregistration"] = true;
            crmLead["emailaddress1"] = rcpt.Email;
            crmLead["leadsourcecode"] = new OptionSetValue(121550000);

            if (rcpt.Attributes != null)
            {
                //now set the crm field name for each recipient attribute
                //use metadata for this to determine the datatype of the attribute on instance
                EntityMetadata mData = RetrieveLeadMetadata();

                // Reads the configuration again instead of the cached ZaltetiaConfig, so mappings
                // reflect the current state of the system.
                var configuration = this.RetrieveConfiguration();

                foreach (KeyValuePair<string, string> atts in rcpt.Attributes)
                {
                    // Where is evaluated lazily, so Count and First below each enumerate the
                    // mappings again.
                    var field = configuration.Attributes.Where(x => x.CrmName == atts.Key);

                    if (field != null)
                    {
                        if (field.Count() == 1)
                        {
                            if (EntityHasField(mData, atts.Key))
                            {
                                if (field.First().DataType == FieldType.Text)
                                {
                                    crmLead[atts.Key] = atts.Value;
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(atts.Value))
                                    {
                                        crmLead[atts.Key] = new OptionSetValue(Convert.ToInt32(atts.Value));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A failed create is logged with the recipient's e-mail and reported as Guid.Empty
            // rather than thrown.
            try
            {
                return crmProxy.Create(crmLead);
            }
            catch (Exception ex)
            {
                LogProvider.Error(String.Format("Error creating new lead for recipient {0}", rcpt.Email), ex);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// RetrieveAsIfPublished makes attributes that are added but not yet published count as
        /// existing fields.
        /// </summary>
        private EntityMetadata RetrieveLeadMetadata()
        {
            RetrieveEntityRequest mReq = new RetrieveEntityRequest();
            mReq.EntityFilters = Microsoft.Xrm.Sdk.Metadata.EntityFilters.Attributes;
            mReq.LogicalName = "lead";
            mReq.RetrieveAsIfPublished = true;

            RetrieveEntityResponse mResp = crmProxy.Execute(mReq) as RetrieveEntityResponse;
            return mResp.EntityMetadata;
        }

        /// <summary>
        /// Linear scan comparing logical names with ordinal, case-sensitive equality.
        /// </summary>
        private static bool EntityHasField(EntityMetadata mData, string fieldName)
        {
            foreach (var mAttr in mData.Attributes)
            {
                if (mAttr.LogicalName == fieldName) return true;
            }
            return false;
        }

        /// <summary>
        /// Records a link click as a campaign response for the recipient. It creates one when the
        /// recipient has no open response for this activity and otherwise appends the link to the
        /// existing one. RecipientType values other than Contact and Lead leave the entity name
        /// empty, which forces the e-mail lookup.
        /// </summary>
        public void ProcessClick(ClickInfo clickInfo, CampaignActivity campaignActivity)
        {
            string entityType = string.Empty;
            if (clickInfo.RecipientType == RecipientType.Contact)
            {
                entityType = "contact";
            }
            else if (clickInfo.RecipientType == RecipientType.Lead)
            {
                entityType = "lead";
            }

            Entity crmRecipient = this.TryFindRecipient(clickInfo.RecipientId, entityType, clickInfo.RecipientAddress);

            if (crmRecipient != null)
            {
                Entity crmCampaignResponse = this.FindExistingCampaignResponse(crmRecipient, campaignActivity);

                if (crmCampaignResponse == null)
                {
                    this.CreateCampaignResponse(crmRecipient, clickInfo, campaignActivity);
                }
                else
                {
                    this.UpdateExistingCampaignResponse(crmCampaignResponse, clickInfo);
                }
            }
            else
            {
                // An unknown recipient is only logged; the click is dropped without an exception.
                this.LogProvider.ErrorFormat("Could not find a recipient for address {0}, so no campaignresponse will be processed.", clickInfo.RecipientAddress);
            }
        }

        /// <summary>
        /// Returns an existing campaign response for the given recipient and activity combination.
        /// If no response exists for the given combination, null is returned.
        /// </summary>
        private Entity FindExistingCampaignResponse(Entity recipient, CampaignActivity campaignActivity)
        {
            Entity existingCampaignResponse = null;

            // Query for the existing campaignresponse / campaignactivity/ recipient link
            QueryExpression qExpr = new QueryExpression("campaignresponse");
            // All columns are needed because an update writes this entity back with its
            // description.
            qExpr.ColumnSet = new ColumnSet(true);
            qExpr.Criteria.AddCondition(new ConditionExpression("inx_campaignactivityid", ConditionOperator.Equal, campaignActivity.Id));
            qExpr.Criteria.AddCondition(new ConditionExpression("statecode", ConditionOperator.Equal, 0)); // 0 = Open, 1 = Closed

            // The natural join to activityparty keeps only responses where the recipient is one of
            // the parties. When several match, the first is returned.
            LinkEntity activityLink = new LinkEntity("campaignresponse", "activityparty", "activityid", "activityid", JoinOperator.Natural);
            activityLink.LinkCriteria.AddCondition(new ConditionExpression("partyid", ConditionOperator.Equal, recipient.Id));
            qExpr.LinkEntities.Add(activityLink);

            EntityCollection campaignResponses = crmProxy.RetrieveMultiple(qExpr);

            if (campaignResponses.Entities != null && campaignResponses.Entities.Count > 0)
            {
                existingCampaignResponse = campaignResponses.Entities[0];
            }

            return existingCampaignResponse;
        }

        /// <summary>
        /// Each link leaves a marker "(inx&lt;LinkId&gt;)" in the description, so a repeat click on
        /// the same link changes nothing. LinkId 7 gives "(inx7)", which "(inx17)" does not contain
        /// because of the parentheses. A new link appends a line "Name - Url (inx7)".
        /// </summary>
        private void UpdateExistingCampaignResponse(Entity campaignResponse, ClickInfo clickInfo)
        {
            string description = campaignResponse.GetAttributeValue<string>("description");

            if (!description.Contains(string.Format("(inx{0})", clickInfo.LinkId)))
            {
                description = description + Environment.NewLine + string.Format("{1} - {2} (inx{0})", clickInfo.LinkId, clickInfo.LinkName, clickInfo.LinkUrl);

                campaignResponse["description"] = description;

                crmProxy.Update(campaignResponse);
            }
        }

        /// <summary>
        /// Creates an open response on channel 121550000 with response code 1, tied to both the
        /// campaign and the campaign activity and received today. Its description starts with the
        /// same marker format that UpdateExistingCampaignResponse looks for.
        /// </summary>
        private void CreateCampaignResponse(Entity rcpt, ClickInfo clickInfo, CampaignActivity campaignActivity)
        {
            Entity campaignResponse = new Entity("campaignresponse");
            campaignResponse["channeltypecode"] = new OptionSetValue(121550000);
            campaignResponse["responsecode"] = new OptionSetValue(1);
            campaignResponse["regardingobjectid"] = new EntityReference("campaign", campaignActivity.RegardingCampaignId);
            campaignResponse["inx_campaignactivityid"] = new EntityReference("campaignactivity", campaignActivity.Id);
            campaignResponse["subject"] = "Zaltetia Professional";
            campaignResponse["receivedon"] = DateTime.Today;

            Entity partyRcpt = new Entity("activityparty");
            // The recipient becomes the single customer party, which is the party
            // FindExistingCampaignResponse later joins on.
            partyRcpt["partyid"] = rcpt.ToEntityReference();

            campaignResponse["customer"] = new EntityCollection(new List<Entity>(new Entity[] { partyRcpt }));

            campaignResponse["description"] = string.Format("{1} - {2} (inx{0})", clickInfo.LinkId, clickInfo.LinkName, clickInfo.LinkUrl);

            // Create the campaignresponse.
            crmProxy.Create(campaignResponse);
        }

        /// <summary>
        /// Fills a missing EntityName on the passed recipient from its type, so the caller's object
        /// is changed. It then sets donotbulkemail when it is false or unset. A recipient that
        /// cannot be found is ignored silently.
        /// </summary>
        public void UnsubscribeRecipient(Recipient rcptToUnsubscribe)
        {
            if (string.IsNullOrEmpty(rcptToUnsubscribe.EntityName))
            {
                if (rcptToUnsubscribe.RecipientType == RecipientType.Contact)
                {
                    rcptToUnsubscribe.EntityName = "contact";
                }
                else if (rcptToUnsubscribe.RecipientType == RecipientType.Lead)
                {
                    rcptToUnsubscribe.EntityName = "lead";
                }
            }

            Entity crmRecipient = this.TryFindRecipient(rcptToUnsubscribe.Id, rcptToUnsubscribe.EntityName, rcptToUnsubscribe.Email);

            if (crmRecipient != null)
            {
                if (!crmRecipient.GetAttributeValue<bool>("donotbulkemail") == true)
                {
                    crmRecipient["donotbulkemail"] = true;
                    crmProxy.Update(crmRecipient);
                }
            }
        }

        /// <summary>
        /// Anything other than Contact is looked up as a lead. One counter rises by one, and an
        /// unset counter reads as 0, so the first soft bounce stores 1. A hard bounce also sets
        /// inx_emailinvalid and, after the update, creates a follow-up task.
        /// </summary>
        public void ProcessRecipientBounce(BounceInfo bounce)
        {
            Entity crmRecipient = null;
            // Only the counters, the invalid flag and ownerid are fetched, and ownerid is needed
            // to assign the hard-bounce task.
            var columns = new ColumnSet("inx_emailinvalid", "inx_hardbounce", "inx_otherbounce", "inx_softbounce", "ownerid");

            if (bounce.RecipientType == RecipientType.Contact)
            {
                crmRecipient = crmProxy.Retrieve("contact", bounce.RecipientId, columns);
            }
            else
            {
                crmRecipient = crmProxy.Retrieve("lead", bounce.RecipientId, columns);
            }

            switch (bounce.BounceCategory)
            {
                case BounceCategory.CATEGORY_SOFT_BOUNCE:
                    {
                        int cnt = crmRecipient.GetAttributeValue<int>("inx_softbounce");
                        crmRecipient["inx_softbounce"] = ++cnt;
                        break;
                    }
                case BounceCategory.CATEGORY_HARD_BOUNCE:
                    {
                        int cnt = crmRecipient.GetAttributeValue<int>("inx_hardbounce");
                        crmRecipient["inx_hardbounce"] = ++cnt;
                        crmRecipient["inx_emailinvalid"] = true;
                        break;
                    }
                default:
                    {
                        int cnt = crmRecipient.GetAttributeValue<int>("inx_otherbounce");
                        crmRecipient["inx_otherbounce"] = ++cnt;
                        break;
                    }
            }

            // The counters are saved before the task is created, so a task failure does not undo
            // the count.
            crmProxy.Update(crmRecipient);

            if (bounce.BounceCategory == BounceCategory.CATEGORY_HARD_BOUNCE)
            {
                CreateTaskHardbounce(crmRecipient.ToEntityReference(), crmRecipient.GetAttributeValue<EntityReference>("ownerid"));
            }
        }

        /// <summary>
        /// Creates a task regarding the recipient and assigned to the recipient's owner, asking for
        /// the e-mail address to be checked.
        /// </summary>
        private void CreateTaskHardbounce(EntityReference recipientRef, EntityReference ownerRef)
        {
            Entity crmTask = new Entity("task");
            crmTask["subject"] = "Hardbounce - Please check eMail-Address";
            crmTask["regardingobjectid"] = recipientRef;
            crmTask["ownerid"] = ownerRef;
            crmProxy.Create(crmTask);
        }

        /// <summary>
        /// Keeps the same per-category counters on the campaign activity, without setting an
        /// invalid flag or creating a task.
        /// </summary>
        public void ProcessCampaignActivityBounce(BounceInfo bounce)
        {
            var columns = new ColumnSet("inx_hardbounce", "inx_otherbounce", "inx_softbounce", "ownerid");
            Entity crmCampaignActivity = crmProxy.Retrieve("campaignactivity", bounce.CampaignActivityId, columns);

            switch (bounce.BounceCategory)
            {
                case BounceCategory.CATEGORY_SOFT_BOUNCE:
                    {
                        int cnt = crmCampaignActivity.GetAttributeValue<int>("inx_softbounce");
                        crmCampaignActivity["inx_softbounce"] = ++cnt;
                        break;
                    }
                case BounceCategory.CATEGORY_HARD_BOUNCE:
                    {
                        int cnt = crmCampaignActivity.GetAttributeValue<int>("inx_hardbounce");
                        crmCampaignActivity["inx_hardbounce"] = ++cnt;
                        break;
                    }
                default:
                    {
                        int cnt = crmCampaignActivity.GetAttributeValue<int>("inx_otherbounce");
                        crmCampaignActivity["inx_otherbounce"] = ++cnt;
                        break;
                    }
            }

            crmProxy.Update(crmCampaignActivity);
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Disposes the proxy and clears the field, so a second call does nothing. When disposing
        /// throws, the exception is swallowed and the field keeps its value.
        /// </summary>
        public void Dispose()
        {
            if (crmProxy != null)
            {
                try
                {
                    (crmProxy as OrganizationServiceProxy).Dispose();
                    crmProxy = null;
                }
                catch (Exception)
                {
                    // ignore exception on dispose
                }
            }
        }

        #endregion
    }
}
