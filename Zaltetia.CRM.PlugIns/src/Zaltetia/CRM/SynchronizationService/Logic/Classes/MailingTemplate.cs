/*
 * Holds a mailing's subject together with its HTML and plain text bodies.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    public class MailingTemplate : EntityBase {
        public string Subject { get; set;}
        public string HtmlText { get; set; }
        public string PlainText { get; set; }
    }
}
