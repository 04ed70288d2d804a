/*
 * Connects a CRM to a remote mailing system through one remote session. The constructor verifies
 * an RSA-signed license and its end date, optionally installs a process-wide proxy, and opens the
 * session that every later call shares. Lists are tied to CRM campaign activities by a
 * "CampaignActivity: <guid>" description. Recipients are pushed with GUID and RecipientType user
 * attributes, and recipients, clicks, bounces and unsubscriptions are read back using those same
 * two attributes to map remote rows to CRM records. CreateZaltetiaList creates those attributes,
 * so it must run before recipients are synchronized, and nothing may be called after Dispose
 * closes the session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Bounce;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Property;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Reporting;
using Com.Zaltetia.Xpro.Api.Subscription;

using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Zaltetia.CRM.SynchronizationService.Classes;

namespace Zaltetia.CRM.SynchronizationService.Logic.Adapter
{
    /// <summary>
    /// Every public method goes through currentSession, so an instance works only between a
    /// successful constructor and Dispose. List lookups all pass through GetListContext, which
    /// turns ids of zero or less and unknown ids into null; each caller then either throws
    /// ListNotFoundException or returns an empty or null result.
    /// </summary>
    internal class ZaltetiaAdapter : IZaltetiaAdapter, IDisposable
    {
        /// <summary>
        /// Passed to MailingManager.Select as the mailing state filter in MailingIsSent,
        /// GetMailingTemplateForList, GetClicksByList and RetrieveReport, so those methods only
        /// ever see mailings in this state.
        /// </summary>
        private const Int32 MAILING_STATE_SENT = 64;
        /// <summary>
        /// Sort field and, on the next line, sort direction for the four-argument Select calls;
        /// GetClicksByList reads element 0 of that ordered result, so changing either value changes
        /// which mailing's clicks are returned.
        /// </summary>
        private const Int32 SORT_FIELD_CREATION_DATE = 18;
        private const Int32 SORT_DIRECTION_ASCENDING = 1;

        /// <summary>
        /// Created in the constructor and shared by every method. Dispose closes it and sets it to
        /// null, after which any other method would throw a NullReferenceException when it
        /// dereferences the field.
        /// </summary>
        private Session currentSession;

        /// <summary>
        /// Supplies license data, credentials and proxy settings to the constructor, and the
        /// attribute mappings that createRecipientFromList reads for every row; Dispose clears it.
        /// </summary>
        public Configuration config { get; set; }

        /// <summary>
        /// Starts as a NullLogProvider so the many logging calls need no null check; a caller can
        /// swap in a real provider after construction.
        /// </summary>
        public ILogProvider LogProvider { get; set; }
        
        /// <summary>
        /// Uses the server URL exactly as configured, without the scheme rewrite applied in hessian
        /// mode.
        /// </summary>
        public ZaltetiaAdapter(Configuration config)
            : this(config, false)
        {
        }
        
        /// <summary>
        /// Marks a list description as linking that list to a CRM campaign activity.
        /// CreateCampaignActivityIdString writes it, IsListLinkedWithCampaignActivity tests for it
        /// and ExtractCampaignActivityId strips it by length, so changing the text would unlink
        /// every existing list.
        /// </summary>
        private readonly string CAMPAIGN_ACTIVITY_PREFIX = "CampaignActivity: ";
        /// <summary>
        /// Base64 form of the certificate whose public key VerifySignature uses to check
        /// config.LicenseSignature.
        /// </summary>
        private readonly string certString = "MIIBtDCCAWKgAwIBAgIQDthaOYvi0bFCSt9jaIy71DAJBgUrDgMCHQUAMBYxFDASBgNVBAMTC1Jvb3QgQWdlbmN5MB4XDTExMTEwNDE1MDM0NFoXDTM5MTIzMTIzNTk1OVowFzEVMBMGA1UEAxMMSW54TVNDUk1DZXJ0MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDHgBC1OoUJMTtClD/Jf5t6Bjj883kF0RNSW3j2cDCluNbB1tHn1Ni4wRpCtPv4HP2OI1pkIsXtqP4IIzwoh3aMAdaIcTJKC/Ee6RuUvuZjawUpU5CnBb5APVP4XINfPVGEswtJaiutV5MeBOA0qVd0YNlk8KyrNFw53FQrMURjfwIDAQABo0swSTBHBgNVHQEEQDA+gBAS5AktBh0dTwCNYSHcFmRjoRgwFjEUMBIGA1UEAxMLUm9vdCBBZ2VuY3mCEAY3bACqAGSKEc+41KpcNfQwCQYFKw4DAh0FAANBAA8QFFxvsKxAjnc0J1TfuTCee0gMgPVlzP20FEjO62JGlfJHYd9+ttuD5sn2yUSDnaVtD9UQapwu4f2t/uRYZ9U=";        
        
        /// <summary>
        /// Ordering matters: the license checks throw LicenseException before any proxy change or
        /// network connection happens, so an unlicensed configuration never opens a session.
        /// </summary>
        public ZaltetiaAdapter(Configuration config, bool useHessian)
        {
            this.config = config;
            LogProvider = new NullLogProvider();
            // License Check
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName name = new System.Reflection.AssemblyName(assembly.FullName);
            Version v = name.Version;
            string versionNumber = String.Format("{0}.{1}", v.Major, v.Minor);

            // The signed text is the lowercased TechOrgName, the end date as dd.MM.yyyy and the
            // version, joined by colons; an org name of "Sales" with version 2.3 gives "sales:"
            // followed by the two-digit day and month and four-digit year, then ":2.3". Whitespace
            // around the signature is trimmed before decoding, but text that is not valid Base64
            // throws FormatException instead of LicenseException.
            if (String.IsNullOrEmpty(config.LicenseSignature) || !VerifySignature(
                String.Format("{0}:{1:dd.MM.yyyy}:{2}", config.TechOrgName.ToLower(), config.LicenseEndDate, versionNumber),
                Convert.FromBase64String(config.LicenseSignature.Trim())))
            {
                throw new LicenseException("License not valid", null);
            }
            // The check fails once the local clock is later than LicenseEndDate; if that date
            // carries no time part, the license is rejected from the first moment of its end day
            // onward.
            if (DateTime.Compare(DateTime.Now, config.LicenseEndDate) > 0)
            {
                throw new LicenseException("License expired", null);
            }

            // The proxy is set only when all four settings are non-empty; otherwise the existing
            // default proxy is left untouched. GlobalProxySelection.Select changes the default
            // proxy for every web request in the process, not just for this adapter, and the true
            // argument bypasses the proxy for local addresses.
            if (!String.IsNullOrEmpty(config.ProxyDomain) &&
                !String.IsNullOrEmpty(config.ProxyUser) &&
                !String.IsNullOrEmpty(config.ProxyServerUrl) &&
                !String.IsNullOrEmpty(config.ProxyPassword))
            {
                System.Net.GlobalProxySelection.Select = new System.Net.WebProxy(config.ProxyServerUrl, true)
                {
                    Credentials = new System.Net.NetworkCredential(config.ProxyUser, config.ProxyPassword, config.ProxyDomain)
                };
            }
            if (useHessian)
            {
                currentSession = Session.CreateRemoteSession(config.ZaltetiaServerUrl.Replace("http", "hessian"), config.ZaltetiaUser, config.ZaltetiaPassword);
            }
            else
            {
                currentSession = Session.CreateRemoteSession(config.ZaltetiaServerUrl, config.ZaltetiaUser, config.ZaltetiaPassword);
            }
        }
        
        /// <summary>
        /// Encodes the text as UTF-16 little-endian with no byte-order mark, hashes it with SHA-1
        /// and checks the RSA signature against the certificate's public key. The signer must have
        /// hashed the same UTF-16 bytes; a signature made over UTF-8 bytes of the same text fails.
        /// </summary>
        private Boolean VerifySignature(String text, byte[] signature)
        {
            X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(certString));
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
            SHA1Managed managed = new SHA1Managed();
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(text);
            byte[] shaDataHash = managed.ComputeHash(data);
            return rsa.VerifyHash(shaDataHash, CryptoConfig.MapNameToOID("SHA1"), signature);
        }
        
        /// <summary>
        /// Three cases decide which list is used. If no list has the name, a new one is created. If
        /// a list with that name already carries a campaign-activity description, whichever
        /// activity id follows the prefix, a new list is created under a timestamp-suffixed name.
        /// Otherwise the existing list is adopted by rewriting its description. The sender and
        /// reply addresses and the recipient attributes are then set up, and the remote list id is
        /// returned.
        /// </summary>
        public int CreateZaltetiaList(List listToCreate)
        {
            // make sure there is no list with same name
            ListContext listContext = currentSession.GetListContextManager().FindByName(listToCreate.ListName);
            // if not exist create list
            if (listContext == null)
            {
                LogProvider.Debug("creating a new list with name: " + listToCreate.ListName);
                listContext = CreateInxList(listToCreate.ListName, CreateCampaignActivityIdString(listToCreate.Id));
            }
            else
            {
                if (IsListLinkedWithCampaignActivity(listContext))
                {
                    LogProvider.Debug("found existing list which is linked with another campaigneactivity, creating new list");
                    // listToCreate.ListName is changed in place, so after the call the caller's
                    // object holds the name that was actually used.
                    listToCreate.ListName = listToCreate.ListName + CreateListNameSuffix();
                    listContext = CreateInxList(listToCreate.ListName, CreateCampaignActivityIdString(listToCreate.Id));
                }
                else
                {
                    // Description changes are staged on the context and take effect only at
                    // CommitUpdate.
                    listContext.UpdateDescription(CreateCampaignActivityIdString(listToCreate.Id));
                    listContext.CommitUpdate();
                }
            }
            CreateSenderReplyAddress(listToCreate.SenderAddress, listToCreate.AnswerAddress, listContext);
            // Creating the GUID and RecipientType attributes here makes sure they exist before
            // SynchronizeRecipients and UpdateRecipient write to them.
            CreateAttributes();
            return listContext.GetId();
        }
        
        /// <summary>
        /// Erstellt eine Inx Professional Standard Liste mit dem Namen listName und der description.
        /// </summary>
        /// <param name="listName">The name for the Inx Professional list.</param>
        /// <param name="description">The description of the Inx Professional list.</param>
        private ListContext CreateInxList(String listName, String description)
        {
            // Name and description are committed before the four features are enabled. The
            // returned object is a StandardListContext typed as ListContext, and UpdateList relies
            // on being able to cast it back.
            StandardListContext inxList = currentSession.GetListContextManager().CreateStandardList();
            inxList.UpdateName(listName);
            inxList.UpdateDescription(description);
            inxList.CommitUpdate();
            inxList.EnableFeature(Features.SUBSCRIPTION_FEATURE_ID);
            inxList.EnableFeature(Features.REPORT_FEATURE_ID);
            inxList.EnableFeature(Features.FILTER_FEATURE_ID);
            inxList.EnableFeature(Features.MAILING_FEATURE_ID);
            return inxList;
        }
        
        private String CreateListNameSuffix()
        {
            // Built from the current culture's short date and short time with no separator between
            // them, so the suffix's characters and length vary with the culture the service runs
            // under.
            return "_" + DateTime.Now.ToShortDateString() + DateTime.Now.ToShortTimeString();
        }
        
        //CampaignActivity: 16451CE4-C4B8-E011-AB0D-000C2997C677
        private String CreateCampaignActivityIdString(Guid id)
        {
            String value = "";
            value += CAMPAIGN_ACTIVITY_PREFIX;
            // Guid.ToString() gives the 36-character hyphenated form, so the description is the
            // prefix followed by exactly that text, which ExtractCampaignActivityId can parse
            // back.
            value += id.ToString();
            return value;
        }

        /// <summary>
        /// The prefix is cut off by its length without checking that it is present, so callers
        /// first confirm the link with IsListLinkedWithCampaignActivity. Any extra text after the
        /// GUID makes the Guid constructor throw FormatException.
        /// </summary>
        private Guid ExtractCampaignActivityId(String campaignActivityIdString)
        {
            String idString = campaignActivityIdString.Substring(CAMPAIGN_ACTIVITY_PREFIX.Length);
            return new Guid(idString);
        }
        
        private Boolean IsListLinkedWithCampaignActivity(ListContext lc)
        {
            // Returns false for a null list or a null description, so lists without a description
            // count as unlinked.
            return (lc != null)
                && (lc.GetDescription() != null)
                && lc.GetDescription().StartsWith(CAMPAIGN_ACTIVITY_PREFIX);
        }
        
        /// <summary>
        /// Writes the list properties named "sender-address" and "reply-address"; a null or empty
        /// argument leaves that property's current value on the server unchanged.
        /// </summary>
        private void CreateSenderReplyAddress(String senderAddress, String answerAddress, ListContext lc)
        {
            UpdateListProperty(lc, "sender-address", senderAddress);
            UpdateListProperty(lc, "reply-address", answerAddress);
        }
        
        private void UpdateListProperty(ListContext lc, String propName, String propValue)
        {
            if (String.IsNullOrEmpty(propValue))
            {
                return;
            }
            // Each property change is staged by UpdateInternalValue and takes effect only at
            // CommitUpdate.
            Property property = lc.FindProperty(propName);
            property.UpdateInternalValue(propValue);
            property.CommitUpdate();
        }
        
        /// <summary>
        /// Probes the recipient metadata for each attribute and creates the attribute only when the
        /// lookup throws AttributeNotFoundException, so repeated calls leave existing attributes
        /// alone. GUID is a string of length 80, which holds the 36-character GUID text.
        /// </summary>
        private void CreateAttributes()
        {
            AttributeManager am = currentSession.GetAttributeManager();
            // seems like a bug.. which is why we need to check ourself for the attributes
            RecipientContext rc = currentSession.CreateRecipientContext();
            try
            {
                rc.GetMetaData().GetUserAttribute("GUID");
            }
            catch (AttributeNotFoundException)
            {
                LogProvider.Debug("GUID attribute not found creating new");
                am.Create("GUID", DataType.STRING, 80);
            }
            try
            {
                rc.GetMetaData().GetUserAttribute("RecipientType");
            }
            catch (AttributeNotFoundException)
            {
                LogProvider.Debug("RecipientType attribute not found creating new");
                am.Create("RecipientType", DataType.INTEGER, 1);
            }
            rc.Close();
        }
        
        /// <summary>
        /// Throws ListNotFoundException for a missing list or an id of zero or less. Only the Text
        /// and HTML mailing types set a content handler; any other value keeps the mailing's
        /// default handler. The activity subject is used as both the mailing name and its subject,
        /// and the new mailing id is returned.
        /// </summary>
        public Int32 CreateMailing(CampaignActivity activity)
        {
            ListContext listContext = GetListContext(activity.ListId);
            if (listContext == null)
            {
                LogProvider.Info("List not found can not create mailing");
                throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
            }
            MailingManager mgr = currentSession.GetMailingManager();
            Com.Zaltetia.Xpro.Api.Mailing.Mailing newMailing = mgr.CreateMailing(listContext);
            
            switch (activity.MailingType)
            {
                case MailingType.Text: newMailing.SetContentHandler(typeof(Com.Zaltetia.Xpro.Api.Mailing.PlainTextContentHandler));
                    break;
                case MailingType.HTML: newMailing.SetContentHandler(typeof(Com.Zaltetia.Xpro.Api.Mailing.HtmlTextContentHandler));
                    break;
            }
            
            newMailing.UpdateName(activity.Subject);
            newMailing.UpdateSubject(activity.Subject);
            newMailing.CommitUpdate();
            LogProvider.Debug("created mailing for campaignactivity: " + activity.Name);
            return newMailing.GetId();
        }
        
        /// <summary>
        /// Finds the recipient by email first and falls back to a GUID match only when no row has
        /// that email. Only the first matching row is updated; attributes that do not exist are
        /// logged and skipped. Because the email is written last, a recipient found through its
        /// GUID takes on the CRM's current email address.
        /// </summary>
        public void UpdateRecipient(Recipient recipient)
        {
            RecipientContext rc = currentSession.CreateRecipientContext();
            RecipientMetaData meta = rc.GetMetaData();
            // The value sits inside double quotes in the filter expression, so it is escaped
            // first; an email containing a quote would otherwise end the string early.
            RecipientRowSet rrs = rc.Select("email = \"" + EscapeFilterValue(recipient.Email) + "\"");
            
            if (rrs.GetRowCount() < 1)
            {
                rrs.Close();
                // The GUID is formatted by Guid.ToString, so it contains only hex digits and
                // hyphens and needs no escaping.
                rrs = rc.Select("Column(\"GUID\") LIKE \"" + recipient.Id.ToString() + "\"");
            }
            
            // Next moves to the first row; if several rows match, all but the first are left
            // unchanged.
            if (rrs.Next())
            {
                foreach (KeyValuePair<String, String> pair in recipient.Attributes)
                {
                    try
                    {
                        rrs.UpdateString(meta.GetUserAttribute(pair.Key), pair.Value);
                    }
                    catch (AttributeNotFoundException e)
                    {
                        LogProvider.Error("Attribute not found", e);
                    }
                }
                // These writes come after the attribute loop, so they overwrite any value that
                // recipient.Attributes gave to GUID or RecipientType.
                rrs.UpdateString(meta.GetUserAttribute("GUID"), recipient.Id.ToString());
                // The enum is stored as its integer value; the read methods map 0, 1, 2 and 4 back
                // to Unknown, Account, Contact and Lead.
                rrs.UpdateInteger(meta.GetUserAttribute("RecipientType"), new TInteger((Int32)recipient.RecipientType));
                rrs.UpdateString(meta.GetEmailAttribute(), recipient.Email);
                rrs.CommitRowUpdate();
            }
            else
            {
                LogProvider.Debug("no update possible, recipient not found: " + recipient.Id.ToString());
            }
            rrs.Close();
            rc.Close();
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added in front of a
        /// quote is not doubled again: a\"b becomes a\\"b after the first Replace and a\\\"b after
        /// the second. Null is passed through unchanged.
        /// </summary>
        private String EscapeFilterValue(String value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
        
        /// <summary>
        /// Returns true when the list has at least one mailing in the sent state and false for a
        /// missing list. The finally block closes the result set even if Size throws.
        /// </summary>
        public Boolean MailingIsSent(Int32 listId)
        {
            ListContext listContext = GetListContext(listId);
            if (listContext == null)
            {
                LogProvider.Info("List not found returning false");
                return false;
            }
            MailingManager mgr = currentSession.GetMailingManager();
            BOResultSet results = null;
            try
            {
                results = mgr.Select(listContext, MAILING_STATE_SENT, SORT_FIELD_CREATION_DATE, SORT_DIRECTION_ASCENDING);
                return results.Size() > 0;
            }
            finally
            {
                if (results != null)
                {
                    results.Close();
                }
            }
        }
        
        /// <summary>
        /// A missing list, or an id of zero or less, leads to a new list being created from the
        /// activity's name. The cast throws InvalidCastException if an existing list is not a
        /// standard list. The returned id can differ from campaignActivity.ListId, and the return
        /// value is the only place the caller learns the new id.
        /// </summary>
        public Int32 UpdateList(CampaignActivity campaignActivity)
        {
            StandardListContext inxList = (StandardListContext)GetListContext(campaignActivity.ListId);
            if (inxList == null)
            {
                LogProvider.Info("List not found creating new list");
                inxList = (StandardListContext)CreateInxList(campaignActivity.ListName, CreateCampaignActivityIdString(campaignActivity.Id));
            }
            
            // make sure there is no list with same name
            ListContext possibleListWithSameName = currentSession.GetListContextManager().FindByName(campaignActivity.ListName);
            // A different list already holding the target name forces a suffixed name; finding the
            // same list by name, including one created just above, keeps the name as it is.
            if ((possibleListWithSameName != null)
                && (inxList.GetId() != possibleListWithSameName.GetId()))
            {
                LogProvider.Debug("while updating list found existing linked list, renaming to new list name");
                // Like CreateZaltetiaList, this changes the caller's object, so it ends up holding
                // the name actually written.
                campaignActivity.ListName = campaignActivity.ListName + CreateListNameSuffix();
            }
            inxList.UpdateName(campaignActivity.ListName);
            inxList.UpdateDescription(CreateCampaignActivityIdString(campaignActivity.Id));
            inxList.CommitUpdate();
            CreateSenderReplyAddress(campaignActivity.Sender, campaignActivity.AnswerTo, inxList);
            return inxList.GetId();
        }
        
        /// <summary>
        /// Throws ListNotFoundException for a missing list. Each recipient is written as one batch
        /// record carrying its mapped attributes, a subscription to this list stamped with the
        /// current local time, its GUID and its RecipientType. Records are sent in groups of 500,
        /// with a final flush for the rest.
        /// </summary>
        public void SynchronizeRecipients(Int32 listId, Guid campaignActivityId, MarketingList marketingList, IEnumerable<Recipient> recipients)
        {
            ListContext listContext = GetListContext(listId);
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting sync recipients");
                throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
            }
            
            RecipientContext rc = currentSession.CreateRecipientContext();
            RecipientMetaData meta = rc.GetMetaData();
            BatchChannel batch = rc.CreateBatchChannel();
            Int32 batchCount = 0;
            foreach (Recipient r in recipients)
            {
                // CreateRecipient starts a new record, and every Write that follows applies to it,
                // so it must come before that recipient's attribute writes.
                batch.CreateRecipient(r.Email, true);
                foreach (KeyValuePair<String, String> pair in r.Attributes)
                {
                    try
                    {
                        batch.Write(meta.GetUserAttribute(pair.Key), pair.Value);
                    }
                    catch (AttributeNotFoundException e)
                    {
                        LogProvider.Error("Attribute not found", e);
                    }
                }
                
                //hier muss das mit Beginn aufgenommen werden
                batch.Write(meta.GetSubscriptionAttribute(listContext), new TDatetime(DateTime.Now));
                
                batch.Write(meta.GetUserAttribute("GUID"), r.Id.ToString());
                batch.Write(meta.GetUserAttribute("RecipientType"), new TInteger((Int32)r.RecipientType));
                
                // Create some batching - this is recommended
                 batchCount++;
                // With 1,200 recipients the batch runs at 500 and 1,000, and the final call after
                // the loop sends the remaining 200.
                if (batchCount >= 500)
                {
                    batch.ExecuteBatch();
                    batchCount = 0;
                }
            }

            // Flushes the records left over after the last full group of 500; it also runs when
            // there were no recipients at all.
            batch.ExecuteBatch();
            rc.Close();
        }
        
        /// <summary>
        /// Throws ListNotFoundException for a missing list. It selects every recipient of the list
        /// and clears this list's subscription attribute across the whole row set in a single call,
        /// which the log reports as removing them from the list; the recipient records themselves
        /// are not deleted.
        /// </summary>
        public void DeleteFilter(Int32 listId, Guid campaignActivityId, MarketingList marketingList)
        {
            ListContext listContext = GetListContext(listId);
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting removing recipients from list");
                throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
            }
            RecipientContext rc = currentSession.CreateRecipientContext();
            RecipientRowSet rrs = rc.Select(listContext);
            
            LogProvider.Debug("removing " + rrs.GetRowCount() + " recipients from list " + listContext.GetName());
            rrs.SetAttributeValue(rc.GetMetaData().GetSubscriptionAttribute(listContext), null);
            rc.Close();
        }
        
        /// <summary>
        /// Returns null when the list is missing or has no sent mailing. Otherwise it renders
        /// element 0 of the unsorted sent-mailing selection in archive mode and copies the HTML
        /// text, plain text and subject into a new MailingTemplate. The result set is closed in
        /// finally on every path.
        /// </summary>
        public MailingTemplate GetMailingTemplateForList(Int32 listId)
        {
            ListContext listContext = GetListContext(listId);
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting creating of mailing");
                return null;
            }
            MailingManager mgr = currentSession.GetMailingManager();
            BOResultSet res = null;
            try
            {
                res = mgr.Select(listContext, MAILING_STATE_SENT);
                if (res.Size() < 1)
                {
                    return null;
                }
                MailingTemplate mt = new MailingTemplate();
                MailingRenderer re = mgr.CreateRenderer();
                re.Parse(res.Get(0).GetId(), BuildMode.ARCHIVE);
                MailContent co = re.Build(-2);
                mt.HtmlText = co.GetHtmlText();
                mt.PlainText = co.GetPlainText();
                mt.Subject = co.GetSubject();
                
                return mt;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
            }
        }
        
        /// <summary>
        /// Returns an empty list for a missing list. All rows are read into a List before the
        /// finally block closes the recipient context, so the result stays usable after the context
        /// is gone. Passing false makes createRecipientFromList parse each row's GUID and type.
        /// </summary>
        public IEnumerable<Recipient> GetRecipientsForList(Int32 listId)
        {
            ListContext listContext = GetListContext(listId);
            RecipientContext rc = null;
            
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting getting recipients");
                return new List<Recipient>();
            }
            try
            {
                rc = currentSession.CreateRecipientContext();
                RecipientMetaData meta = rc.GetMetaData();
                RecipientRowSet rrs = rc.Select(listContext);
                
                List<Recipient> result = createRecipientFromList(meta, rrs, false);
                LogProvider.Debug("getting " + result.Count + " recipients from list " + listContext.GetName());
                return result;
            }
            finally
            {
                if (rc != null)
                {
                    rc.Close();
                }
            }
        }
        
        /// <summary>
        /// For each row, the GUID and type are read only when isWebRegistered is false and the GUID
        /// parses; otherwise Id keeps its default and the type is Unknown. Type codes 0, 1, 2 and 4
        /// map to Unknown, Account, Contact and Lead, while any other code, or no value at all,
        /// leaves RecipientType as the Recipient object set it. For example, a valid GUID with type
        /// 2 yields a Contact with that Id.
        /// </summary>
        private List<Recipient> createRecipientFromList(RecipientMetaData rmd, RecipientRowSet rrs, Boolean isWebRegistered)
        {
            List<Recipient> recipients = new List<Recipient>();
            while (rrs.Next())
            {
                Recipient recipient = new Recipient();
                String guidString = rrs.GetString(rmd.GetUserAttribute("GUID"));
                Guid guid;
                if (!isWebRegistered && !String.IsNullOrEmpty(guidString) && Guid.TryParse(guidString, out guid))
                {
                    recipient.Id = guid;
                    if (rrs.GetInteger(rmd.GetUserAttribute("RecipientType")) != null)
                    {
                        switch (rrs.GetInteger(rmd.GetUserAttribute("RecipientType")).value)
                        {
                            case 0:
                                recipient.RecipientType = RecipientType.Unknown;
                                break;
                            case 1:
                                recipient.RecipientType = RecipientType.Account;
                                break;
                            case 2:
                                recipient.RecipientType = RecipientType.Contact;
                                break;
                            case 4:
                                recipient.RecipientType = RecipientType.Lead;
                                break;
                        }
                    }
                }
                else
                {
                    recipient.RecipientType = RecipientType.Unknown;
                }
                // Each mapping adds one entry, keyed by its CRM name, holding the value of the
                // mapped remote attribute for this row.
                foreach (FieldMapping map in config.Attributes)
                {
                    // Throws on the first configured mapping whose Zaltetia attribute does not
                    // exist, or if a CRM name is mapped twice.
                    recipient.Attributes.Add(map.CrmName, rrs.GetString(rmd.GetUserAttribute(map.ZaltetiaName)));
                }
                recipient.Email = rrs.GetString(rmd.GetEmailAttribute());

                recipients.Add(recipient);
            }
            return recipients;
        }
        
        /// <summary>
        /// The filter keeps only list members whose GUID attribute is empty, that is recipients
        /// that never came through SynchronizeRecipients or UpdateRecipient. Passing true leaves
        /// their Id at its default and sets their type to Unknown. Returns an empty list for a
        /// missing list.
        /// </summary>
        public IEnumerable<Recipient> GetNewRecipientsByList(Int32 listId)
        {
            ListContext listContext = GetListContext(listId);
            RecipientContext rc = null;
            
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting getting new recipients");
                return new List<Recipient>();
            }
            try
            {
                rc = currentSession.CreateRecipientContext();
                RecipientMetaData meta = rc.GetMetaData();
                RecipientRowSet rrs = rc.Select(listContext, "Column(\"GUID\") IS_EMPTY");
                
                List<Recipient> result = createRecipientFromList(meta, rrs, true);
                LogProvider.Debug("getting " + result.Count + " new recipients from list " + listContext.GetName());
                return result;
            }
            finally
            {
                if (rc != null)
                {
                    rc.Close();
                }
            }
        }
        
        /// <summary>
        /// Returns an empty list when the list is missing or has no sent mailing. Otherwise it
        /// reads the links of element 0 of the sorted sent-mailing selection and collects their
        /// clicks, restricted by lastSyncDate. Only clicks from existing recipients with a GUID are
        /// kept. The finally block closes the result set and the recipient context on every path,
        /// including the early return.
        /// </summary>
        public IEnumerable<ClickInfo> GetClicksByList(Int32 listId, ECreateCampaignResponses getClicksFor, DateTime lastSyncDate)
        {
            ListContext listContext = GetListContext(listId);
            MailingManager mgr = currentSession.GetMailingManager();
            BOResultSet results = null;
            List<ClickInfo> clicks = new List<ClickInfo>();
            RecipientContext rc = null;
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting getting clicks");
                return clicks;
            }
            
            try
            {
                results = mgr.Select(listContext, MAILING_STATE_SENT, SORT_FIELD_CREATION_DATE, SORT_DIRECTION_ASCENDING);
                if (results.Size() < 1)
                {
                    return clicks;
                }

                rc = currentSession.CreateRecipientContext();
                // The index order is relied on below: 0 is GUID, 1 is RecipientType and 2 is the
                // email address, and SelectByLinkAfter returns these values with each click row.
                Attr[] columns = new Attr[3];
                columns[0] = rc.GetMetaData().GetUserAttribute("GUID");
                columns[1] = rc.GetMetaData().GetUserAttribute("RecipientType");
                columns[2] = rc.GetMetaData().GetEmailAttribute();

                DataAccess db = currentSession.GetDataAccess();
                LinkData links = db.getLinkDataWithNewLinkType();
                
                ClickData cd = db.GetClickData();
                
                LinkDataRowSet lds = links.SelectByMailing(results.Get(0).GetId());
                while (lds.Next())
                {
                    // In ClicksOnly mode links of the opening count type are skipped; in every
                    // other mode all link types are read.
                    if (((ECreateCampaignResponses)getClicksFor).Equals(ECreateCampaignResponses.ClicksOnly) && (lds.GetLinkType() == LinkType.OPENING_COUNT)) 
                        continue;
                    // One click query is made per link, so the number of remote calls grows with
                    // the number of links in the mailing.
                    ClickDataRowSet rows = cd.SelectByLinkAfter(lds.GetLinkId(), new TDatetime(lastSyncDate), rc, columns);
                    
                    while (rows.Next())
                    {
                        
                        // filter only recipients
                        if (rows.GetRecipientState() != Com.Zaltetia.Xpro.Api.DataAccess.RecipientState.EXISTENT)
                        {
                            continue;
                        }
                        // Rows without a GUID come from recipients that the CRM never
                        // synchronized, so no CRM record can be matched to them.
                        String guidString = rows.GetString(columns[0]);
                        
                        // recipient is not correctly synced filter out
                        if (String.IsNullOrEmpty(guidString))
                        {
                            continue;
                        }
                        
                        ClickInfo ci = new ClickInfo();
                        ci.LinkId = lds.GetLinkId();
                        ci.LinkName = lds.GetLinkName();
                        ci.LinkUrl = lds.GetLinkUrl();
                        ci.RecipientAddress = rows.GetString(columns[2]);
                        // A GUID attribute that is not empty but does not parse throws
                        // FormatException and aborts the whole method; the finally block still
                        // closes both resources.
                        ci.RecipientId = new Guid(guidString);
                        // Unlike the recipient mapping, a missing type is set to Unknown
                        // explicitly; an unmapped code still leaves the default.
                        if (rows.GetInteger(columns[1]) != null)
                        {
                            switch (rows.GetInteger(columns[1]).value)
                            {
                                case 0:
                                    ci.RecipientType = RecipientType.Unknown;
                                    break;
                                case 1:
                                    ci.RecipientType = RecipientType.Account;
                                    break;
                                case 2:
                                    ci.RecipientType = RecipientType.Contact;
                                    break;
                                case 4:
                                    ci.RecipientType = RecipientType.Lead;
                                    break;
                            }
                        }
                        else
                        {
                            ci.RecipientType = RecipientType.Unknown;
                        }
                        clicks.Add(ci);
                    }
                }
            }
            finally 
            {
                if (results != null)
                {
                    results.Close();
                }
                if (rc != null)
                {
                    rc.Close();
                }
            }
            LogProvider.Debug("getting " + clicks.Count + " clicks for list " + listContext.GetName());
            return clicks;
        }
        
        /// <summary>
        /// Reads bounces from every list, restricted by lastSyncDate. Category codes 0, 1 and 2 map
        /// to hard, soft and unknown bounce, and any other code leaves BounceCategory at its
        /// default. A campaign-activity id is filled in only when the bounce's list exists and is
        /// linked, and a recipient id and type only for existing recipients that have both a GUID
        /// and a type.
        /// </summary>
        public IEnumerable<BounceInfo> GetBouncesSince(DateTime lastSyncDate)
        {
            BounceManager bm = currentSession.GetBounceManager();
            RecipientContext rc = currentSession.CreateRecipientContext();
            Attr[] columns = new Attr[2];
            columns[0] = rc.GetMetaData().GetUserAttribute("GUID");
            columns[1] = rc.GetMetaData().GetUserAttribute("RecipientType");

            BOResultSet results = bm.SelectAfter(new TDatetime(lastSyncDate), rc, columns);
            List<BounceInfo> bis = new List<BounceInfo>();
            // Size is evaluated on each iteration, and Get(i) is cast to Bounce, so every element
            // of the result set must be a Bounce.
            for (Int32 i = 0; i < results.Size(); i++)
            {
                Bounce bounce = (Bounce)results.Get(i);
                
                BounceInfo bi = new BounceInfo();
                if (bounce.GetCategory() == 0)
                {
                    bi.BounceCategory = Logic.Classes.BounceCategory.CATEGORY_HARD_BOUNCE;
                }
                if (bounce.GetCategory() == 1)
                {
                    bi.BounceCategory = Logic.Classes.BounceCategory.CATEGORY_SOFT_BOUNCE;
                }
                if (bounce.GetCategory() == 2)
                {
                    bi.BounceCategory = Logic.Classes.BounceCategory.CATEGORY_UNKNOWN_BOUNCE;
                }
                Int32 listId = bounce.GetListId();
                // Only bounces with a list id greater than zero are added; bounces without a list
                // are dropped from the result entirely.
                if (listId > 0)
                {
                    ListContext lc = GetListContext(listId);
                    if ((lc != null) && IsListLinkedWithCampaignActivity(lc))
                    {
                        bi.CampaignActivityId = ExtractCampaignActivityId(lc.GetDescription());
                    }
                    if (bounce.GetRecipientState() == Com.Zaltetia.Xpro.Api.Bounce.RecipientState.EXISTANT)
                    {
                        String guidString = bounce.GetString(columns[0]);
                        // Both the GUID and the type must be present here, whereas the click and
                        // unsubscription readers accept a missing type.
                        if (!String.IsNullOrEmpty(guidString) && bounce.GetInteger(columns[1]) != null)
                        {
                            switch (bounce.GetInteger(columns[1]).value)
                            {
                                case 0:
                                    bi.RecipientType = RecipientType.Unknown;
                                    break;
                                case 1:
                                    bi.RecipientType = RecipientType.Account;
                                    break;
                                case 2:
                                    bi.RecipientType = RecipientType.Contact;
                                    break;
                                case 4:
                                    bi.RecipientType = RecipientType.Lead;
                                    break;
                            }
                            bi.RecipientId = new Guid(guidString);
                        }
                    }
                    bis.Add(bi);
                }
            }
            LogProvider.Debug("getting " + bis.Count + " bounces");
            return bis;
        }

        /// <summary>
        /// Reads subscription log entries from all lists, restricted by lastSyncDate, and keeps
        /// only those for listId whose recipient still exists and has a GUID. Each kept entry
        /// becomes a Recipient with its Id and, when present and mapped, its type; the remaining
        /// fields keep their defaults.
        /// </summary>
        public IEnumerable<Recipient> GetUnsubscriptionsSince(Int32 listId, DateTime lastSyncDate)
        {
            SubscriptionManager sm = currentSession.GetSubscriptionManager();
            RecipientContext rc = currentSession.CreateRecipientContext();
            Attr[] columns = new Attr[2];
            columns[0] = rc.GetMetaData().GetUserAttribute("GUID");
            columns[1] = rc.GetMetaData().GetUserAttribute("RecipientType");

            SubscriptionLogEntryRowSet slers = sm.GetLogEntriesAfter(new TDatetime(lastSyncDate), rc, columns);
            List<Recipient> result = new List<Recipient>();
            while (slers.Next())
            {
                if (slers.GetRecipientState() != Com.Zaltetia.Xpro.Api.RecipientState.EXISTENT)
                {
                    continue;
                }
                if (slers.GetListId() != listId)
                {
                    continue;
                }
                String guidString = slers.GetString(columns[0]);
                if (String.IsNullOrEmpty(guidString))
                {
                    continue;
                }
                Recipient recipient = new Recipient();
                // A non-empty GUID that does not parse throws FormatException and ends the whole
                // read.
                recipient.Id = new Guid(guidString);
                if (slers.GetInteger(columns[1]) != null)
                {
                    switch (slers.GetInteger(columns[1]).value)
                    {
                        case 0:
                            recipient.RecipientType = RecipientType.Unknown;
                            break;
                        case 1:
                            recipient.RecipientType = RecipientType.Account;
                            break;
                        case 2:
                            recipient.RecipientType = RecipientType.Contact;
                            break;
                        case 4:
                            recipient.RecipientType = RecipientType.Lead;
                            break;
                    }
                }
                result.Add(recipient);
            }
            LogProvider.Debug("getting " + result.Count + " unsubscriber");
            return result;
        }
        
        /// <summary>
        /// Throws ListNotFoundException for a missing list and returns null when the list has no
        /// sent mailing. It requests a "MailingDetailOverview" PDF in A4 for the list and element 0
        /// of its sent mailings, waits for the report to be generated, and returns the file as a
        /// Base64 string.
        /// </summary>
        public String RetrieveReport(Int32 listId, String reportLocale, String reportTimezone)
        {
            LogProvider.Debug("Begin report retrieve");
            ListContext listContext = GetListContext(listId);
            if (listContext == null)
            {
                LogProvider.Info("List not found aboarting getting report");
                throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
            }
            
            MailingManager mgr = currentSession.GetMailingManager();
            BOResultSet results = null;
            
            results = mgr.Select(listContext, MAILING_STATE_SENT);
            if (results.Size() < 1)
            {
                return null;
            }
            ReportRequest request = new ReportRequest("MailingDetailOverview", OutputFormat.PDF_A4, reportLocale, reportTimezone);
            request.PutParameter("listid", listId);
            request.PutParameter("mailingid", results.Get(0).GetId());
            ReportTicket report = currentSession.GetReportEngine().Generate(request, false);
            DownloadableResult res = report.FetchDownloadableResult();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Polls every 3 seconds and gives up with null after 30 minutes, which is roughly 600
            // polls.
            while (res == null)
            {
                if (sw.Elapsed.TotalMinutes >= 30)
                {
                    sw.Stop();
                    sw = null;
                    return null;
                }
                Thread.Sleep(3000);
                res = report.FetchDownloadableResult();
            }
            sw.Stop();
            sw = null;
            // Reads in 256-byte chunks; a 600-byte report arrives as 256, 256 and 88 bytes, then a
            // 0 that ends the loop.
            Stream st = res.GetInputStream();
            List<Byte> lb = new List<Byte>();
            Int32 segmentSize = 256;
            Byte[] segment = new Byte[segmentSize];
            Int32 readBytes = st.Read(segment, 0, segmentSize);
            while (readBytes > 0)
            {
                // Take(readBytes) copies only the bytes just read, so leftover bytes from the
                // previous, fuller chunk are not appended.
                lb.AddRange(segment.Take(readBytes));
                readBytes = st.Read(segment, 0, segmentSize);
            }
            st.Flush();
            st.Close();
            LogProvider.Debug("report retrieved");
            // Base64 lets the binary PDF travel as a string.
            return Convert.ToBase64String(lb.ToArray());
        }
        
        /// <summary>
        /// Returns null for a missing list or an id of zero or less.
        /// </summary>
        public String GetListName(Int32 ListId)
        {
            ListContext listContext = GetListContext(ListId);
            if (listContext == null)
            {
                LogProvider.Info("List not found returning null as name");
                return null;
            }
            return listContext.GetName();
        }
        
        public DateTime GetServerTime()
        {
            // Unwraps the server's TDatetime into a .NET DateTime.
            ServerTime time = currentSession.GetServerTime();
            return time.GetDatetime().value;
        }
        
        /// <summary>
        /// Ids of zero or less return null without any remote call. A DataException from the lookup
        /// is logged and also returns null, but any other exception propagates to the caller.
        /// </summary>
        private ListContext GetListContext(Int32 listId)
        {
            if (listId <= 0)
            {
                return null;
            }
            try
            {
                return (ListContext)currentSession.GetListContextManager().Get(listId);
            }
            catch (Com.Zaltetia.Xpro.Api.DataException)
            {
                LogProvider.Info("Could not find list with ID: " + listId);
            }
            return null;
        }
        
        /// <summary>
        /// Closes the session at most once. If Close throws, the exception is swallowed before the
        /// fields are cleared, so the session stays set and a second Dispose tries to close it
        /// again.
        /// </summary>
        public void Dispose()
        {
            if (currentSession != null)
            {
                try
                {
                    currentSession.Close();
                    
                    currentSession = null;
                    
                    config = null;
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
