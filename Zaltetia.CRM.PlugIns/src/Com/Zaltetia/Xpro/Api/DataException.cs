using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class DataException.
/// </summary>
[ComVisible(true)]
public class DataException:System.Exception {
	
	/// <summary>
	/// Instance DataException.
	/// 
	/// param msg The msg.
	/// </summary>
	/// <param name="msg"></param>
	public DataException(string msg):base(msg) {
	}

	/// <summary>
	/// Instance DataException.
	/// 
	/// param id The id.
	/// </summary>
	/// <param name="id"></param>
	public DataException(int id):base("business object not found - id: "+id) {
	}
}
}
