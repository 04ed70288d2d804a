/*
 * Describes a recipient context for SOAP and COM clients. It records which attribute ids fill
 * special roles, how many attributes of each value kind exist, and the AttrData entries
 * themselves.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("RecipientContextData", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class RecipientContextData {
		[ComVisible(true)]
public string remoteRefId;

		[ComVisible(true)]
public bool keyUnique;

		[ComVisible(true)]
public int keyAttrId;

		[ComVisible(true)]
public int emailAttrId;

		[ComVisible(true)]
public int idAttrId;

		/// <summary>
		/// The per-kind counts are plain ints. Nothing here checks them against attrData, whose
		/// entries carry their own typeArrayIndex.
		/// </summary>
		[ComVisible(true)]
public int stringAttrCount;

		[ComVisible(true)]
public int booleanAttrCount;

		[ComVisible(true)]
public int integerAttrCount;

		[ComVisible(true)]
public int doubleAttrCount;

		[ComVisible(true)]
public int dateAttrCount;

		[ComVisible(true)]
public int timeAttrCount;

		[ComVisible(true)]
public int datetimeAttrCount;

		/// <summary>
		/// Null by default, like every reference field in these classes.
		/// </summary>
		[ComVisible(true)]
public AttrData[] attrData;
	}
}
