using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
	/// <summary> 
	/// This object provides access to users managed by the x+pro server.
	/// </summary>
    [ComVisible(true)]
    public interface UserContext
    {
        /// <summary>
        /// Checks if the user has the user right userRight. For user rights that depend on
        /// list-/mailing address-/business unit-/text module type-context the method returns
        /// true if there exists at least one type where the user has this user right.
        /// </summary>
        /// <param name="userRight">the complete name of the user right</param>
        /// <returns>true if the user has the user right</returns>
        [ComVisible(true)]
        bool HasUserRight(string userRight);

        /// <summary>
        /// Indicates that the user context should be refreshed.
        /// </summary>
        [ComVisible(true)]
        void Refresh();

        /// <summary>
        /// Retrieves when the user context was refreshed the last time.
        /// </summary>
        /// <returns>
        /// A timestamp indicating the last time the user context was refreshed.
        /// </returns>
        [ComVisible(true)]
        DateTime GetLastRefresh();

        /// <summary>
        /// Returns the user this context belongs to.
        /// </summary>
        /// <returns>the user of this context</returns>
        [ComVisible(true)]
        User WhoAmI();
    }
}
