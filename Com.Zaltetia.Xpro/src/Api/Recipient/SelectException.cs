using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient {

	/// <summary>
	/// Exception, that will be thrown when trying to select an unknown type
	/// </summary>
	[ComVisible(true)]
	public class SelectException : Exception {
		
		/// <summary>
		/// contructor
		/// </summary>
		/// <param name='type'>unknown type</param>
		/// <param name='msg'>error message</param>
		public SelectException(int type, string msg) : base(msg) { }
	}
}
