namespace Com.Zaltetia.Xpro.Api.List
{
    using System.Runtime.InteropServices;
    using Order = Com.Zaltetia.Xpro.Api.Order;

    /// <summary>
    /// FindByName returns null when no list context has that name. Standard and filter lists are
    /// created through separate factory methods.
    /// </summary>
    [ComVisible(true)]
    public interface ListContextManager : BOManager
    {
        /// <summary> Finds a list context by its name.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="listName">the name of the requested list context
        /// 
        /// </param>
        /// <returns> list context with the specified name or null if no such list context exists
        /// 
        /// </returns>
        [ComVisible(true)]
        ListContext FindByName(string listName);

        /// <summary> Creates a new standard list context.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> new standard list context
        /// 
        /// </returns>
        [ComVisible(true)]
        StandardListContext CreateStandardList();

        /// <summary> Creates a new filter list context.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> new filter list context
        /// 
        /// </returns>
        [ComVisible(true)]
        FilterListContext CreateFilterList();
    }
}
