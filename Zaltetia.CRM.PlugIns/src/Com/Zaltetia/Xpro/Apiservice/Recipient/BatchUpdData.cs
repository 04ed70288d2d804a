/*
 * Packs a batch of attribute writes as parallel public arrays: command codes, attribute ids and
 * one array per value kind, all using the Api wrapper types.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("BatchUpdData", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class BatchUpdData {
		/// <summary>
		/// This class does not tie the array lengths together, and any array may be null. Any
		/// pairing of entries by position depends on the code that fills them.
		/// </summary>
		[ComVisible(true)]
public Api.TInteger[] cmdData;

		[ComVisible(true)]
public Api.TInteger[] attrIdData;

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
