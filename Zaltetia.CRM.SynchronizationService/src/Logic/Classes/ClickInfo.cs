/*
 * Describes one link click: who clicked, by recipient id, type and address, and which link, by id,
 * name and URL.
 */
using System;
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public class ClickInfo
    {
        public Guid RecipientId { get; set; }

        public RecipientType RecipientType { get; set; }

        public string RecipientAddress { get; set; }

        public int LinkId { get; set; }

        public string LinkName { get; set; }

        public string LinkUrl { get; set; }
    }
}
