using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// An action is executed on a given event and consists of a list of commands.
    /// </summary>
    [ComVisible(true)]
    public interface Action : BusinessObject
    {
        /// <summary>
        /// Returns the name of the action.
        /// </summary>
        /// <returns>The name of the action.</returns>
        [ComVisible(true)]
        string GetName();

        /// <summary>
        /// Updates the name of the action.
        /// </summary>
        /// <param name="name">The new name.</param>
        [ComVisible(true)]
        void UpdateName(string name);

        /// <summary>
        /// Returns the id of the list the action belongs to.
        /// </summary>
        /// <returns>The list context id.</returns>
        [ComVisible(true)]
        int GetListContextId();

        /// <summary>
        /// Returns the event type that triggers the action.
        /// </summary>
        /// <returns>The event type.</returns>
        [ComVisible(true)]
        EventType GetEventType();

        /// <summary>
        /// Updates the event type that triggers the action.
        /// </summary>
        /// <param name="eventType">The new event type.</param>
        [ComVisible(true)]
        void UpdateEventType(EventType eventType);

        /// <summary>
        /// Returns the commands of the action.
        /// </summary>
        /// <returns>The commands.</returns>
        [ComVisible(true)]
        Command[] GetCommands();

        /// <summary>
        /// Updates the commands of the action.
        /// </summary>
        /// <param name="cmds">The new commands.</param>
        [ComVisible(true)]
        void UpdateCommands(Command[] cmds);
    }
}
