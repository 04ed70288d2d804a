/*
 * String constants naming the remote services, one per service area such as core, recipient, list,
 * mailing or plugin. Because they are const, their values are copied into calling code at compile
 * time, so a changed value takes effect only once callers are rebuilt. Nothing here checks them; a
 * misspelled value shows up only where the string is used.
 */
namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class Service 
    {
        public const string CORE_SERVICE="CoreService";
        public const string RECIPIENT_SERVICE="RecipientService";
        public const string LIST_SERVICE="ListService";
        public const string MAILING5_SERVICE="Mailing5Service";
        public const string PROPERTY_SERVICE = "PropertyService";
        public const string RESOURCE_SERVICE = "ResourceService";
        public const string REPORTING_SERVICE = "ReportingService";
        public const string BLACKLIST_SERVICE = "BlacklistService";
        public const string FILTER_SERVICE = "FilterService";
        public const string ACTION_SERVICE = "ActionService";
        public const string DATAACCESS_SERVICE = "DataAccessService";
        public const string TEXTMODULE_SERVICE = "TextmoduleService";
        public const string MAILING_TEMPLATE_SERVICE = "MailingTemplateService";
        public const string DESIGN_TEMPLATE_SERVICE = "DesignTemplateService";
        public const string BOUNCE2_SERVICE = "Bounce2Service";
        public const string APPROVER_SERVICE = "ApproverService";
        public const string TESTRECIPIENT_SERVICE = "TestrecipientService";
        public const string UNSUBSCRIBER_SERVICE = "UnsubscriberService";
        public const string PLUGIN_SERVICE = "PluginService";
    }
}
