/*
 * Wraps one Dynamics CRM organization service so the synchronization logic can read its settings
 * and write mailing results back to CRM. The settings come from a single active
 * inx_zaltetiaconfiguration record and its field mappings. Other calls list e-mail campaign
 * activities that carry a list id and flag them as sent. Results are written back as tracked
 * e-mail activities, lookups or new leads for web registrations, campaign responses for link
 * clicks, do-not-bulk-email flags and bounce counters. Every call goes through the crmProxy field
 * that a constructor sets, and the configuration is loaded lazily once per adapter through
 * ZaltetiaConfig. Dispose releases the proxy, after which no other member can be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Description;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;


namespace Zaltetia.CRM.SynchronizationService.Logic.Adapter
{
    /// <summary>
    /// Implements ICrmAdapter over a single IOrganizationService. Apart from the lazily loaded
    /// configuration, each public operation goes straight to the service and keeps no state between
    /// calls.
    /// </summary>
    public class CrmAdapter : ICrmAdapter, IDisposable
    {
        #region private fields
        /// <summary>
        /// The one connection every method uses. Each constructor sets it, and Dispose sets it back
        /// to null once the proxy has been disposed without error.
        /// </summary>
        private IOrganizationService crmProxy;
        /// <summary>
        /// The organization name given to the constructor. RetrieveConfiguration copies it into
        /// Configuration.TechOrgName, so the loaded configuration knows which organization it came
        /// from.
        /// </summary>
        private string techOrgName;
        /// <summary>
        /// Cache behind ZaltetiaConfig; it stays null until the first read of that property finds
        /// exactly one active configuration.
        /// </summary>
        private Configuration _zaltetiaConfig;
        #endregion

        /// <summary>
        /// constructor using an existing organization service
        /// </summary>
        public CrmAdapter(IOrganizationService proxy, string organizationName)
        {
            crmProxy = proxy;
            // Logging starts with a NullLogProvider; callers replace it through the LogProvider
            // property before errors from CreateLead or ProcessClick need to be recorded.
            LogProvider = new NullLogProvider();
            techOrgName = organizationName;
        }

        /// <summary>
        /// initiate WCF-proxy
        /// </summary>
        public CrmAdapter(string serverAndPort, string organization, string domain, string username, string password)
        {
            //construct eCRM default endpoint address
            var organizationUri =
                new Uri(string.Format("http://{0}/{1}/XRMServices/2011/Organization.svc", serverAndPort,
                                      organization));
            // The service URI above puts the organization name as the first path segment after the
            // host and port, followed by the fixed XRMServices/2011 service path. The connection
            // then authenticates with a Windows credential built from the domain, user name and
            // password.
            var credentials = new ClientCredentials();
            credentials.Windows.ClientCredential.Domain = domain;
            credentials.Windows.ClientCredential.UserName = username;
            credentials.Windows.ClientCredential.Password = password;
            // The home realm and device credentials are passed as null; only the Windows
            // credential is supplied to the proxy.
            var proxy = new OrganizationServiceProxy(organizationUri, null, credentials, null);
            crmProxy = proxy;
            LogProvider = new NullLogProvider();
            techOrgName = organization;
        }

        /// <summary>
        /// intiate WCF-proxy
        /// </summary>
        public CrmAdapter(AppConfiguration.OrganizationConfigurationElement crmConfig)
        {
            Uri organizationUri;
            var credentials = new ClientCredentials();
            ClientCredentials devicecredentials = null;
            // Only on-premise installations add the organization name as a path segment. For every
            // other installation type, ServerUrl is used as is and only the service path is
            // appended.
            if (crmConfig.InstallationType == AppConfiguration.EInstallationType.OnPremise)
            {
                organizationUri = new Uri(string.Format("{0}/{1}/XRMServices/2011/Organization.svc", crmConfig.ServerUrl, crmConfig.Name));
            }
            else
            {
                organizationUri = new Uri(string.Format("{0}/XRMServices/2011/Organization.svc", crmConfig.ServerUrl));
            }
            if (crmConfig.InstallationType == AppConfiguration.EInstallationType.Online)
            {
                credentials.UserName.UserName = crmConfig.Username;
                credentials.UserName.Password = crmConfig.Password;
                devicecredentials = Microsoft.Crm.Services.Utility.DeviceIdManager.LoadOrRegisterDevice();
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
            // devicecredentials is only non-null for Online installations, because only that
            // branch fills it.
            var proxy = new OrganizationServiceProxy(organizationUri, null, credentials, devicecredentials);
            crmProxy = proxy;
            LogProvider = new NullLogProvider();
            techOrgName = crmConfig.Name;
        }

        /// <summary>
        /// The configuration is loaded on first use and reused for the adapter's lifetime, so later
        /// edits to the CRM record are not seen by this instance. If RetrieveConfiguration returns
        /// null, the field stays null and the next read queries CRM again.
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

        /// <summary>
        /// The logger used when lead creation fails and when a click cannot be matched to a
        /// recipient.
        /// </summary>
        public ILogProvider LogProvider { get; set; }

        /// <summary>
        /// updates the last sync date on the configuration entity
        /// </summary>
        /// <param name="configId"></param>
        /// <param name="lastSyncTime"></param>
        public void UpdateLastSync(Guid configId, DateTime lastSyncTime)
        {
            // Retrieves every column and writes the whole record back with the new
            // inx_lastsyncdate, so the Update also resends all other retrieved attribute values.
            var record = crmProxy.Retrieve("inx_zaltetiaconfiguration", configId, new ColumnSet(true));
            record["inx_lastsyncdate"] = lastSyncTime;
            crmProxy.Update(record);
        }

        /// <summary>
        /// reads the configuration from crm
        /// </summary>
        /// <returns></returns>
        public Configuration RetrieveConfiguration()
        {
            // Builds one Configuration from the active configuration record and the active field
            // mappings that point to it.
            QueryExpression query = new QueryExpression
            {
                EntityName = "inx_zaltetiaconfiguration",
                ColumnSet = new ColumnSet(true)
            };
            query.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");
            EntityCollection result = crmProxy.RetrieveMultiple(query);
            // Exactly one active configuration record is needed. With zero or several matches the
            // method returns null, and ZaltetiaConfig then yields null too.
            if (result.Entities.Count == 1)
            {
                Entity conf = result.Entities[0];
                Configuration config = new Configuration { Id = conf.Id };
                config.ZaltetiaServerUrl = conf.GetAttributeValue<string>("inx_zaltetiaserverurl");
                config.ZaltetiaUser = conf.GetAttributeValue<string>("inx_zaltetiauser");
                // Both stored passwords, this one and the proxy password below, pass through
                // Cryptography.Decrypt, so the Configuration holds the values Decrypt returns.
                config.ZaltetiaPassword = Cryptography.Decrypt(conf.GetAttributeValue<string>("inx_zaltetiapassword"));
                // The queue reference is dereferenced directly, so the configuration record is
                // expected to have inx_queueid filled. CreateMailActivity uses this queue as the
                // sender.
                config.QueueId = conf.GetAttributeValue<EntityReference>("inx_queueid").Id;
                config.RecipientServiceEndpointAddress = conf.GetAttributeValue<string>("inx_recipientserviceendpointaddress");
                config.ProxyServerUrl = conf.GetAttributeValue<string>("inx_proxyurl");
                config.ProxyDomain = conf.GetAttributeValue<string>("inx_proxydomain");
                config.ProxyUser = conf.GetAttributeValue<string>("inx_proxyuser");
                config.ProxyPassword = Cryptography.Decrypt(conf.GetAttributeValue<string>("inx_proxypassword"));
                config.Name = conf.GetAttributeValue<string>("inx_name");
                // When inx_lastsyncdate is unset, GetAttributeValue returns default(DateTime),
                // which is DateTime.MinValue.
                config.LastSyncronisation = conf.GetAttributeValue<DateTime>("inx_lastsyncdate");
                config.Attributes = new List<FieldMapping>();
                // The mapping query is only built here; it runs later, after the license fields
                // have been read.
                QueryExpression mappingQuery = new QueryExpression
                {
                    EntityName = "inx_zaltetiafieldmapping",
                    ColumnSet = new ColumnSet(true)
                };
                mappingQuery.Criteria.AddCondition("inx_zaltetiaconfigurationid", ConditionOperator.Equal, conf.Id);
                mappingQuery.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");

                //ticket 9302: check crm string as CultureInfo-independent eg. format "2012-07-26T09:21:47.96Z"
                string loadedLicense = conf.GetAttributeValue<string>("inx_licensevaliduntil_text");
                DateTime parsedDateTime;
                // An empty or unparsable license text leaves LicenseEndDate at whatever value
                // Configuration gives it by default. With DateTimeStyles.None, a UTC marker such
                // as a trailing Z makes TryParse return the time converted to local time.
                if (!string.IsNullOrEmpty(loadedLicense) && DateTime.TryParse(loadedLicense,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out parsedDateTime))
                {
                    config.LicenseEndDate = parsedDateTime;
                }

                config.LicenseSignature = conf.GetAttributeValue<string>("inx_licensesignature");
                config.TechOrgName = techOrgName;
                EntityCollection mappings = crmProxy.RetrieveMultiple(mappingQuery);
                foreach (Entity mE in mappings.Entities)
                {
                    // The OptionSetValue of inx_type is read with .Value and no null check, so
                    // each active mapping needs its type set. The integer becomes the FieldMapping
                    // data type.
                    FieldMapping m = new FieldMapping(mE.GetAttributeValue<Guid>("inx_zaltetiafieldmappingid"),
                                                      mE.GetAttributeValue<string>("inx_name"),
                                                      mE.GetAttributeValue<string>("inx_zaltetianame"),
                                                      mE.GetAttributeValue<OptionSetValue>("inx_type").Value);

                    // Mappings without inx_entity keep the RecipientType set by the FieldMapping
                    // constructor. Otherwise the CRM option becomes a set of RecipientType flags;
                    // for example, AccountOrContact becomes Account | Contact, which
                    // AddRecipientValues later tests bitwise.
                    if (mE.Contains("inx_entity") && mE.GetAttributeValue<OptionSetValue>("inx_entity") != null)
                    {
                        OptionSetValue entityId = mE.GetAttributeValue<OptionSetValue>("inx_entity");
                        switch (entityId.Value)
                        {
                            case (int)CrmRecipientTypeValues.ContactOrLead:
                                m.RecipientType = RecipientType.Contact | RecipientType.Lead;
                                break;
                            case (int)CrmRecipientTypeValues.Contact:
                                m.RecipientType = RecipientType.Contact;
                                break;
                            case (int)CrmRecipientTypeValues.Lead:
                                m.RecipientType = RecipientType.Lead;
                                break;
                            case (int)CrmRecipientTypeValues.Account:
                                m.RecipientType = RecipientType.Account;
                                break;
                            case (int)CrmRecipientTypeValues.AccountOrLead:
                                m.RecipientType = RecipientType.Account | RecipientType.Lead;
                                break;
                            case (int)CrmRecipientTypeValues.AccountOrContact:
                                m.RecipientType = RecipientType.Account | RecipientType.Contact;
                                break;
                            case (int)CrmRecipientTypeValues.AccountOrContactOrLead:
                                m.RecipientType = RecipientType.Account | RecipientType.Contact | RecipientType.Lead;
                                break;
                            // Unrecognized option values become Unknown, which AddRecipientValues
                            // treats as applying to every recipient type.
                            default:
                                m.RecipientType = RecipientType.Unknown;
                                break;
                        }
                    }

                    config.Attributes.Add(m);
                }
                return config;
            }
            return null;
        }

        /// <summary>
        /// returns an IEnumerable of CampaignActivities with a ListId whose mailing has not been sent
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CampaignActivity> RetrieveCampaignActivitesNotStarted()
        {
            var list = new List<CampaignActivity>();
            var campaignActivityQuery = new QueryExpression
            {
                EntityName = CampaignActivity.ENTITY_NAME,
                Criteria = new FilterExpression()
            };
            // Status code 1, the e-mail channel, a non-null list id and inx_mailingsent not equal
            // to true together select the activities whose mailing has not yet been handed over.
            campaignActivityQuery.Criteria.AddCondition("statuscode", ConditionOperator.Equal, 1);
            campaignActivityQuery.Criteria.AddCondition("channeltypecode", ConditionOperator.Equal,
                                                        (int)ECampaignResponseChannelTypeCode.Email);
            campaignActivityQuery.Criteria.AddCondition("inx_listid", ConditionOperator.NotNull);
            campaignActivityQuery.Criteria.AddCondition("inx_mailingsent", ConditionOperator.NotEqual, true);
            // Only the columns the loop reads, plus the flag and the key, are fetched.
            campaignActivityQuery.ColumnSet = new ColumnSet(new[] { "inx_createmailactivities", "inx_listid", "activityid", "inx_mailingsent", "inx_sender" });
            var campaignActivityResult = crmProxy.RetrieveMultiple(campaignActivityQuery);

            // return new instance of CampaignActivity
            if (campaignActivityResult.Entities != null)
            {
                foreach (var entity in campaignActivityResult.Entities)
                {
                    // When the option is absent, CreateEmailActivities defaults to Nothing, which
                    // makes CreateMailActivity skip this activity entirely.
                    var campaignActivity = new CampaignActivity { CreateEmailActivities = CreateEmailActivities.Nothing };
                    if (entity.Contains("inx_createmailactivities"))
                    {
                        campaignActivity.CreateEmailActivities =
                            (CreateEmailActivities)entity.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
                    }
                    campaignActivity.Id = entity.Id;
                    // inx_listid is read as an int; an unset value becomes 0 and is dropped by the
                    // positive check below, along with any negative id.
                    campaignActivity.ListId = entity.GetAttributeValue<int>("inx_listid");
                    campaignActivity.Sender = entity.GetAttributeValue<string>("inx_sender");
                    if (campaignActivity.ListId > 0)
                    {
                        list.Add(campaignActivity);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// returns all active campaignActivities with ListId included
        /// </summary>
        /// <returns></returns>
        public IDictionary<Guid, CampaignActivity> GetActiveZaltetiaCampaignActivities(bool webOnly)
        {
            // The dictionary is keyed by activity id. Each row is a separate campaign activity
            // record, so Add does not meet the same key twice.
            var list = new Dictionary<Guid, CampaignActivity>();
            var campaignActivityQuery = new QueryExpression
            {
                EntityName = CampaignActivity.ENTITY_NAME,
                Criteria = new FilterExpression()
            };
            // The common filter is open state, e-mail channel and a list id present. webOnly adds
            // inx_webcampaign = true, while !webOnly adds inx_mailingsent = true. So one mode
            // returns web campaigns whether or not they were sent, and the other returns only
            // activities already marked as sent.
            campaignActivityQuery.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Open");
            campaignActivityQuery.Criteria.AddCondition("channeltypecode", ConditionOperator.Equal, (int)ECampaignResponseChannelTypeCode.Email);
            campaignActivityQuery.Criteria.AddCondition("inx_listid", ConditionOperator.NotNull);
            if (!webOnly)
            {
                campaignActivityQuery.Criteria.AddCondition("inx_mailingsent", ConditionOperator.Equal, true);
            }
            if (webOnly)
            {
                campaignActivityQuery.Criteria.AddCondition("inx_webcampaign", ConditionOperator.Equal, true);
            }

            campaignActivityQuery.ColumnSet = new ColumnSet(new[] { "inx_createmailactivities", "inx_listid", "activityid", "inx_mailingsent", "inx_sender", "regardingobjectid", "inx_createcampaignresponses" });
            var campaignActivityResult = crmProxy.RetrieveMultiple(campaignActivityQuery);

            // return new instance of CampaignActivity
            if (campaignActivityResult.Entities != null)
            {
                foreach (var entity in campaignActivityResult.Entities)
                {
                    var campaignActivity = new CampaignActivity { CreateEmailActivities = CreateEmailActivities.Nothing };
                    if (entity.Contains("inx_createmailactivities"))
                    {
                        campaignActivity.CreateEmailActivities =
                            (CreateEmailActivities)entity.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
                    }
                    // When no response mode is stored, ClicksOnly is assumed.
                    if (entity.Contains("inx_createcampaignresponses"))
                    {
                        campaignActivity.CreateCampaignResponses = (ECreateCampaignResponses)entity.GetAttributeValue<OptionSetValue>("inx_createcampaignresponses").Value;
                    }
                    else
                    {
                        campaignActivity.CreateCampaignResponses = ECreateCampaignResponses.ClicksOnly;
                    }
                    campaignActivity.Id = entity.Id;
                    campaignActivity.ListId = entity.GetAttributeValue<int>("inx_listid");
                    campaignActivity.Sender = entity.GetAttributeValue<string>("inx_sender");
                    // The regarding campaign id is what CreateCampaignResponse links responses to
                    // and what CampaignIsTemplate checks. It is read without a Contains check,
                    // unlike in RetrieveExistingCampaignActivity.
                    campaignActivity.RegardingCampaignId = entity.GetAttributeValue<EntityReference>("regardingobjectid").Id;
                    if (campaignActivity.ListId > 0)
                    {
                        list.Add(campaignActivity.Id, campaignActivity);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// sets the statuscode to "sent" when the crm server is informed of a sent mailing
        /// </summary>
        /// <param name="activityId"></param>
        public void MarkCampaignActivityAsSent(Guid activityId)
        {
            // Sets the Sent status and the inx_mailingsent flag. This removes the activity from
            // RetrieveCampaignActivitesNotStarted, which needs the flag not true, and meets the
            // flag condition of GetActiveZaltetiaCampaignActivities when webOnly is false.
            var record = crmProxy.Retrieve(CampaignActivity.ENTITY_NAME, activityId, new ColumnSet(true));
            record["statuscode"] = new OptionSetValue((int)ECampaignActivityState.Sent);
            record["inx_mailingsent"] = true;
            crmProxy.Update(record);
        }

        /// <summary>
        /// retrieves an existing campaign activity
        /// </summary>
        /// <param name="campaignActivityId"></param>
        /// <returns></returns>
        public CampaignActivity RetrieveExistingCampaignActivity(Guid campaignActivityId)
        {
            // Reads every column and copies the fields into a new CampaignActivity. Unset ints
            // become 0, bools false and strings null through the GetAttributeValue defaults.
            // CreateEmailActivities and RegardingCampaignId keep the CampaignActivity defaults
            // when their attributes are absent.
            var record = crmProxy.Retrieve(CampaignActivity.ENTITY_NAME, campaignActivityId, new ColumnSet(true));
            var result = new CampaignActivity();

            result.EntityName = record.LogicalName;

            result.Id = record.Id;
            result.ListId = record.GetAttributeValue<int>("inx_listid");
            result.ListName = record.GetAttributeValue<string>("inx_listname");
            result.Subject = record.GetAttributeValue<string>("subject");
            result.Error = record.GetAttributeValue<string>("inx_error");
            if (record.Contains("inx_createmailactivities"))
            {
                result.CreateEmailActivities =
                    (CreateEmailActivities)record.GetAttributeValue<OptionSetValue>("inx_createmailactivities").Value;
            }
            result.Softbounce = record.GetAttributeValue<int>("inx_softbounce");
            result.Hardbounce = record.GetAttributeValue<int>("inx_hardbounce");
            result.Otherbounce = record.GetAttributeValue<int>("inx_otherbounce");
            if (record.Contains("regardingobjectid"))
            {
                result.RegardingCampaignId = record.GetAttributeValue<EntityReference>("regardingobjectid").Id;
            }
            result.IsWebCampaign = record.GetAttributeValue<bool>("inx_webcampaign");
            result.MailingSent = record.GetAttributeValue<bool>("inx_mailingsent");
            result.Sender = record.GetAttributeValue<string>("inx_sender");
            return result;
        }

        /// <summary>
        /// creates a new mail activity
        /// </summary>
        /// <param name="recipient"></param>
        /// <param name="template"></param>
        /// <param name="regardingActivity"></param>
        /// <returns></returns>
        public Guid CreateMailActivity(Recipient recipient, MailingTemplate template, CampaignActivity regardingActivity)
        {
            // Nothing means no e-mail activity should exist for this mailing; Guid.Empty tells the
            // caller that none was created.
            if (regardingActivity.CreateEmailActivities == CreateEmailActivities.Nothing)
            {
                return Guid.Empty;
            }
            var activity = new Entity("email");
            activity["subject"] = template.Subject;

            var to = new Entity("activityparty");

            // The party's entity name is the RecipientType name in lower case; for example,
            // Contact becomes "contact". The recipient type therefore has to name a CRM entity.
            to["partyid"] = new EntityReference(recipient.RecipientType.ToString().ToLower(), recipient.Id);
            activity["to"] = new EntityCollection(new List<Entity> { to });

            var from = new Entity("activityparty");
            // The sender is the configured queue. Reading ZaltetiaConfig here may be what triggers
            // the first RetrieveConfiguration call.
            from["partyid"] = new EntityReference("queue", ZaltetiaConfig.QueueId);
            activity["from"] = new EntityCollection(new List<Entity> { from });

            activity["regardingobjectid"] = new EntityReference(CampaignActivity.ENTITY_NAME, regardingActivity.Id);

            // Only Complete stores a body. Every other mode besides Nothing creates the e-mail
            // with just the subject, parties and regarding reference. HTML text is used when
            // present, otherwise the plain text.
            if (regardingActivity.CreateEmailActivities == CreateEmailActivities.Complete)
            {
                if (!string.IsNullOrEmpty(template.HtmlText))
                {
                    activity["mimetype"] = "text/html";
                    activity["description"] = template.HtmlText;
                }
                else
                {
                    activity["mimetype"] = "text/plain";
                    activity["description"] = template.PlainText;
                }
            }
            var id = crmProxy.Create(activity);

            // A tracking token is requested for the template subject and attached in the send
            // request. IssueSend false makes CRM record the e-mail as sent without delivering it,
            // so it appears in the recipient's history.
            var trackRequest = new GetTrackingTokenEmailRequest { Subject = template.Subject };
            var trackResponse = crmProxy.Execute(trackRequest) as GetTrackingTokenEmailResponse;

            var sendRequest = new SendEmailRequest { EmailId = id, TrackingToken = trackResponse.TrackingToken, IssueSend = false };
            crmProxy.Execute(sendRequest);

            return id;
        }

        /// <summary>
        /// processes web registrations
        /// When an contact or account email address is found, the web-reg flag will be set true.
        /// When no form of account is found, a lead entity will be created with the web-registration flag set true.
        /// </summary>
        /// <param name="registeredRcpt"></param>
        public Guid ProcessWebRegistration(Recipient registeredRcpt)
        {
            // A known id together with an entity name is used directly. Otherwise the e-mail
            // address is searched in contact, then lead, then account.
            var foundRcpt = TryFindRecipient(registeredRcpt.Id, registeredRcpt.EntityName, registeredRcpt.Email);
            if (foundRcpt != null)
            {
                // The update is only sent when the flag is not yet set, so repeated registrations
                // from an already flagged record cause no write.
                if (!foundRcpt.GetAttributeValue<bool>("inx_webregistration"))
                {
                    foundRcpt["inx_webregistration"] = true;
                    crmProxy.Update(foundRcpt);
                }
                // Mapped CRM values are copied before RecipientType is overwritten. As a result,
                // AddRecipientValues filters mappings by the type the caller supplied, not by the
                // type of the entity that was found.
                AddRecipientValues(registeredRcpt, foundRcpt);
                // Enum.Parse ignores case, so the logical names contact, lead and account map to
                // their RecipientType members; a logical name with no matching member throws.
                registeredRcpt.RecipientType = (RecipientType)Enum.Parse(typeof(RecipientType), foundRcpt.LogicalName, true);
                return foundRcpt.Id;
            }
            // With no match a new lead is created. If that creation fails, CreateLead returns
            // Guid.Empty, and that value becomes the recipient's Id and the return value.
            registeredRcpt.Id = CreateLead(registeredRcpt);
            registeredRcpt.RecipientType = RecipientType.Lead;
            return registeredRcpt.Id;
        }

        /// <summary>
        /// Adds the values of mapped CRM fields to rcpt.Attributes. Keys already present are left
        /// untouched, so values supplied by the caller win over CRM values.
        /// </summary>
        private void AddRecipientValues(Recipient rcpt, Entity crmRcpt)
        {
            if (ZaltetiaConfig.Attributes != null && ZaltetiaConfig.Attributes.Count > 0)
            {
                if (rcpt.Attributes == null)
                {
                    rcpt.Attributes = new Dictionary<string, string>();
                }
                foreach (FieldMapping mapping in ZaltetiaConfig.Attributes)
                {
                    // A mapping applies when it is Unknown or its flags cover all of the
                    // recipient's flags. For example, a mapping of Account | Contact with a
                    // Contact recipient gives (Account | Contact) & Contact == Contact, so it
                    // applies; with a Lead recipient the result is 0 and the mapping is skipped.
                    if (mapping.RecipientType != RecipientType.Unknown && (mapping.RecipientType & rcpt.RecipientType) != rcpt.RecipientType)
                    {
                        continue;
                    }

                    if (!rcpt.Attributes.ContainsKey(mapping.CrmName))
                    {
                        if (mapping.DataType == FieldType.Text)
                        {
                            // Text fields are added even when the CRM value is missing, in which
                            // case the entry holds null.
                            rcpt.Attributes.Add(mapping.CrmName, crmRcpt.GetAttributeValue<string>(mapping.CrmName));
                        }
                        else if (mapping.DataType == FieldType.OptionSet)
                        {
                            // Option set fields are only added when present, stored as the numeric
                            // option value in text; for example, option 3 becomes "3".
                            if (crmRcpt.Contains(mapping.CrmName) && crmRcpt[mapping.CrmName] != null)
                            {
                                rcpt.Attributes.Add(mapping.CrmName, crmRcpt.GetAttributeValue<OptionSetValue>(mapping.CrmName).Value.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With an entity name and a non-empty id, Retrieve is used directly, so a missing record
        /// raises the service's fault instead of falling back to the e-mail search. The search
        /// order is contact, lead, account, and the first hit stops it.
        /// </summary>
        private Entity TryFindRecipient(Guid recipientId, string entityType, string emailaddress)
        {
            if (!string.IsNullOrEmpty(entityType) && recipientId != Guid.Empty)
            {
                return crmProxy.Retrieve(entityType, recipientId, new ColumnSet(true));
            }

            Entity recipient = null;
            recipient = TryFindByMail(emailaddress, "contact");
            if (recipient == null)
            {
                recipient = TryFindByMail(emailaddress, "lead");
            }
            if (recipient == null)
            {
                recipient = TryFindByMail(emailaddress, "account");
            }
            return recipient;
        }

        /// <summary>
        /// An empty address returns null without a query. Otherwise the first record whose
        /// emailaddress1 equals the address is returned; the query sets no order, so with several
        /// matches any one of them may come back.
        /// </summary>
        private Entity TryFindByMail(string mailaddress, string entitytypename)
        {
            if (string.IsNullOrEmpty(mailaddress))
            {
                return null;
            }
            var query = new QueryByAttribute(entitytypename);
            query.AddAttributeValue("emailaddress1", mailaddress);
            query.ColumnSet = new ColumnSet(true);
            var col = crmProxy.RetrieveMultiple(query);
            if (col.Entities != null && col.Entities.Count > 0)
            {
                return col.Entities[0];
            }
            return null;
        }

        /// <summary>
        /// creates a lead
        /// </summary>
        /// <returns></returns>
        private Guid CreateLead(Recipient rcpt)
        {
            // Every new lead carries the web-registration flag, the e-mail address and the
            // web-registration lead source. Other attributes are only set when they pass the
            // mapping and metadata checks below.
            var lead = new Entity("lead");
            lead["inx_webregistration"] = true;
            lead["emailaddress1"] = rcpt.Email;
            lead["leadsourcecode"] = new OptionSetValue((int)CrmConstants.CrmLeadSource.ZaltetiaWebRegistration);

            if (rcpt.Attributes != null)
            {
                // check fields exist in crm data model
                EntityMetadata currentEntityLogicalData = RetrieveLeadMetadata();

                // Sets attributes to CRM entity object before creation.
                Configuration config = RetrieveConfiguration();
                // RetrieveConfiguration is queried anew here instead of using the cached
                // ZaltetiaConfig.
                foreach (KeyValuePair<string, string> atts in rcpt.Attributes)
                {
                    // A value is copied only when exactly one mapping has that CRM name and the
                    // lead metadata has the field. For example, an attribute whose key matches two
                    // mappings, or a field missing from the lead entity, is silently left out.
                    var fieldMaps = config.Attributes.Where(x => x.CrmName == atts.Key);
                    if (fieldMaps != null && fieldMaps.Count() == 1)
                    {
                        if (EntityHasField(currentEntityLogicalData, atts.Key))
                        {
                            var fieldMap = fieldMaps.First();
                            if (fieldMap.DataType == FieldType.Text)
                            {
                                lead[atts.Key] = atts.Value;
                            }
                            else
                            {
                                // Mappings that are not Text are written as option sets, and empty
                                // values are skipped. Non-numeric text makes Convert.ToInt32 throw
                                // here, before the try block below.
                                if (!string.IsNullOrEmpty(atts.Value))
                                {
                                    lead[atts.Key] = new OptionSetValue(Convert.ToInt32(atts.Value));
                                }
                            }
                        }
                    }
                }
            }

            // Only a failing Create is caught; it is logged with the recipient's address and
            // turned into Guid.Empty.
            try
            {
                return crmProxy.Create(lead);
            }
            catch (Exception ex)
            {
                LogProvider.Error(string.Format("Error creating new lead for recipient {0}", rcpt.Email), ex);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Fetches only attribute metadata for the lead entity. RetrieveAsIfPublished includes
        /// fields that are customized but not yet published.
        /// </summary>
        private EntityMetadata RetrieveLeadMetadata()
        {
            RetrieveEntityRequest retrieveEntityRequest = new RetrieveEntityRequest
            {
                EntityFilters = EntityFilters.Attributes,
                LogicalName = "lead",
                RetrieveAsIfPublished = true
            };
            RetrieveEntityResponse retrieveMetadataChangesResponse = crmProxy.Execute(retrieveEntityRequest) as RetrieveEntityResponse;
            return retrieveMetadataChangesResponse.EntityMetadata;
        }

        /// <summary>
        /// A linear, case-sensitive comparison of logical names; it returns true at the first
        /// match.
        /// </summary>
        private static bool EntityHasField(EntityMetadata mData, string fieldName)
        {
            foreach (AttributeMetadata aMetadata in mData.Attributes)
            {
                if (aMetadata.LogicalName == fieldName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// processes a click on a link within a message
        /// </summary>
        /// <param name="clickInfo"></param>
        /// <param name="campaignActivity"></param>
        public void ProcessClick(ClickInfo clickInfo, CampaignActivity campaignActivity)
        {
            // Only single recipient types map to an entity name. Anything else leaves the name
            // empty, so TryFindRecipient falls back to the address search.
            string recipientType = string.Empty;
            if (clickInfo.RecipientType == RecipientType.Contact)
            {
                recipientType = "contact";
            }
            else if (clickInfo.RecipientType == RecipientType.Lead)
            {
                recipientType = "lead";
            }
            else if (clickInfo.RecipientType == RecipientType.Account)
            {
                recipientType = "account";
            }

            var recipient = TryFindRecipient(clickInfo.RecipientId, recipientType, clickInfo.RecipientAddress);
            if (recipient != null)
            {
                // Each recipient and campaign activity keeps at most one active response for
                // clicks: an existing one gets the link appended, otherwise a new response is
                // created.
                var existingCampaignResponse = FindExistingCampaignResponse(recipient, campaignActivity);
                if (existingCampaignResponse != null)
                {
                    UpdateExistingCampaignResponse(existingCampaignResponse, clickInfo);
                }
                else
                {
                    CreateCampaignResponse(recipient, clickInfo, campaignActivity);
                }
            }
            else
            {
                LogProvider.ErrorFormat("Could not find a recipient for address {0}, so no campaignresponse will be processed.",
                    clickInfo.RecipientAddress);
            }
        }

        private Entity FindExistingCampaignResponse(Entity recipient, CampaignActivity campaignActivity)
        {
            Entity campaignResponse = null;
            var query = new QueryExpression("campaignresponse")
            {
                ColumnSet = new ColumnSet(true)
            };

            // Responses are matched through the custom campaign activity reference. The
            // activityparty join then restricts them to those where the recipient is a party, such
            // as the customer set by CreateCampaignResponse.
            query.Criteria.AddCondition("inx_campaignactivityid", ConditionOperator.Equal, campaignActivity.Id);
            query.Criteria.AddCondition("statecode", ConditionOperator.Equal, (int)ECampaignResponseStateCode.Active);

            LinkEntity recipientLink = new LinkEntity("campaignresponse", "activityparty", "activityid", "activityid", JoinOperator.Natural);
            recipientLink.LinkCriteria.AddCondition("partyid", ConditionOperator.Equal, recipient.Id);

            query.LinkEntities.Add(recipientLink);
            EntityCollection col = crmProxy.RetrieveMultiple(query);
            if (col.Entities != null && col.Entities.Count > 0)
            {
                campaignResponse = col.Entities[0];
            }
            return campaignResponse;
        }

        private void UpdateExistingCampaignResponse(Entity campaignResponse, ClickInfo clickInfo)
        {
            string descriptionText = campaignResponse.GetAttributeValue<string>("description");
            // The "(inxN)" marker prevents duplicate entries; for example, LinkId 7 writes "name -
            // url (inx7)", and later clicks on link 7 change nothing. Text is cut to 2000
            // characters. When the description is already that long, the appended line is cut
            // away, so later clicks on that link repeat the update.
            if (!descriptionText.Contains(string.Format("(inx{0})", clickInfo.LinkId)))
            {
                descriptionText = descriptionText + Environment.NewLine + string.Format("{1} - {2} (inx{0})", clickInfo.LinkId, clickInfo.LinkName, clickInfo.LinkUrl);
                if (descriptionText.Length > 2000)
                {
                    descriptionText = descriptionText.Substring(0, 2000);
                }
                campaignResponse["description"] = descriptionText;
                crmProxy.Update(campaignResponse);
            }
        }

        private void CreateCampaignResponse(Entity rcpt, ClickInfo clickInfo, CampaignActivity campaignActivity)
        {
            var response = new Entity("campaignresponse");
            // The response is a positive e-mail response that points to both the campaign and the
            // campaign activity; FindExistingCampaignResponse looks responses up by the activity
            // reference.
            response["channeltypecode"] = new OptionSetValue((int)ECampaignResponseChannelTypeCode.Email);
            response["responsecode"] = new OptionSetValue((int)ECampaignResponseResponseCode.Yes);
            response["regardingobjectid"] = new EntityReference("campaign", campaignActivity.RegardingCampaignId);
            response["inx_campaignactivityid"] = new EntityReference("campaignactivity", campaignActivity.Id);
            response["subject"] = "Zaltetia Professional";
            response["receivedon"] = DateTime.Today;

            var from = new Entity("activityparty");
            from["partyid"] = rcpt.ToEntityReference();
            response["customer"] = new EntityCollection(new List<Entity> { from });

            // The recipient's owner is copied when the record has one; otherwise CRM's default
            // owner applies.
            if (rcpt.Contains("ownerid"))//owner value from a contact shal be respected
            {
                response["ownerid"] = rcpt["ownerid"];
            }

            // Uses the same "name - url (inxN)" line as UpdateExistingCampaignResponse, so the
            // marker check finds this first link on later clicks.
            var bodyText = string.Format("{1} - {2} (inx{0})", clickInfo.LinkId,
                clickInfo.LinkName, clickInfo.LinkUrl);
            if (bodyText.Length > 2000)
            {
                bodyText = bodyText.Substring(0, 2000);
            }
            response["description"] = bodyText;
            crmProxy.Create(response);
        }

        /// <summary>
        /// A missing EntityName is derived from single recipient types only. The do-not-bulk-email
        /// flag is only written when it is not already set, and an unmatched recipient is ignored
        /// without logging.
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
                else if (rcptToUnsubscribe.RecipientType == RecipientType.Account)
                {
                    rcptToUnsubscribe.EntityName = "account";
                }
            }

            Entity rcpt = TryFindRecipient(rcptToUnsubscribe.Id, rcptToUnsubscribe.EntityName, rcptToUnsubscribe.Email);
            if (rcpt != null && !rcpt.GetAttributeValue<bool>("donotbulkemail"))
            {
                rcpt["donotbulkemail"] = true;
                crmProxy.Update(rcpt);
            }
        }

        /// <summary>
        /// processes bounces from lead, contact or account
        /// </summary>
        public void ProcessRecipientBounce(BounceInfo bounce)
        {
            // Any type other than Contact or Account, including combined or Unknown types, is
            // looked up as a lead. Only the bounce counters, the invalid flag and the owner are
            // fetched.
            Entity recipient = null;
            var colSet = new ColumnSet(new[] { "inx_emailinvalid", "inx_hardbounce", "inx_otherbounce", "inx_softbounce", "ownerid" });
            if (bounce.RecipientType == RecipientType.Contact)
            {
                recipient = crmProxy.Retrieve("contact", bounce.RecipientId, colSet);
            }
            else if (bounce.RecipientType == RecipientType.Account)
            {
                recipient = crmProxy.Retrieve("account", bounce.RecipientId, colSet);
            }
            else
            {
                recipient = crmProxy.Retrieve("lead", bounce.RecipientId, colSet);
            }

            // Counters start at 0 when unset, because GetAttributeValue<int> returns 0; a first
            // soft bounce therefore stores 1. A hard bounce also flags the address as invalid.
            switch (bounce.BounceCategory)
            {
                case BounceCategory.CATEGORY_SOFT_BOUNCE:
                    recipient["inx_softbounce"] = recipient.GetAttributeValue<int>("inx_softbounce") + 1;
                    break;
                case BounceCategory.CATEGORY_HARD_BOUNCE:
                    recipient["inx_hardbounce"] = recipient.GetAttributeValue<int>("inx_hardbounce") + 1;
                    recipient["inx_emailinvalid"] = true;
                    break;
                default:
                    recipient["inx_otherbounce"] = recipient.GetAttributeValue<int>("inx_otherbounce") + 1;
                    break;
            }
            // The update carries only the fetched columns and the changes made above.
            crmProxy.Update(recipient);

            // After a hard bounce, a follow-up task is created for the record's owner, regarding
            // the recipient.
            if (bounce.BounceCategory == BounceCategory.CATEGORY_HARD_BOUNCE)
            {
                CreateTaskHardbounce(recipient.ToEntityReference(), recipient.GetAttributeValue<EntityReference>("ownerid"));
            }
        }

        private void CreateTaskHardbounce(EntityReference recipientRef, EntityReference ownerRef)
        {
            var task = new Entity("task");
            task["subject"] = "Hardbounce - Please check eMail-Address";
            task["regardingobjectid"] = recipientRef;
            task["ownerid"] = ownerRef;
            crmProxy.Create(task);
        }

        /// <summary>
        /// processes bounces from campaignActivities
        /// </summary>
        public void ProcessCampaignActivityBounce(BounceInfo bounce)
        {
            // This updates the same three counters on the campaign activity, but without the
            // invalid flag or a task.
            var colSet = new ColumnSet(new[] { "inx_hardbounce", "inx_otherbounce", "inx_softbounce", "ownerid" });
            Entity activity = crmProxy.Retrieve(CampaignActivity.ENTITY_NAME, bounce.CampaignActivityId, colSet);

            switch (bounce.BounceCategory)
            {
                case BounceCategory.CATEGORY_SOFT_BOUNCE:
                    activity["inx_softbounce"] = activity.GetAttributeValue<int>("inx_softbounce") + 1;
                    break;
                case BounceCategory.CATEGORY_HARD_BOUNCE:
                    activity["inx_hardbounce"] = activity.GetAttributeValue<int>("inx_hardbounce") + 1; ;
                    break;
                default:
                    activity["inx_otherbounce"] = activity.GetAttributeValue<int>("inx_otherbounce") + 1; ;
                    break;
            }
            crmProxy.Update(activity);
        }

        /// <summary>
        /// Assumes the service is an OrganizationServiceProxy. Any exception from the cast or from
        /// Dispose is caught and ignored, and in that case crmProxy is not cleared.
        /// </summary>
        public void Dispose()
        {
            if (crmProxy != null)
            {
                try
                {
                    ((OrganizationServiceProxy)crmProxy).Dispose();
                    crmProxy = null;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns false without a service call when there is no activity or no campaign id.
        /// Otherwise it reads only the istemplate column, and a missing value counts as false.
        /// </summary>
        public bool CampaignIsTemplate(CampaignActivity campaignActivity)
        {
            if (campaignActivity == null || campaignActivity.RegardingCampaignId == Guid.Empty)
            {
                return false;
            }
            var campaign = crmProxy.Retrieve("campaign", campaignActivity.RegardingCampaignId,
                                             new ColumnSet(new[] { "istemplate" }));
            return campaign.GetAttributeValue<bool>("istemplate");
        }
    }
}
