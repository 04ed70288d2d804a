using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
/// <summary>
/// The Class LockTicket. Provided by a lock exception.
/// </summary>
[ComVisible(true)]
public class LockTicket {

	/// <summary>
	/// userId of the lock holder.
	/// </summary>
	private readonly int userId;

	/// <summary>
	/// username of the lock holder.
	/// </summary>
	private readonly string userName;

	/// <summary>
	/// lock holder source (GUI/WS).
	/// </summary>
	private readonly string source;

	/// <summary>
	/// creation datetime of the lock.
	/// </summary>
	private readonly DateTime creationDatetime;

	/// <summary>
	/// is it a manual lock by another user.
	/// </summary>
	private readonly bool foreignLock;
	
	/// <summary>
	/// Instance LockTicket.
	///  
	/// param userId The user id.
	/// param userName The user name.
	/// param source The source.
	/// param creationDatetime The lock creation datetime.
	/// param foreignLock Whether it is a foreign lock.
	/// </summary>
	public LockTicket(int userId, string userName, string source, DateTime creationDatetime, bool foreignLock)
	{
		// All fields are readonly, so a ticket is a fixed snapshot of the lock as the server
		// reported it and never changes later.
		this.userId = userId;
		this.userName = userName;
		this.source = source;
		// The creation time is stored as received; no time zone conversion is done here.
		this.creationDatetime = creationDatetime;
		// Separates a manual lock held by another user from other locks, so callers can tell
		// whether waiting or retrying makes sense.
		this.foreignLock=foreignLock;
	}

	/// <summary>
	///  Gets the creation datetime.
	///  
	/// return DateTime The creation datetime.
	/// </summary>
	[ComVisible(true)]

	public DateTime GetCreationDatetime() {
		return creationDatetime;
	}

	/// <summary>
	///  Gets the source.
	///  
	/// return String The source.
	/// </summary>
	[ComVisible(true)]

	public string GetSource() {
		// The source tells where the lock holder works from, such as the GUI or the web service.
		return source;
	}

	/// <summary>
	///  Gets the user id.
	///  
	/// return int The user id.
	/// </summary>
	[ComVisible(true)]

	public int GetUserId() {
		return userId;
	}

	/// <summary>
	///  Gets the user name.
	///  
	/// return String The user name.
	/// </summary>
	[ComVisible(true)]

	public string GetUserName() {
		return userName;
	}

	/// <summary>
	/// Checks if it is a foreign lock.
	/// 
	/// return boolean Is foreign lock.
	/// </summary>
	[ComVisible(true)]
	public bool IsForeignLock() {
		// True only when the constructor was given true.
		return foreignLock;
	}

}
}
