using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
/// <summary>
/// The Class UserRights.
/// </summary>
[ComVisible(true)]
public class UserRights {
	/// <summary>
	///  allows to view a list | right to view recipients.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_VIEW = "com.zaltetia.xpro.MemberContainer.view";

	/// <summary>
	///  allows to add a list | allows to add recipients manually.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_ADD = "com.zaltetia.xpro.MemberContainer.add";

	/// <summary>
	///  allows to change list properties | right to update recipients.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_UPDATE = "com.zaltetia.xpro.MemberContainer.update";

	/// <summary>
	///  allows to re-subscribe a recipient | allows to re-subscribe a recipient.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_RESUBSCRIBE = "com.zaltetia.xpro.MemberContainer.changeState";

	/// <summary>
	///  allows to remove recipients | right to delete recipients.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_REMOVE = "com.zaltetia.xpro.MemberContainer.remove";

	/// <summary>
	///  allows to use the system list | allows to work with the system recipient container.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_USE_SYSTEM = "com.zaltetia.xpro.MemberContainer.useSystemContainer";

	/// <summary>
	///  allows to add new list contexts | right to add list contexts locally.
	/// </summary>
	[ComVisible(true)]

	public const string LISTCONTEXT_ADD = "com.zaltetia.xpro.ListContextContainer.add";

	/// <summary>
	///  allows to update local-list contexts | right to update list contexts.
	/// </summary>
	[ComVisible(true)]

	public const string LISTCONTEXT_UPDATE = "com.zaltetia.xpro.ListContextContainer.update";

	/// <summary>
	///  allows to delete list contexts | right to remove list contexts.
	/// </summary>
	[ComVisible(true)]

	public const string LISTCONTEXT_REMOVE = "com.zaltetia.xpro.ListContextContainer.remove";

	/// <summary>
	///  allows to update properties for the system list | right to update system list properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_SYSTEM_UPDATE = "com.zaltetia.xpro.PropertyContainer.System.update";

	/// <summary>
	///  allows to update admin properties | right to update admin properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_ADMIN_UPDATE = "com.zaltetia.xpro.PropertyContainer.admin.update";

	/// <summary>
	///  allows to update advanced properties | right to update advanced properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_ADVANCED_UPDATE =
		"com.zaltetia.xpro.PropertyContainer.advanced.update";

	/// <summary>
	///  allows to update list properties | right to update list properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_LIST_UPDATE = "com.zaltetia.xpro.PropertyContainer.list.update";

	/// <summary>
	///  allows to use list properties | right to use list properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_LIST_USE = "com.zaltetia.xpro.PropertyContainer.list.use";

	/// <summary>
	///  allows to update properties | right to update arbitrary properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_UPDATE = "com.zaltetia.xpro.PropertyContainer.update";

	/// <summary>
	///  allows to add recipient attributes | right to add recipient attributes.
	/// </summary>
	[ComVisible(true)]

	public const string ATTRIBUTE_ADD = "com.zaltetia.xpro.AttributeContainer.add";

	/// <summary>
	///  allows to change recipient attributes | right to update recipient attributes.
	/// </summary>
	[ComVisible(true)]

	public const string ATTRIBUTE_UPDATE = "com.zaltetia.xpro.AttributeContainer.update";

	/// <summary>
	///  allows to remove user attributes | right to remove recipient attributes.
	/// </summary>
	[ComVisible(true)]

	public const string ATTRIBUTE_REMOVE = "com.zaltetia.xpro.AttributeContainer.remove";

	/// <summary>
	///  allows to change stored attributes | right to update stored attributes.
	/// </summary>
	[ComVisible(true)]

	public const string ATTRIBUTE_STORE = "com.zaltetia.xpro.AttributeContainer.store";

	/// <summary>
	///  allows to use Sendmail feature | right to use Sendmail functionality.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_FEATURE_USE = "com.zaltetia.xpro.server.agent.SendmailAgentImpl.use";

	/// <summary>
	///  allows to do a test send | right to test-send mailings.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_FEATURE_TEST_SEND =
		"com.zaltetia.xpro.agent.SendmailAgent.sendTestEMail";

	/// <summary>
	///  allows to to a simple send | right to send mailings.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_FEATURE_SEND =
		"com.zaltetia.xpro.agent.SendmailAgent.sendEMail";

	/// <summary>
	///  allows to start inbox analyses | right to perform analyses.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_INBOX_PREVIEW_USE =
		"com.zaltetia.xpro.agent.SendmailAgent.createInboxPreview";

	/// <summary>
	///  allows to manage testmail groups | right to manage testgroup.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_MANAGE_TESTGROUPS =
		"com.zaltetia.xpro.agent.SendmailAgent.manageTestmailGroups";

	/// <summary>
	///  allows to add bounce filters | right to add filters.
	/// </summary>
	[ComVisible(true)]

	public const string FILTER_ADD = "com.zaltetia.xpro.agent.FilterAgent.add";

	/// <summary>
	///  allows to remove bounce filters | right to remove filters.
	/// </summary>
	[ComVisible(true)]

	public const string FILTER_REMOVE = "com.zaltetia.xpro.agent.FilterAgent.remove";

	/// <summary>
	///  allows to update bounce filters | right to update filters.
	/// </summary>
	[ComVisible(true)]

	public const string FILTER_UPDATE = "com.zaltetia.xpro.agent.FilterAgent.update";

	/// <summary>
	///  allows to use the filter feature | right to use filters.
	/// </summary>
	[ComVisible(true)]

	public const string FILTER_FEATURE_USE = "com.zaltetia.xpro.server.agent.FilterAgentImpl.use";

	/// <summary>
	///  allows to use the blacklist feature | right to use blacklists.
	/// </summary>
	[ComVisible(true)]

	public const string BLACKLIST_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.BlackListAgentImpl.use";

	/// <summary>
	///  allows to use the action feature | right to use actions.
	/// </summary>
	[ComVisible(true)]

	public const string ACTION_FEATURE_USE = "com.zaltetia.xpro.server.agent.ActionAgentImpl.use";

	/// <summary>
	/// right to add textmodule.
	/// </summary>
	[ComVisible(true)]

	public const string TEXTMODULE_ADD =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.add";

	/// <summary>
	/// right to remove textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEXTMODULE_REMOVE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.remove";

	/// <summary>
	/// right to update textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEXTMODULE_UPDATE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.update";

	/// <summary>
	/// right to use textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEXTMODULE_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.use";

	/// <summary>
	/// right to add textmodule.
	/// </summary>
	[ComVisible(true)]

	public const string TEMPLATE_ADD =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.add";

	/// <summary>
	/// right to remove textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEMPLATE_REMOVE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.remove";

	/// <summary>
	/// right to update textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEMPLATE_UPDATE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.update";

	/// <summary>
	/// right to use advanced template features.
	/// </summary>
	[ComVisible(true)]

	public const string TEMPLATE_ITC_USE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.itc_management";

	/// <summary>
	///  allows to use textmodules | right to use textmodules.
	/// </summary>
	[ComVisible(true)]

	public const string TEMPLATE_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.TextModuleAgentImpl.use";

	/// <summary>
	///  allows to go on with new external data | right to add external data.
	/// </summary>
	[ComVisible(true)]

	public const string EXTERNALDATA_ADD = "com.zaltetia.xpro.agent.ExternalDataAgent.add";

	/// <summary>
	///  allows to manage external data | right to manage external data.
	/// </summary>
	[ComVisible(true)]

	public const string EXTERNALDATA_MANAGE = "com.zaltetia.xpro.agent.ExternalDataAgent.manage";

	/// <summary>
	///  allows to remove external data | right to remove external data.
	/// </summary>
	[ComVisible(true)]

	public const string EXTERNALDATA_REMOVE =
		"com.zaltetia.xpro.agent.ExternalDataAgent.remove";

	/// <summary>
	///  allows to update external data | right to update external data.
	/// </summary>
	[ComVisible(true)]

	public const string EXTERNALDATA_UPDATE =
		"com.zaltetia.xpro.agent.ExternalDataAgent.update";

	/// <summary>
	///  allows to use replied-to service | right to use the replied-to service.
	/// </summary>
	[ComVisible(true)]

	public const string REDIRECT_FEATURE_USE =
		"com.zaltetia.xpro.agent.redirect.RedirectAgentImpl.use";

	/// <summary>
	///  allows to create reports | right to create reports.
	/// </summary>
	[ComVisible(true)]

	public const string REPORT_ADD = "com.zaltetia.xpro.agent.report.ReportAgent.add";

	/// <summary>
	///  allows to delete a report | right to remove reports.
	/// </summary>
	[ComVisible(true)]

	public const string REPORT_REMOVE = "com.zaltetia.xpro.agent.report.ReportAgent.remove";

	/// <summary>
	///  allows to update a report | right to update reports.
	/// </summary>
	[ComVisible(true)]

	public const string REPORT_UPDATE =
		"com.zaltetia.xpro.agent.report.ReportAgent.update";

	/// <summary>
	///  allows to use the report feature | right to use reports.
	/// </summary>
	[ComVisible(true)]

	public const string REPORT_FEATURE_USE = "com.zaltetia.xpro.server.agent.ReportAgentImpl.use";

	/// <summary>
	///  allows to create pages | right to create pages.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_CREATE_PAGE = "com.zaltetia.xpro.agent.ResourceAgent.createpage";

	/// <summary>
	///  allows to embed images | right to use embedded images.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_EMBED_IMAGE = "com.zaltetia.xpro.agent.ResourceAgent.embedimage";

	/// <summary>
	///  allows to upload files as attachments | right to use file attachments.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_ATTACH_FILE = "com.zaltetia.xpro.agent.ResourceAgent.attachfile";

	/// <summary>
	///  allows to publish pages | right to publish pages.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_PUBLISH_PAGE = "com.zaltetia.xpro.agent.ResourceAgent.publishpage";

	/// <summary>
	///  allows to delete a page | right to delete pages.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_DELETE_PAGE = "com.zaltetia.xpro.agent.ResourceAgent.deletepage";

	/// <summary>
	///  allows delete the file + forget about that | right to delete files.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_REMOVE = "com.zaltetia.xpro.agent.ResourceAgent.deletefile";

	/// <summary>
	///  right to share resources using list sharing.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_UPLOAD_LIST_SHARING =
		"com.zaltetia.xpro.agent.ResourceAgent.uploadtolist";

	/// <summary>
	///  right to share resources using mailing sharing.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_UPLOAD_MAILING_SHARING =
		"com.zaltetia.xpro.agent.ResourceAgent.uploadtotask";

	/// <summary>
	///  right to share resources using system sharing.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_UPLOAD_SYSTEM_SHARING =
		"com.zaltetia.xpro.agent.ResourceAgent.uploadtoall";

	/// <summary>
	///  allows to use the resource feature | right to use all feasable ResourceAgent methods including file upload.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.ResourceAgentImpl.use";

	/// <summary>
	///  allows to manage the webspace for webspace management | right to manage the webspace.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_MANAGE_WEBSPACE =
		"com.zaltetia.xpro.agent.ResourceAgent.webspaceManage";

	/// <summary>
	///  allows to use the webspace directory | right to use the webspace.
	/// </summary>
	[ComVisible(true)]

	public const string RESOURCE_WEBSPACE_USE = "com.zaltetia.xpro.agent.ResourceAgent.webspaceUse";

	/// <summary>
	///  allows to access all the lists.
	/// </summary>
	[ComVisible(true)]

	public const string USER_ACCESS_ALL_LISTS = "com.zaltetia.xpro.agent.UserAgent.all_list_access";

	/// <summary>
	///  right to use the API.
	/// </summary>
	[ComVisible(true)]

	public const string API_USE = "com.zaltetia.xpro.ApiAgentImpl.use";

	/// <summary>
	///  allows to access sender email account settings | right to manage mail transport data.
	/// </summary>
	[ComVisible(true)]

	public const string MAIL_TRANSPORT_MANAGEMENT_USE =
		"com.zaltetia.xpro.MailTransportContainer.manage";

	/// <summary>
	/// allows to use the sequence functionality | right to use sequences.
	/// </summary>
	[ComVisible(true)]

	public const string SEQUENCE_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.SequenceAgentImpl.use";

	/// <summary>
	/// right to use discussions.
	/// </summary>
	[ComVisible(true)]

	public const string DISCUSSION_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.DiscussionAgentImpl.use";

	/// <summary>
	/// allows to take a look at errormails | right to use errormails.
	/// </summary>
	[ComVisible(true)]

	public const string ERRORMAIL_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.ErrormailAgentImpl.use";

	/// <summary>
	/// allows to track subscriptions | right to use subscriptions.
	/// </summary>
	[ComVisible(true)]

	public const string SUBSCRIPTION_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.SubscriptionAgentImpl.use";

	/// <summary>
	/// allows to use the sync feature | right to use sync.
	/// </summary>
	[ComVisible(true)]

	public const string SYNC_FEATURE_USE = "com.zaltetia.xpro.server.agent.SyncAgentImpl.use";

	/// <summary>
	/// right to use testprofiles.
	/// </summary>
	[ComVisible(true)]

	public const string TESTPROFILE_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.TestprofileAgentImpl.use";

	/// <summary>
	/// allows to use userdata.
	/// </summary>
	[ComVisible(true)]

	public const string USER_FEATURE_USE = "com.zaltetia.xpro.server.agent.UserAgentImpl.use";

	/// <summary>
	/// allows to use external data.
	/// </summary>
	[ComVisible(true)]

	public const string EXTERNAL_DATA_FEATURE_USE =
		"com.zaltetia.xpro.server.agent.ExternalDataAgentImpl.use";

	/// <summary>
	/// right to manage users.
	/// </summary>
	[ComVisible(true)]

	public const string USER = "com.zaltetia.xpro.UserContainer.manage";

	/// <summary>
	///  allows to access system properties | right to use system properties.
	/// </summary>
	[ComVisible(true)]

	public const string PROPERTY_SYSTEM_USE = "com.zaltetia.xpro.PropertyContainer.system.use";

	/// <summary>
	/// allows to access hard bounced member | right to reset hard bounce state for member.
	/// </summary>
	[ComVisible(true)]

	public const string RECIPIENT_CHANGE_HARDBOUNCE_STATE = "com.zaltetia.xpro.MemberContainer.resetHardbounceState";

	/// <summary>
	/// right to send mailings without approval.
	/// </summary>
	[ComVisible(true)]

	public const string MAILING_FEATURE_SEND_UNAPPROVED = "com.zaltetia.xpro.agent.SendmailAgent.sendWithoutApproval";

	/// <summary>
	/// right to manage testprofiles.
	/// </summary>
	[ComVisible(true)]

	public const string TESTPROFILE_FEATURE_MANAGE = "com.zaltetia.xpro.agent.TestprofileAgent.manage";

	/// <summary>
	/// right to manage plugins.
	/// </summary>
	[ComVisible(true)]

	public const string PLUGIN_FEATURE_MANAGE = "com.zaltetia.xpro.PluginContainer.manage";
	/// <summary>
	/// right to add and delete plugins for lists.
	/// </summary>
	[ComVisible(true)]

	public const string PLUGIN_FEATURE_LIST_ADD_DELETE = "com.zaltetia.xpro.PluginContainer.listAddDelete";

	/// <summary>
	/// right to install untrusted plugins.
	/// </summary>
	[ComVisible(true)]

	public const string PLUGIN_FEATURE_INSTALL_UNTRUSTED = "com.zaltetia.xpro.PluginContainer.installUntrusted";
}
}
