/*
 * Wraps a remote mailing-server session so that CRM campaign activities, marketing lists and
 * recipients can be mirrored there and their results read back. The constructor checks an
 * RSA-signed license and an expiry date, sets an optional process-wide proxy, and only then opens
 * the one session that every other method shares. Lists are tied to a campaign activity by writing
 * the prefix plus the activity Guid into the list description; bounce lookup reads that text back.
 * Recipients carry two user attributes, "GUID" and "RecipientType", which CreateZaltetiaList makes
 * sure exist and which the sync, click, bounce and unsubscription readers depend on. Lookups go
 * through GetListContext, which turns a missing list into null, and Dispose closes the session.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Adapter
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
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

  using Zaltetia.CRM.SynchronizationService.Classes;
  using Zaltetia.CRM.SynchronizationService.Logic.Classes;
  using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
  using System.Net;

  internal class ZaltetiaAdapter : IZaltetiaAdapter, IDisposable
  {
    /// <summary>Configuration list for field mapping.</summary>
    public Configuration config { get; set; }

    /// <summary>Prefix to synchronize campaign activity and list.</summary>
    private readonly string CAMPAIGN_ACTIVITY_PREFIX = "CampaignActivity: ";

    /// <summary>
    /// Opened once in the constructor and used by every public method; Dispose closes it and sets
    /// it to null, so no method may be called after Dispose.
    /// </summary>
    private Session currentSession;

    /// <summary>
    /// Starts as a NullLogProvider in the constructor, so logging calls never meet a null provider
    /// before a caller assigns a real one.
    /// </summary>
    public ILogProvider LogProvider { get; set; }

    /// <summary>
    /// Base64 form of a DER certificate; VerifySignature loads it and uses only its RSA public key
    /// to check the license signature.
    /// </summary>
    private readonly string certString =
            "MIIBtDCCAWKgAwIBAgIQDthaOYvi0bFCSt9jaIy71DAJBgUrDgMCHQUAMBYxFDASBgNVBAMTC1Jvb3QgQWdlbmN5MB4XDTExMTEwNDE1MDM0NFoXDTM5MTIzMTIzNTk1OVowFzEVMBMGA1UEAxMMSW54TVNDUk1DZXJ0MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDHgBC1OoUJMTtClD/Jf5t6Bjj883kF0RNSW3j2cDCluNbB1tHn1Ni4wRpCtPv4HP2OI1pkIsXtqP4IIzwoh3aMAdaIcTJKC/Ee6RuUvuZjawUpU5CnBb5APVP4XINfPVGEswtJaiutV5MeBOA0qVd0YNlk8KyrNFw53FQrMURjfwIDAQABo0swSTBHBgNVHQEEQDA+gBAS5AktBh0dTwCNYSHcFmRjoRgwFjEUMBIGA1UEAxMLUm9vdCBBZ2VuY3mCEAY3bACqAGSKEc+41KpcNfQwCQYFKw4DAh0FAANBAA8QFFxvsKxAjnc0J1TfuTCee0gMgPVlzP20FEjO62JGlfJHYd9+ttuD5sn2yUSDnaVtD9UQapwu4f2t/uRYZ9U=";

    public ZaltetiaAdapter(Configuration config)
        : this(config, false)
    {
    }

    public ZaltetiaAdapter(Configuration config, bool useHessian)
    {
      // Both license checks run before any proxy or session work, so an invalid or expired license
      // throws LicenseException and no connection is opened.
      this.config = config;
      this.LogProvider = new NullLogProvider();

      var ass = Assembly.GetExecutingAssembly();
      var ans = new AssemblyName(ass.FullName);
      var version = ans.Version;
      string majorMinor = string.Format("{0}.{1}", version.Major, version.Minor);

      // The signed text is the lower-cased TechOrgName, the end date in dd.MM.yyyy form and this
      // assembly's major.minor version, joined by colons. For org "Org" and assembly version
      // 3.4.x.x it reads "org:<dd.MM.yyyy>:3.4", so any change to the assembly's major or minor
      // version makes an existing signature fail. An empty signature fails without a verify
      // attempt, and a signature that is not valid Base64 throws FormatException from Convert.
      if (string.IsNullOrEmpty(config.LicenseSignature) || !this.VerifySignature(string.Format("{0}:{1:dd.MM.yyyy}:{2}", config.TechOrgName.ToLower(), config.LicenseEndDate, majorMinor), Convert.FromBase64String(config.LicenseSignature.Trim())))
      {
        throw new LicenseException("License not valid", null);
      }

      // Expired means the current local time is later than LicenseEndDate, with the time of day
      // taken into account.
      if (DateTime.Compare(DateTime.Now, config.LicenseEndDate) > 0)
      {
        throw new LicenseException("License expired", null);
      }

      // The proxy is set only when all four settings are non-empty; if any one is missing,
      // whatever default proxy the process already has stays in place.
      if (!string.IsNullOrEmpty(config.ProxyDomain) &&
          !string.IsNullOrEmpty(config.ProxyUser) &&
          !string.IsNullOrEmpty(config.ProxyServerUrl) &&
          !string.IsNullOrEmpty(config.ProxyPassword))
      {
        var proxy = new WebProxy(config.ProxyServerUrl, true);
        proxy.Credentials = new System.Net.NetworkCredential(config.ProxyUser, config.ProxyPassword, config.ProxyDomain);
        // This sets the default proxy for every later web request in the process, not only for
        // this adapter's session.
        GlobalProxySelection.Select = proxy;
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
    /// Hashes the UTF-16 little-endian bytes of the text with SHA-1 and checks the RSA signature
    /// over that hash with the embedded certificate's public key. It returns false on a mismatch
    /// rather than throwing.
    /// </summary>
    private bool VerifySignature(string text, byte[] signature)
    {
      var cert = new X509Certificate2(Convert.FromBase64String(certString));
      var csp = (RSACryptoServiceProvider)cert.PublicKey.Key;
      var hasher = new SHA1Managed();
      var encoder = new UnicodeEncoding();

      byte[] data = encoder.GetBytes(text);
      byte[] hash = hasher.ComputeHash(data);

      return csp.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), signature);
    }

    #region IZaltetiaAdapter Members

    /// <summary>
    /// Finds the list by name. If none exists, it creates one. If the found list already names a
    /// campaign activity in its description, it leaves that list alone and creates a new one with a
    /// time-stamped name. Otherwise it takes over the unlinked list by writing this activity's id
    /// into the description. In every case it then sets sender and reply addresses, makes sure the
    /// recipient attributes exist, and returns the list id.
    /// </summary>
    public int CreateZaltetiaList(List listToCreate)
    {
      ListContext standardListContext = this.currentSession.GetListContextManager().FindByName(listToCreate.ListName);
      if (standardListContext == null)
      {
        this.LogProvider.Debug("creating a new list with name: " + listToCreate.ListName);
        standardListContext = this.CreateInxList(listToCreate.ListName, this.CreateCampaignActivityIdString(listToCreate.Id));
      }
      else if (this.IsListLinkedWithCampaignActivity(standardListContext))
      {
        this.LogProvider.Debug("found existing list which is linked with another campaigneactivity, creating new list");
        // This changes the caller's object, so after the call listToCreate.ListName holds the
        // suffixed name actually used on the server.
        listToCreate.ListName = listToCreate.ListName + this.CreateListNameSuffix();
        standardListContext = this.CreateInxList(listToCreate.ListName, this.CreateCampaignActivityIdString(listToCreate.Id));
      }
      else
      {
        standardListContext.UpdateDescription(this.CreateCampaignActivityIdString(listToCreate.Id));
        standardListContext.CommitUpdate();
      }

      this.CreateSenderReplyAddress(listToCreate.SenderAddress, listToCreate.AnswerAddress, standardListContext);

      this.CreateAttributes();

      return standardListContext.GetId();
    }

    /// <summary>
    /// Name and description are committed before the mailing, report, filter and subscription
    /// features are switched on. The returned object is a StandardListContext, which UpdateList
    /// relies on when it casts the result back.
    /// </summary>
    private ListContext CreateInxList(string listName, string description)
    {
      StandardListContext standardListContext = this.currentSession.GetListContextManager().CreateStandardList();
      standardListContext.UpdateName(listName);
      standardListContext.UpdateDescription(description);
      standardListContext.CommitUpdate();
      standardListContext.EnableFeature(Features.MAILING_FEATURE_ID);
      standardListContext.EnableFeature(Features.REPORT_FEATURE_ID);
      standardListContext.EnableFeature(Features.FILTER_FEATURE_ID);
      standardListContext.EnableFeature(Features.SUBSCRIPTION_FEATURE_ID);
      return standardListContext;
    }

    /// <summary>
    /// Date and time come from the current culture's short formats and are joined with no
    /// separator: "Spring" becomes "Spring_" followed by the short date and then the short time.
    /// Two calls within the same minute can therefore produce the same suffix.
    /// </summary>
    private string CreateListNameSuffix()
    {
      return "_" + DateTime.Now.ToShortDateString() + DateTime.Now.ToShortTimeString();
    }

    private string CreateCampaignActivityIdString(Guid id)
    {
      return CAMPAIGN_ACTIVITY_PREFIX + id.ToString();
    }

    /// <summary>
    /// Drops as many leading characters as the prefix has and parses the rest as a Guid. The caller
    /// must first confirm the prefix with IsListLinkedWithCampaignActivity; text after the prefix
    /// that is not a Guid throws FormatException.
    /// </summary>
    private Guid ExtractCampaignActivityId(String campaignActivityIdString)
    {
      return new Guid(campaignActivityIdString.Substring(CAMPAIGN_ACTIVITY_PREFIX.Length));
    }

    /// <summary>
    /// A list counts as linked only when its description starts with the exact prefix, including
    /// the trailing space; a null list or a null description gives false.
    /// </summary>
    private bool IsListLinkedWithCampaignActivity(ListContext lc)
    {
      return lc != null && lc.GetDescription() != null && lc.GetDescription().StartsWith(CAMPAIGN_ACTIVITY_PREFIX);
    }

    private void CreateSenderReplyAddress(string senderAddress, string answerAddress, ListContext lc)
    {
      this.UpdateListProperty(lc, "sender-address", senderAddress);
      this.UpdateListProperty(lc, "reply-address", answerAddress);
    }

    /// <summary>
    /// A null or empty value leaves the server property unchanged, so a blank sender or reply
    /// address in the CRM never clears one already set on the list.
    /// </summary>
    private void UpdateListProperty(ListContext lc, string propName, string propValue)
    {
      if (string.IsNullOrEmpty(propValue))
      {
        return;
      }

      Property property = lc.FindProperty(propName);
      property.UpdateInternalValue(propValue);
      property.CommitUpdate();
    }

    /// <summary>
    /// Existence is tested by asking the recipient metadata for each attribute and catching
    /// AttributeNotFoundException. A missing "GUID" is created as a string of length 80 and a
    /// missing "RecipientType" as an integer of size 1. Both attributes must exist before any sync
    /// or read method runs.
    /// </summary>
    private void CreateAttributes()
    {
      AttributeManager attributeManager = this.currentSession.GetAttributeManager();
      RecipientContext recipientContext = this.currentSession.CreateRecipientContext();
      try
      {
        recipientContext.GetMetaData().GetUserAttribute("GUID");
      }
      catch (AttributeNotFoundException)
      {
        this.LogProvider.Debug("GUID attribute not found creating new");
        attributeManager.Create("GUID", DataType.STRING, 80);
      }
      try
      {
        recipientContext.GetMetaData().GetUserAttribute("RecipientType");
      }
      catch (AttributeNotFoundException)
      {
        this.LogProvider.Debug("RecipientType attribute not found creating new");
        attributeManager.Create("RecipientType", DataType.INTEGER, 1);
      }

      recipientContext.Close();
    }

    /// <summary>
    /// Throws ListNotFoundException when the list id is unknown. A mailing type other than Text or
    /// HTML leaves the content handler as the server created it. The activity's subject is used for
    /// both the mailing name and the mailing subject.
    /// </summary>
    public int CreateMailing(CampaignActivity activity)
    {
      ListContext listContext = this.GetListContext(activity.ListId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found can not create mailing");
        throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
      }

      var mailingManager = this.currentSession.GetMailingManager();
      var mailing = mailingManager.CreateMailing(listContext);

      switch (activity.MailingType)
      {
        case MailingType.Text: mailing.SetContentHandler(typeof(PlainTextContentHandler)); break;
        case MailingType.HTML: mailing.SetContentHandler(typeof(HtmlTextContentHandler)); break;
      }

      mailing.UpdateName(activity.Subject);
      mailing.UpdateSubject(activity.Subject);
      mailing.CommitUpdate();

      this.LogProvider.Debug("created mailing for campaignactivity: " + activity.Name);

      return mailing.GetId();
    }

    /// <summary>
    /// Looks the recipient up by email first and, if that finds no row, by the "GUID" attribute.
    /// Only the first matching row is changed. Mapped attributes are written first, and GUID,
    /// RecipientType and email last, so those three always end up with the CRM values even if the
    /// attribute map also lists them.
    /// </summary>
    public void UpdateRecipient(Recipient recipient)
    {
      var recipientContext = this.currentSession.CreateRecipientContext();
      var recipientMetaData = recipientContext.GetMetaData();
      // An email with a double quote or backslash would break the quoted filter text, so such a
      // recipient skips the email lookup and is found only by GUID.
      bool emailIsSafe = recipient.Email == null || (!recipient.Email.Contains("\"") && !recipient.Email.Contains("\\"));
      var recipientRowSet = emailIsSafe ? recipientContext.Select("email = \"" + recipient.Email + "\"") : null;
      if (recipientRowSet == null || recipientRowSet.GetRowCount() < 1)
      {
        if (recipientRowSet != null)
        {
          recipientRowSet.Close();
        }

        recipientRowSet = recipientContext.Select("Column(\"GUID\") LIKE \"" + recipient.Id.ToString() + "\"");
      }

      // With no row found, nothing is written and both the row set and the context are closed
      // before returning.
      if (!recipientRowSet.Next())
      {
        this.LogProvider.Debug("no update possible, recipient not found: " + recipient.Id.ToString());
        recipientRowSet.Close();
        recipientContext.Close();
        return;
      }

      foreach (var item in recipient.Attributes)
      {
        try
        {
          // An attribute name the server does not know is logged and skipped, so the remaining
          // attributes are still written.
          recipientRowSet.UpdateString(recipientMetaData.GetUserAttribute(item.Key), item.Value);
        }
        catch (AttributeNotFoundException exc)
        {
          this.LogProvider.Error("Attribute not found", exc);
        }
      }

      recipientRowSet.UpdateString(recipientMetaData.GetUserAttribute("GUID"), recipient.Id.ToString());
      recipientRowSet.UpdateInteger(recipientMetaData.GetUserAttribute("RecipientType"), new TInteger((int)recipient.RecipientType));
      recipientRowSet.UpdateString(recipientMetaData.GetEmailAttribute(), recipient.Email);
      recipientRowSet.CommitRowUpdate();
      recipientRowSet.Close();
      recipientContext.Close();
    }

    /// <summary>
    /// Returns false for an unknown list and true when the mailing selection for the list returns
    /// at least one row. The row set is closed in the finally block on both return paths.
    /// </summary>
    public bool MailingIsSent(int listId)
    {
      ListContext listContext = this.GetListContext(listId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found returning false");
        return false;
      }

      MailingManager mailingManager = this.currentSession.GetMailingManager();
      BOResultSet mailingRowSet = null;
      try
      {
        mailingRowSet = mailingManager.Select(listContext, 64, 18, 1);
        if (mailingRowSet.Size() > 0)
        {
          return true;
        }

        return false;
      }
      finally
      {
        if (mailingRowSet != null)
        {
          mailingRowSet.Close();
        }
      }
    }

    /// <summary>
    /// Renames and re-links the list kept for the activity, and creates the list if the stored id
    /// no longer resolves. If a different list (different id) already has the wanted name, a
    /// time-stamped suffix is added and campaignActivity.ListName is changed to match. Returns the
    /// id of the list that was updated, which differs from the passed ListId when a new list was
    /// created.
    /// </summary>
    public int UpdateList(CampaignActivity campaignActivity)
    {
      StandardListContext standardListContext = (StandardListContext)this.GetListContext(campaignActivity.ListId);
      if (standardListContext == null)
      {
        this.LogProvider.Info("List not found creating new list");
        standardListContext = (StandardListContext)this.CreateInxList(campaignActivity.ListName, this.CreateCampaignActivityIdString(campaignActivity.Id));
      }

      ListContext testForNameListContext = this.currentSession.GetListContextManager().FindByName(campaignActivity.ListName);
      if (testForNameListContext != null && standardListContext.GetId() != testForNameListContext.GetId())
      {
        LogProvider.Debug("while updating list found existing linked list, renaming to new list name");
        campaignActivity.ListName = campaignActivity.ListName + this.CreateListNameSuffix();
      }

      standardListContext.UpdateName(campaignActivity.ListName);
      standardListContext.UpdateDescription(this.CreateCampaignActivityIdString(campaignActivity.Id));
      standardListContext.CommitUpdate();
      this.CreateSenderReplyAddress(campaignActivity.Sender, campaignActivity.AnswerTo, standardListContext);

      return standardListContext.GetId();
    }

    /// <summary>
    /// Streams every recipient into one batch channel, writing the email, the mapped attributes, a
    /// subscription timestamp of now for this list, the GUID and the RecipientType. Throws
    /// ListNotFoundException before touching recipients if the list is unknown.
    /// </summary>
    public void SynchronizeRecipients(int listId, Guid campaignActivityId, MarketingList marketingList, IEnumerable<Recipient> recipients)
    {
      ListContext listContext = this.GetListContext(listId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting sync recipients");
        throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
      }

      RecipientContext recipientContext = this.currentSession.CreateRecipientContext();
      RecipientMetaData recipientMetaData = recipientContext.GetMetaData();
      BatchChannel batchChannel = recipientContext.CreateBatchChannel();
      int batchCount = 0;
      foreach (Recipient recipient in recipients)
      {
        batchChannel.CreateRecipient(recipient.Email, true);
        foreach (KeyValuePair<string, string> current in recipient.Attributes)
        {
          try
          {
            batchChannel.Write(recipientMetaData.GetUserAttribute(current.Key), current.Value);
          }
          catch (AttributeNotFoundException exc)
          {
            this.LogProvider.Error("Attribute not found", exc);
          }
        }

        batchChannel.Write(recipientMetaData.GetSubscriptionAttribute(listContext), new TDatetime(DateTime.Now));
        batchChannel.Write(recipientMetaData.GetUserAttribute("GUID"), recipient.Id.ToString());
        batchChannel.Write(recipientMetaData.GetUserAttribute("RecipientType"), new TInteger((int)recipient.RecipientType));
        batchCount++;
        // Sends a batch every 500 recipients; the call after the loop sends the rest. For 1200
        // recipients that is 500 at the 500th, 500 at the 1000th, and 200 after the loop. An empty
        // sequence still reaches the final ExecuteBatch with nothing pending.
        if (batchCount >= 500)
        {
          batchChannel.ExecuteBatch();
          batchCount = 0;
        }
      }

      batchChannel.ExecuteBatch();
      recipientContext.Close();
    }

    /// <summary>
    /// Unsubscribes every recipient of the list at once by setting the list's subscription
    /// attribute to null on the whole row set. The recipients themselves are not deleted. Throws
    /// ListNotFoundException for an unknown list.
    /// </summary>
    public void DeleteFilter(int listId, Guid campaignActivityId, MarketingList marketingList)
    {
      ListContext listContext = this.GetListContext(listId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting removing recipients from list");
        throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
      }

      RecipientContext recipientContext = this.currentSession.CreateRecipientContext();
      RecipientRowSet recipientRowSet = recipientContext.Select(listContext);
      this.LogProvider.Debug("removing " + recipientRowSet.GetRowCount() + " recipients from list " + listContext.GetName());
      recipientRowSet.SetAttributeValue(recipientContext.GetMetaData().GetSubscriptionAttribute(listContext), null);
      recipientContext.Close();
    }

    /// <summary>
    /// Renders the first mailing the selection returns for the list and copies its HTML, plain text
    /// and subject into a MailingTemplate. Returns null when the list is unknown or has no mailing.
    /// </summary>
    public MailingTemplate GetMailingTemplateForList(int listId)
    {
      ListContext listContext = this.GetListContext(listId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting creating of mailing");
        return null;
      }

      MailingManager mailingManager = this.currentSession.GetMailingManager();
      BOResultSet mailingRowSet = null;
      MailingTemplate mailingTemplate;
      try
      {
        mailingRowSet = mailingManager.Select(listContext, 64);
        if (mailingRowSet.Size() < 1)
        {
          mailingTemplate = null;
        }
        else
        {
          MailingTemplate result = new MailingTemplate();
          MailingRenderer mailingRenderer = mailingManager.CreateRenderer();
          mailingRenderer.Parse(mailingRowSet.Get(0).GetId(), BuildMode.ARCHIVE);
          MailContent mailContent = mailingRenderer.Build(-2);
          result.HtmlText = mailContent.GetHtmlText();
          result.PlainText = mailContent.GetPlainText();
          result.Subject = mailContent.GetSubject();
          mailingTemplate = result;
        }
      }
      finally
      {
        if (mailingRowSet != null)
        {
          mailingRowSet.Close();
        }
      }

      return mailingTemplate;
    }

    /// <summary>
    /// Returns an empty list, not null, for an unknown list, so callers can enumerate the result
    /// without a check. The recipient context is closed in the finally block even if reading the
    /// rows throws.
    /// </summary>
    public IEnumerable<Recipient> GetRecipientsForList(int listId)
    {
      ListContext listContext = this.GetListContext(listId);
      RecipientContext recipientContext = null;
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting getting recipients");
        return new List<Recipient>();
      }

      List<Recipient> result;
      try
      {
        recipientContext = this.currentSession.CreateRecipientContext();
        RecipientMetaData recipientMetaData = recipientContext.GetMetaData();
        RecipientRowSet recipientRowSet = recipientContext.Select(listContext);
        List<Recipient> recipients = this.createRecipientFromList(recipientMetaData, recipientRowSet, false);
        this.LogProvider.Debug("getting " + recipients.Count + " recipients from list " + listContext.GetName());
        result = recipients;
      }
      finally
      {
        if (recipientContext != null)
        {
          recipientContext.Close();
        }
      }

      return result;
    }

    /// <summary>
    /// With isWebRegistered false, the "GUID" and "RecipientType" attributes are read. An empty
    /// GUID gives Guid.Empty, and type codes 0, 2 and 4 map to Unknown, Contact and Lead. Any other
    /// code leaves RecipientType as the new Recipient set it. With isWebRegistered true, both reads
    /// are skipped and the type is Unknown.
    /// </summary>
    private List<Recipient> createRecipientFromList(RecipientMetaData rmd, RecipientRowSet rrs, bool isWebRegistered)
    {
      List<Recipient> result = new List<Recipient>();
      while (rrs.Next())
      {
        Recipient newItem = new Recipient();
        if (!isWebRegistered)
        {
          string guidText = rrs.GetString(rmd.GetUserAttribute("GUID"));
          newItem.Id = string.IsNullOrEmpty(guidText) ? Guid.Empty : new Guid(guidText);
          switch (rrs.GetInteger(rmd.GetUserAttribute("RecipientType")).value)
          {
            case 0: newItem.RecipientType = RecipientType.Unknown; break;
            case 2: newItem.RecipientType = RecipientType.Contact; break;
            case 4: newItem.RecipientType = RecipientType.Lead; break;
          }
        }
        else
        {
          newItem.RecipientType = RecipientType.Unknown;
        }

        // Every configured mapping is read from the server attribute ZaltetiaName and stored under
        // CrmName. No AttributeNotFoundException is caught here, so one mapped attribute missing
        // on the server aborts the whole read.
        foreach (FieldMapping field in this.config.Attributes)
        {
          newItem.Attributes.Add(field.CrmName, rrs.GetString(rmd.GetUserAttribute(field.ZaltetiaName)));
        }

        newItem.Email = rrs.GetString(rmd.GetEmailAttribute());
        result.Add(newItem);
      }

      return result;
    }

    /// <summary>
    /// New recipients are those on the list whose "GUID" attribute is empty, meaning they were not
    /// written by the sync. They are read with isWebRegistered true because they have no GUID or
    /// type to parse.
    /// </summary>
    public IEnumerable<Recipient> GetNewRecipientsByList(int listId)
    {
      ListContext listContext = this.GetListContext(listId);
      RecipientContext recipientContext = null;
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting getting new recipients");
        return new List<Recipient>();
      }

      List<Recipient> result;
      try
      {
        recipientContext = this.currentSession.CreateRecipientContext();
        RecipientMetaData recipientMetaData = recipientContext.GetMetaData();
        RecipientRowSet recipientRowSet = recipientContext.Select(listContext, "Column(\"GUID\") IS_EMPTY");
        List<Recipient> newRecipients = this.createRecipientFromList(recipientMetaData, recipientRowSet, true);
        this.LogProvider.Debug("getting " + newRecipients.Count + " new recipients from list " + listContext.GetName());
        result = newRecipients;
      }
      finally
      {
        if (recipientContext != null)
        {
          recipientContext.Close();
        }
      }

      return result;
    }

    /// <summary>
    /// Uses the first mailing from the same selection as MailingIsSent. For each of its links, it
    /// collects clicks after lastSyncDate by recipients that still exist and have a GUID. Each
    /// click becomes a ClickInfo with link data, email, id and type. An unknown list or a list with
    /// no such mailing gives an empty result.
    /// </summary>
    public IEnumerable<ClickInfo> GetClicksByList(int listId, ECreateCampaignResponses getClicksFor, DateTime lastSyncDate)
    {
      ListContext listContext = this.GetListContext(listId);
      MailingManager mailingManager = this.currentSession.GetMailingManager();
      BOResultSet mailingRowSet = null;
      List<ClickInfo> clicks = new List<ClickInfo>();
      RecipientContext recipientContext = null;
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting getting clicks");
        return clicks;
      }

      IEnumerable<ClickInfo> result;
      try
      {
        mailingRowSet = mailingManager.Select(listContext, 64, 18, 1);
        if (mailingRowSet.Size() < 1)
        {
          result = clicks;
        }
        else
        {
          recipientContext = this.currentSession.CreateRecipientContext();
          // The indexes used below depend on this order: 0 is GUID, 1 is RecipientType and 2 is
          // the email.
          Attr[] requestedRecipientAttributes = new Attr[3]
                        {
                            recipientContext.GetMetaData().GetUserAttribute("GUID"),
                            recipientContext.GetMetaData().GetUserAttribute("RecipientType"),
                            recipientContext.GetMetaData().GetEmailAttribute()
                        };
          DataAccess dataAccess = this.currentSession.GetDataAccess();
          LinkData linkData = dataAccess.getLinkDataWithNewLinkType();
          ClickData clickData = dataAccess.GetClickData();
          LinkDataRowSet linkDataRowSet = linkData.SelectByMailing(mailingRowSet.Get(0).GetId());
          while (linkDataRowSet.Next())
          {
            // In ClicksOnly mode, opening-count links are skipped, so opens are not reported as
            // clicks; in any other mode they are included.
            if (getClicksFor.Equals(ECreateCampaignResponses.ClicksOnly) && linkDataRowSet.GetLinkType() == LinkType.OPENING_COUNT)
            {
              continue;
            }

            ClickDataRowSet clickDataRowSet = clickData.SelectByLinkAfter(linkDataRowSet.GetLinkId(), new TDatetime(lastSyncDate), recipientContext, requestedRecipientAttributes);
            while (clickDataRowSet.Next())
            {
              if (clickDataRowSet.GetRecipientState() != Com.Zaltetia.Xpro.Api.DataAccess.RecipientState.EXISTENT)
              {
                continue;
              }

              string RecipientId = clickDataRowSet.GetString(requestedRecipientAttributes[0]);
              if (string.IsNullOrEmpty(RecipientId))
              {
                continue;
              }

              ClickInfo newClick = new ClickInfo();
              newClick.LinkId = linkDataRowSet.GetLinkId();
              newClick.LinkName = linkDataRowSet.GetLinkName();
              newClick.LinkUrl = linkDataRowSet.GetLinkUrl();
              newClick.RecipientAddress = clickDataRowSet.GetString(requestedRecipientAttributes[2]);
              newClick.RecipientId = new Guid(RecipientId);
              switch (clickDataRowSet.GetInteger(requestedRecipientAttributes[1]).value)
              {
                case 0: newClick.RecipientType = RecipientType.Unknown; break;
                case 2: newClick.RecipientType = RecipientType.Contact; break;
                case 4: newClick.RecipientType = RecipientType.Lead; break;
              }

              clicks.Add(newClick);
            }
          }

          this.LogProvider.Debug("getting " + clicks.Count + " clicks for list " + listContext.GetName());
          result = clicks;
        }
      }
      finally
      {
        if (mailingRowSet != null)
        {
          mailingRowSet.Close();
        }

        if (recipientContext != null)
        {
          recipientContext.Close();
        }
      }

      return result;
    }

    /// <summary>
    /// Reads every bounce after lastSyncDate, across all lists. Categories 0, 1 and 2 map to hard,
    /// soft and unknown; any other value leaves the category unset. Every bounce is returned. The
    /// campaign activity id is filled only when the bounce's list is linked, and the recipient id
    /// and type only when the recipient still exists and has a GUID.
    /// </summary>
    public IEnumerable<BounceInfo> GetBouncesSince(DateTime lastSyncDate)
    {
      BounceManager bounceManager = this.currentSession.GetBounceManager();
      RecipientContext recipientContext = this.currentSession.CreateRecipientContext();
      Attr[] requestedRecipientAttributes = new Attr[2]
            {
                recipientContext.GetMetaData().GetUserAttribute("GUID"),
                recipientContext.GetMetaData().GetUserAttribute("RecipientType")
            };

      BOResultSet bounceRowSet = bounceManager.SelectAfter(new TDatetime(lastSyncDate), recipientContext, requestedRecipientAttributes);
      List<BounceInfo> bounces = new List<BounceInfo>();
      for (int i = 0; i < bounceRowSet.Size(); i++)
      {
        Bounce bounce = (Bounce)bounceRowSet.Get(i);
        BounceInfo currentBounce = new BounceInfo();

        // set bounce category
        if (bounce.GetCategory() == 0)
        {
          currentBounce.BounceCategory = BounceCategory.CATEGORY_HARD_BOUNCE;
        }

        if (bounce.GetCategory() == 1)
        {
          currentBounce.BounceCategory = BounceCategory.CATEGORY_SOFT_BOUNCE;
        }

        if (bounce.GetCategory() == 2)
        {
          currentBounce.BounceCategory = BounceCategory.CATEGORY_UNKNOWN_BOUNCE;
        }

        // The list is looked up once per bounce; a deleted list gives null here, and
        // GetListContext logs it.
        ListContext currentMailingListContext = this.GetListContext(bounce.GetListId());

        if (currentMailingListContext != null && this.IsListLinkedWithCampaignActivity(currentMailingListContext))
        {
          currentBounce.CampaignActivityId = this.ExtractCampaignActivityId(currentMailingListContext.GetDescription());
        }

        if (bounce.GetRecipientState() == Com.Zaltetia.Xpro.Api.Bounce.RecipientState.EXISTANT)
        {
          string recipientId = bounce.GetString(requestedRecipientAttributes[0]);
          if (!string.IsNullOrEmpty(recipientId))
          {
            // set recipient type
            switch (bounce.GetInteger(requestedRecipientAttributes[1]).value)
            {
              case 0: currentBounce.RecipientType = RecipientType.Unknown; break;
              case 2: currentBounce.RecipientType = RecipientType.Contact; break;
              case 4: currentBounce.RecipientType = RecipientType.Lead; break;
            }

            currentBounce.RecipientId = new Guid(recipientId);
          }
        }

        bounces.Add(currentBounce);
      }

      this.LogProvider.Debug("getting " + bounces.Count + " bounces");
      return bounces;
    }

    /// <summary>
    /// Reads all subscription log entries after lastSyncDate and keeps those for the given list
    /// whose recipient still exists and has a GUID. No check on the entry's kind is made here. No
    /// duplicates are removed, so a recipient with several entries appears several times.
    /// </summary>
    public IEnumerable<Recipient> GetUnsubscriptionsSince(int listId, DateTime lastSyncDate)
    {
      SubscriptionManager subscriptionManager = this.currentSession.GetSubscriptionManager();
      RecipientContext recipientContext = this.currentSession.CreateRecipientContext();
      Attr[] requestedRecipientAttributes = new Attr[2]{
                recipientContext.GetMetaData().GetUserAttribute("GUID"),
                recipientContext.GetMetaData().GetUserAttribute("RecipientType")
            };

      SubscriptionLogEntryRowSet subscriptionLogEntrys = subscriptionManager.GetLogEntriesAfter(new TDatetime(lastSyncDate), recipientContext, requestedRecipientAttributes);
      List<Recipient> unsubscribers = new List<Recipient>();
      while (subscriptionLogEntrys.Next())
      {
        if (subscriptionLogEntrys.GetRecipientState() == Com.Zaltetia.Xpro.Api.RecipientState.EXISTENT)
        {
          if (subscriptionLogEntrys.GetListId() != listId)
          {
            continue;
          }
          string recipientId = subscriptionLogEntrys.GetString(requestedRecipientAttributes[0]);
          if (!string.IsNullOrEmpty(recipientId))
          {
            Recipient newUnsubscriber = new Recipient();
            newUnsubscriber.Id = new Guid(recipientId);
            switch (subscriptionLogEntrys.GetInteger(requestedRecipientAttributes[1]).value)
            {
              case 0: newUnsubscriber.RecipientType = RecipientType.Unknown; break;
              case 2: newUnsubscriber.RecipientType = RecipientType.Contact; break;
              case 4: newUnsubscriber.RecipientType = RecipientType.Lead; break;
            }

            unsubscribers.Add(newUnsubscriber);
          }
        }
      }

      this.LogProvider.Debug("getting " + unsubscribers.Count + " unsubscriber");
      return unsubscribers;
    }

    /// <summary>
    /// Requests a PDF A4 "MailingDetailOverview" report for the first mailing of the list and
    /// returns it Base64 encoded. Returns null when the list has no mailing or the report is not
    /// ready within 30 minutes. Throws ListNotFoundException for an unknown list.
    /// </summary>
    public string RetrieveReport(int listId, string reportLocale, string reportTimezone)
    {
      this.LogProvider.Debug("Begin report retrieve");
      ListContext listContext = this.GetListContext(listId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found aboarting getting report");
        throw new ListNotFoundException("List not existing in Zaltetia Professional!", null);
      }

      MailingManager mailingManager = this.currentSession.GetMailingManager();
      BOResultSet mailingRowSet = null;
      mailingRowSet = mailingManager.Select(listContext, 64);
      if (mailingRowSet.Size() < 1)
      {
        return null;
      }

      ReportRequest reportRequest = new ReportRequest("MailingDetailOverview", OutputFormat.PDF_A4, reportLocale, reportTimezone);
      reportRequest.PutParameter("listid", listId);
      reportRequest.PutParameter("mailingid", mailingRowSet.Get(0).GetId());
      ReportTicket ticket = this.currentSession.GetReportEngine().Generate(reportRequest, false);
      DownloadableResult result = ticket.FetchDownloadableResult();
      Stopwatch stopWatch = new Stopwatch();
      stopWatch.Start();
      // Polls every 3 seconds until the result is available, so a 30-minute limit allows about 600
      // polls. The call blocks the thread for the whole wait.
      while (result == null)
      {
        TimeSpan ts = stopWatch.Elapsed;
        if (ts.TotalMinutes >= 30)
        {
          stopWatch.Stop();
          stopWatch = null;
          return null;
        }

        Thread.Sleep(3000);
        result = ticket.FetchDownloadableResult();
      }

      stopWatch.Stop();
      stopWatch = null;

      Stream stream = result.GetInputStream();
      List<byte> total = new List<byte>();
      int bytesToRead = 256;
      byte[] b = new byte[bytesToRead];
      // Reads in 256-byte chunks and keeps only the bytes each Read returned. A 1000-byte report
      // takes reads of 256, 256, 256 and 232, then 0, and encodes to 1336 Base64 characters.
      int bytesRead = stream.Read(b, 0, bytesToRead);
      while (bytesRead > 0)
      {
        total.AddRange(b.Take(bytesRead));
        bytesRead = stream.Read(b, 0, bytesToRead);
      }

      stream.Flush();
      stream.Close();
      this.LogProvider.Debug("report retrieved");
      return Convert.ToBase64String(total.ToArray());
    }

    /// <summary>
    /// Returns null rather than throwing when the list id is unknown.
    /// </summary>
    public string GetListName(int ListId)
    {
      ListContext listContext = GetListContext(ListId);
      if (listContext == null)
      {
        this.LogProvider.Info("List not found returning null as name");
        return null;
      }

      return listContext.GetName();
    }

    /// <summary>
    /// Gives the server's clock rather than the local one, so callers can take sync cut-off times
    /// that match the server timestamps used by the "after" queries.
    /// </summary>
    public DateTime GetServerTime()
    {
      var serverTime = this.currentSession.GetServerTime();
      return serverTime.GetDatetime().value;
    }

    /// <summary>
    /// Turns the server's DataException for an unknown id into a logged message and null. Every
    /// public method null-checks the result and then throws, returns null, or returns an empty
    /// result.
    /// </summary>
    private ListContext GetListContext(int listId)
    {
      try
      {
        return (ListContext)this.currentSession.GetListContextManager().Get(listId);
      }
      catch (DataException)
      {
        this.LogProvider.Info("Could not find list with ID: " + listId);
      }

      return null;
    }

    #region IDisposable Members

    /// <summary>
    /// Closes the session and clears the session and config. If Close throws, the exception is
    /// swallowed and the session field stays set, so a later Dispose tries to close it again. After
    /// a successful close, further calls do nothing.
    /// </summary>
    public void Dispose()
    {
      if (this.currentSession != null)
      {
        try
        {
          this.currentSession.Close();
          this.currentSession = null;
          this.config = null;
        }
        catch (Exception)
        {
          // just catch, don't worry as connection is lost after timeout
        }
      }
    }

    #endregion
    #endregion
  }
}
