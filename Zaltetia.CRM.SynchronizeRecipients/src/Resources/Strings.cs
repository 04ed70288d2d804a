/*
 * Holds the client's fixed English texts as static read-only properties. Each getter returns a
 * string literal, so nothing is looked up per culture, and a change of wording is an edit of the
 * literal here.
 */
namespace My.Resources
{
    /// <summary>
    /// The client's texts (the report panel, the note it saves, and the main panel).
    /// </summary>
    public static class Strings
    {
        public static string AnnotationSubject => "Zaltetia Professional Report";

        public static string GetReportHeader => "Mailing report";

        public static string GetReportSubHeader => "Saves the report of this campaign activity's mailing as a note on the campaign activity.";

        public static string ButtonGetReportCaption => "Get report";

        public static string TimeZoneLabel => "Time zone";

        public static string LocaleLabel => "Language";

        /// <summary>
        /// The texts ending in an ellipsis name a step still in progress. CreatedSuccessfully and
        /// SynchronizedSuccessfully report that the report flow or the member flow has finished.
        /// </summary>
        public static string RetrievingConfigMsg => "Loading the Zaltetia configuration...";

        public static string RetrievingCampaignActivityMessage => "Loading the campaign activity...";

        public static string RetrievingReportMsg => "Retrieving the report...";

        public static string SavingReportMsg => "Saving the report...";

        public static string CreatedSuccessfully => "The report was saved as a note on the campaign activity.";

        public static string SynchronizeRecipientsHeader => "Send the members of this campaign activity's marketing lists to its mailing list";

        public static string ButtonSynchronizeRecipientsCaption => "Send members";

        public static string RetrievingListsMsg => "Loading the marketing lists...";

        public static string RetrievingMembersMsg => "Loading the members of the marketing lists...";

        public static string SynchronizingRecipientsMsg => "Sending the members to the mailing list...";

        public static string SynchronizedSuccessfully => "The members were sent to the mailing list.";
    }
}
