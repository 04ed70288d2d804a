using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class LoginException.
/// </summary>
[ComVisible(true)]
public class LoginException:Exception {
	
	/// <summary>
	///  Instance of Enum LoginException.Reason.
	/// </summary>
	private Reason reason;

	/// <summary>
	/// Instance LoginException.
	/// 
	/// param reason The reason.
	/// param msg The msg.
	/// </summary>
	public LoginException(Reason reason, string msg):base(msg) {
		// The reason sits beside the message so callers can branch on the enum instead of parsing
		// text.
		this.reason=reason;
	}
	
	/// <summary>
	/// Gets the reason.
	/// 
	///  return Reason The reason.
	/// </summary>
	[ComVisible(true)]

	public Reason GetReason() {
		return reason;
	}

	/// <summary>
	/// The Enum Reason.
	/// </summary>
	[ComVisible(true)]

	public enum Reason {
		
		/// <summary>
		/// Explicit numbers from 1000 to 1004 keep the values fixed for COM callers; reordering or
		/// inserting members must not change them.
		/// </summary>
		[ComVisible(true)]
		SYSTEM_EXCEPTION=1000, 
		[ComVisible(true)]
		ILLEGAL_USERNAME_OR_PASSWORD=1001, 
		[ComVisible(true)]
		USER_EXCEPTION=1002, 
		[ComVisible(true)]
		PWD_VALIDITY_EXPIRATION=1003, 
		[ComVisible(true)]
		PWD_FORCED_CHANGE=1004, 
	}
}
}
