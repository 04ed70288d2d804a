using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    /// <summary>
    /// Base of the adapters: keeps the CRM helper and asks it for a new connection per call.
    /// </summary>
    public abstract class AdapterBase
    {
        protected ICrmHelper _crmHelper;

        protected AdapterBase(ICrmHelper crmHelper)
        {
            _crmHelper = crmHelper;
        }

        protected IOrganizationService CreateCrmConnection()
        {
            return _crmHelper.CreateCrmConnection();
        }
    }
}
