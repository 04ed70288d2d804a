/*
 * HandledException subtype whose parameterless constructor supplies the message "Members not
 * found."; the other constructors pass the message and inner exception straight through.
 */
namespace Zaltetia.CRM.SynchronizeRecipients.HandledExceptions
{
    using System;

    public class MembersNotFoundException : HandledException
    {
        public MembersNotFoundException() : base("Members not found.")
        {
        }

        public MembersNotFoundException(string message) : base(message)
        {
        }

        public MembersNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
