/*
 * Declares the WCF contract that a Silverlight channel uses to call the CRM organization service
 * asynchronously. Each operation is split into a Begin method marked AsyncPattern and a matching
 * End method. The Begin method starts the call and later invokes the callback with an
 * IAsyncResult. The End method takes that result back and returns the value or rethrows the
 * failure. WCF pairs Begin and End by name, so renaming one side alone breaks the operation. The
 * FaultContract on each operation lets a service fault arrive as a typed FaultException of
 * OrganizationServiceFault.
 */
namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// The CRM 2011 organization service contract in its asynchronous (Silverlight) form: one
    /// Begin/End pair per operation. Names and namespaces are those of the service, so the default
    /// actions ("…/Services/IOrganizationService/Create") match it.
    /// </summary>
    [ServiceContract(Name = "IOrganizationService", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts/Services")]
    public interface IOrganizationService
    {
        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginCreate(Entity entity, AsyncCallback callback, object asyncState);
        /// <summary>
        /// Takes the IAsyncResult that BeginCreate returned or passed to its callback, and either
        /// returns the Guid or rethrows the call's failure.
        /// </summary>
        Guid EndCreate(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginRetrieve(string entityName, Guid id, ColumnSet columnSet, AsyncCallback callback, object asyncState);
        Entity EndRetrieve(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginUpdate(Entity entity, AsyncCallback callback, object asyncState);
        /// <summary>
        /// With no value to return, EndUpdate exists only to finish the call and surface any fault.
        /// </summary>
        void EndUpdate(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginDelete(string entityName, Guid id, AsyncCallback callback, object asyncState);
        void EndDelete(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginExecute(OrganizationRequest request, AsyncCallback callback, object asyncState);
        OrganizationResponse EndExecute(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginAssociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState);
        void EndAssociate(IAsyncResult result);

        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginDisassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities, AsyncCallback callback, object asyncState);
        void EndDisassociate(IAsyncResult result);

        /// <summary>
        /// The parameter is typed as QueryBase so that derived queries such as QueryByAttribute can
        /// be sent through this one operation.
        /// </summary>
        [OperationContract(AsyncPattern = true), FaultContract(typeof(OrganizationServiceFault))]
        IAsyncResult BeginRetrieveMultiple(QueryBase query, AsyncCallback callback, object asyncState);
        EntityCollection EndRetrieveMultiple(IAsyncResult result);
    }
}
