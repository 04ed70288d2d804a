/*
 * Builds and runs asynchronous CRM queries for the members of a list, using Begin/End pairs.
 * BeginRetrieveMembers sends a caller-supplied QueryExpression to RetrieveMultiple, and
 * EndRetrieveMembers rethrows any stored error or returns the entity collection.
 * BeginRetrieveMembersQuery only builds the query for members that have an email address, without
 * fetching records. It either converts FetchXml through FetchXmlAdapter and finishes in
 * RetrieveQueryFromFetchXmlCompleted, or joins the member entity through listmember to list. Each
 * Begin call is finished by its End method, using the IAsyncResult that the callback receives.
 */
namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    using System;
    using System.Windows;
    using QueryHelpers;
    using zenlaFen.Crm;
    using zenlaFen.Xrm.Sdk.Silverlight;

    public class ListAdapter : AdapterBase
    {
        public ListAdapter(ICrmHelper crmHelper) : base(crmHelper)
        {
        }

        public class RetrieveMembersRequest
        {
            private readonly string _entityName;

            public string EntityName
            {
                get { return _entityName; }
            }

            public Guid Id { get; set; }
            public Guid RequestId { get; set; }
            public QueryExpression Query { get; set; }

            public RetrieveMembersRequest(string entityName)
            {
                _entityName = entityName;
                RequestId = Guid.NewGuid();
            }
        }

        public class RetrieveMembersQueryRequest
        {
            private readonly string _entityName;

            public string EntityName
            {
                get { return _entityName; }
            }

            public Guid Id { get; set; }
            public Guid RequestId { get; set; }
            public ColumnSet ColumnSet { get; set; }
            public PagingInfo PageInfo { get; set; }
            public string FetchXml { get; set; }

            public RetrieveMembersQueryRequest(string entityName)
            {
                _entityName = entityName;
                RequestId = Guid.NewGuid();
                ColumnSet = new ColumnSet();
                // The column set starts with the entity's id attribute: "contact" gives
                // "contactid", which is also the join key to listmember.
                ColumnSet.AddColumn(entityName + "id");
            }
        }

        public IAsyncResult BeginRetrieveMembers(RetrieveMembersRequest request, AsyncCallback callback, object asyncState)
        {
            IOrganizationService service = CreateCrmConnection();

            // Bundles the service, the caller's callback, the caller's state and the request so
            // the shared completion handler can finish the call.
            var internalAsyncState = new RetrieveMultipleAsyncState
            {
                Service = service,
                CallBack = callback,
                AsyncState = asyncState,
                Request = request,
                Query = request.Query
            };

            service.BeginRetrieveMultiple(request.Query, CompletedCallBacks.RetrieveMultipleCompleted, internalAsyncState);
            // The returned object holds only the caller's state, and EndRetrieveMembers reads
            // results and errors from whichever IAsyncResult it is given.
            var result = new RetrieveMultipleAsyncResult { AsycnStateField = asyncState };
            return result;
        }

        public static EntityCollection EndRetrieveMembers(IAsyncResult asyncResult)
        {
            var asyncResult1 = (MyAsyncResult) asyncResult;
            // A stored error is rethrown to the caller of End before any collection is read.
            if (asyncResult1.LastError != null) throw asyncResult1.LastError;

            var result = (RetrieveMultipleAsyncResult)asyncResult;
            return result.EntityCollection;
        }

        public IAsyncResult BeginRetrieveMembersQuery(RetrieveMembersQueryRequest request, AsyncCallback callback, object asyncState)
        {
            var result = new FetchXmlAdapter.RetrieveQueryFromFetchXmlAsyncResult { AsycnStateField = asyncState };
            if (!string.IsNullOrWhiteSpace(request.FetchXml))
            {
                // Order matters because RetrieveQueryFromFetchXmlCompleted reads the request,
                // callback and state back at indices 0, 1 and 2. In this branch the callback
                // receives a new result built there, not the object returned below.
                var obj = new object[] {request, callback, asyncState};
                var retrieveMultipleAsyncResult = new FetchXmlAdapter(_crmHelper);
                retrieveMultipleAsyncResult.BeginRetrieveQueryFromFetchXml(request.FetchXml, RetrieveQueryFromFetchXmlCompleted, obj);
            }
            else
            {
                // Selects member records with a non-null emailaddress1, inner-joined on <entity>id
                // = listmember.entityid and listmember.listid = list.listid, and limited to the
                // list whose listid equals request.Id.
                var queryExpression = QueryHelper.CreateQueryExpression(request.EntityName, true);
                queryExpression.ColumnSet = request.ColumnSet;
                queryExpression.ColumnSet.AddColumn(member.emailaddress1.ToString());
                queryExpression.PageInfo = request.PageInfo;
                queryExpression.Criteria.AddCondition(member.emailaddress1.ToString(), ConditionOperator.NotNull);

                var listMemberLink = queryExpression.AddLink(EntityNames.listmember.ToString(),
                                                             request.EntityName + "id",
                                                             listmember.entityid.ToString(),
                                                             JoinOperator.Inner);
                var listLink = listMemberLink.AddLink(EntityNames.list.ToString(),
                                                      listmember.listid.ToString(),
                                                      list.listid.ToString(),
                                                      JoinOperator.Inner);
                listLink.LinkCriteria.AddCondition(list.listid.ToString(),
                                                   ConditionOperator.Equal,
                                                   request.Id);

                result.Query = queryExpression;
                // Posting through the dispatcher makes the callback run later on the UI thread,
                // after this method has returned, like an asynchronous completion.
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                    {
                        if (callback != null)
                            callback(result);
                    });
            }

            return result;
        }

        /// <summary>
        /// Rethrows a stored error, or else returns the built QueryExpression, which has not yet
        /// been run.
        /// </summary>
        public static QueryExpression EndRetrieveMembersQuery(IAsyncResult asyncResult)
        {
            var asyncResult1 = (MyAsyncResult)asyncResult;
            if (asyncResult1.LastError != null) throw asyncResult1.LastError;

            var result = (FetchXmlAdapter.RetrieveQueryFromFetchXmlAsyncResult)asyncResult;
            return result.Query;
        }

        /// <summary>
        /// Applies the request's columns plus emailaddress1, and its paging, to the converted
        /// query. Any exception from these steps is stored in LastError so that
        /// EndRetrieveMembersQuery rethrows it.
        /// </summary>
        private static void RetrieveQueryFromFetchXmlCompleted(IAsyncResult asyncResult)
        {
            var innerAsyncState = (object[])asyncResult.AsyncState;
            var request = (RetrieveMembersQueryRequest) innerAsyncState[0];
            var clientCallBack = (AsyncCallback) innerAsyncState[1];
            var asyncState = innerAsyncState[2];

            var response = new FetchXmlAdapter.RetrieveQueryFromFetchXmlAsyncResult { AsycnStateField = asyncState};

            try
            {
                response.Query = FetchXmlAdapter.EndRetrieveQueryFromFetchXml(asyncResult);
                response.Query.ColumnSet = request.ColumnSet;
                response.Query.ColumnSet.AddColumn(member.emailaddress1.ToString());
                response.Query.PageInfo = request.PageInfo;
            }
            catch (Exception exception)
            {
                response.LastError = exception;
            }

            // With a null client callback the response is dropped.
            if (clientCallBack != null)
                clientCallBack(response);
        }
    }
}
