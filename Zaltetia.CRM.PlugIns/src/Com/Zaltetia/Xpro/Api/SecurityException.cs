using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class SecurityException.
/// </summary>
[ComVisible(true)]
public class SecurityException:System.Exception {
	
	/// <summary>
	/// Instance SecurityException.
	/// 
	/// param msg The msg.
	/// </summary>
	/// <param name="msg"></param>
	public SecurityException(string msg):base(msg) {
	}
}
}
