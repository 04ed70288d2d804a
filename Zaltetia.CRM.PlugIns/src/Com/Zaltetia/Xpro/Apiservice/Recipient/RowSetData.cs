/*
 * Wraps a set of RecipientData rows together with a remote reference string, a row count and a
 * SelectExcDesc.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Recipient
{
	[SoapType("RowSetData", "http://recipient.apiservice.xpro.zaltetia.com")]	
	[ComVisible(true)]
	public class RowSetData {
		[ComVisible(true)]
public string remoteRefId;

		/// <summary>
		/// A separate int, and nothing here keeps it equal to data.Length.
		/// </summary>
		[ComVisible(true)]
public int rowCount;

		[ComVisible(true)]
public RecipientData[] data;

		[ComVisible(true)]
public SelectExcDesc selectExcDesc;
	}
}
