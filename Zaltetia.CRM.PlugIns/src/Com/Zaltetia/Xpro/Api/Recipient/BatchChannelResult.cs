using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
	/// <summary>
	/// Represents the result of a operation within a batchAction.
	/// This class defines several constants to help distinguish
	/// between the different cases that might occur.
	/// </summary>

	[ComVisible(true)]
	public class BatchChannelResult
	{
		/// <summary>
		/// One or more transactions successfully commited
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_COMMITTED				=-100;

		/// <summary>
		/// One or more commits waiting on server side
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_NOT_COMMITTED			=-101;

		/// <summary>
		/// Declared attribute has an illegal value (attribute type differs from field type)
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_ILLEGAL_VALUE = -102;

		/// <summary>
		/// The recipient to which the change request was send is blacklisted
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_BLOCKED_BY_BLACKLIST = -103;

		/// <summary>
		/// The declared recipient already exists in the database (duplicate key)
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_DUPLICATE_KEY = -104;

		/// <summary>
		/// recipient to update does not exists
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_FAILURE_KEY_NOT_FOUND = -105;

		/// <summary>
		/// The access was denied
		/// </summary>
		[ComVisible(true)]
		public const int RESULT_PERMISSION_DENIED = 	-200;

	}
}
