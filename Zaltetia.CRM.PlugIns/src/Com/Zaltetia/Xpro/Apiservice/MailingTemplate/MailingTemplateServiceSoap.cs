/*
 * Client proxy for the mailing template SOAP service, plus the SOAP-encoded data types it sends
 * and receives. Each operation has three forms. The synchronous method passes the operation name
 * and an argument array to Invoke and casts element 0 of the reply. The Begin method starts the
 * same call with BeginInvoke, and the End method finishes it with EndInvoke. The endpoint is fixed
 * once in the constructor, and every operation takes a SessionCxt as its first argument.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Apiservice.MailingTemplate
{
	/// <summary>
	/// The SoapInclude entries let the serializer encode TBoolean and TInteger, which are the
	/// element types of the changeFlags and indices arrays passed to update and removeSelection.
	/// </summary>
	[ComVisible(true)]
	[SoapInclude(typeof(Com.Zaltetia.Xpro.Api.TBoolean))]
	[SoapInclude(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
	[WebServiceBinding(Name="MailingTemplateServiceSoapBinding", Namespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
	[DesignerCategory("code")]
	[DebuggerStepThrough()]
	public class MailingTemplateServiceSoap : SoapHttpClientProtocol
	{	
		/// <summary>
		/// baseUrl is joined with no separator, so it must already end with one: a base of "api/"
		/// gives "api/MailingTemplateService", while "api" gives "apiMailingTemplateService".
		/// </summary>
		public MailingTemplateServiceSoap(string baseUrl)
		{
			this.Url = baseUrl + "MailingTemplateService";
		}

		[ComVisible(true)]
		[return: SoapElement("getResponse")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public MailingTemplateData get(SessionCxt sc, int id)
		{
			// The array is sent in the order of this method's parameters, so it must keep that
			// order. A SOAP fault returned by the server is raised here as a SoapException.
			object[] results = Invoke("get", new object[] {
				sc,
				id});
			// Element 0 holds the decoded return value. If the reply carries a different type, the
			// cast throws InvalidCastException.
			return ((MailingTemplateData)(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState)
		{
			// This returns at once. Pass the returned IAsyncResult to Endget to get the template
			// or any exception from the call.
			return BeginInvoke("get", new object[] {
				sc,
				id}, callback, asyncState);
		}

		[ComVisible(true)]
		public MailingTemplateData Endget(System.IAsyncResult asyncResult)
		{
			// EndInvoke blocks until the call has finished and rethrows any failure, so the cast
			// below runs only on a completed reply.
			object[] results = EndInvoke(asyncResult);
			return ((MailingTemplateData)(results[0]));
		}

		[ComVisible(true)]
		[return: SoapElement("removeResponse")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public bool remove(SessionCxt sc, int id)
		{
			object[] results = Invoke("remove", new object[] {
				sc,
				id});
			// The reply is unboxed to bool, so a reply with no value throws here rather than
			// returning false.
			return ((bool)(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("remove", new object[] {
				sc,
				id}, callback, asyncState);
		}

		[ComVisible(true)]
		public bool Endremove(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}

		[ComVisible(true)]
		[return: SoapElement("fetchResponse")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public MailingTemplateData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction)
		{
			// index and direction are sent to the server unchanged; this proxy does not check
			// them.
			object[] results = Invoke("fetch", new object[] {
				sc,
				remoteRefId,
				index,
				direction});
			return ((MailingTemplateData[])(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("fetch", new object[] {
				sc,
				remoteRefId,
				index,
				direction}, callback, asyncState);
		}

		[ComVisible(true)]
		public MailingTemplateData[] Endfetch(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return ((MailingTemplateData[])(results[0]));
		}

		/// <summary>
		/// Unlike the other operations, this one reads its return part from an element named
		/// "readData". That name must match what the server sends, or the value will not be
		/// decoded.
		/// </summary>
		[ComVisible(true)]
		[return: SoapElement("readData")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public MailingTemplateDataHolder update(SessionCxt sc, MailingTemplateData updData, TBoolean[] changeFlags)
		{
			object[] results = Invoke("update", new object[] {
				sc,
				updData,
				changeFlags});
			// The reply arrives as a holder with a value and an excDesc, so callers need to check
			// both fields.
			return ((MailingTemplateDataHolder)(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult Beginupdate(SessionCxt sc, MailingTemplateData updData, TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("update", new object[] {
				sc,
				updData,
				changeFlags}, callback, asyncState);
		}

		[ComVisible(true)]
		public MailingTemplateDataHolder Endupdate(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return ((MailingTemplateDataHolder)(results[0]));
		}

		[ComVisible(true)]
		[return: SoapElement("removeSelectionResponse")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public int removeSelection(SessionCxt sc, string remoteRefId, TInteger[] indices)
		{
			object[] results = Invoke("removeSelection", new object[] {
				sc,
				remoteRefId,
				indices});
			// The reply is unboxed to int, so a reply with no value throws instead of returning
			// zero.
			return ((int)(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, TInteger[] indices, System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("removeSelection", new object[] {
				sc,
				remoteRefId,
				indices}, callback, asyncState);
		}

		[ComVisible(true)]
		public int EndremoveSelection(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return ((int)(results[0]));
		}

		[ComVisible(true)]
		[return: SoapElement("selectResponse")]
		[SoapRpcMethod("", RequestNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailingtemplate.apiservice.xpro.zaltetia.com")]
		public ResultSetData select(SessionCxt sc, int listContextId, int orderAttribute, int orderType)
		{
			// listContextId, orderAttribute and orderType are forwarded as plain ints, and the
			// server interprets them.
			object[] results = Invoke("select", new object[] {
				sc,
				listContextId,
				orderAttribute,
				orderType});
			return ((ResultSetData)(results[0]));
		}

		[ComVisible(true)]
		public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState)
		{
			return BeginInvoke("select", new object[] {
				sc,
				listContextId,
				orderAttribute,
				orderType}, callback, asyncState);
		}

		[ComVisible(true)]
		public ResultSetData Endselect(System.IAsyncResult asyncResult)
		{
			object[] results = EndInvoke(asyncResult);
			return ((ResultSetData)(results[0]));
		}
	}

	/// <summary>
	/// This class is a result set returned by select. The size field is sent separately from the
	/// data array, so nothing here ensures that data.Length equals size.
	/// </summary>
	[ComVisible(true)]
	[SoapType("ResultSetData", "http://mailingtemplate.apiservice.xpro.zaltetia.com")]
	public class ResultSetData
	{
		[ComVisible(true)]
		public string remoteRefId;

		[ComVisible(true)]
		public int size;

		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData[] data;
	}

	/// <summary>
	/// The SoapType name and namespace must match the server's type, or instances will not map. The
	/// three text fields use TString, while id, listContextId and mimeType are plain ints.
	/// </summary>
	[ComVisible(true)]
	[SoapType("MailingTemplateData", "http://mailingtemplate.apiservice.xpro.zaltetia.com")]
	public class MailingTemplateData
	{
		[ComVisible(true)]
		public int id;

		[ComVisible(true)]
		public int listContextId;

		[ComVisible(true)]
		public TString name;

		[ComVisible(true)]
		public TString htmlTextContent;

		[ComVisible(true)]
		public TString plainTextContent;

		[ComVisible(true)]
		public int mimeType;
	}

	/// <summary>
	/// This class describes a server-side error. It reaches callers through
	/// MailingTemplateDataHolder.excDesc rather than as a thrown exception.
	/// </summary>
	[ComVisible(true)]
	[SoapType("ExceptionDesc", "http://mailingtemplate.apiservice.xpro.zaltetia.com")]
	public class ExceptionDesc
	{
		[ComVisible(true)]
		public int type;

		[ComVisible(true)]
		public int source;

		[ComVisible(true)]
		public string msg;
	}

	/// <summary>
	/// This class is the return type of update. It carries both the resulting template and an error
	/// description in one reply.
	/// </summary>
	[ComVisible(true)]
	[SoapType("MailingTemplateDataHolder", "http://mailingtemplate.apiservice.xpro.zaltetia.com")]
	public class MailingTemplateDataHolder
	{
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData value;

		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Apiservice.MailingTemplate.ExceptionDesc excDesc;
	}

}
