/*
 * SOAP client for the approver service, built on SoapHttpClientProtocol. Each operation has a
 * blocking method that passes the operation name and its arguments, in parameter order, to Invoke
 * and casts the first element of the reply array to the return type. Each operation also has a
 * Begin/End pair that does the same without blocking. selectApprover and selectAll return a
 * ResultSetData carrying a remoteRefId and a size, while fetch and removeSelection take a
 * remoteRefId string plus an index or an index list. Every call carries a SessionCxt as its first
 * argument.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Approver {
    /// <summary>
    /// The debugger steps over these members. The designer category makes design tools open the
    /// class as code, and the binding attribute names the SOAP binding and the XML namespace the
    /// operations use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ApproverServiceSoapBinding", Namespace="http://approver.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    public class ApproverServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is baseUrl with ApproverService appended and no separator added, so baseUrl
        /// must end with the path separator. A base ending in /api/ yields /api/ApproverService.
        /// </summary>
        public ApproverServiceSoap(string baseUrl) {
            this.Url = baseUrl + "ApproverService";
        }
        
        /// <summary>
        /// RPC-style operation with an empty action string. Request and response use the approver
        /// namespace, and the return value is read from the updateReturn element.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateReturn")]
        public ApproverDataHolder update(SessionCxt sc, ApproverData updData) {
            // Invoke looks up this class's method by the operation name, so the string must match
            // a method here, and the array must list the arguments in that method's parameter
            // order.
            object[] results = this.Invoke("update", new object[] {
                        sc,
                        updData});
            // results[0] holds the return value. A SOAP fault comes out of Invoke as a
            // SoapException and never reaches this cast.
            return ((ApproverDataHolder)(results[0]));
        }
        
        /// <summary>
        /// Starts the same update without blocking. callback and asyncState go to the protocol's
        /// async machinery, and the returned IAsyncResult must later be passed to Endupdate.
        /// </summary>
        public System.IAsyncResult Beginupdate(SessionCxt sc, ApproverData updData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("update", new object[] {
                        sc,
                        updData}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by Beginupdate completes, then unwraps the reply the same
        /// way update does.
        /// </summary>
        public ApproverDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApproverDataHolder)(results[0]));
        }
        
        /// <summary>
        /// Returns the approver record for id. The reply is cast directly, without the holder and
        /// error descriptor that update uses.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public ApproverData get(SessionCxt sc, int id) {
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            return ((ApproverData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of get. Pass its result to Endget.
        /// </summary>
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        public ApproverData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApproverData)(results[0]));
        }
        
        /// <summary>
        /// Returns the removeReturn element unboxed as a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of remove. Pass its result to Endremove.
        /// </summary>
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Returns an ApproverData array for the given remoteRefId, index and direction. The two
        /// ints are sent unchanged, and their meaning is left to the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public ApproverData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((ApproverData[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of fetch, taking the same four arguments in the same order. Pass its
        /// result to Endfetch.
        /// </summary>
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        public ApproverData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ApproverData[])(results[0]));
        }
        
        /// <summary>
        /// Returns the result set for one list context, with its remoteRefId, size and data array
        /// in a single ResultSetData.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectApproverReturn")]
        public ResultSetData selectApprover(SessionCxt sc, int listContext) {
            object[] results = this.Invoke("selectApprover", new object[] {
                        sc,
                        listContext});
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectApprover. Pass its result to EndselectApprover.
        /// </summary>
        public System.IAsyncResult BeginselectApprover(SessionCxt sc, int listContext, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectApprover", new object[] {
                        sc,
                        listContext}, callback, asyncState);
        }
        
        public ResultSetData EndselectApprover(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Like selectApprover, but with no list context argument, so only the session context is
        /// sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        public ResultSetData selectAll(SessionCxt sc) {
            object[] results = this.Invoke("selectAll", new object[] {
                        sc});
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectAll. Pass its result to EndselectAll.
        /// </summary>
        public System.IAsyncResult BeginselectAll(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sc}, callback, asyncState);
        }
        
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Indices are sent as TInteger wrappers, which is why the class-level SoapInclude
        /// registers that type with the serializer. The reply is an int.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://approver.apiservice.xpro.zaltetia.com", ResponseNamespace="http://approver.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        public int removeSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of removeSelection. Pass its result to EndremoveSelection.
        /// </summary>
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the int reply of the removeSelection call started earlier.
        /// </summary>
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
}
