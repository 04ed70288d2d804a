/*
 * Places the shared RecipientService in this namespace, with its constructor private to the class
 * itself.
 */
namespace Zaltetia.CRM.WCF.Azure
{
    public class RecipientService : global::Zaltetia.CRM.WCF.RecipientService
    {
        private RecipientService()
        {

        }
    }
}
