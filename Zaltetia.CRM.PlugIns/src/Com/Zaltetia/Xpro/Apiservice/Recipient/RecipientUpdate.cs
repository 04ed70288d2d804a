/*
 * Shares the id and typed value arrays of RecipientData and adds two TInteger index arrays. This
 * class does not set how those indices line up with the value arrays.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("RecipientUpdate", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class RecipientUpdate {
		[ComVisible(true)]
public int id;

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

		/// <summary>
		/// Both index arrays default to null and may differ in length from the value arrays.
		/// </summary>
		[ComVisible(true)]
public Api.TInteger[] attrIndices;

		[ComVisible(true)]
public Api.TInteger[] typeArrayIndices;
	}
}
