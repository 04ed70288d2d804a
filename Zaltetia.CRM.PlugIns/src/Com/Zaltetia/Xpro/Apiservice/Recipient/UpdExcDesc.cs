/*
 * Carries an integer type, an integer source and a message, and RecipientDataHolder attaches one
 * to a recipient result. Unset fields stay 0 or null.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("UpdExcDesc", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class UpdExcDesc {
		[ComVisible(true)]
public int type;

		[ComVisible(true)]
public int source;

		[ComVisible(true)]
public string msg;
	}
}
