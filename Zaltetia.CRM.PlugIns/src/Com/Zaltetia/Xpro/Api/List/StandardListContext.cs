/*
 * A plain list context that adds only renaming to what ListContext offers.
 */
namespace Com.Zaltetia.Xpro.Api.List
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public interface StandardListContext : ListContext, BusinessObject
    {
        [ComVisible(true)]
        void UpdateName(string name);
    }

}
