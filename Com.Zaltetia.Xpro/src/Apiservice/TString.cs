/*
 * SOAP wrapper for one string value. The parameterless constructor leaves value null.
 */
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Apiservice
{
	[SoapType("TString", "http://apiservice.xpro.zaltetia.com")]
	public class TString
	{
		public string value;


		public TString(string s) :
			this()
		{
			value = s;
		}


		public TString()
		{
		}
	}
}
