namespace Zaltetia.CRM.SynchronizeRecipients.HandledExceptions
{
    using System;

    /// <summary>
    /// Base of the errors the client expects and reports by message.
    /// </summary>
    public class HandledException : Exception
    {
        public HandledException(string message) : base(message)
        {
        }

        public HandledException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
