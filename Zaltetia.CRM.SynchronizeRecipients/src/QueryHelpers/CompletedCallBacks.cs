using System;

namespace Zaltetia.CRM.SynchronizeRecipients.QueryHelpers
{
    /// <summary>
    /// Completion handlers shared by the adapters. Each ends the call on the service kept in the
    /// state, puts the outcome or the error into the matching result together with the caller's
    /// state, and calls the caller's callback.
    /// </summary>
    public static class CompletedCallBacks
    {
        public static void CreateCompleted(IAsyncResult asyncResult)
        {
            var state = (MyAsyncState)asyncResult.AsyncState;
            var result = new CreateAsyncResult { AsycnStateField = state.AsyncState };
            try
            {
                result.Id = state.Service.EndCreate(asyncResult);
            }
            catch (Exception ex)
            {
                result.LastError = ex;
            }

            if (state.CallBack != null)
                state.CallBack(result);
        }

        public static void RetrieveCompleted(IAsyncResult asyncResult)
        {
            var state = (MyAsyncState)asyncResult.AsyncState;
            var result = new RetrieveAsyncResult { AsycnStateField = state.AsyncState };
            try
            {
                result.Entity = state.Service.EndRetrieve(asyncResult);
            }
            catch (Exception ex)
            {
                result.LastError = ex;
            }

            if (state.CallBack != null)
                state.CallBack(result);
        }

        public static void RetrieveMultipleCompleted(IAsyncResult asyncResult)
        {
            var state = (MyAsyncState)asyncResult.AsyncState;
            var result = new RetrieveMultipleAsyncResult { AsycnStateField = state.AsyncState };
            try
            {
                result.EntityCollection = state.Service.EndRetrieveMultiple(asyncResult);
            }
            catch (Exception ex)
            {
                result.LastError = ex;
            }

            if (state.CallBack != null)
                state.CallBack(result);
        }
    }
}
