using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// Constants which denote the state of a recipient.
    /// </summary>
    [ComVisible(true)]
    public enum RecipientState
    {
        /// <summary>
        /// recipient does not exist or has been deleted
        /// </summary>
        [ComVisible(true)]
        UNKNOWN_OR_DELETED = 0,

        /// <summary>
        /// regular recipient
        /// </summary>
        [ComVisible(true)]
        EXISTENT = 1,

        /// <summary>
        /// recipient in pending with double opt-in
        /// </summary>
        [ComVisible(true)]
        VERIFIED_SUBSCRIPTION = 1,

        /// <summary>
        /// recipient in pending due to a pending unsubscription
        /// </summary>
        [ComVisible(true)]
        VERIFIED_UNSUBSCRIPTION = 2
    }
}
