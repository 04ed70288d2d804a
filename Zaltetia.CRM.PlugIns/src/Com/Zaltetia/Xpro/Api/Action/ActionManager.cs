using System;
using System.Runtime.InteropServices;

using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Creates and selects action objects.
    /// </summary>
    [ComVisible(true)]
    public interface ActionManager : BOManager
    {
        /// <summary>
        /// Creates a new action that must be created in the context of a list.
        /// </summary>
        /// <param name="listContext">Context that defines in which list the action is created.</param>
        /// <returns>A new action.</returns>
        [ComVisible(true)]
        Action CreateAction(ListContext listContext);

        /// <summary>
        /// Retrieves all actions of a certain list.
        /// </summary>
        /// <param name="listContext">list from which all actions are to be retrieved.</param>
        /// <returns>All actions of a certain list.</returns>
        [ComVisible(true)]
        BOResultSet Select(ListContext listContext);

        /// <summary>
        /// Returns the command factory.
        /// </summary>
        /// <returns>The command factory.</returns>
        [ComVisible(true)]
        CommandFactory GetCommandFactory();
    }
}
