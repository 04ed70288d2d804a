/*
 * A SOAP client proxy for a remote service that reads, lists, updates and deletes action records.
 * Each public operation puts its arguments into an object array in the service's parameter order,
 * sends it through Invoke under the operation name, and casts the first element of the reply to
 * the declared return type. The Begin and End variants split the same call into the asynchronous
 * pattern. Every call passes a SessionCxt first, and the list operations work on a server-side
 * result set named by a remoteRefId string.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Action
{
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.Web.Services.Protocols;
	using System.ComponentModel;
	using System.Web.Services;
	using System.Runtime.InteropServices;
	
	
	
	/// <summary>
	/// SoapInclude registers these types with the serializer so that values of them can be written
	/// and read inside encoded messages, including as array elements such as the TInteger indices
	/// and the TBoolean change flags.
	/// </summary>
	[System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TBoolean))]
	[System.Xml.Serialization.SoapIncludeAttribute(typeof(CommandData))]
	[System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
	[System.Web.Services.WebServiceBindingAttribute(Name="ActionServiceSoapBinding", Namespace="http://action.apiservice.xpro.zaltetia.com")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[ComVisible(true)]
	public class ActionServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		public ActionServiceSoap(string baseUrl) {
			this.Url = baseUrl + "ActionService";
		}
		
		/// <summary>
		/// RPC style with an empty SOAPAction; the request and response elements sit in the action
		/// namespace, and the reply value is read from the element named in the return attribute.
		/// </summary>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
		[ComVisible(true)]
		public ActionData get(SessionCxt sc, int id) {
			// The array must follow this method's parameter order, because Invoke matches its
			// elements to the parameters by position.
			object[] results = this.Invoke("get", new object[] {
						sc,
						id});
			// results[0] holds the single return value; the cast throws InvalidCastException if
			// the reply deserialises to another type.
			return ((ActionData)(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
			// Starts the same request without blocking; callback runs when the request completes,
			// and asyncState comes back through the IAsyncResult.
			return this.BeginInvoke("get", new object[] {
						sc,
						id}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public ActionData Endget(System.IAsyncResult asyncResult) {
			// EndInvoke waits for the reply if it has not arrived yet, and rethrows any fault
			// raised by the call.
			object[] results = this.EndInvoke(asyncResult);
			return ((ActionData)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
		[ComVisible(true)]
		public bool remove(SessionCxt sc, int id) {
			object[] results = this.Invoke("remove", new object[] {
						sc,
						id});
			// Unboxing to bool throws NullReferenceException if the reply holds no value, so a
			// missing return is not read as false.
			return ((bool)(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("remove", new object[] {
						sc,
						id}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public bool Endremove(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
		[ComVisible(true)]
		public ActionData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
			// remoteRefId names the server-side result set to read from; index and direction are
			// sent unchanged, and the reply is an ActionData array.
			object[] results = this.Invoke("fetch", new object[] {
						sc,
						remoteRefId,
						index,
						direction});
			return ((ActionData[])(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("fetch", new object[] {
						sc,
						remoteRefId,
						index,
						direction}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public ActionData[] Endfetch(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((ActionData[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
		[ComVisible(true)]
		public int removeSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
			// indices are sent as TInteger wrappers rather than plain ints. The int reply is
			// unboxed, so a missing value throws instead of giving zero.
			object[] results = this.Invoke("removeSelection", new object[] {
						sc,
						remoteRefId,
						indices});
			return ((int)(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("removeSelection", new object[] {
						sc,
						remoteRefId,
						indices}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public int EndremoveSelection(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
		[ComVisible(true)]
		public ResultSetData select(SessionCxt sc, int listContextId, int orderAttribute, int orderType) {
			// The reply is a ResultSetData holding a remoteRefId, a size and an ActionData array
			// for the list context, ordered by the given attribute and order type.
			object[] results = this.Invoke("select", new object[] {
						sc,
						listContextId,
						orderAttribute,
						orderType});
			return ((ResultSetData)(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("select", new object[] {
						sc,
						listContextId,
						orderAttribute,
						orderType}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public ResultSetData Endselect(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((ResultSetData)(results[0]));
		}
		
		/// <summary>
		/// The return element here is named readData, unlike the other operations, and the reply is
		/// read under that name.
		/// </summary>
		[System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
		[return: System.Xml.Serialization.SoapElementAttribute("readData")]
		[ComVisible(true)]
		public ActionDataHolder update(SessionCxt sc, ActionData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags) {
			// changeFlags is sent with updData as a TBoolean array. The reply is an
			// ActionDataHolder, not a bare ActionData.
			object[] results = this.Invoke("update", new object[] {
						sc,
						updData,
						changeFlags});
			return ((ActionDataHolder)(results[0]));
		}
		
		[ComVisible(true)]
		public System.IAsyncResult Beginupdate(SessionCxt sc, ActionData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("update", new object[] {
						sc,
						updData,
						changeFlags}, callback, asyncState);
		}
		
		[ComVisible(true)]
		public ActionDataHolder Endupdate(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((ActionDataHolder)(results[0]));
		}
	}
	
	/// <summary>
	/// The error description carried inside ActionDataHolder: numeric type and source codes plus a
	/// message text.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://action.apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class ExceptionDesc {
		
		[ComVisible(true)]
		public int type;
		
		[ComVisible(true)]
		public int source;
		
		[ComVisible(true)]
		public string msg;
	}

	/// <summary>
	/// Pairs the ActionData returned by update with an ExceptionDesc, so a caller reads both fields
	/// from one reply.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("ActionDataHolder", "http://action.apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class ActionDataHolder {
		
		[ComVisible(true)]
		public ActionData value;
		
		[ComVisible(true)]
		public ExceptionDesc excDesc;
	}

	/// <summary>
	/// One action record. name and condition are sent as TString wrappers, while id, eventType and
	/// listContextId are plain ints; cmds holds the commands attached to the action.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("ActionData", "http://action.apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class ActionData {
		
		[ComVisible(true)]
		public int id;
		
		[ComVisible(true)]
		public TString name;
		
		[ComVisible(true)]
		public TString condition;
		
		[ComVisible(true)]
		public int eventType;
		
		[ComVisible(true)]
		public int listContextId;
		
		[ComVisible(true)]
		public CommandData[] cmds;
	}

	/// <summary>
	/// One command of an action: a numeric type, plus a TInteger key array and a TString value
	/// array.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("CommandData", "http://action.apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class CommandData {
		
		[ComVisible(true)]
		public int type;
		
		[ComVisible(true)]
		public Com.Zaltetia.Xpro.Api.TInteger[] keys;
		
		[ComVisible(true)]
		public TString[] values;
	}

	/// <summary>
	/// The reply of select: remoteRefId names the server-side set that fetch and removeSelection
	/// address, size is an int, and data carries ActionData rows.
	/// </summary>
	[System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://action.apiservice.xpro.zaltetia.com")]
	[ComVisible(true)]
	public class ResultSetData {
		
		[ComVisible(true)]
		public string remoteRefId;
		
		[ComVisible(true)]
		public int size;
		
		[ComVisible(true)]
		public ActionData[] data;
	}
}
