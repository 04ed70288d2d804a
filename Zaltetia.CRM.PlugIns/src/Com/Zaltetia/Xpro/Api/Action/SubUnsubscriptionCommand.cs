using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Subscribes/unsubscribes a recipient from a given list.
    /// </summary>
    [ComVisible(true)]
    public interface SubUnsubscriptionCommand : Command
    {
        /// <summary>
        /// Returns the listcontext id of the list this command modifies.
        /// </summary>
        /// <returns>the listcontext id of the list this command modifies</returns>
        [ComVisible(true)]
        TInteger GetListContextId();

        /// <summary>
        /// Returns the command type.
        /// </summary>
        /// <returns>the command type</returns>
        [ComVisible(true)]
        SubUnsubscriptionCmdType GetCmdType();

        /// <summary>
        /// Returns if the processing is enabled, if not the recipient is only marked as requesting sub-, or unsubscription, if yes, the recipient is managed according to list configuration
        /// </summary>
        /// <returns><code>true</code>, processing is performed, else if false</returns>
        [ComVisible(true)]
        bool IsProcessingEnabled();
    }
}
