/*
 * Reads one page of a configuration's active field mappings, with the name, Zaltetia name, type
 * and entity columns. BeginRetrieveMultipleByConfigurationId builds the query, starts
 * RetrieveMultiple and hands a state bundle to the shared
 * CompletedCallBacks.RetrieveMultipleCompleted. EndRetrieveMultipleByConfigurationId then takes a
 * RetrieveMultipleAsyncResult and either rethrows its error or returns its entities.
 */
using System;
using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;

namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    /// <summary>
    /// Loads the active field mappings of one Zaltetia configuration, one page per call.
    /// </summary>
    public class ZaltetiaFieldMappingAdapter : AdapterBase
    {
        public ZaltetiaFieldMappingAdapter(ICrmHelper crmHelper) : base(crmHelper)
        {
        }

        /// <summary>
        /// Paging comes from request.PageInfo; the callback's result carries the page with
        /// MoreRecords and PagingCookie for the next one.
        /// </summary>
        public IAsyncResult BeginRetrieveMultipleByConfigurationId(RetrieveMultipleByConfigurationIdRequest request, AsyncCallback callback, object asyncState)
        {
            QueryExpression query = QueryHelper.CreateQueryExpression(EntityNames.inx_zaltetiafieldmapping.ToString(), false);
            query.ColumnSet = new ColumnSet(inx_zaltetiafieldmapping.inx_name.ToString(),
                inx_zaltetiafieldmapping.inx_zaltetianame.ToString(),
                inx_zaltetiafieldmapping.inx_type.ToString(),
                inx_zaltetiafieldmapping.inx_entity.ToString());
            // The query and the request share the same PagingInfo object, so a caller that raises
            // PageNumber and sets PagingCookie on request.PageInfo, then calls again, reads the
            // next page.
            query.PageInfo = request.PageInfo;
            query.Criteria.AddCondition(inx_zaltetiafieldmapping.inx_zaltetiaconfigurationid.ToString(), ConditionOperator.Equal, request.ConfigurationId);
            query.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");

            IOrganizationService service = CreateCrmConnection();

            // The state keeps the service, the caller's callback and asyncState together, so the
            // shared completion handler can end the call and report back to the caller.
            var state = new RetrieveMultipleAsyncState
            {
                Service = service,
                CallBack = callback,
                AsyncState = asyncState,
                Request = request,
                Query = query
            };

            service.BeginRetrieveMultiple(query, CompletedCallBacks.RetrieveMultipleCompleted, state);

            // Only asyncState is carried here; the entities and any error arrive in the result
            // given to the callback, and that result is the one End must receive.
            return new RetrieveMultipleAsyncResult { AsycnStateField = asyncState };
        }

        public EntityCollection EndRetrieveMultipleByConfigurationId(IAsyncResult asyncResult)
        {
            var result = (RetrieveMultipleAsyncResult)asyncResult;
            if (result.LastError != null)
                throw result.LastError;

            return result.EntityCollection;
        }

        public class RetrieveMultipleByConfigurationIdRequest
        {
            public Guid ConfigurationId { get; set; }

            public PagingInfo PageInfo { get; set; }
        }
    }
}
