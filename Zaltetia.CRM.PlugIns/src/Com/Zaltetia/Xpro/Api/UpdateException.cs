using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class UpdateException.
/// </summary>
[ComVisible(true)]
public class UpdateException:System.Exception {
	
	/// <summary>
	/// The constant ERROR_TYPE_PERSISTENCE.
	/// </summary>
	[ComVisible(true)]

	public const int ERROR_TYPE_PERSISTENCE = - 1;

	/// <summary>
	/// The constant ERROR_TYPE_ILLEGAL_VALUE.
	/// </summary>
	[ComVisible(true)]

	public const int ERROR_TYPE_ILLEGAL_VALUE = - 2;

	/// <summary>
	/// The constant ERROR_TYPE_DUPLICATE_KEY_VALUE.
	/// </summary>
	[ComVisible(true)]

	public const int ERROR_TYPE_DUPLICATE_KEY_VALUE = - 3;

	/// <summary>
	/// The constant ERROR_TYPE_ILLEGAL_OPERATION.
	/// </summary>
	[ComVisible(true)]

	public const int ERROR_TYPE_ILLEGAL_OPERATION = - 4;

	/// <summary>
	/// The constant ERROR_SOURCE_NOT_SPECIFIED.
	/// </summary>
	[ComVisible(true)]

	public const int ERROR_SOURCE_NOT_SPECIFIED = - 1000;
	
	/// <summary>
	/// diffrent error types.
	/// </summary>
	private int errorType;

	/// <summary>
	/// diffrent error sources.
	/// </summary>
	private int errorSource;

	/// <summary>
	/// Instance UpdateException.
	/// 
	/// param errorType The error type.
	/// param errorSource The error source.
	/// param msg The msg.
	/// </summary>
	public UpdateException(int errorType, int errorSource, string msg):base(msg) {
		// Error types run from -1 to -4; ERROR_SOURCE_NOT_SPECIFIED is -1000 and marks an unknown
		// source.
		this.errorType=errorType;
		// The source is kept as a separate int so callers can see which part of the request
		// failed, apart from the kind of failure.
		this.errorSource=errorSource;
	}

	/// <summary>
	/// Gets the error source.
	/// 
	/// return int The error source.
	/// </summary>
	[ComVisible(true)]

	public int GetErrorSource() {
		// Returns -1000 when the thrower passed ERROR_SOURCE_NOT_SPECIFIED.
		return errorSource;
	}
	
	/// <summary>
	/// Gets the error type.
	/// 
	/// return int The error type.
	/// </summary>
	[ComVisible(true)]

	public int GetErrorType() {
		// One of the ERROR_TYPE_ constants, -1 to -4, when the thrower used them; any other int is
		// stored unchanged.
		return errorType;
	}
}
}
