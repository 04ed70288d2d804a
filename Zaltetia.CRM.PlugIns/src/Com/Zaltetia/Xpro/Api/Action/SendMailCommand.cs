using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Sends a mailing to a list.
    /// </summary>
    [ComVisible(true)]
    public interface SendMailCommand : Command
    {
        /// <summary>
        /// Returns the command type.
        /// </summary>
        /// <returns>The command type.</returns>
        [ComVisible(true)]
        SendMailCmdType GetCmdType();

        /// <summary>
        /// Returns the id of the list that the mailing is to be sent to.
        /// </summary>
        /// <returns>The id of the list to be sent to.</returns>
        [ComVisible(true)]
        TInteger GetListContextId();

        /// <summary>
        /// Returns the mailing id.
        /// </summary>
        /// <returns>The mailing id.</returns>
        [ComVisible(true)]
        TInteger GetMailingId();
    }
}
