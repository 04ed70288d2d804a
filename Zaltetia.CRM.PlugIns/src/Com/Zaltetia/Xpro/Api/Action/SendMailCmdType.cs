using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Define the retrieval mode of the mailing id.
    /// </summary>
    [ComVisible(true)]
    public enum SendMailCmdType
    {
        /// <summary>The mailing id has to be specified exactly.</summary>
        [ComVisible(true)]
        SPECIFIC_MAILING = 0,
        /// <summary>The mailing id is retrieved dynamically.</summary>
        [ComVisible(true)]
        LAST_MAILING = 1
    }
}
