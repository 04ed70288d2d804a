/*
 * SOAP type carrying a session id and an array of related reference ids. The empty constructor
 * allows deserialization.
 */
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Apiservice
{
	[SoapType("SessionCxt", "http://apiservice.xpro.zaltetia.com")]
	public class SessionCxt
	{
		public string sid;


		public string[] relRefIds;


		public SessionCxt()
		{
		}


		public SessionCxt(string sid, string[] relRefIds)
		{
			this.sid = sid;
			this.relRefIds = relRefIds;
		}
	}
}
