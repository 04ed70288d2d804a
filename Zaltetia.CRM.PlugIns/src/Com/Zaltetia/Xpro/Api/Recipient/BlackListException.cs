using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Signals a access to a blacklisted recipient.
	/// </summary>
	[ComVisible(true)]
	public class BlackListException : Exception
	{
		/// <summary>
		/// Constructes and initializes a new BlacklistException object
		/// with an additional error message.
		/// </summary>
		/// <param name="msg">an error message</param>
		public BlackListException(string msg) : base(msg)
		{
		}
	}
}
