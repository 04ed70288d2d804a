using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Allows to set given values to the recipient object.
    /// </summary>
    [ComVisible(true)]
    public interface SetValueCommand : Command
    {
        /// <summary>
        /// The id of the recipient attribute that is to be set.
        /// </summary>
        /// <returns>The id of the recipient attribute that is to be set.</returns>
        [ComVisible(true)]
        TInteger GetAttributeId();

        /// <summary>
        /// The command type.
        /// </summary>
        /// <returns>The command type.</returns>
        [ComVisible(true)]
        SetValueCmdType GetCmdType();

        /// <summary>
        /// The expression that is to be set.
        /// </summary>
        /// <returns>The expression that is to be set.</returns>
        [ComVisible(true)]
        String GetExpression();
    }
}
