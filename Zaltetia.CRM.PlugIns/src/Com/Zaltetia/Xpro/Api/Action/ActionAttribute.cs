using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// constants indicating all defined action attributes
    /// </summary>
    [ComVisible(true)]
    public enum ActionAttribute
    {
        /// <summary>The action name</summary>
        [ComVisible(true)]
        NAME = 0,
        /// <summary>The action context</summary>
        [ComVisible(true)]
        EVENT_TYPE = 1,
        /// <summary>The action creating list context id</summary>
        [ComVisible(true)]
        LIST_CONTEXT_ID = 2,
        /// <summary>The action commands</summary>
        [ComVisible(true)]
        COMMANDS = 3
    }
}
