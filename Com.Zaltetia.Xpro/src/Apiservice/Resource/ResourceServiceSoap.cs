/*
 * SOAP client for the resource service, built on SoapHttpClientProtocol. Unlike the approver
 * client, every operation takes a plain string sid as its first argument instead of a SessionCxt.
 * Each operation has a blocking form that passes the operation name and its arguments, in
 * parameter order, to Invoke and casts results[0], plus a Begin/End pair for asynchronous use.
 * select and selectAll return a ResultSetData with a remoteRefId, and fetchBOs and removeBOs take
 * a remoteRefId string. upload returns an UploadData carrying a remoteRefId, and commitUpload
 * takes one.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    /// <summary>
    /// The debugger steps over these members. The designer category makes tools treat the class as
    /// code, and the binding names the SOAP binding and XML namespace. SoapInclude registers
    /// TInteger so that removeBOs can serialize its index array.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ResourceServiceSoapBinding", Namespace="http://resource.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    public class ResourceServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Appends ResourceService to baseUrl with no separator in between, so a base ending in
        /// /api/ gives /api/ResourceService.
        /// </summary>
        public ResourceServiceSoap(string baseUrl) {
            this.Url = baseUrl + "ResourceService";
        }
        
        /// <summary>
        /// RPC-style operation in the resource namespace whose reply is a single string read from
        /// getInputStreamReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInputStreamReturn")]
        public string getInputStream(string sid, int resourceId) {
            // The operation name must match a method of this class, and the arguments must follow
            // that method's parameter order, because Invoke resolves the call by name.
            object[] results = this.Invoke("getInputStream", new object[] {
                        sid,
                        resourceId});
            // A SOAP fault is raised by Invoke as a SoapException before this cast runs.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts getInputStream without blocking. The returned IAsyncResult must be handed to
        /// EndgetInputStream.
        /// </summary>
        public System.IAsyncResult BegingetInputStream(string sid, int resourceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInputStream", new object[] {
                        sid,
                        resourceId}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the started call completes and casts its reply to string.
        /// </summary>
        public string EndgetInputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Returns one resource record by id, cast directly from the reply without any holder or
        /// error descriptor.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public ResourceData get(string sid, int id) {
            object[] results = this.Invoke("get", new object[] {
                        sid,
                        id});
            return ((ResourceData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of get. Pass its result to Endget.
        /// </summary>
        public System.IAsyncResult Beginget(string sid, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a get call and casts the reply to ResourceData.
        /// </summary>
        public ResourceData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData)(results[0]));
        }
        
        /// <summary>
        /// Returns the removeReturn element unboxed as a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(string sid, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sid,
                        id});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of remove. Pass its result to Endremove.
        /// </summary>
        public System.IAsyncResult Beginremove(string sid, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sid,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a remove call and unboxes the bool reply.
        /// </summary>
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Returns a result set over all resources. orderAttribute and orderType are sent as plain
        /// ints, and their codes are left to the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        public ResultSetData selectAll(string sid, int orderAttribute, int orderType) {
            // Arguments go in the order sid, orderAttribute, orderType to match the method's
            // parameters.
            object[] results = this.Invoke("selectAll", new object[] {
                        sid,
                        orderAttribute,
                        orderType});
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectAll with the same argument order. Pass its result to
        /// EndselectAll.
        /// </summary>
        public System.IAsyncResult BeginselectAll(string sid, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sid,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a selectAll call and casts the reply to ResultSetData.
        /// </summary>
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Like selectAll, but narrowed by mailingId and listContextId, which are sent before the
        /// two ordering ints.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
        public ResultSetData select(string sid, int mailingId, int listContextId, int orderAttribute, int orderType) {
            // The five arguments are packed in parameter order, so reordering the parameters
            // without this array would send values to the wrong fields.
            object[] results = this.Invoke("select", new object[] {
                        sid,
                        mailingId,
                        listContextId,
                        orderAttribute,
                        orderType});
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of select with the same five arguments in the same order.
        /// </summary>
        public System.IAsyncResult Beginselect(string sid, int mailingId, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("select", new object[] {
                        sid,
                        mailingId,
                        listContextId,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a select call and casts the reply to ResultSetData.
        /// </summary>
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Sends a remoteRefId and an index list as TInteger wrappers and returns the service's int
        /// reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeBOsReturn")]
        public int removeBOs(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            object[] results = this.Invoke("removeBOs", new object[] {
                        sid,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of removeBOs. Pass its result to EndremoveBOs.
        /// </summary>
        public System.IAsyncResult BeginremoveBOs(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeBOs", new object[] {
                        sid,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a removeBOs call and unboxes the int reply.
        /// </summary>
        public int EndremoveBOs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Returns a ResourceData array for the given remoteRefId, index and direction, which are
        /// passed through unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchBOsReturn")]
        public ResourceData[] fetchBOs(string sid, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetchBOs", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction});
            return ((ResourceData[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of fetchBOs with the same four arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginfetchBOs(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetchBOs", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a fetchBOs call and casts the reply to a ResourceData array.
        /// </summary>
        public ResourceData[] EndfetchBOs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData[])(results[0]));
        }
        
        /// <summary>
        /// Sends the sharing type, a boId and a name, and returns an UploadData holding a
        /// remoteRefId and a maxChunkSize.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("uploadReturn")]
        public UploadData upload(string sid, int sharingType, int boId, string name) {
            object[] results = this.Invoke("upload", new object[] {
                        sid,
                        sharingType,
                        boId,
                        name});
            return ((UploadData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of upload. Pass its result to Endupload.
        /// </summary>
        public System.IAsyncResult Beginupload(string sid, int sharingType, int boId, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("upload", new object[] {
                        sid,
                        sharingType,
                        boId,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an upload call and casts the reply to UploadData.
        /// </summary>
        public UploadData Endupload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadData)(results[0]));
        }
        
        /// <summary>
        /// Takes a remoteRefId, the kind of value UploadData carries, and returns a ResourceData
        /// record.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace="http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("commitUploadReturn")]
        public ResourceData commitUpload(string sid, string remoteRefId) {
            object[] results = this.Invoke("commitUpload", new object[] {
                        sid,
                        remoteRefId});
            return ((ResourceData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of commitUpload. Pass its result to EndcommitUpload.
        /// </summary>
        public System.IAsyncResult BegincommitUpload(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("commitUpload", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a commitUpload call and casts the reply to ResourceData.
        /// </summary>
        public ResourceData EndcommitUpload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceData)(results[0]));
        }
    }
}
