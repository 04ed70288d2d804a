using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient {

	/// <summary>
	/// exception, that will be thrown by
	/// <see cref="RecipientManager.Insert"/> or
	/// <see cref="RecipientManager.Update"/>
	/// in case of a blacklisted E-Mail shifting.
	/// </summary>
	[ComVisible(true)]
	public class BlackListException : Exception {
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="msg"> error message </param>
		public BlackListException(string msg) : base(msg) {}
	}
}
