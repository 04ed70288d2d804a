/*
 * Holds the description of one attribute as public fields, with no behavior or validation. It is
 * serialized under the SOAP type name and namespace given above and exposed to COM, and
 * RecipientContextData carries an array of these.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("AttrData", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class AttrData {
		[ComVisible(true)]
public int id;

		[ComVisible(true)]
public string name;

		[ComVisible(true)]
public int dataType;

		[ComVisible(true)]
public int maxStringLength;

		[ComVisible(true)]
public int attrType;

		[ComVisible(true)]
public int listContextId;

		[ComVisible(true)]
public int featureId;

		/// <summary>
		/// Unset ints stay 0, and nothing here checks that the indices fall in any range.
		/// </summary>
		[ComVisible(true)]
public int arrayIndex;

		[ComVisible(true)]
public int typeArrayIndex;
	}
}
