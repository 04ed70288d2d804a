/*
 * Data contract for a mailing list with its name and the sender and reply-to addresses used for
 * it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class List : EntityBase {

        [DataMember]
        public string ListName { get; set; }

        [DataMember]
        public string SenderAddress { get; set; }

        [DataMember]
        public string AnswerAddress { get; set; }

    }
}
