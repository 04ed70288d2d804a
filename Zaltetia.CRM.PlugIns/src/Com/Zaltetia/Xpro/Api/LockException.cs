using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class LockException.
/// </summary>
[ComVisible(true)]
public class LockException:System.Exception {
	
	/// <summary>
	///  The lock ticket.
	/// </summary>
	private readonly LockTicket lockTicket;

	/// <summary>
	/// Instance LockException
	/// </summary>
	/// <param name="msg">The msg.</param>
	/// <param name="lockTicket">The lock ticket obtained during locking fail.</param>
	public LockException(string msg, LockTicket lockTicket):base(msg) {
		// Keeps the ticket from the failed lock attempt so the caller can see who holds the lock;
		// it may be null if none was passed.
		this.lockTicket=lockTicket;
	}

	/// <summary>
	///  Gets the lock ticket.
	///  
	/// return LockTicket The lock ticket.
	/// </summary>
	[ComVisible(true)]

	public LockTicket GetLockTicket() {
		// Returns the ticket as given to the constructor, without copying.
		return lockTicket;
	}
}
}
