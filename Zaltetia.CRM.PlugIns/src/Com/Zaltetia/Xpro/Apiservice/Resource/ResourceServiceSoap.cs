/*
 * Client proxy for the remote resource service, built on the framework's SOAP HTTP protocol class.
 * Each synchronous method sends its arguments in RPC style under the named operation and casts the
 * first element of the reply to the declared return type. Each Begin/End pair does the same
 * without blocking. Every operation takes the session id first. selectAll and select return
 * ResultSetData, while fetchBOs and removeBOs, like commitUpload, work on a remote reference
 * string. SOAP faults surface as exceptions from Invoke or EndInvoke.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Xml;

namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ResourceServiceSoapBinding", Namespace="http://resource.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ResourceServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ResourceServiceSoap(string baseUrl) {
            // The endpoint is the base URL with the service name appended directly, so the base
            // must end with its own separator; for example, a base ending in /api/ gives
            // /api/ResourceService.
            this.Url = baseUrl + "ResourceService";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInputStreamReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string getInputStream(string sid, int resourceId) {
            // Arguments are placed in the request in this order, which has to match the parameter
            // order of the remote RPC operation.
            object[] results = this.Invoke("getInputStream", new object[] {
                    sid,
                    resourceId});
            // The first reply element is cast to string; a reply of any other type throws
            // InvalidCastException here.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegingetInputStream(string sid, int resourceId, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking. The callback and asyncState are handed to the
            // protocol unchanged, and the returned IAsyncResult must be given to
            // EndgetInputStream.
            return this.BeginInvoke("getInputStream", new object[] {
                        sid,
                        resourceId}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string EndgetInputStream(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call if it is still running and rethrows any fault it
            // raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData get(string sid, int id) {
            // Sends the session id and resource id; the reply is cast to ResourceData.
            object[] results = this.Invoke("get", new object[] {
                    sid,
                    id});
            return ((ResourceData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginget(string sid, int id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of get; pair it with Endget using the same IAsyncResult.
            return this.BeginInvoke("get", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData Endget(System.IAsyncResult asyncResult) {
            // Casts the finished reply to ResourceData, just as the synchronous get does.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool remove(string sid, int id) {
            // The reply is unboxed to bool, so a null return value throws instead of reading as
            // false.
            object[] results = this.Invoke("remove", new object[] {
                    sid,
                    id});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginremove(string sid, int id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of remove; the outcome is read only through Endremove.
            return this.BeginInvoke("remove", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool Endremove(System.IAsyncResult asyncResult) {
            // Unboxes the finished reply the same way remove does.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData selectAll(string sid, int orderAttribute, int orderType) {
            // orderAttribute and orderType are plain ints passed through without any check here.
            object[] results = this.Invoke("selectAll", new object[] {
                    sid,
                    orderAttribute,
                    orderType});
            // PropertyResultSet reads remoteRefId, size and data from this type, and fetchBOs and
            // removeBOs here take a remote reference string of the same kind.
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectAll(string sid, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of selectAll with the same three arguments in the same order.
            return this.BeginInvoke("selectAll", new object[] {
                        sid,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            // Casts the finished reply to ResultSetData.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData select(string sid, int mailingId, int listContextId, int orderAttribute, int orderType) {
            // Sends mailingId and listContextId before the two ordering arguments; all five go in
            // this fixed order.
            object[] results = this.Invoke("select", new object[] {
                    sid,
                    mailingId,
                    listContextId,
                    orderAttribute,
                    orderType});
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginselect(string sid, int mailingId, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of select; the argument order must stay identical to the
            // synchronous method.
            return this.BeginInvoke("select", new object[] {
                        sid,
                        mailingId,
                        listContextId,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            // Casts the finished reply to ResultSetData.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeBOsReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int removeBOs(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            // indices are sent as TInteger objects, which the SoapInclude on the class registers
            // for serialization. The int reply is unboxed.
            object[] results = this.Invoke("removeBOs", new object[] {
                    sid,
                    remoteRefId,
                    indices});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginremoveBOs(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of removeBOs with the same argument order.
            return this.BeginInvoke("removeBOs", new object[] {
                        sid,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int EndremoveBOs(System.IAsyncResult asyncResult) {
            // Unboxes the finished reply to int.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchBOsReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData[] fetchBOs(string sid, string remoteRefId, int index, int direction) {
            // index and direction select a page of the result set named by remoteRefId, and the
            // reply is cast to a ResourceData array.
            object[] results = this.Invoke("fetchBOs", new object[] {
                    sid,
                    remoteRefId,
                    index,
                    direction});
            return ((ResourceData[])(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchBOs(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of fetchBOs with the same four arguments.
            return this.BeginInvoke("fetchBOs", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData[] EndfetchBOs(System.IAsyncResult asyncResult) {
            // Casts the finished reply to a ResourceData array.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("uploadReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public UploadData upload(string sid, int sharingType, int boId, string name) {
            // sharingType, boId and name are passed as given; the reply is cast to UploadData.
            object[] results = this.Invoke("upload", new object[] {
                    sid,
                    sharingType,
                    boId,
                    name});
            return ((UploadData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginupload(string sid, int sharingType, int boId, string name, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of upload with the same four arguments.
            return this.BeginInvoke("upload", new object[] {
                        sid,
                        sharingType,
                        boId,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public UploadData Endupload(System.IAsyncResult asyncResult) {
            // Casts the finished reply to UploadData.
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("commitUploadReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData commitUpload(string sid, string remoteRefId) {
            // Takes only the session id and a remote reference string and returns ResourceData.
            object[] results = this.Invoke("commitUpload", new object[] {
                    sid,
                    remoteRefId});
            return ((ResourceData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegincommitUpload(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of commitUpload; the reference string is sent unchanged.
            return this.BeginInvoke("commitUpload", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData EndcommitUpload(System.IAsyncResult asyncResult) {
            // Casts the finished reply to ResourceData.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData)(results[0]));
        }
    }
}
