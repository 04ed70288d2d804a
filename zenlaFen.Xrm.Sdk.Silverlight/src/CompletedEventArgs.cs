// The event arguments of OrganizationServiceClient. They sit in the parent namespace, which the
// client sees as its enclosing one, so that code importing both zenlaFen.Xrm.Sdk.Silverlight and a
// service reference with its own ExecuteCompletedEventArgs (RetrieveReportViewModel) is not
// ambiguous.
namespace zenlaFen.Xrm.Sdk
{
    using System;
    using System.ComponentModel;
    using zenlaFen.Xrm.Sdk.Silverlight;

    /// <summary>
    /// Each args class here keeps the error, cancellation flag and user state in the
    /// AsyncCompletedEventArgs base, and adds only the raw results array from the completed call.
    /// </summary>
    public class CreateCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Stored by reference as passed, and only element 0 is ever read.
        /// </summary>
        private readonly object[] results;

        public CreateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// RaiseExceptionIfNecessary throws before results is touched when the call was cancelled
        /// or carries an error, so a failed call never reaches the cast. On success, element 0 must
        /// be a boxed Guid, since unboxing null or another type throws.
        /// </summary>
        public Guid Result { get { RaiseExceptionIfNecessary(); return (Guid)results[0]; } }
    }

    public class RetrieveCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public RetrieveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Same guard as the Create result, but a reference cast lets a null element 0 through as a
        /// null Entity.
        /// </summary>
        public Entity Result { get { RaiseExceptionIfNecessary(); return (Entity)results[0]; } }
    }

    public class ExecuteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public ExecuteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public OrganizationResponse Result { get { RaiseExceptionIfNecessary(); return (OrganizationResponse)results[0]; } }
    }

    public class RetrieveMultipleCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public RetrieveMultipleCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public EntityCollection Result { get { RaiseExceptionIfNecessary(); return (EntityCollection)results[0]; } }
    }
}
