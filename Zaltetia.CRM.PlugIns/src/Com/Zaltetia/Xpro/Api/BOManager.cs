using System.Runtime.InteropServices;

using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// In x+pro BusinessObject managers are responsible for managing them.
    /// </summary>
    [ComVisible(true)]
    public interface BOManager
    {
        /// <summary>
        /// <para>Gets the BusinessObject instance with the passed id.</para>
        /// </summary>
        /// <param name="id">the id of the BusinessObject that is to be retrieved</param>
        /// <returns><para>The BusinessObject instance with the passed id.</para></returns>
        [ComVisible(true)]
        BusinessObject Get(int id);

        /// <summary>
        /// <para>Removes the BusinessObject instance uniquely identified by id.</para>
        /// </summary>
        /// <param name="id">the id of the BusinessObject that is to be removed</param>
        /// <returns>
        /// <para>
        /// true if successfull, false otherwise
        /// </para>
        /// </returns>
        [ComVisible(true)]
        bool Remove(int id);

        /// <summary>
        /// <para>Selects all BusinessObject instance that are managed.</para>
        /// </summary>
        /// <returns><para>BOResultSet with all selected BusinessObject instances</para></returns>
        [ComVisible(true)]
        BOResultSet SelectAll();
    }
}
