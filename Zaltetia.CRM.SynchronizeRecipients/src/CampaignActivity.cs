/*
 * Holds a campaign activity's Guid together with an integer list id.
 */
using System;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    public class CampaignActivity
    {
        public Guid Id { get; set; }

        public int ListId { get; set; }
    }
}
