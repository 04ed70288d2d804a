using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Contains constants for the possible types of a set value command.
    /// </summary>
    [ComVisible(true)]
    public enum SetValueCmdType
    {
        /// <summary>
        /// Values 0 to 2 are what SetValueCommand.GetCmdType returns.
        /// </summary>
        [ComVisible(true)]
        ABSOLUTE = 0,
        [ComVisible(true)]
        RELATIVE = 1,
        [ComVisible(true)]
        FREE_EXPRESSION = 2
    }
}
