using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient
{

	/// <summary> This exception is thrown when a value of an attribute has been set to an illegal value.</summary>
	[ComVisible(true)]
    public class IllegalValueException:Exception
	{
		
		/// <summary>
		/// Set only by the constructor and read only through GetAttributeId. The message stays in
		/// the base Exception, so both travel together when rethrown.
		/// </summary>
		private int attributeId;
		
		/// <summary> Creates a new instance of <code>IllegalValueException</code>.
		/// 
		/// </summary>
		/// <param name="attributeId">identifier of the illegal attribute
		/// </param>
		/// <param name="msg">the detail message
		/// </param>
		public IllegalValueException(int attributeId, System.String msg):base(msg)
		{
			this.attributeId = attributeId;
		}
		
		/// <summary> Gets the identifier of the illegal attribute.
		/// 
		/// </summary>
		/// <returns> the attribute identifier
		/// </returns>
		[ComVisible(true)]
        public int GetAttributeId()
		{
			return attributeId;
		}
	}
}
