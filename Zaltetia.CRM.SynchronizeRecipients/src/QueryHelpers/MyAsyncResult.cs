using System;
using System.Threading;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace Zaltetia.CRM.SynchronizeRecipients.QueryHelpers
{
    /// <summary>
    /// What an adapter hands to its caller's callback: the caller's state, set as AsycnStateField
    /// and read back as IAsyncResult.AsyncState, and any error of the call, which the End method
    /// rethrows. Completion is told by the callback alone, so there is nothing to wait on.
    /// </summary>
    public class MyAsyncResult : IAsyncResult
    {
        public object AsycnStateField { get; set; }

        public Exception LastError { get; set; }

        public object AsyncState
        {
            get { return AsycnStateField; }
        }

        WaitHandle IAsyncResult.AsyncWaitHandle
        {
            get { throw new NotSupportedException(); }
        }

        bool IAsyncResult.CompletedSynchronously
        {
            get { throw new NotSupportedException(); }
        }

        bool IAsyncResult.IsCompleted
        {
            get { throw new NotSupportedException(); }
        }
    }

    public class CreateAsyncResult : MyAsyncResult
    {
        public Guid Id { get; set; }
    }

    public class RetrieveAsyncResult : MyAsyncResult
    {
        public Entity Entity { get; set; }
    }

    public class RetrieveMultipleAsyncResult : MyAsyncResult
    {
        public EntityCollection EntityCollection { get; set; }
    }
}
