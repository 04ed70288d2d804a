/*
 * Carries one value for a single attribute, picked out by id, with one field per value kind. These
 * are the same kinds that RecipientData and RecipientUpdate hold as arrays.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("AttrUpdate", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class AttrUpdate {
		[ComVisible(true)]
public int id;

		/// <summary>
		/// Reference fields start null, and nothing here makes sure that exactly one typed field is
		/// set.
		/// </summary>
		[ComVisible(true)]
public TString stringData;

		[ComVisible(true)]
public Api.TBoolean booleanData;

		[ComVisible(true)]
public Api.TInteger integerData;

		[ComVisible(true)]
public Api.TDouble doubleData;

		[ComVisible(true)]
public Api.TDate dateData;

		[ComVisible(true)]
public Api.TTime timeData;

		[ComVisible(true)]
public Api.TDatetime datetimeData;
	}
}
