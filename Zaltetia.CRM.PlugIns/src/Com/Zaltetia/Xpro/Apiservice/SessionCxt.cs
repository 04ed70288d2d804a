/*
 * The session context sent as the first argument of every ActionServiceSoap call, holding the
 * session id and an array of related reference ids.
 */
namespace Com.Zaltetia.Xpro.Apiservice
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;
	
	
	[System.Xml.Serialization.SoapTypeAttribute("SessionCxt", "http://apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class SessionCxt {
		
		[ComVisible(true)]
		public string sid;
		
		[ComVisible(true)]
		public string[] relRefIds;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to build instances while
		/// reading replies.
		/// </summary>
		public SessionCxt(){}

		public SessionCxt(string sid, string[] relRefIds){
			this.sid = sid;
			this.relRefIds = relRefIds;
		}
	}
}
