/*
 * Pairs a RecipientData result with an UpdExcDesc, so a single reply can carry recipient values
 * next to an update error description.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("RecipientDataHolder", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class RecipientDataHolder {
		[ComVisible(true)]
public RecipientData value;

		[ComVisible(true)]
public UpdExcDesc updExcDesc;
	}
}
