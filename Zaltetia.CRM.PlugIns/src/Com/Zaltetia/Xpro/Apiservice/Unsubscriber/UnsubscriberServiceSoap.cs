/*
 * Client proxy for the remote unsubscriber service, built the same way as the resource proxy. Each
 * synchronous method invokes the named RPC operation with its arguments in order and casts the
 * first reply element, and each Begin/End pair does the same without blocking. selectUnsubscriber
 * takes a remote reference string plus list, filter and ordering arguments and returns RowSetData.
 * fetchRecipients, deleteRecipients, updateRecipient and both setAttributeValue variants also take
 * such a reference. setAttributeValue2 differs from setAttributeValue1 only by an extra array of
 * index ranges.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Xml;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Recipient;

namespace Com.Zaltetia.Xpro.Apiservice.Unsubscriber {
    using System.Web.Services;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UnsubscriberServiceSoapBinding", Namespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TTime))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TString))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDate))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDouble))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class UnsubscriberServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UnsubscriberServiceSoap(string baseUrl) {
            // The service name is appended directly to the base URL, so the base must already end
            // with a separator.
            this.Url = baseUrl + "UnsubscriberService";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectTestrecipientsReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RowSetData selectUnsubscriber(string sid, string remoteRefId, int listContextId, int filterId, string filter, int orderAttrId, int orderType) {
            // Seven arguments go in this fixed order. Both filterId and the filter string are
            // sent, and ordering uses orderAttrId and orderType.
            object[] results = this.Invoke("selectUnsubscriber", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filterId,
                        filter,
                        orderAttrId,
                        orderType});
            // The first reply element is cast to RowSetData; any other type throws
            // InvalidCastException.
            return ((RowSetData)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectUnsubscriber(string sid, string remoteRefId, int listContextId, int filterId, string filter, int orderAttrId, int orderType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of selectUnsubscriber; the argument order must match the
            // synchronous call exactly.
            return this.BeginInvoke("selectUnsubscriber", new object[] {
                        sid,
                        remoteRefId,
                        listContextId,
                        filterId,
                        filter,
                        orderAttrId,
                        orderType}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RowSetData EndselectUnsubscriber(System.IAsyncResult asyncResult) {
            // Waits for the call if it is still running, rethrows any fault, and casts the reply
            // to RowSetData.
            object[] results = this.EndInvoke(asyncResult);
            return ((RowSetData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchRecipientsReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientData[] fetchRecipients(string sid, string remoteRefId, int index, int direction) {
            // Pages through the row set named by remoteRefId by index and direction, and the reply
            // is cast to a RecipientData array.
            object[] results = this.Invoke("fetchRecipients", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction});
            return ((RecipientData[])(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchRecipients(string sid, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of fetchRecipients with the same four arguments.
            return this.BeginInvoke("fetchRecipients", new object[] {
                        sid,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientData[] EndfetchRecipients(System.IAsyncResult asyncResult) {
            // Casts the finished reply to a RecipientData array.
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientData[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteRecipientsReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int deleteRecipients(string sid, string remoteRefId, TInteger[] indexRanges) {
            // indexRanges are TInteger objects, which are registered by the SoapInclude list on
            // the class; the int reply is unboxed, so a null return value throws.
            object[] results = this.Invoke("deleteRecipients", new object[] {
                        sid,
                        remoteRefId,
                        indexRanges});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BegindeleteRecipients(string sid, string remoteRefId, TInteger[] indexRanges, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of deleteRecipients; the ranges array is sent as given.
            return this.BeginInvoke("deleteRecipients", new object[] {
                        sid,
                        remoteRefId,
                        indexRanges}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int EnddeleteRecipients(System.IAsyncResult asyncResult) {
            // Unboxes the finished reply to int.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateRecipientReturn")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientDataHolder updateRecipient(string sid, string remoteRefId, RecipientUpdate ru) {
            // Sends a RecipientUpdate object for the row set named by remoteRefId and returns a
            // holder type rather than RecipientData itself.
            object[] results = this.Invoke("updateRecipient", new object[] {
                        sid,
                        remoteRefId,
                        ru});
            return ((RecipientDataHolder)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginupdateRecipient(string sid, string remoteRefId, RecipientUpdate ru, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of updateRecipient with the same three arguments.
            return this.BeginInvoke("updateRecipient", new object[] {
                        sid,
                        remoteRefId,
                        ru}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public RecipientDataHolder EndupdateRecipient(System.IAsyncResult asyncResult) {
            // Casts the finished reply to RecipientDataHolder.
            object[] results = this.EndInvoke(asyncResult);
            return ((RecipientDataHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("setAttributeValueReturn1")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool setAttributeValue1(string sid, string remoteRefId, TDatetime subscriptionDate) {
            // The date travels as a TDatetime object, and the bool reply is unboxed, so a null
            // return value throws instead of reading as false.
            object[] results = this.Invoke("setAttributeValue1", new object[] {
                        sid,
                        remoteRefId,
                        subscriptionDate});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginsetAttributeValue1(string sid, string remoteRefId, TDatetime subscriptionDate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of setAttributeValue1.
            return this.BeginInvoke("setAttributeValue1", new object[] {
                        sid,
                        remoteRefId,
                        subscriptionDate}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndsetAttributeValue1(System.IAsyncResult asyncResult) {
            // Unboxes the finished reply to bool.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com", ResponseNamespace="http://unsubscriber.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("setAttributeValueReturn2")]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool setAttributeValue2(string sid, string remoteRefId, TDatetime subscriptionDate, TInteger[] indexRanges) {
            // Same shape as setAttributeValue1, with indexRanges sent as the fourth argument.
            object[] results = this.Invoke("setAttributeValue2", new object[] {
                        sid,
                        remoteRefId,
                        subscriptionDate,
                        indexRanges});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginsetAttributeValue2(string sid, string remoteRefId, TDatetime subscriptionDate, TInteger[] indexRanges, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of setAttributeValue2 with the same four arguments in order.
            return this.BeginInvoke("setAttributeValue2", new object[] {
                        sid,
                        remoteRefId,
                        subscriptionDate,
                        indexRanges}, callback, asyncState);
        }
        
        /// <remarks/>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public bool EndsetAttributeValue2(System.IAsyncResult asyncResult) {
            // Unboxes the finished reply to bool, the same way the synchronous method does.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
}
