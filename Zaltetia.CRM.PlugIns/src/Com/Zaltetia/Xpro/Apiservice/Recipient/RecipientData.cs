/*
 * Holds one recipient's values as an id plus one array per value kind. RowSetData and
 * RecipientDataHolder wrap it.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{

	[SoapType("RecipientData", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class RecipientData {
		[ComVisible(true)]
public int id;

		/// <summary>
		/// Any array may be null or empty. Nothing here ties it to the counts in
		/// RecipientContextData.
		/// </summary>
		[ComVisible(true)]
public TString[] stringData;

		[ComVisible(true)]
public Api.TBoolean[] booleanData;

		[ComVisible(true)]
public Api.TInteger[] integerData;

		[ComVisible(true)]
public Api.TDouble[] doubleData;

		[ComVisible(true)]
public Api.TDate[] dateData;

		[ComVisible(true)]
public Api.TTime[] timeData;

		[ComVisible(true)]
public Api.TDatetime[] datetimeData;
	}
}
