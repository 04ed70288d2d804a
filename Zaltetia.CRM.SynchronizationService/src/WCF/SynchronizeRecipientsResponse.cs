/*
 * Response for recipient synchronization that adds nothing beyond the base Success flag.
 */
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.WCF
{
    [DataContract(Namespace = Consts.ZaltetiaWCFNamespace)]
    public class SynchronizeRecipientsResponse : ZaltetiaResponse
    {
    }
}
