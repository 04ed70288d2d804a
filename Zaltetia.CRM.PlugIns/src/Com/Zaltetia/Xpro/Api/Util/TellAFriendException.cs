using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Util
{

	/// <summary> This exception is thrown when any error occurs setting up the
	/// TellAFriend functionality. In this case the error-code is set to 
	/// <code>TELLAFRIEND_MAILBUILD_ERROR</code>.
	/// 
	/// <p>
	/// 
	/// Additionally, this exception is thrown if any error occours when the
	/// e-mail address of a valid recipient has be changed to an illegal value.
	/// (Note that the values of the original recipient cannot be set to illegal
	/// values.) In this case, the error-code returned by
	/// <code>getError()</code> is equal either to
	/// <code>TELLAFRIEND_ORIGINAL_RECIPIENT_ERROR</code> if the exception was thrown
	/// by an error occured in the original recipient, or to <code>
	/// TELLAFRIEND_TARGET_RECIPIENT_ERROR</code> if the exception was thrown
	/// by an error occured in the target recipient.
	/// 
	/// </p> <p>
	/// 
	/// Finally, this exception is thrown if any error occurs sending the
	/// TellAFriend e-mail message. In this case, the error-code ist set to
	/// <code>TELLAFRIEND_MAILSEND_ERROR</code>
	/// 
	/// </p>
	/// </summary>
	[ComVisible(true)]
    public class TellAFriendException:System.Exception
	{
		
		/// <summary> Error code constant indicating a TellAFriend error setting up the
		/// functionality. Returned by <code>getError</code>.
		/// </summary>
		
		[ComVisible(true)]
		public const int TELLAFRIEND_MAILBUILD_ERROR = - 200;
		
		/// <summary> Error code constant indicating a TellAFriend error sending the
		/// E-mail. Returned by <code>getError</code>.
		/// </summary>
		
		[ComVisible(true)]
		public const int TELLAFRIEND_MAILSEND_ERROR = - 201;
		
		/// <summary> Error code constant indicating an error occured while changing
		/// values of the original recipient. Returned by
		/// <code>getError</code>.
		/// </summary>
		
		[ComVisible(true)]
		public const int TELLAFRIEND_ORIGINAL_RECIPIENT_ERROR = - 202;
		
		/// <summary> Error code constant indicating an error occured while adding the
		/// target recipient. Returned by <code>getError</code>.
		/// </summary>
		
		[ComVisible(true)]
		public const int TELLAFRIEND_TARGET_RECIPIENT_ERROR = - 203;
		
		/// <summary> Error code constant indicating an error occured while TellAFriend
		/// task run. Returned by <code>getError</code>.
		/// </summary>
		
		[ComVisible(true)]
		public const int TELLAFRIEND_TASK_ERROR = - 204;
		
		/// <summary>
		/// The TELLAFRIEND_* values are const, so callers compile them in. Renumbering one means
		/// rebuilding those callers, and the codes must stay distinct for GetError checks to work.
		/// </summary>
		private int error;
		
		
		/// <summary> Creates a new instance of <code>TellAFriendException</code>.
		/// 
		/// </summary>
		/// <param name="error">the error code
		/// </param>
		/// <param name="msg">the detail message
		/// </param>
		public TellAFriendException(int error, System.String msg) : base(msg)
		{
			// Stored as given, with no range check. GetError can return any int, not only -200 to
			// -204, so callers switching on it need a default branch.
			this.error = error;
		}
		
		/// <summary> Gets the error code.
		/// 
		/// </summary>
		/// <returns> the error code
		/// </returns>
        [ComVisible(true)]
        public int GetError()
		{
			return error;
		}
	}
}
