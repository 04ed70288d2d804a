/*
 * Data contract namespace shared by the service's WCF types.
 */
namespace Zaltetia.CRM.SynchronizationService
{
    public class Consts
    {
        public const string ZaltetiaWCFNamespace = "http://apiservice.xpro.zaltetia.com";
    }
}
