/*
 * Campaign activity record with bounce counts, list, subject, mailing and sender details. The
 * constructor sets EntityName to the same text as ENTITY_NAME and defaults CreateCampaignResponses
 * to ClicksOnly, so callers must change it to get other responses.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public class CampaignActivity : EntityBase
    {
        public const int zaltetiaProfessionalTypeCode = 121550000;

        public const string ENTITY_NAME = "campaignactivity";

        public CampaignActivity()
        {
            // Must stay equal to ENTITY_NAME; changing only one makes them disagree.
            EntityName = "campaignactivity";
            CreateCampaignResponses = ECreateCampaignResponses.ClicksOnly;
        }

        public String Name { get; set; }

        public Guid RegardingCampaignId { get; set; }

        public String Error { get; set; }

        public CreateEmailActivities CreateEmailActivities { get; set; }

        public int Hardbounce { get; set; }

        public int Softbounce { get; set; }

        public int Otherbounce { get; set; }

        public int ListId { get; set; }

        public String ListName { get; set; }

        public String Subject { get; set; }

        public bool IsWebCampaign { get; set; }

        public MailingType MailingType { get; set; }

        public bool MailingSent { get; set; }

        public ECreateCampaignResponses CreateCampaignResponses { get; set; }

        public string Sender { get; set; }

        public string AnswerTo { get; set; }
    }
}
