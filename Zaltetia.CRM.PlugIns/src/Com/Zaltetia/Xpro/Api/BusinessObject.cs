using System.Runtime.InteropServices;

using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// <para>x+pro business objects.</para>
    /// <para>This interface defines methods which are needed by all business objects such as
    /// mailing, list or recipient.</para>
    /// </summary>
    [ComVisible(true)]
    public interface BusinessObject
    {
        /// <summary>
        /// Retrievs the database id of the business object.
        /// </summary>
        /// <returns>the databae id</returns>
        [ComVisible(true)]
        int GetId();

        /// <summary>
        /// Commits the internal changes of the business objects. If with one of the add- or updateDefinition-Methods
        /// some changes was added, they are written through to the server.
        /// Please use this method only if definitions have been added.
        /// </summary>
        [ComVisible(true)]
        void CommitUpdate();

        /// <summary>
        /// Reloads values from server of this <code>BusinessObject</code>.
        /// </summary>
        [ComVisible(true)]
        void Reload();
    }
}
