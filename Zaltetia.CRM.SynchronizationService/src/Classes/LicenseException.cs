/*
 * Exception that carries a license-related reason and the exception that caused it.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Classes
{
    class LicenseException : Exception
    {
        public LicenseException(string reason, System.Exception inner)
            : base(reason, inner)
        {
        }
    }
}
