/*
 * Sends typed key-value maps over SOAP as pairs of arrays, because the XML serializer cannot
 * handle dictionaries. Each value kind (string, boolean, integer, double, datetime, date and time)
 * has a string key array and a value array of the matching T-wrapper type, and the two arrays are
 * read side by side. Nothing here checks that a key array and its value array have the same
 * length.
 */
namespace Com.Zaltetia.Xpro.Apiservice
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;
	
	[System.Xml.Serialization.SoapTypeAttribute("TMap", "http://apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class TMap {
		
		[ComVisible(true)]
		public string[] strKeys;
		
		[ComVisible(true)]
		public TString[] strValues;
		
		[ComVisible(true)]
		public string[] boolKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TBoolean[] boolValues;
		
		[ComVisible(true)]
		public string[] intKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TInteger[] intValues;
		
		[ComVisible(true)]
		public string[] doubleKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDouble[] doubleValues;
		
		[ComVisible(true)]
		public string[] datetimeKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDatetime[] datetimeValues;
		
		[ComVisible(true)]
		public string[] dateKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDate[] dateValues;
		
		[ComVisible(true)]
		public string[] timeKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TTime[] timeValues;
	}

	/// <summary>
	/// Same layout as TMap, but registered under the SOAP type name TMapData, so the two types are
	/// written with different type names.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("TMapData", "http://apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class TMapData {
		
		[ComVisible(true)]
		public string[] strKeys;
		
		[ComVisible(true)]
		public TString[] strValues;
		
		[ComVisible(true)]
		public string[] boolKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TBoolean[] boolValues;
		
		[ComVisible(true)]
		public string[] intKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TInteger[] intValues;
		
		[ComVisible(true)]
		public string[] doubleKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDouble[] doubleValues;
		
		[ComVisible(true)]
		public string[] datetimeKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDatetime[] datetimeValues;
		
		[ComVisible(true)]
		public string[] dateKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TDate[] dateValues;
		
		[ComVisible(true)]
		public string[] timeKeys;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TTime[] timeValues;
	}
}
