using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Signals a select error.
	/// </summary>
	[ComVisible(true)]
	public class SelectException : Exception
	{
		/// <summary>
		/// Constructes and initializes a new SelectException object
		/// with an additional error message.
		/// </summary>
		/// <param name="type">the error type</param>
		/// <param name="msg">an error message</param>
		public SelectException(int type, string msg) : base(msg)
		{
		}
	}
}
