/*
 * SOAP type holding a map split by value kind. Each kind has an array of string keys and an array
 * of values of the matching wrapper type.
 */
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Apiservice
{
	[SoapType("TMap", "http://apiservice.xpro.zaltetia.com")]
	public class TMap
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
