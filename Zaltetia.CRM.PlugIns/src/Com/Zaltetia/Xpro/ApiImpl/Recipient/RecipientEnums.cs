/*
 * Declares internal enums for recipient batch commands, fetch directions and update error kinds,
 * each with explicit values.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal enum BatchChannelCmd
    {
        [ComVisible(true)]
        SELECT = 1,
        [ComVisible(true)]
        CREATE_AND_SELECT = 2,
        [ComVisible(true)]
        CREATE_OR_SELECT = 3,
        [ComVisible(true)]
        WRITE = 4,
        [ComVisible(true)]
        WRITE_IF_NULL = 5,
        [ComVisible(true)]
        SUBSCRIBE_IF_NULL = 6,
        [ComVisible(true)]
        UNSUBSCRIBE = 7,
        [ComVisible(true)]
        REMOVE = 10
    }

    internal enum FetchDirection
    {
        [ComVisible(true)]
        FETCH_FORWARD_DIRECTION = 1,
        [ComVisible(true)]
        FETCH_BACKWARD_DIRECTION = -1
    }

    internal enum UpdateExcetionType
    {
        [ComVisible(true)]
        RECIPIENT_NOT_FOUND = 101,
        [ComVisible(true)]
        ILLEGAL_VALUE = 102,
        [ComVisible(true)]
        DUPLICATE_KEY = 103,
        [ComVisible(true)]
        BLACK_LIST = 104
    }
}
