/*
 * Has the same fields as TMap under its own SOAP type name. Nothing in this class converts between
 * the two types.
 */
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Apiservice
{
	[SoapType("TMapData", "http://apiservice.xpro.zaltetia.com")]
	public class TMapData
	{
		public string[] strKeys;

		
		public TString[] strValues;

		
		public string[] boolKeys;

		
		public TBoolean[] boolValues;

		
		public string[] intKeys;

		
		public TInteger[] intValues;

		
		public string[] doubleKeys;

		
		public TDouble[] doubleValues;

		
		public string[] datetimeKeys;

		
		public TDatetime[] datetimeValues;

		
		public string[] dateKeys;

		
		public TDate[] dateValues;

		
		public string[] timeKeys;

		
		public TTime[] timeValues;
	}
}
