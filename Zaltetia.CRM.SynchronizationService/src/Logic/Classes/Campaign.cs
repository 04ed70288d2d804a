/*
 * Campaign record carrying its name, sender and reply addresses, linked list, campaign kind flags
 * and an error text.
 */
using System;
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public class Campaign : EntityBase
    {
        public String Name { get; set; }

        public String AnswerTo { get; set; }

        public String Sender { get; set; }

        public String ListName { get; set; }

        public int ListId { get; set; }

        public bool IsZaltetiaCampaign { get; set; }

        public bool IsWebCampaign { get; set; }

        public string Error { get; set; }
    }
}
