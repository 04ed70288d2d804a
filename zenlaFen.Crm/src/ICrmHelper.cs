/*
 * Declares CRM operations that work from a settable current context: opening an organization
 * service connection, building server and entity navigation addresses, and retrieving WhoAmI and
 * entity metadata asynchronously. The asynchronous calls use the Begin/End pattern, so each End
 * method takes the IAsyncResult returned by its matching Begin call.
 */
using System;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace zenlaFen.Crm
{
    public interface ICrmHelper
    {
        ICrmContext CurrentContext { get; set; }

        IOrganizationService CreateCrmConnection();

        Uri BuildServerUri();
        string PrependOrgName(string url);

        string BuildEntityNavigateUrl(Guid id, int objectTypeCode);
        string BuildEntityNavigateUrl(Guid id, string entityName);

        IAsyncResult BeginRetrieveWhoAmI(AsyncCallback callback, object asyncState);
        WhoAmIResponse EndRetrieveWhoAmI(IAsyncResult asyncResult);

        IAsyncResult BeginRetrieveEntityMetadata(string entityName, AsyncCallback callback, object asyncState);
        IAsyncResult BeginRetrieveEntityMetadata(string entityName, EntityFilters entityFilters, AsyncCallback callback, object asyncState);
        EntityMetadata EndRetrieveEntityMetadata(IAsyncResult asyncResult);
    }
}
