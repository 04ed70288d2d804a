/*
 * Wraps a SOAP web service as a typed client. ActionServiceSoap builds its endpoint from a base
 * URL and sends each call as a SOAP RPC-encoded message through SoapHttpClientProtocol, and the
 * plain classes below are the payload shapes the XML serializer maps to and from those messages.
 * Every operation comes in a blocking form and a Begin/End pair. Both forms pass the arguments as
 * an object array in parameter order under the same operation name, and cast the first reply
 * element to the declared return type. select returns a ResultSetData whose remoteRefId field
 * shares its name with the string that fetch and removeSelection take.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Action {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <summary>
    /// The binding name and namespace tie the proxy to one binding of the service description. The
    /// SoapInclude entries let the encoded serializer recognize TInteger, TBoolean and CommandData
    /// when they arrive typed by xsi:type, such as inside arrays. DebuggerStepThrough makes the
    /// debugger step over these proxy methods.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ActionServiceSoapBinding", Namespace="http://action.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(global::Com.Zaltetia.Xpro.Api.TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(global::Com.Zaltetia.Xpro.Api.TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CommandData))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ActionServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The base URL is joined to the service name by plain concatenation with no separator
        /// added, so it must already end in the path separator: a base of "svc/" gives
        /// "svc/ActionService", while "svc" would give "svcActionService".
        /// </summary>
        public ActionServiceSoap(string baseUrl ) {
            this.Url = baseUrl + "ActionService";
        }

        /// <summary>
        /// RPC style with SOAP encoding. The empty action string sends an empty SOAPAction header,
        /// and request and response elements are qualified by the service namespace. The return
        /// attribute names the response element, getReturn, from which the ActionData is read.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData get(SessionCxt sc, int id) {
            // Invoke serializes the array entries as parameters in the order given, so that order
            // must match the parameter order the service declares. It blocks until the reply
            // arrives and throws on a SOAP fault.
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            // The reply's single return value sits in results[0]; the cast throws
            // InvalidCastException if the serializer produced another type.
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The callback runs when the reply arrives, and
        /// asyncState travels in the returned IAsyncResult for the caller's use.
        /// </summary>
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData Endget(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from Beginget on this same proxy. EndInvoke waits if
            // the call is still running and rethrows any fault it raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            // Sends the int id as given; the proxy passes it unchecked, and the bool reply is read
            // from removeReturn.
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            // The remoteRefId, start index and direction value go out exactly as supplied, with no
            // range check in the proxy. The reply is an ActionData array read from fetchReturn.
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData[])(results[0]));
        }
        
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData[])(results[0]));
        }
        
        /// <summary>
        /// indices is sent as an array of TInteger objects; TInteger is listed with SoapInclude on
        /// the class so the encoded serializer can type these elements. The int result comes from
        /// removeSelectionReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        public int removeSelection(SessionCxt sc, string remoteRefId, global::Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, global::Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Takes three ints, a list context id, an ordering attribute and an ordering type, and
        /// returns a ResultSetData holding a remoteRefId, a size and an ActionData array.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ResultSetData select(SessionCxt sc, int listContextId, int orderAttribute, int orderType) {
            object[] results = this.Invoke("select", new object[] {
                        sc,
                        listContextId,
                        orderAttribute,
                        orderType});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ResultSetData)(results[0]));
        }
        
        public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("select", new object[] {
                        sc,
                        listContextId,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ResultSetData Endselect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other operations, the return element is named readData rather than
        /// updateReturn, so this attribute must keep that name for the reply to be read. The holder
        /// carries both an ActionData value and an ExceptionDesc, so the outcome is read from its
        /// two fields rather than from a single value.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://action.apiservice.xpro.zaltetia.com", ResponseNamespace="http://action.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("readData")]
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionDataHolder update(SessionCxt sc, global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData updData, global::Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags) {
            // updData and changeFlags are sent side by side; changeFlags is an array of TBoolean
            // objects, a type registered through SoapInclude on the class.
            object[] results = this.Invoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionDataHolder)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of update, with the same arguments in the same order. Pair it with
        /// Endupdate on this proxy to read the holder.
        /// </summary>
        public System.IAsyncResult Beginupdate(SessionCxt sc, global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData updData, global::Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags}, callback, asyncState);
        }
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Action.ActionDataHolder)(results[0]));
        }
    }
    
    /// <summary>
    /// Serialized under the SOAP type name ExceptionDesc in the service namespace. type and source
    /// travel as plain ints and msg as text, with no interpretation on the client side.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://action.apiservice.xpro.zaltetia.com")]
    public class ExceptionDesc {
        
        public int type;
        
        public int source;
        
        public string msg;
    }

    /// <summary>
    /// Returned by update. value and excDesc are separate fields, and the client sets neither from
    /// the other.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ActionDataHolder", "http://action.apiservice.xpro.zaltetia.com")]
    public class ActionDataHolder {
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData value;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ExceptionDesc excDesc;
    }

    /// <summary>
    /// name and condition use the TString wrapper type rather than string. id is the same int that
    /// get and remove take. cmds holds the CommandData entries sent and received with the action.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ActionData", "http://action.apiservice.xpro.zaltetia.com")]
    public class ActionData {
        
        public int id;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.TString name;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.TString condition;
        
        public int eventType;
        
        public int listContextId;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.CommandData[] cmds;
    }

    /// <summary>
    /// keys holds TInteger elements and values holds TString elements. The client does not check
    /// that the two arrays have equal lengths.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("CommandData", "http://action.apiservice.xpro.zaltetia.com")]
    public class CommandData {
        
        public int type;
        
        public global::Com.Zaltetia.Xpro.Api.TInteger[] keys;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.TString[] values;
    }

    /// <summary>
    /// size is a separate int from the data array, and nothing here derives one from the other.
    /// remoteRefId is a plain string, the same type fetch and removeSelection accept.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://action.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        public string remoteRefId;
        
        public int size;
        
        public global::Com.Zaltetia.Xpro.Apiservice.Action.ActionData[] data;
    }
}
