/*
 * Declares internal calls made through a RemoteRef to remove business objects by index ranges and
 * to fetch them from an index in a direction.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
    internal interface BOResultSetDelegate
    {
        [ComVisible(true)]
        int removeBOs(RemoteRef resultSetRef, Com.Zaltetia.Xpro.Api.TInteger[] indexRanges);
        [ComVisible(true)]
        Com.Zaltetia.Xpro.Api.BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction);
    }
}
