using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient {

	/// <summary>
	/// exception, that will be thrown when trying to
	/// set an illegal value to an <see cref="Attr">attribute</see>.
	/// </summary>
	[ComVisible(true)]
	public class IllegalValueException : Exception {

		/// <summary>
		/// Id of the attribute whose value was rejected; fixed at construction and only read back
		/// through GetAttributeId.
		/// </summary>
		private int attributeId;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="attributeId">attribute's id</param>
		/// <param name="msg">specific error message</param>
		public IllegalValueException(int attributeId, String msg) : base(msg) {
			this.attributeId = attributeId;
		}

		/// <summary>
		/// returns the AttrId which got the illegal Value
		/// </summary>
		[ComVisible(true)]
		public int GetAttributeId() {
			// Returns the id exactly as passed to the constructor, with no check that such an
			// attribute exists.
			return attributeId;
		}
	}
}
