/*
 * Exception that carries a reason for a missing list and the exception that caused it.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Classes
{
    class ListNotFoundException : Exception
    {
        public ListNotFoundException(String reason, System.Exception inner)
            : base(reason, inner)
        {

        }
    }
}
