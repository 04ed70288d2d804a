using System;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace Zaltetia.CRM.SynchronizeRecipients.QueryHelpers
{
    /// <summary>
    /// Travels as the state of an organization service call to the shared completion handler
    /// (CompletedCallBacks): the service to end the call on, and the caller's callback and state.
    /// </summary>
    public class MyAsyncState
    {
        public IOrganizationService Service { get; set; }

        public AsyncCallback CallBack { get; set; }

        public object AsyncState { get; set; }
    }

    public class RetrieveAsyncState : MyAsyncState
    {
    }

    public class RetrieveMultipleAsyncState : MyAsyncState
    {
        public object Request { get; set; }

        public QueryExpression Query { get; set; }
    }
}
