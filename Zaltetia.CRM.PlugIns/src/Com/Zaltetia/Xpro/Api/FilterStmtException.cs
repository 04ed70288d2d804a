using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class FilterStmtException.
/// </summary>
[ComVisible(true)]
public class FilterStmtException:System.Exception {
	
	/// <summary>
	/// field type.
	/// </summary>
	private int type;

	/// <summary>
	/// Instance FilterStmtException.
	/// 
	/// param type The type.
	/// param msg The msg.
	/// </summary>
	public FilterStmtException(int type, string msg):base(msg) {
		// No set of codes is defined here, so callers must know the meanings of the type values.
		this.type=type;
	}
	
	/// <summary>
	/// Gets the error type.
	/// 
	/// return int The error type.
	/// </summary>
	[ComVisible(true)]

	public int GetErrorType() {
		return type;
	}
}
}
