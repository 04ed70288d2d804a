using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
	/// <summary>
	/// Constants used for defining the type of a subscription/unsubscription command.
	/// </summary>
    [ComVisible(true)]
    public enum SubUnsubscriptionCmdType
    {
		/// <summary>Defines a subscription command.</summary>
        [ComVisible(true)]
        SUBSCRIBE = 0,
		
		/// <summary>Defines an unsubscription command.</summary>
        [ComVisible(true)]
        UNSUBSCRIBE = 1,
		
		/// <summary>Defines an unsubscribe all command.</summary>
        [ComVisible(true)]
        UNSUBSCRIBE_ALL = 2
    }
}
