using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class NameException.
/// </summary>
[ComVisible(true)]
public class NameException:System.Exception {
	
	/// <summary>
	/// The constant DUPLICATE_NAME.
	/// </summary>
	[ComVisible(true)]

	public const int DUPLICATE_NAME=100;

	/// <summary>
	/// The constant ILLEGAL_NAME.
	/// </summary>
	[ComVisible(true)]

	public const int ILLEGAL_NAME=101;
	
	/// <summary>
	/// field type.
	/// </summary>
	private int type;

	/// <summary>
	/// Instance NameException.
	/// 
	/// param type The type.
	/// param message The message.
	/// </summary>
	public NameException(int type, string message):base(message) {
		// The type is a plain int, so values other than DUPLICATE_NAME or ILLEGAL_NAME pass
		// through unchecked.
		this.type=type;
	}
	
	/// <summary>
	/// Gets the error type.
	/// 
	/// return int The error type.
	/// </summary>
	[ComVisible(true)]

	public int GetErrorType() {
		// Compare against DUPLICATE_NAME (100) or ILLEGAL_NAME (101) to tell a clash from an
		// invalid name.
		return type;
	}
}
}
