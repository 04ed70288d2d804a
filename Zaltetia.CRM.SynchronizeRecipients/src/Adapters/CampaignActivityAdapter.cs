/*
 * Starts asynchronous CRM reads tied to a campaign activity: one loads the activity record with
 * all its columns, the other loads the marketing lists attached to it through the campaign
 * activity item link table. Each Begin method opens its own service connection and packs that
 * service, the caller's callback and the caller's state into a state object. It then hands the
 * state to a shared completion handler from QueryHelpers. The matching End method first rethrows
 * any LastError stored on the result, then reads the entity or the collection.
 */
using System;
using zenlaFen.Xrm.Sdk.Silverlight;
using System.Windows;
using zenlaFen.Xrm.Sdk.Silverlight.Messages;
using System.Windows.Browser;
using zenlaFen.Crm;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;



namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    /// <summary>
    /// Implementiert die Adapterklasse
    /// </summary>
    public class CampaignActivityAdapter : AdapterBase
    {
        /// <summary>
        /// Erzeugt eine Adapter-Instanz
        /// </summary>
        /// <param name="crmHelper">Der Helfer für die Verbindung zum CRM-Server.</param>
        public CampaignActivityAdapter(zenlaFen.Crm.ICrmHelper crmHelper)
            : base(crmHelper)
        {
        }

        /// <summary>
        /// Startet das Laden einer Kampagnenaktivität
        /// </summary>
        /// <param name="id">Die Id der Kampagnenaktivität.</param>
        /// <returns>Gibt das Ergebnis der Suche zurück.</returns>
        public IAsyncResult BeginRetrieve(Guid id, AsyncCallback callback, object asyncState)
        {

            // Suche eine CRM-Instanz vom Dynamics Server.
            IOrganizationService service = CreateCrmConnection();

            // The state carries the service so the shared completion handler can finish the call
            // on the same connection and then invoke the caller's callback with the caller's
            // state.
            QueryHelpers.RetrieveAsyncState state = new RetrieveAsyncState
            {
                Service = service,
                CallBack = callback,
                AsyncState = asyncState
            };

            // ColumnSet(true) requests every attribute of the record.
            service.BeginRetrieve(EntityNames.campaignactivity.ToString(), id, new ColumnSet(true), QueryHelpers.CompletedCallBacks.RetrieveCompleted, state);

            // The returned object only sets the caller's state, so the loaded record cannot be
            // read from it directly.
            return new RetrieveMultipleAsyncResult
            {
                AsycnStateField = asyncState,
            };

        }

        /// <summary>
        /// Wartet auf die asynchronen Suchergebnisse.
        /// </summary>
        /// <param name="asyncResult">Das asynchrone Ergebnis.</param>
        /// <returns>Gibt die gefundene Kampagnenaktivität zurück.</returns>
        public Entity EndRetrieve(IAsyncResult asyncResult)
        {
            // Errors captured during the asynchronous call are rethrown here, before any cast to
            // the typed result.
            MyAsyncResult asyncResulLocal = (MyAsyncResult)asyncResult;
            if (asyncResulLocal.LastError != null)
                throw asyncResulLocal.LastError;

            RetrieveAsyncResult myResult = (RetrieveAsyncResult)asyncResult;

            return myResult.Entity;
        }

        /// <summary>
        /// Finds the marketing lists linked to the campaign activity whose id is request.Id, one
        /// page at a time as set by request.PageInfo.
        /// </summary>
        public IAsyncResult BeginRetrieveLists(RetrieveListsRequest request, AsyncCallback callback, object asyncState)
        {
            // create query
            QueryExpression query = QueryHelper.CreateQueryExpression(EntityNames.list.ToString(), true);
            query.ColumnSet = new ColumnSet(list.listid.ToString(),
            list.listname.ToString(),
            list.createdfromcode.ToString(),
            list.type.ToString(),
            list.query.ToString());
         
            query.PageInfo = request.PageInfo;

            // Joins list.listid to campaignactivityitem.itemid and then that item to its campaign
            // activity, so a list matches only if some item row points it at the activity.
            LinkEntity link = query.AddLink(
                EntityNames.campaignactivityitem.ToString(),
                list.listid.ToString(),
                campaignactivityitem.itemid.ToString());

            LinkEntity link2 = link.AddLink(
                EntityNames.campaignactivity.ToString(),
                campaignactivityitem.campaignactivityid.ToString(),
                campaignactivity.activityid.ToString());

            // The filter sits on the innermost link, so lists that belong only to other activities
            // drop out of the join.
            link2.LinkCriteria.AddCondition(campaignactivity.activityid.ToString(), ConditionOperator.Equal, request.Id);  

            // Suche eine CRM-Instanz vom Dynamics Server.
            IOrganizationService service = CreateCrmConnection();

            QueryHelpers.RetrieveMultipleAsyncState state = new QueryHelpers.RetrieveMultipleAsyncState
            {
                Service = service,
                CallBack = callback,
                AsyncState = asyncState,
                Request = request,
                Query = query
            };

            service.BeginRetrieveMultiple(query, QueryHelpers.CompletedCallBacks.RetrieveMultipleCompleted, state);

            return new QueryHelpers.RetrieveMultipleAsyncResult
            {
                AsycnStateField = asyncState,
            };
        }

        /// <summary>
        /// Rethrows any stored error, otherwise returns the collection gathered for the request.
        /// </summary>
        public EntityCollection EndRetrieveLists(IAsyncResult asyncResult)
        {
            MyAsyncResult asyncResulLocal = (MyAsyncResult)asyncResult;
            if (asyncResulLocal.LastError != null)
                throw asyncResulLocal.LastError;

            RetrieveMultipleAsyncResult myResult = (RetrieveMultipleAsyncResult)asyncResult;

            return myResult.EntityCollection;
        }

        /// <summary>
        /// Input for BeginRetrieveLists: Id is the campaign activity to match, and PageInfo is
        /// copied onto the query unchanged.
        /// </summary>
        public class RetrieveListsRequest
        {
            public Guid RequestId { get; set; }

            public Guid Id { get; set; }

            public PagingInfo PageInfo { get; set; }

            public RetrieveListsRequest()
            {
                // Each new request gets a distinct RequestId.
                RequestId = Guid.NewGuid();
            }


        }


    }
}
