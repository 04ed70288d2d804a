using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Signals an attempt to store an duplicate key into the database.
	/// </summary>
	[ComVisible(true)]
	public class DuplicateKeyException : Exception
	{
        /// <summary>
        /// Constructes and initializes a new DuplicateKeyException object
        /// with an additional error message.
        /// </summary>
        /// <param name="msg">an error message</param>
		public DuplicateKeyException(string msg) : base(msg)
		{
		}
	}
}
