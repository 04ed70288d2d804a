/*
 * SOAP client for the list service, built on SoapHttpClientProtocol and sending RPC-style messages
 * in the list.apiservice namespace. Each remote operation has three methods. A blocking method
 * calls Invoke and casts element 0 of the result array. A Begin/End pair runs the call
 * asynchronously, and End must receive the IAsyncResult from the matching Begin. Every operation
 * takes the session id sid as its first argument. The classes after the proxy are the SOAP-encoded
 * types sent and received, and their field names and types must match what the server encodes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Apiservice.List{
/// <summary>
/// SoapInclude registers TBoolean and TInteger with the serializer, so it can write and read them
/// as the element types of the changeFlags and indices arrays.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(TInteger))]

[System.Web.Services.WebServiceBindingAttribute(Name="ListServiceSoapBinding", Namespace="http://list.apiservice.xpro.zaltetia.com")]
public class ListServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
	  
	/// <summary>
	/// The endpoint is baseUrl with "ListService" appended directly, so baseUrl must already end
	/// with its path separator.
	/// </summary>
	public ListServiceSoap(string baseUrl){
		this.Url = baseUrl + "ListService";
	}

    /// <summary>
    /// The return attribute names the response element the value is read from; the empty first
    /// argument sends an empty SOAP action.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ListData @get(string sid, int id){
			// Invoke sends the arguments in the order listed and returns the decoded results; the
			// return value is element 0.
			object[] results = this.Invoke("get", new object[] {
			sid, id});
			// The cast throws InvalidCastException if the response holds another type.
			return ((ListData)(results[0]));
		}

		 /// <summary>
		 /// Starts the call without blocking; callback and asyncState are passed unchanged to
		 /// BeginInvoke.
		 /// </summary>
		 public  System.IAsyncResult Beginget(string sid, int id, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("get", new object[] {
			sid, id}, callback, asyncState);
		}

		 /// <summary>
		 /// EndInvoke waits for the call if it has not finished, and the result is then unpacked
		 /// the same way as in get.
		 /// </summary>
		 public  ListData Endget(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ListData)(results[0]));
		}

    /// <summary>
    /// remove answers with a plain bool.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  bool @remove(string sid, int id){
			object[] results = this.Invoke("remove", new object[] {
			sid, id});
			return ((bool)(results[0]));
		}

		 public  System.IAsyncResult Beginremove(string sid, int id, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("remove", new object[] {
			sid, id}, callback, asyncState);
		}

		 public  bool Endremove(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}

    /// <summary>
    /// update sends the whole ListData together with changeFlags, and its response element is named
    /// readData rather than updateReturn.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("readData")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ListDataHolder update(string sid, ListData updData, TBoolean[] changeFlags){
			object[] results = this.Invoke("update", new object[] {
			sid, updData, changeFlags});
			return ((ListDataHolder)(results[0]));
		}

		 public  System.IAsyncResult Beginupdate(string sid, ListData updData, TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("update", new object[] {
			sid, updData, changeFlags}, callback, asyncState);
		}

		 public  ListDataHolder Endupdate(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ListDataHolder)(results[0]));
		}

    /// <summary>
    /// findByName looks the list up by name instead of by id.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("findByNameReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ListData findByName(string sid, string name){
			object[] results = this.Invoke("findByName", new object[] {
			sid, name});
			return ((ListData)(results[0]));
		}

		 public  System.IAsyncResult BeginfindByName(string sid, string name, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("findByName", new object[] {
			sid, name}, callback, asyncState);
		}

		 public  ListData EndfindByName(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ListData)(results[0]));
		}


    /// <summary>
    /// fetch takes a remoteRefId, such as the one ResultSetData carries, and passes index and
    /// direction to the server unchanged.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ListData[] fetch(string sid, string remoteRefId, int index, int direction){
			object[] results = this.Invoke("fetch", new object[] {
			sid, remoteRefId, index, direction});
			return ((ListData[])(results[0]));
		}

		   
		 public  System.IAsyncResult Beginfetch(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("fetch", new object[] {
			sid, remoteRefId, index, direction}, callback, asyncState);
		}

		   
		 public  ListData[] Endfetch(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ListData[])(results[0]));
		}

		   
    /// <summary>
    /// selectAll returns ResultSetData, which holds a remote reference, a size and a ListData
    /// array.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ResultSetData selectAll(string sid){
			object[] results = this.Invoke("selectAll", new object[] {
			sid});
			return ((ResultSetData)(results[0]));
		}

		   
		 public  System.IAsyncResult BeginselectAll(string sid, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("selectAll", new object[] {
			sid}, callback, asyncState);
		}

		   
		 public  ResultSetData EndselectAll(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ResultSetData)(results[0]));
		}

		   
    /// <summary>
    /// removeSelection sends the indices as TInteger objects and returns an int.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  int removeSelection(string sid, string remoteRefId, TInteger[] indices){
			object[] results = this.Invoke("removeSelection", new object[] {
			sid, remoteRefId, indices});
			return ((int)(results[0]));
		}

		   
		 public  System.IAsyncResult BeginremoveSelection(string sid, string remoteRefId, TInteger[] indices, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("removeSelection", new object[] {
			sid, remoteRefId, indices}, callback, asyncState);
		}

		   
		 public  int EndremoveSelection(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}

		
    /// <summary>
    /// setFeatureEnabled returns a FeatureResult, which carries listData, the result flag and an
    /// excDesc field for server error details.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("setFeatureEnabledReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  FeatureResult setFeatureEnabled(string sid, int listContextId, int featureId, bool enabled){
			object[] results = this.Invoke("setFeatureEnabled", new object[] {
			sid, listContextId, featureId, enabled});
			return ((FeatureResult)(results[0]));
		}

		   
		 public  System.IAsyncResult BeginsetFeatureEnabled(string sid, int listContextId, int featureId, bool enabled, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("setFeatureEnabled", new object[] {
			sid, listContextId, featureId, enabled}, callback, asyncState);
		}

		   
		 public  FeatureResult EndsetFeatureEnabled(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((FeatureResult)(results[0]));
		}

		
    /// <summary>
    /// The operation is named getListSizeRequest, while its response element is getListSizeReturn;
    /// computeNow is sent as given.
    /// </summary>
    [return: System.Xml.Serialization.SoapElementAttribute("getListSizeReturn")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
		 public  ListSizeDTO getListSizeRequest(string sid, int listContextId, bool computeNow){
			object[] results = this.Invoke("getListSizeRequest", new object[] {
			sid, listContextId, computeNow});
			return ((ListSizeDTO)(results[0]));
		}

		   
		 public  System.IAsyncResult BegingetListSizeRequest(string sid, int listContextId, bool computeNow, System.AsyncCallback callback, object asyncState){
			return this.BeginInvoke("getListSizeRequest", new object[] {
			sid, listContextId, computeNow}, callback, asyncState);
		}

		   
		 public  ListSizeDTO EndgetListSizeRequest(System.IAsyncResult asyncResult){
			object[] results = this.EndInvoke(asyncResult);
			return ((ListSizeDTO)(results[0]));
		}
	  
}

/// <summary>
/// SoapType maps this class to the ListData type in the list namespace; the encoded member names
/// are the field names.
/// </summary>
[System.Xml.Serialization.SoapTypeAttribute("ListData", "http://list.apiservice.xpro.zaltetia.com")]
public class ListData {
	
	public int id;

	public int listType;

	public string name;

	/// <summary>
	/// The optional fields use the TString, TDatetime, TInteger and TBoolean wrappers, while id,
	/// listType and name are plain types.
	/// </summary>
	public TString description;

	public TDatetime creationDatetime;

	public TString filterStmt;

	public TInteger[] featureIds;

	public TBoolean[] featureEnabled;
}

[System.Xml.Serialization.SoapTypeAttribute("ListSizeDTO", "http://list.apiservice.xpro.zaltetia.com")]
public class ListSizeDTO {
	
	public int size;

	public TDatetime creationDatetime;

	public ExceptionDesc excDesc;
}

[System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://list.apiservice.xpro.zaltetia.com")]
public class ExceptionDesc {
	
	public int type;

	public int source;

	public string msg;
}

[System.Xml.Serialization.SoapTypeAttribute("FeatureResult", "http://list.apiservice.xpro.zaltetia.com")]
public class FeatureResult {
	
	public ListData listData;

	public bool result;

	public ExceptionDesc excDesc;
}

[System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://list.apiservice.xpro.zaltetia.com")]
public class ResultSetData {
	
	/// <summary>
	/// remoteRefId is the same kind of value that fetch and removeSelection take as their
	/// remoteRefId argument.
	/// </summary>
	public string remoteRefId;

	public int size;

	public ListData[] data;

}
}
