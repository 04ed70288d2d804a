/*
 * Internal exception type that wraps an underlying exception with a reason message.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Classes
{
    class LicenseException : Exception
    {
        /// <summary>
        /// Both arguments go unchanged to the base Exception constructor.
        /// </summary>
        public LicenseException(string reason, Exception inner)
            : base(reason, inner)
        {
        }
    }
}
