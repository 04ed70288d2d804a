/*
 * Internal exception type pairing a reason message with the exception that caused it.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Classes
{
    class ListNotFoundException : Exception
    {
        /// <summary>
        /// This is the only constructor, so callers must supply both arguments.
        /// </summary>
        public ListNotFoundException(string reason, Exception inner)
            : base(reason, inner)
        {
        }
    }
}
