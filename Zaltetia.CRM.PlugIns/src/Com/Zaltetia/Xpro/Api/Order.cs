using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// Constants indicating the sort order.
    /// </summary>
    [ComVisible(true)]
    public enum Order
    {
        /// <summary>Constant indicating ascending sort order.</summary>
        [ComVisible(true)]
        ASC = 0,

        /// <summary>Constant indicating descending sort order.</summary>
        [ComVisible(true)]
        DESC = 1
    }
}
