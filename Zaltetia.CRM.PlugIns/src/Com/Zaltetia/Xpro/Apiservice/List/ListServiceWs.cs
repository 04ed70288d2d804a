/*
 * Client proxy for the list web service, using RPC-style SOAP over HTTP, plus the data types its
 * messages carry. Each operation has a blocking method that calls Invoke and casts the first
 * element of the reply to the return type. It also has a Begin/End pair for the asynchronous form
 * of the same call, with the same arguments in the same order. Each call sends a session id string
 * first. The holder and result types pair a value with an ExceptionDesc, so errors can come back
 * in the reply instead of as a fault.
 */
namespace Com.Zaltetia.Xpro.Apiservice.List {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <summary>
    /// The SoapInclude attributes let the serializer write and read TBoolean and TInteger values,
    /// which appear in the update and removeSelection parameters and in ListData's feature arrays.
    /// DebuggerStepThrough makes the debugger step over these members.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ListServiceSoapBinding", Namespace="http://list.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    public class ListServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is the base URL with ListService appended by plain concatenation, so the
        /// base must already end with its separator. A base of X/ gives X/ListService, while a base
        /// of X gives XListService.
        /// </summary>
        public ListServiceSoap(string baseUrl) {
            this.Url = baseUrl + "ListService";
        }
        
        /// <summary>
        /// Sends an empty SOAPAction, and request and response elements use the list namespace. The
        /// return value is read from the getReturn element and cast to ListData as sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public ListData get(string sid, int id) {
            object[] results = this.Invoke("get", new object[] {
                        sid,
                        id});
            return ((ListData)(results[0]));
        }
        
        /// <summary>
        /// Starts the get call without blocking; callback and asyncState are handed to BeginInvoke
        /// unchanged.
        /// </summary>
        public System.IAsyncResult Beginget(string sid, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by Beginget. It blocks until the reply has
        /// arrived and casts it the same way as get.
        /// </summary>
        public ListData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(string sid, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sid,
                        id});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult Beginremove(string sid, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Unlike the other operations, its return element is named readData. changeFlags is sent
        /// as given, alongside the full updData record.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("readData")]
        public ListDataHolder update(string sid, ListData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags) {
            object[] results = this.Invoke("update", new object[] {
                        sid,
                        updData,
                        changeFlags});
            return ((ListDataHolder)(results[0]));
        }
        
        public System.IAsyncResult Beginupdate(string sid, ListData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("update", new object[] {
                        sid,
                        updData,
                        changeFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// The ListDataHolder it returns carries the list in value and any error in excDesc. The
        /// proxy returns it without looking at either.
        /// </summary>
        public ListDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListDataHolder)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("findByNameReturn")]
        public ListData findByName(string sid, string name) {
            object[] results = this.Invoke("findByName", new object[] {
                        sid,
                        name});
            return ((ListData)(results[0]));
        }
        
        public System.IAsyncResult BeginfindByName(string sid, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findByName", new object[] {
                        sid,
                        name}, callback, asyncState);
        }
        
        public ListData EndfindByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListData)(results[0]));
        }
        
        /// <summary>
        /// Reads more rows of the server-side result set named by remoteRefId, starting at index
        /// and going in the given direction.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public ListData[] fetch(string sid, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetch", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction});
            return ((ListData[])(results[0]));
        }

        public System.IAsyncResult Beginfetch(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        public ListData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        public ResultSetData selectAll(string sid) {
            object[] results = this.Invoke("selectAll", new object[] {
                        sid});
            return ((ResultSetData)(results[0]));
        }
        
        public System.IAsyncResult BeginselectAll(string sid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sid}, callback, asyncState);
        }
        
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        public int removeSelection(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sid,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginremoveSelection(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sid,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("setFeatureEnabledReturn")]
        public FeatureResult setFeatureEnabled(string sid, int listContextId, int featureId, bool enabled) {
            object[] results = this.Invoke("setFeatureEnabled", new object[] {
                        sid,
                        listContextId,
                        featureId,
                        enabled});
            return ((FeatureResult)(results[0]));
        }
        
        public System.IAsyncResult BeginsetFeatureEnabled(string sid, int listContextId, int featureId, bool enabled, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setFeatureEnabled", new object[] {
                        sid,
                        listContextId,
                        featureId,
                        enabled}, callback, asyncState);
        }
        
        public FeatureResult EndsetFeatureEnabled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FeatureResult)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://list.apiservice.xpro.zaltetia.com", ResponseNamespace="http://list.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getListSizeReturn")]
        public ListSizeDTO getListSizeRequest(string sid, int listContextId, bool computeNow) {
            object[] results = this.Invoke("getListSizeRequest", new object[] {
                        sid,
                        listContextId,
                        computeNow});
            return ((ListSizeDTO)(results[0]));
        }
        
        public System.IAsyncResult BegingetListSizeRequest(string sid, int listContextId, bool computeNow, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getListSizeRequest", new object[] {
                        sid,
                        listContextId,
                        computeNow}, callback, asyncState);
        }
        
        public ListSizeDTO EndgetListSizeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListSizeDTO)(results[0]));
        }
    }
    
    /// <summary>
    /// Serialized record of one list. description and filterStmt use TString and the creation time
    /// uses TDatetime, while name is a plain string. featureIds and featureEnabled are sent as two
    /// separate arrays of wrapper values.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ListData", "http://list.apiservice.xpro.zaltetia.com")]
    public class ListData {
        
        public int id;
        
        public int listType;
        
        public string name;
        
        public Com.Zaltetia.Xpro.Apiservice.TString description;
        
        public Com.Zaltetia.Xpro.Api.TDatetime creationDatetime;
        
        public Com.Zaltetia.Xpro.Apiservice.TString filterStmt;

        public Com.Zaltetia.Xpro.Api.TInteger[] featureIds;

        public Com.Zaltetia.Xpro.Api.TBoolean[] featureEnabled;
    }
    
    /// <summary>
    /// Reply of getListSizeRequest: the size and creation time as the service reports them, with
    /// excDesc for an error described in the reply.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ListSizeDTO", "http://list.apiservice.xpro.zaltetia.com")]
    public class ListSizeDTO {
        public  int size;

        public Com.Zaltetia.Xpro.Api.TDatetime creationDatetime;

        public ExceptionDesc excDesc;
    }

    /// <summary>
    /// Error record carried inside replies rather than raised as a SOAP fault. The mailing code
    /// above turns its own records of this kind into exceptions built from their type and msg.
    /// </summary>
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
    
    /// <summary>
    /// Reply of selectAll: remoteRefId is a string of the kind that fetch and removeSelection take,
    /// size is the count the service reports, and data holds the rows sent with it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://list.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        public string remoteRefId;
        
        public int size;
        
        public ListData[] data;
    }
    
    /// <summary>
    /// Reply of update: value and excDesc travel together, and the proxy hands both back without
    /// inspecting either.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ListDataHolder", "http://list.apiservice.xpro.zaltetia.com")]
    public class ListDataHolder {
        
        public ListData value;
        
        public ExceptionDesc excDesc;
    }
}
