/*
 * Wraps a remote blacklist SOAP service as a typed client. Each operation packs its arguments, in
 * parameter order, into an object array and passes it with the operation name to the inherited
 * SOAP plumbing. The first element of the reply is then cast to the declared return type. Every
 * operation also has a Begin/End pair for the asynchronous pattern, which reuses the same
 * operation name and argument order. The endpoint Url is set once in the constructor, and every
 * call sends the caller's SessionCxt as its first argument.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Blacklist {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Diagnostics;
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <summary>
    /// The SoapInclude entries register TBoolean, TInteger and SessionCxt with the serializer.
    /// Values of those types, including the elements of the changeFlags and indices arrays, can
    /// then be written with their encoded SOAP types. The binding name and namespace must agree
    /// with the service's own description.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BlacklistServiceSoapBinding", Namespace="http://blacklist.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SessionCxt))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BlacklistServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is built by plain concatenation with no separator added, so baseUrl must
        /// already end with a slash. A base ending in ".../services/" gives
        /// ".../services/BlacklistService", while one ending in ".../services" would give
        /// ".../servicesBlacklistService".
        /// </summary>
        public BlacklistServiceSoap(string baseUrl) {
            this.Url = baseUrl + "BlacklistService";
        }

        /// <summary>
        /// The RPC attribute sends an empty SOAPAction and wraps the request and response in the
        /// blacklist namespace. The SoapElement on the return value tells the serializer to read
        /// the result from the element named "getReturn".
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData get(SessionCxt sc, int id) {
            // Invoke is synchronous: it blocks until the reply arrives and surfaces a SOAP fault
            // as an exception. The array order must match the method's parameter order, because
            // the arguments are serialized by position.
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            // results[0] holds the deserialized return element. Because BlacklistData is a
            // reference type, a nil value in the reply comes back here as null rather than
            // failing.
            return ((BlacklistData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData Endget(System.IAsyncResult asyncResult) {
            // EndInvoke must receive the IAsyncResult returned by the matching Beginget. It waits
            // if the call has not finished and rethrows any error raised during the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((BlacklistData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool remove(SessionCxt sc, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            // Unboxing to bool throws if the reply value is null, so a missing result surfaces as
            // an exception instead of false.
            return ((bool)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool Endremove(System.IAsyncResult asyncResult) {
            // If the result is null, the cast below throws just as in the synchronous remove.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("readData")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistDataHolder update(SessionCxt sc, BlacklistData updData, TBoolean[] changeFlags) {
            object[] results = this.Invoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags});
            // The result is a BlacklistDataHolder rather than the BlacklistData that was sent.
            return ((BlacklistDataHolder)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginupdate(SessionCxt sc, BlacklistData updData, TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            // The argument order sc, updData, changeFlags must match the synchronous update
            // signature.
            return this.BeginInvoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BlacklistDataHolder)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("findByPatternReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData findByPattern(SessionCxt sc, string pattern) {
            object[] results = this.Invoke("findByPattern", new object[] {
                        sc,
                        pattern});
            // A single BlacklistData is returned, not an array; with no match the value may be
            // null.
            return ((BlacklistData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginfindByPattern(SessionCxt sc, string pattern, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findByPattern", new object[] {
                        sc,
                        pattern}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData EndfindByPattern(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BlacklistData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            // The cast requires the reply to deserialize as a BlacklistData array. A nil array
            // yields null.
            return ((BlacklistData[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public BlacklistData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BlacklistData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData selectAll(SessionCxt sc, int orderAttribute, int orderType) {
            object[] results = this.Invoke("selectAll", new object[] {
                        sc,
                        orderAttribute,
                        orderType});
            // selectAll, selectAfter, selectBefore and selectBetween all return ResultSetData, so
            // one consumer can handle any of them.
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginselectAll(SessionCxt sc, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sc,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAfterReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData selectAfter(SessionCxt sc, TDatetime searchDate) {
            object[] results = this.Invoke("selectAfter", new object[] {
                        sc,
                        searchDate});
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginselectAfter(SessionCxt sc, TDatetime searchDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAfter", new object[] {
                        sc,
                        searchDate}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData EndselectAfter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectBeforeReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData selectBefore(SessionCxt sc, TDatetime searchDate) {
            object[] results = this.Invoke("selectBefore", new object[] {
                        sc,
                        searchDate});
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginselectBefore(SessionCxt sc, TDatetime searchDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectBefore", new object[] {
                        sc,
                        searchDate}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData EndselectBefore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectBetweenReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData selectBetween(SessionCxt sc, TDatetime startDate, TDatetime endDate) {
            object[] results = this.Invoke("selectBetween", new object[] {
                        sc,
                        startDate,
                        endDate});
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginselectBetween(SessionCxt sc, TDatetime startDate, TDatetime endDate, System.AsyncCallback callback, object asyncState) {
            // The argument order must match selectBetween, because BeginInvoke serializes the
            // array in sequence against that method's parameters.
            return this.BeginInvoke("selectBetween", new object[] {
                        sc,
                        startDate,
                        endDate}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData EndselectBetween(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://blacklist.apiservice.xpro.zaltetia.com", ResponseNamespace="http://blacklist.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        [System.Runtime.InteropServices.ComVisible(true)]
        public int removeSelection(SessionCxt sc, string remoteRefId, TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            // Unboxing to int throws if the reply carries no value. The count returned is whatever
            // the service reports.
            return ((int)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginremoveSelection.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast throws on a null result, as in the synchronous call.
            return ((int)(results[0]));
        }
    }
}
