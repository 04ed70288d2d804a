namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// Class respresenting the mailing template.
    /// </summary>
    public class MailingTemplate : EntityBase
    {
        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>The subject.</value>
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the HTML text.
        /// </summary>
        /// <value>The HTML text.</value>
        public string HtmlText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the plain text.
        /// </summary>
        /// <value>The plain text.</value>
        public string PlainText
        {
            get;
            set;
        }
    }
}
