using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Contains constants used for defining the type of a subscription command.
    /// </summary>
    [ComVisible(true)]
    public enum SubscriptionCmdType
    {
        /// <summary>Defines a subscription command.</summary>
        [ComVisible(true)]
        SUBSCRIBE = 5
    }
}
