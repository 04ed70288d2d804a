using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient {

	/// <summary>
	/// Exception that will be thrown when trying to insert a duplicate key
	/// </summary>
	[ComVisible(true)]
	public class DuplicateKeyException : Exception {
		
		/// <summary>
		/// contructor
		/// </summary>
		/// <param name='msg'>error message</param>
		public DuplicateKeyException(string msg) : base(msg) {}
	}
}
