/*
 * Client proxy for a bounce web service, sending SOAP RPC calls over HTTP through
 * SoapHttpClientProtocol. Each server operation appears as a blocking method plus a Begin/End
 * pair; all three forms hand the operation name and a positional argument array to Invoke,
 * BeginInvoke or EndInvoke, and cast the single reply part they get back. The Url built in the
 * constructor is the state that every call uses, and each call sends a SessionCxt as its first
 * part. A select call opens a result set on the server and returns a ResultSetData; its
 * remoteRefId then drives fetch and removeSelection. The per-message calls (get, remove,
 * createStream, getSubject, getFlatText, getHeaders) take an int id instead. ResultSetData and
 * BounceData are the SOAP-encoded shapes of the replies.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Bounce {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <summary>
    /// This binding name and namespace must match the server's service description; the RPC request
    /// and response elements use the same namespace, so changing either one breaks the wire format.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="Bounce2ServiceSoapBinding", Namespace="http://bounce2.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(global::Com.Zaltetia.Xpro.Api.TInteger))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Bounce2ServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The Url is built by plain string concatenation, with no separator added. A base ending
        /// in "/services/" gives ".../services/Bounce2Service", but one ending in "/services" gives
        /// ".../servicesBounce2Service". A null baseUrl acts as an empty string in C#
        /// concatenation, so the Url becomes just "Bounce2Service". Url can be reassigned later,
        /// and every call reads it at the time it is made.
        /// </summary>
        public Bounce2ServiceSoap(string baseUrl ) {
            this.Url = baseUrl + "Bounce2Service";
        }

        /// <summary>
        /// The empty action string means the SOAPAction header is empty, so the server identifies
        /// the operation by the request element name in the namespace. Invoke finds this attribute
        /// by looking up the proxy method named "get", so renaming the C# method without changing
        /// the string breaks the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData get(SessionCxt sc, int id) {
            // Parameter order in this array must match the method signature and the server
            // operation; RPC encoding binds by position, so reordering silently sends values to
            // the wrong parts.
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            // The single return part arrives as results[0]. A null reply gives a null BounceData
            // rather than an exception, so callers must check it.
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request as get without blocking and returns at once. The callback runs
        /// when the reply arrives, and asyncState is passed back through the IAsyncResult. The
        /// argument array must keep the same order as in get, because BeginInvoke uses the metadata
        /// of the method named "get".
        /// </summary>
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call if it has not yet finished. It rethrows any fault or
        /// transport error from the request here rather than in Beginget. Each IAsyncResult should
        /// be passed to the End method that matches its Begin method.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData)(results[0]));
        }
        
        /// <summary>
        /// remove reports the server's answer as a bool; a false result comes back as a value, not
        /// as a SoapException.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            // A fault reported by the server arrives as a SoapException thrown from Invoke, and an
            // HTTP or network failure arrives as a WebException. A value of false therefore means
            // the server answered normally.
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            // Unboxing to bool throws if the server returns no value, because a null cannot be
            // unboxed to a value type.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts remove without blocking. Pass the result to Endremove to get the bool or any
        /// error.
        /// </summary>
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// The unbox to bool behaves as it does in remove: a missing reply value throws here
        /// instead of producing false.
        /// </summary>
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// fetch reads a page from a server-side result set that one of the select calls opened,
        /// addressed by its remoteRefId. index is the position to read from and direction is sent
        /// through as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            // The arguments go in this order: session, remoteRefId, index, direction. Index and
            // direction are both ints, so swapping them compiles and is still sent without
            // complaint.
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            // Casting a null reply gives a null array rather than an empty one, so a caller that
            // loops over pages should handle both.
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of fetch. Its arguments are in the same order, followed by the
        /// callback and state.
        /// </summary>
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a Beginfetch call and casts the reply in the same way as fetch.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData[])(results[0]));
        }
        
        /// <summary>
        /// The select methods do not return every row. They open a server-side result set and
        /// return a ResultSetData holding its remoteRefId and size, plus whatever first rows the
        /// server includes in data; later rows are read with fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectAll(SessionCxt sc, string recCtxRefId, int[] attrs) {
            // recCtxRefId and attrs go to the server unchanged, and the reply's remoteRefId is the
            // handle for the paging calls that follow. Each select call opens its own result set,
            // so calling select again gives a new handle rather than moving an existing one.
            object[] results = this.Invoke("selectAll", new object[] {
                        sc,
                        recCtxRefId,
                        attrs});
            // Casting a null reply gives a null ResultSetData, so check it before reading size or
            // remoteRefId.
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectAll. Pass the IAsyncResult to EndselectAll.
        /// </summary>
        public System.IAsyncResult BeginselectAll(SessionCxt sc, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAll", new object[] {
                        sc,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectAll call. Any fault from the server is thrown here.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// The result set covers bounces received after searchDate, judged against receptionDate;
        /// whether the boundary itself is included is decided by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAfterReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectAfter(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            // searchDate is sent as the wrapped TDatetime type from the Api namespace, not as
            // System.DateTime, and goes second, before recCtxRefId and attrs.
            object[] results = this.Invoke("selectAfter", new object[] {
                        sc,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectAfter. The arguments keep the same positional layout.
        /// </summary>
        public System.IAsyncResult BeginselectAfter(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectAfter", new object[] {
                        sc,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectAfter call and returns the ResultSetData that opens the result
        /// set.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectAfter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Counterpart of selectAfter with an identical argument layout; only the operation name
        /// sent to the server differs. Which dates count as before searchDate, including the
        /// boundary, is decided by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectBeforeReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectBefore(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectBefore", new object[] {
                        sc,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectBefore.
        /// </summary>
        public System.IAsyncResult BeginselectBefore(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectBefore", new object[] {
                        sc,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectBefore call.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectBefore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// startDate must come before endDate in the argument array. Both are TDatetime, so passing
        /// them in swapped order compiles and is sent without error, and the server receives a
        /// reversed range.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectBetweenReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectBetween(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime startDate, global::Com.Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectBetween", new object[] {
                        sc,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectBetween. The two dates keep the same order as in the blocking
        /// call.
        /// </summary>
        public System.IAsyncResult BeginselectBetween(SessionCxt sc, global::Com.Zaltetia.Xpro.Api.TDatetime startDate, global::Com.Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectBetween", new object[] {
                        sc,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectBetween call.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectBetween(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// mailingId is the second part, sent in the position the date takes in selectAfter. The
        /// remaining parts, recCtxRefId and attrs, follow in the same order as in the other select
        /// calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByMailingIdReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectByMailingId(SessionCxt sc, int mailingId, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectByMailingId", new object[] {
                        sc,
                        mailingId,
                        recCtxRefId,
                        attrs});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectByMailingId.
        /// </summary>
        public System.IAsyncResult BeginselectByMailingId(SessionCxt sc, int mailingId, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectByMailingId", new object[] {
                        sc,
                        mailingId,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectByMailingId call.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectByMailingId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Same layout as selectByMailingId, with listId as the int filter. Only the operation name
        /// tells the server which filter to apply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByListIdReturn")]
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData selectByListId(SessionCxt sc, int listId, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectByListId", new object[] {
                        sc,
                        listId,
                        recCtxRefId,
                        attrs});
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of selectByListId.
        /// </summary>
        public System.IAsyncResult BeginselectByListId(SessionCxt sc, int listId, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectByListId", new object[] {
                        sc,
                        listId,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginselectByListId call.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData EndselectByListId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((global::Com.Zaltetia.Xpro.Apiservice.Bounce.ResultSetData)(results[0]));
        }
        
        /// <summary>
        /// indices are positions inside the result set named by remoteRefId, not bounce ids. The
        /// int returned is the server's count, and it can be lower than indices.Length.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        public int removeSelection(SessionCxt sc, string remoteRefId, global::Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            // indices is an array of TInteger wrappers, not int[]. The SoapInclude attribute on
            // the class registers TInteger so the serializer can encode these elements. For
            // example, positions 0, 4 and 7 become three TInteger entries.
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            // The reply is unboxed to int, so a missing value throws instead of reading as zero.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of removeSelection.
        /// </summary>
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, global::Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginremoveSelection call and unboxes the count in the same way.
        /// </summary>
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// createStream returns a string handle from the server for the message with this id, not
        /// the message content.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("createStreamReturn")]
        public string createStream(SessionCxt sc, int id) {
            // Sends only the session and the id, so the handle depends on server state and is not
            // built by this client.
            object[] results = this.Invoke("createStream", new object[] {
                        sc,
                        id});
            // A string cast passes null through, so a null handle reaches the caller unchanged.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of createStream.
        /// </summary>
        public System.IAsyncResult BegincreateStream(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createStream", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BegincreateStream call.
        /// </summary>
        public string EndcreateStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// getSubject, getFlatText and getHeaders each send the same (session, id) pair but are
        /// separate operations. Getting all three for one message therefore takes three round
        /// trips.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSubjectReturn")]
        public string getSubject(SessionCxt sc, int id) {
            object[] results = this.Invoke("getSubject", new object[] {
                        sc,
                        id});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of getSubject.
        /// </summary>
        public System.IAsyncResult BegingetSubject(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSubject", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BegingetSubject call. A null reply stays null.
        /// </summary>
        public string EndgetSubject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getFlatTextReturn")]
        public string getFlatText(SessionCxt sc, int id) {
            // Same request shape as getSubject, sent under the operation name getFlatText.
            object[] results = this.Invoke("getFlatText", new object[] {
                        sc,
                        id});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of getFlatText.
        /// </summary>
        public System.IAsyncResult BegingetFlatText(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFlatText", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BegingetFlatText call.
        /// </summary>
        public string EndgetFlatText(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://bounce2.apiservice.xpro.zaltetia.com", ResponseNamespace="http://bounce2.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getHeadersReturn")]
        public string getHeaders(SessionCxt sc, int id) {
            // Same request shape as getSubject, sent under the operation name getHeaders. The
            // headers come back as one string, which this class does not split.
            object[] results = this.Invoke("getHeaders", new object[] {
                        sc,
                        id});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of getHeaders.
        /// </summary>
        public System.IAsyncResult BegingetHeaders(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHeaders", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BegingetHeaders call.
        /// </summary>
        public string EndgetHeaders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }

    /// <summary>
    /// The page of bounces returned by a select call. size is the total number of rows on the
    /// server and can exceed data.Length, so keep calling fetch with remoteRefId until size rows
    /// have been read.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://bounce2.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        /// <summary>
        /// This is the handle that fetch and removeSelection take as their remoteRefId argument.
        /// </summary>
        public string remoteRefId;
        
        /// <summary>
        /// size is used together with data.Length to decide whether more fetch calls are needed.
        /// For example, a size of 250 with 100 rows in data leaves 150 rows to fetch.
        /// </summary>
        public int size;
        
        /// <summary>
        /// Can be null or shorter than size. Treat it as the first page, not the whole set.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.Bounce.BounceData[] data;
        
        /// <summary>
        /// typedIndices is filled by the server; its relation to attrs is not enforced by this
        /// client.
        /// </summary>
        public int[] typedIndices;
    }

    /// <summary>
    /// One undeliverable message. The typed arrays carry the attribute values asked for through
    /// attrs, each kind of value in its own array.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("BounceData", "http://bounce2.apiservice.xpro.zaltetia.com")]
    public class BounceData {
        
        /// <summary>
        /// Sent and received as a plain int. This class does not check it for uniqueness.
        /// </summary>
        public int id;
        
        /// <summary>
        /// The meaning of each category value is set by the server; no mapping exists in this
        /// client.
        /// </summary>
        public int category;
        
        public int recipientId;
        
        public int listId;
        
        public int mailingId;
        
        /// <summary>
        /// The date that selectAfter, selectBefore and selectBetween filter on, kept in the wrapped
        /// TDatetime type.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Api.TDatetime receptionDate;
        
        public string sender;
        
        /// <summary>
        /// Kept as a separate field from sender. Both are plain strings that this class does not
        /// validate.
        /// </summary>
        public string matchedEmail;
        
        /// <summary>
        /// A server-defined int code. This class does not interpret it.
        /// </summary>
        public int recipientState;
        
        /// <summary>
        /// TString here is the bounce namespace's own type, not the one in the Action namespace;
        /// the two are not interchangeable.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Apiservice.TString[] stringData;
        
        /// <summary>
        /// Each typed array is deserialized independently. Any of them can be null when no
        /// requested attribute has that kind.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Api.TBoolean[] booleanData;
        
        /// <summary>
        /// Uses the same TInteger wrapper that removeSelection sends, and the class-level
        /// SoapInclude covers it.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Api.TInteger[] integerData;
        
        public global::Com.Zaltetia.Xpro.Api.TDouble[] doubleData;
        
        public global::Com.Zaltetia.Xpro.Api.TDate[] dateData;
        
        public global::Com.Zaltetia.Xpro.Api.TTime[] timeData;
        
        /// <summary>
        /// Uses the same TDatetime wrapper as receptionDate and the date filters.
        /// </summary>
        public global::Com.Zaltetia.Xpro.Api.TDatetime[] datetimeData;
    }
}
