namespace My.Resources
{
    /// <summary>
    /// The client's texts (the report panel and the note it saves).
    /// </summary>
    public static class Strings
    {
        public static string AnnotationSubject => "Zaltetia Professional Report";

        public static string GetReportHeader => "Mailing report";

        public static string GetReportSubHeader => "Saves the report of this campaign activity's mailing as a note on the campaign activity.";

        public static string ButtonGetReportCaption => "Get report";

        public static string TimeZoneLabel => "Time zone";

        public static string LocaleLabel => "Language";

        public static string RetrievingConfigMsg => "Loading the Zaltetia configuration...";

        public static string RetrievingCampaignActivityMessage => "Loading the campaign activity...";

        public static string RetrievingReportMsg => "Retrieving the report...";

        public static string SavingReportMsg => "Saving the report...";

        public static string CreatedSuccessfully => "The report was saved as a note on the campaign activity.";
    }
}
