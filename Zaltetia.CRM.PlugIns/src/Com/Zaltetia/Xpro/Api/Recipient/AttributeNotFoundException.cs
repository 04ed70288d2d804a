using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Signals a failed access to a recipient attribute.
	/// </summary>
	[ComVisible(true)]
	public class AttributeNotFoundException : Exception
	{
		/// <summary>
		/// Constructes and initializes a new AttributeNotFoundException object
		/// with an additional error message.
		/// </summary>
		/// <param name="msg">an error message</param>
		public AttributeNotFoundException(System.String msg) : base(msg)
		{
		}
	}
}
