using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{

/// <summary>
/// The Class FeatureNotAvailableException.
/// </summary>
[ComVisible(true)]
public class FeatureNotAvailableException:System.Exception {
	
	/// <summary>
	/// Instance FeatureNotAvailableException.
	/// 
	/// param msg The msg.
	/// </summary>
	/// <param name="msg"></param>
	public FeatureNotAvailableException(string msg):base(msg) {
	}
}
}
