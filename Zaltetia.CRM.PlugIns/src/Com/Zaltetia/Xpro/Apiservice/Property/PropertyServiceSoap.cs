/*
 * Wraps a remote SOAP property service in a client proxy, offering each operation as a blocking
 * method plus a Begin/End pair that follows the asynchronous pattern inherited from
 * SoapHttpClientProtocol. Every call packs its arguments into an object array by position. The
 * base class serializes them as an RPC-encoded SOAP request to the Url set in the constructor, and
 * the first element of the returned array is cast to the operation's result type. The instance
 * keeps only the endpoint and the base-class transport settings, so it must be constructed before
 * any call. An End method must get the IAsyncResult returned by the Begin method of the same
 * operation.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Property {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <summary>
    /// SoapInclude registers TBoolean with the encoded serializer so that the TBoolean[] passed to
    /// update can be written. DebuggerStepThrough makes the debugger step over these members, and
    /// ComVisible exposes the type to COM callers.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PropertyServiceSoapBinding", Namespace="http://property.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class PropertyServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is built by plain concatenation with no separator, so baseUrl must already
        /// end in a slash: a base of "X/" gives "X/PropertyService", while "X" would give
        /// "XPropertyService".
        /// </summary>
        public PropertyServiceSoap(string baseUrl) {
            this.Url = baseUrl + "PropertyService";
        }
        
        /// <summary>
        /// With an empty SOAPAction and RPC style, the server identifies the operation by the
        /// request element, which is named after the method. The result is read from the response
        /// part named getReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData get(string sid, int listId, int id) {
            // Invoke finds this method's metadata by the string name, so the string must match the
            // method name exactly. The array order must match the parameter order because
            // arguments are mapped by position. SOAP faults surface as SoapException and transport
            // failures as WebException.
            object[] results = this.Invoke("get", new object[] {
                        sid,
                        listId,
                        id});
            // Element zero holds the return value. A nil response casts to null rather than
            // throwing, so callers must check for null.
            return ((PropertyData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginget(string sid, int listId, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sid,
                        listId,
                        id}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData Endget(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by Beginget completes and rethrows any fault
            // or transport error raised during it.
            object[] results = this.EndInvoke(asyncResult);
            return ((PropertyData)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other operations, the result is read from a part named readData rather than a
        /// name ending in Return.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("readData")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyDataHolder update(string sid, int listId, PropertyData updData, TBoolean[] changeFlags) {
            // The record and the flag array are sent as given, with no null or length check on
            // this side, so any rule relating them is enforced only by the server.
            object[] results = this.Invoke("update", new object[] {
                        sid,
                        listId,
                        updData,
                        changeFlags});
            // The reply type, PropertyDataHolder, differs from the PropertyData that was sent.
            return ((PropertyDataHolder)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginupdate(string sid, int listId, PropertyData updData, TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            // Same positional order as update, with the callback and state passed separately to
            // BeginInvoke rather than inside the argument array.
            return this.BeginInvoke("update", new object[] {
                        sid,
                        listId,
                        updData,
                        changeFlags}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PropertyDataHolder)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("findByNameReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData findByName(string sid, int listId, string name) {
            // The name is forwarded untouched, with no trimming or null check. Any matching rule,
            // such as case handling, belongs to the server.
            object[] results = this.Invoke("findByName", new object[] {
                        sid,
                        listId,
                        name});
            // As with get, the result is null when the response is nil, so a failed lookup may
            // appear as null rather than an exception.
            return ((PropertyData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfindByName(string sid, int listId, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findByName", new object[] {
                        sid,
                        listId,
                        name}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData EndfindByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PropertyData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("parseApprovalPropertyReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ApprovalPropertyData parseApprovalProperty(string sid, ApprovalPropertyDataHolder value) {
            // Unlike most operations here, no list identifier is sent: only the first string
            // argument and the holder travel in the request.
            object[] results = this.Invoke("parseApprovalProperty", new object[] {
                        sid,
                        value});
            return ((ApprovalPropertyData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginparseApprovalProperty(string sid, ApprovalPropertyDataHolder value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("parseApprovalProperty", new object[] {
                        sid,
                        value}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ApprovalPropertyData EndparseApprovalProperty(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApprovalPropertyData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInternalApprovalPropertyReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public InternalApprovalPropertyData getInternalApprovalPropertyValue(string sid, int approvalType, int id1, int id2) {
            // The four values are sent as plain ints in this order. Swapping id1 and id2 would
            // still produce a valid request, and nothing on this side would detect it.
            object[] results = this.Invoke("getInternalApprovalPropertyValue", new object[] {
                        sid,
                        approvalType,
                        id1,
                        id2});
            return ((InternalApprovalPropertyData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegingetInternalApprovalPropertyValue(string sid, int approvalType, int id1, int id2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInternalApprovalPropertyValue", new object[] {
                        sid,
                        approvalType,
                        id1,
                        id2}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public InternalApprovalPropertyData EndgetInternalApprovalPropertyValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InternalApprovalPropertyData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData[] fetch(string sid, string remoteRefId, int index, int direction) {
            // This operation takes a string reference instead of a list number. index and
            // direction are forwarded unchanged, with no range check here.
            object[] results = this.Invoke("fetch", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction});
            // The whole array is cast at once. A nil reply yields null rather than an empty array,
            // so callers should check for both before iterating.
            return ((PropertyData[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginfetch(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from Beginfetch; a result from another Begin method would
        /// not carry the array this cast expects.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public PropertyData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PropertyData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://property.apiservice.xpro.zaltetia.com", ResponseNamespace="http://property.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData selectAll(string sid, int listId) {
            // Only two arguments are sent, so the whole result comes back in one ResultSetData
            // rather than in pages driven by the caller as with fetch.
            object[] results = this.Invoke("selectAll", new object[] {
                        sid,
                        listId});
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectAll(string sid, int listId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sid,
                        listId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any failure from the asynchronous call before this cast runs, so
            // reaching the cast means the server replied without a fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
    }
}
