/*
 * Converts a dynamic list's FetchXML into a QueryExpression with one asynchronous Execute of the
 * FetchXmlToQueryExpression message. BeginRetrieveQueryFromFetchXml starts the call and hands the
 * caller's callback a result object that holds either the query or the error.
 * EndRetrieveQueryFromFetchXml is then called with that object and either rethrows the error or
 * returns the query.
 */
using System;
using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;
using zenlaFen.Xrm.Sdk.Silverlight.Messages;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;

namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    /// <summary>
    /// Turns FetchXML, the query of a dynamic marketing list, into a QueryExpression through the
    /// FetchXmlToQueryExpression message.
    /// </summary>
    public class FetchXmlAdapter : AdapterBase
    {
        public FetchXmlAdapter(ICrmHelper crmHelper) : base(crmHelper)
        {
        }

        /// <summary>
        /// The callback receives a RetrieveQueryFromFetchXmlAsyncResult whose AsyncState is
        /// asyncState; EndRetrieveQueryFromFetchXml reads the query from it.
        /// </summary>
        public IAsyncResult BeginRetrieveQueryFromFetchXml(string fetchXml, AsyncCallback callback, object asyncState)
        {
            // A fresh connection is made for each call, and the lambda below keeps it so it can
            // end the same Execute.
            IOrganizationService service = CreateCrmConnection();

            service.BeginExecute(new FetchXmlToQueryExpressionRequest(fetchXml), executeResult =>
            {
                var result = new RetrieveQueryFromFetchXmlAsyncResult { AsycnStateField = asyncState };
                try
                {
                    // Any failure, including a failed cast, is stored rather than thrown, so it
                    // surfaces when the caller calls EndRetrieveQueryFromFetchXml.
                    result.Query = ((FetchXmlToQueryExpressionResponse)service.EndExecute(executeResult)).Query;
                }
                catch (Exception ex)
                {
                    result.LastError = ex;
                }

                if (callback != null)
                    callback(result);
            }, null);

            // This object carries only asyncState and never receives the query, so End must be
            // given the object passed to the callback.
            return new RetrieveQueryFromFetchXmlAsyncResult { AsycnStateField = asyncState };
        }

        public static QueryExpression EndRetrieveQueryFromFetchXml(IAsyncResult asyncResult)
        {
            var result = (RetrieveQueryFromFetchXmlAsyncResult)asyncResult;
            if (result.LastError != null)
                throw result.LastError;

            return result.Query;
        }

        public class RetrieveQueryFromFetchXmlAsyncResult : MyAsyncResult
        {
            public QueryExpression Query { get; set; }
        }
    }
}
