using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Result of a batch insert or update operation
	/// </summary>
	[ComVisible(true)]
	public class BatchChannelResult {
		/// <summary>
		/// insert or update operation succeeded	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_COMMITTED = -100;
		/// <summary>
		/// insert or update operation failed	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_NOT_COMMITTED = -101;
		/// <summary>
		/// insert or update operation failed, an illegal value was encountered	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_ILLEGAL_VALUE = -102;
		/// <summary>
		/// insert or update operation failed, the target is blacklisted	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_BLOCKED_BY_BLACKLIST = -103;
		/// <summary>
		/// insert operation failed, a duplicate key was encountered	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_DUPLICATE_KEY = -104;
		/// <summary>
		/// update operation failed, no rows with this key where found	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_KEY_NOT_FOUND = -105;
		/// <summary>
		/// insert or update operation failed, you do not have permission for this operation in this table	
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_PERMISSION_DENIED = -200;
	}
}
