/*
 * Describes one link click: which recipient of which type clicked, from which address, and the id,
 * name and URL of the link.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    public class ClickInfo {
        public Guid RecipientId {
            get;
            set;
        }

        public RecipientType RecipientType {
            get;
            set;
        }

        public string RecipientAddress {
            get;
            set;
        }

        public int LinkId {
            get;
            set;
        }

        public string LinkName {
            get;
            set;
        }

        public string LinkUrl {
            get;
            set;
        }

    }
}
