/*
 * Creates filters inside a given list context and selects that context's filters, optionally
 * sorted by a FilterAttribute and Order.
 */
namespace Com.Zaltetia.Xpro.Api.Filter
{
    using System.Runtime.InteropServices;
    using ListContext = Com.Zaltetia.Xpro.Api.List.ListContext;

    [ComVisible(true)]
    public interface FilterManager : BOManager
    {
        [ComVisible(true)]
        Filter CreateFilter(ListContext listContext);

        /// <summary>
        /// Takes no sort arguments, so the caller has no say in the order of the results.
        /// </summary>
        [ComVisible(true)]
        BOResultSet Select(ListContext listContext);
        [ComVisible(true)]
        BOResultSet Select(ListContext listContext, FilterAttribute orderAttribute, Order orderType);
    }
}
