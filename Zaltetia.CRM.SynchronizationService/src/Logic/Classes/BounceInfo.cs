/*
 * Describes one bounce: its category, the bounced recipient and that recipient's entity type, and
 * its campaign activity.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public class BounceInfo
    {
        public BounceCategory BounceCategory { get; set; }

        public Guid RecipientId { get; set; }

        public RecipientType RecipientType { get; set; }

        public Guid CampaignActivityId { get; set; }
    }
}
