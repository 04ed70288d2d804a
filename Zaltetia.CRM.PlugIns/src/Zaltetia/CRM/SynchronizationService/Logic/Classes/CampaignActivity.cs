/*
 * Holds the data of one campaign activity used for mailings: its name, owning campaign, target
 * list, sender and reply addresses, bounce counts and sending state.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    public class CampaignActivity : EntityBase {

        /// <summary>
        /// New instances carry the campaign activity entity name and create campaign responses for
        /// clicks only unless a caller changes it.
        /// </summary>
        public CampaignActivity() : base() {
            EntityName = Campaignactivity.EntityLogicalName;
            CreateCampaignResponses = ECreateCampaignResponses.ClicksOnly;
        }
        public const int zaltetiaProfessionalTypeCode = 121550000;
        public string Name { get; set; }
        public Guid RegardingCampaignId { get; set; }
        public string Error { get; set; }
        public CreateEmailActivities CreateEmailActivities { get; set; }
        /// <summary>
        /// Hard, soft and other bounces are counted as three separate totals.
        /// </summary>
        public int Hardbounce { get; set; }
        public int Softbounce { get; set;}
        public int Otherbounce { get; set; }
        public int ListId { get; set; }
        public string ListName { get; set; }
        public string Subject { get; set; }
        public bool IsWebCampaign { get; set; }
        public MailingType MailingType { get; set; }
        public bool MailingSent { get; set; }
        public ECreateCampaignResponses CreateCampaignResponses { get; set; }
        public string Sender { get; set; }
        public string AnswerTo { get; set; }
    }
}
