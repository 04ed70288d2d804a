using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
	/// <summary>
	/// A command is an element of an action.
	/// </summary>
	[ComVisible(true)]
    public interface Command
    {
    }
}
