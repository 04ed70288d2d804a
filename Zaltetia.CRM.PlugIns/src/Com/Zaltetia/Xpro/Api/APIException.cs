using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
/// <summary>
/// The Class APIException.
/// </summary>
[ComVisible(true)]
public class APIException : Exception
{
	/// <summary>
	/// Instance APIException.
	/// 
	/// param message The message.
	/// </summary>
	/// <param name="message"></param>
	public APIException(string message) : base(message)
	{
	}

	/// <summary>
	/// Instance APIException.
	/// 
	/// param message The message.
	/// param cause The cause.
	/// </summary>
	/// <param name="message"></param>
	/// <param name="cause"></param>
	public APIException(string message, Exception cause) : base(message, cause)
	{
	}
}
}
