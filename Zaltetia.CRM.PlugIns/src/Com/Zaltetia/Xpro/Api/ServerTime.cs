using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// <para>
    /// This object provides access to the time of the x+pro server.
    /// </para>
    /// </summary>
    [ComVisible(true)]
    public interface ServerTime
    {
        /// <summary>
        /// Returns the datetime object of the server. The calendar system
        /// and the timezone of the date time are specified by the methods
        /// <code>ServerTimeConfiguration.getCalendarSystem()</code> and
        /// <code>ServerTimeConfiguration.getServerTimezone()</code> respectivly.
        /// </summary>
        /// <returns><para>A datetime object that represents the actual time on the x+pro server.</para></returns>
        [ComVisible(true)]
        TDatetime GetDatetime();

        /// <summary>
        /// Returns the current offset for the GMT timezone.
        /// </summary>
        /// <returns><para>The current offset for the GMT timezone.</para></returns>
        [ComVisible(true)]
        int GetGMTOffset();

        /// <summary>
        /// Returns the current dst offset for the server timezone.
        /// </summary>
        /// <returns><para>The current dst offset for the serer timezone.</para></returns>
        [ComVisible(true)]
        int GetDSTOffset();

        /// <summary>
        /// Returns the current timezone of the server.
        /// </summary>
        /// <returns><para>The id of the current timezone of the server.</para></returns>
        [ComVisible(true)]
        string GetTimezoneId();
    }
}
