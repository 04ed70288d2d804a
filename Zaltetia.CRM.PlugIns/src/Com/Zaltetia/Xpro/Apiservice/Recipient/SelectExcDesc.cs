/*
 * Carries an integer type code and a message and is attached to RowSetData. Unlike UpdExcDesc, it
 * has no source field.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("SelectExcDesc", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class SelectExcDesc {
		[ComVisible(true)]
public int type;

		[ComVisible(true)]
public string msg;
	}
}
