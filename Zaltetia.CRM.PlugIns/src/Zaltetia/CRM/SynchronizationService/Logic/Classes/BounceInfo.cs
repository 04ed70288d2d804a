/*
 * Carries one bounce record: its category, the recipient's id and type, and the campaign activity
 * the bounce belongs to.
 */
using System;

using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk;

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
