/*
 * Holds campaign data on top of EntityBase: a name, reply-to and sender values, a target list by
 * name and id, two kind flags and an error text.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public class Campaign : EntityBase
    {
        public string Name { get; set; }
        public string AnswerTo { get; set; }
        public string Sender { get; set; }
        public string ListName { get; set; }
        public int ListId { get; set; }
        public bool IsZaltetiaCampaign { get; set; }
        public bool IsWebCampaign { get; set; }
        public string Error { get; set; }
    }
}
