/*
 * Acts as a client proxy for a SOAP web service on recipient data. Each operation packs its
 * arguments, in parameter order, into an object array and passes it with the operation name to the
 * inherited Invoke or BeginInvoke, then casts the first element of the returned array to the
 * declared result type. Each operation comes as three methods: a blocking call, and a Begin/End
 * pair in which the End method must receive the IAsyncResult that its Begin returned. Every
 * operation takes sid first, and all but fetchRecipientContext take remoteRefId second. The only
 * state set here is the Url built by the constructor; transport settings live in the base class.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Recipient {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. The binding attribute names
    /// the service binding and XML namespace that the SOAP messages use. SoapInclude registers
    /// AttrData with the SOAP-encoded serializer built for this proxy. ComVisible exposes the class
    /// to COM callers as well as .NET code.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RecipientServiceSoapBinding", Namespace="http://recipient.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AttrData))]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class RecipientServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is fixed when the object is built, and every operation below posts to it.
        /// The Url property is inherited and can still be reassigned before a call.
        /// </summary>
        public RecipientServiceSoap(string baseUrl) {
            // Plain concatenation with no separator added, so baseUrl must end with a path
            // separator. A base ending in "/services/" yields ".../services/RecipientService",
            // while a base ending in "/services" yields ".../servicesRecipientService".
            this.Url = baseUrl + "RecipientService";
        }


        /// <summary>
        /// RPC style: the request and response are wrapped in elements named after the operation,
        /// in the given namespace. The return attribute names the response element that holds the
        /// result, here setAttributeValueReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("setAttributeValueReturn")]
        public bool setAttributeValue(string sid, string remoteRefId, AttrUpdate attrUpd) {
            // Invoke finds this method's SOAP metadata by the name string, so the string must
            // match the C# method name exactly. The array must list the arguments in the same
            // order as the method's parameters.
            object[] results = this.Invoke("setAttributeValue", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd});
            // results[0] holds the value read from the response element. It is unboxed to bool, so
            // a response with no value there would make the cast throw instead of returning false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback runs when the response arrives or
        /// the call fails, and asyncState comes back to the caller as the AsyncState of the
        /// returned IAsyncResult.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginsetAttributeValue(string sid, string remoteRefId, AttrUpdate attrUpd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setAttributeValue", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndsetAttributeValue(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call finishes, and server faults or transport errors
            // surface here rather than in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same parameters as setAttributeValue but sent as a separate server operation,
        /// setAttributeValue1. Its result comes back in its own element, setAttributeValueReturn1.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("setAttributeValueReturn1")]
        public bool setAttributeValue1(string sid, string remoteRefId, AttrUpdate attrUpd) {
            // The operation name here must stay "setAttributeValue1" to match this method. Reusing
            // "setAttributeValue" would send the other operation instead.
            object[] results = this.Invoke("setAttributeValue1", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The async form passes the same operation name as the blocking call, so both reach the
        /// same server operation.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginsetAttributeValue1(string sid, string remoteRefId, AttrUpdate attrUpd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setAttributeValue1", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool unboxed from the first result element, as the blocking
        /// setAttributeValue1 does.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndsetAttributeValue1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Extends setAttributeValue with an indexRanges array of TInteger values, sent as a fourth
        /// argument after attrUpd.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("setAttributeValueReturn2")]
        public bool setAttributeValue2(string sid, string remoteRefId, AttrUpdate attrUpd, Com.Zaltetia.Xpro.Api.TInteger[] indexRanges) {
            // indexRanges travels as one array element of the argument list. It is serialized as
            // an array, not spread into separate arguments.
            object[] results = this.Invoke("setAttributeValue2", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd,
                        indexRanges});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same four arguments as setAttributeValue2, followed by the async callback and state.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginsetAttributeValue2(string sid, string remoteRefId, AttrUpdate attrUpd, Com.Zaltetia.Xpro.Api.TInteger[] indexRanges, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setAttributeValue2", new object[] {
                        sid,
                        remoteRefId,
                        attrUpd,
                        indexRanges}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndsetAttributeValue2(System.IAsyncResult asyncResult) {
            // The IAsyncResult must be the one returned by BeginsetAttributeValue2. Passing one
            // from another Begin call would end a different request.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends a BatchUpdData payload and returns an array of TInteger values read from the
        /// batchReturn element.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("batchReturn")]
        public Com.Zaltetia.Xpro.Api.TInteger[] batch(string sid, string remoteRefId, BatchUpdData data) {
            object[] results = this.Invoke("batch", new object[] {
                        sid,
                        remoteRefId,
                        data});
            // A reference cast, not an unboxing, so a response with no array yields null rather
            // than an exception. Callers must check for null before indexing.
            return ((Com.Zaltetia.Xpro.Api.TInteger[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginbatch(string sid, string remoteRefId, BatchUpdData data, System.AsyncCallback callback, object asyncState) {
            // The Begin variant still passes "batch" as the operation name, matching the blocking
            // method.
            return this.BeginInvoke("batch", new object[] {
                        sid,
                        remoteRefId,
                        data}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] Endbatch(System.IAsyncResult asyncResult) {
            // The results are cast to the same TInteger array type as the blocking batch call, so
            // the null case applies here too.
            object[] results = this.EndInvoke(asyncResult);
            return ((Com.Zaltetia.Xpro.Api.TInteger[])(results[0]));
        }
        
        /// <summary>
        /// Takes only the two common arguments and returns a bool from isUpToDate.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("isUpToDateReturn")]
        public bool isUpToDate(string sid, string remoteRefId) {
            // A two-element argument array: sid, then remoteRefId.
            object[] results = this.Invoke("isUpToDate", new object[] {
                        sid,
                        remoteRefId});
            // Unboxed like the other bool results, so a missing value throws instead of reading as
            // false.
            return ((bool)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginisUpToDate(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isUpToDate", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndisUpToDate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends a string filter and three ints, listContextId, orderAttrId and orderType, and
        /// returns a single RowSetData.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("findReturn")]
        public RowSetData find(string sid, string remoteRefId, int listContextId, string filter, int orderAttrId, int orderType) {
            // The int arguments are boxed into the object array. The serializer writes them using
            // the parameter types declared on find.
            object[] results = this.Invoke("find", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filter,
                        orderAttrId,
                        orderType});
            return ((RowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginfind(string sid, string remoteRefId, int listContextId, string filter, int orderAttrId, int orderType, System.AsyncCallback callback, object asyncState) {
            // The six arguments must stay in the same order as in find, because BeginInvoke uses
            // the same metadata.
            return this.BeginInvoke("find", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filter,
                        orderAttrId,
                        orderType}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RowSetData Endfind(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RowSetData)(results[0]));
        }
        
        /// <summary>
        /// Differs from find by an extra filterId, placed between listContextId and filter. Its
        /// result element is find1Return, unlike the numbered names used by the setAttributeValue
        /// variants.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("find1Return")]
        public RowSetData find1(string sid, string remoteRefId, int listContextId, int filterId, string filter, int orderAttrId, int orderType) {
            // The argument order here mirrors find1's seven parameters. Moving filterId would pair
            // each value with the wrong parameter.
            object[] results = this.Invoke("find1", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filterId,
                        filter,
                        orderAttrId,
                        orderType});
            return ((RowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult Beginfind1(string sid, string remoteRefId, int listContextId, int filterId, string filter, int orderAttrId, int orderType, System.AsyncCallback callback, object asyncState) {
            // The Begin form keeps the same seven-argument order as find1.
            return this.BeginInvoke("find1", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filterId,
                        filter,
                        orderAttrId,
                        orderType}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RowSetData Endfind1(System.IAsyncResult asyncResult) {
            // Casts the first result element to RowSetData, as the blocking find1 does.
            object[] results = this.EndInvoke(asyncResult);
            return ((RowSetData)(results[0]));
        }
        
        /// <summary>
        /// Requests a RowSetData from just the two common arguments, with no filter or ordering.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("createRowSetReturn")]
        public RowSetData createRowSet(string sid, string remoteRefId) {
            object[] results = this.Invoke("createRowSet", new object[] {
                        sid,
                        remoteRefId});
            // A reference cast, so an empty result element comes back as null.
            return ((RowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegincreateRowSet(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            // Passes only sid and remoteRefId, matching createRowSet.
            return this.BeginInvoke("createRowSet", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RowSetData EndcreateRowSet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RowSetData)(results[0]));
        }
        
        /// <summary>
        /// Passes an index and a direction as ints and returns an array of RecipientData read from
        /// fetchRecipientsReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchRecipientsReturn")]
        public RecipientData[] fetchRecipients(string sid, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetchRecipients", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction});
            // The array may be null if the response element carries no value, because this is a
            // reference cast.
            return ((RecipientData[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchRecipients(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            // Same four arguments as fetchRecipients, in the same order.
            return this.BeginInvoke("fetchRecipients", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientData[] EndfetchRecipients(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientData[])(results[0]));
        }
        
        /// <summary>
        /// Takes a beginIndex and returns an AttrData array; AttrData is the type registered with
        /// SoapInclude on the class.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchAttributesReturn")]
        public AttrData[] fetchAttributes(string sid, string remoteRefId, int beginIndex) {
            object[] results = this.Invoke("fetchAttributes", new object[] {
                        sid,
                        remoteRefId,
                        beginIndex});
            // Returns the AttrData array as deserialized, with no copying or filtering here.
            return ((AttrData[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchAttributes(string sid, string remoteRefId, int beginIndex, System.AsyncCallback callback, object asyncState) {
            // Passes beginIndex third, matching fetchAttributes.
            return this.BeginInvoke("fetchAttributes", new object[] {
                        sid,
                        remoteRefId,
                        beginIndex}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public AttrData[] EndfetchAttributes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AttrData[])(results[0]));
        }
        
        /// <summary>
        /// Sends TInteger index ranges and returns an int read from deleteRecipientsReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteRecipientsReturn")]
        public int deleteRecipients(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indexRanges) {
            object[] results = this.Invoke("deleteRecipients", new object[] {
                        sid,
                        remoteRefId,
                        indexRanges});
            // Unboxed to int, so a missing value throws rather than reading as zero.
            return ((int)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegindeleteRecipients(string sid, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indexRanges, System.AsyncCallback callback, object asyncState) {
            // Passes the same indexRanges array as the blocking call, as a single argument.
            return this.BeginInvoke("deleteRecipients", new object[] {
                        sid,
                        remoteRefId,
                        indexRanges}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int EnddeleteRecipients(System.IAsyncResult asyncResult) {
            // Returns the int unboxed from the first result element, so the same missing-value
            // rule applies.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends a RecipientUpdate and returns a RecipientDataHolder.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("updateRecipientReturn")]
        public RecipientDataHolder updateRecipient(string sid, string remoteRefId, RecipientUpdate ru) {
            object[] results = this.Invoke("updateRecipient", new object[] {
                        sid,
                        remoteRefId,
                        ru});
            // A reference cast, so a missing result gives null rather than an exception.
            return ((RecipientDataHolder)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginupdateRecipient(string sid, string remoteRefId, RecipientUpdate ru, System.AsyncCallback callback, object asyncState) {
            // The RecipientUpdate is serialized when the request is sent.
            return this.BeginInvoke("updateRecipient", new object[] {
                        sid,
                        remoteRefId,
                        ru}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientDataHolder EndupdateRecipient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientDataHolder)(results[0]));
        }
        
        /// <summary>
        /// The only operation without remoteRefId: sid alone is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://recipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://recipient.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchRecipientContextReturn")]
        public RecipientContextData fetchRecipientContext(string sid) {
            // A one-element argument array, since fetchRecipientContext declares only sid.
            object[] results = this.Invoke("fetchRecipientContext", new object[] {
                        sid});
            return ((RecipientContextData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchRecipientContext(string sid, System.AsyncCallback callback, object asyncState) {
            // Matches the blocking call by sending sid alone, followed by the async callback and
            // state.
            return this.BeginInvoke("fetchRecipientContext", new object[] {
                        sid}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientContextData EndfetchRecipientContext(System.IAsyncResult asyncResult) {
            // Ends the fetchRecipientContext request and casts its single result to
            // RecipientContextData, which may be null if the response carries no value.
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientContextData)(results[0]));
        }
    }
}
