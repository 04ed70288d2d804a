/*
 * Client proxy for the remote design template SOAP service, built on SoapHttpClientProtocol. Each
 * remote operation has a blocking method that calls Invoke and casts the first result element. It
 * also has a Begin/End pair for asynchronous use, in which End must receive the IAsyncResult from
 * the matching Begin. Every call takes a SessionCxt first, and results are shared by a string
 * remoteRefId: select and createITCUpload hand one out, while fetch, removeSelection and importITC
 * take one back. The classes at the end are the SOAP-encoded data types these calls send and
 * return.
 */
using System;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.DesignTemplate {
    
    /// <summary>
    /// SoapInclude registers TInteger and TemplateInformationData with the serializer so that
    /// values of those types nested inside RPC-encoded messages can be written and read; a new type
    /// that appears only nested in a message needs the same registration.
    /// </summary>
    [WebServiceBindingAttribute(Name="DesignTemplateServiceSoapBinding", Namespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
    [SoapIncludeAttribute(typeof(TInteger))]
    [SoapIncludeAttribute(typeof(TemplateInformationData))]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [ComVisibleAttribute(true)]
    public class DesignTemplateServiceSoap : SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is the base address with DesignTemplateService appended directly, so
        /// baseUrl must already end with the path separator; none is inserted here.
        /// </summary>
        public DesignTemplateServiceSoap(string baseUrl) {
            this.Url = baseUrl + "DesignTemplateService";
        }
        
        /// <summary>
        /// Uses an empty SOAP action and RPC-style request and response in the service namespace,
        /// with the return element named uploadReturn; the UploadData reply carries a remoteRefId
        /// and a maxChunkSize.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("uploadReturn")]
        [ComVisibleAttribute(true)]
        public UploadData createITCUpload(SessionCxt sc) {
            // Invoke looks up this proxy method's serialization metadata by the name passed here,
            // so the string must match the C# method name, and the argument array must follow the
            // parameter order.
            object[] results = this.Invoke("createITCUpload", new object[] {
                        sc});
            // Invoke returns the response values as an object array whose first element is the
            // return value, hence the cast of results[0]; a type mismatch surfaces as
            // InvalidCastException.
            return ((UploadData)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking; callback and asyncState are passed through to
        /// BeginInvoke unchanged.
        /// </summary>
        [ComVisibleAttribute(true)]
        public System.IAsyncResult BegincreateITCUpload(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createITCUpload", new object[] {
                        sc}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public UploadData EndcreateITCUpload(System.IAsyncResult asyncResult) {
            // EndInvoke waits for completion if needed and raises any error from the call, such as
            // a SoapException, here rather than in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadData)(results[0]));
        }
        
        
        
        /// <summary>
        /// Opens a result set for a list context; the ResultSetData carries the remoteRefId to page
        /// with, a size, and the entries delivered with this reply.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("selectResponse")]
        [ComVisibleAttribute(true)]
        public ResultSetData select(SessionCxt sc, int listContextId) {
            object[] results = this.Invoke("select", new object[] {
                        sc,
                        listContextId});
            return ((ResultSetData)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("select", new object[] {
                        sc,
                        listContextId}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        
        
        /// <summary>
        /// Imports the upload identified by remoteRefId into a list context; the outcome is
        /// reported in the returned ErrorsAndWarnings arrays, and its returnValue carries a
        /// DesignCollectionInformationData.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("importITCResponse")]
        [ComVisibleAttribute(true)]
        public ErrorsAndWarnings importITC(SessionCxt sc, string remoteRefId, int listContextId) {
            object[] results = this.Invoke("importITC", new object[] {
                        sc,
                        remoteRefId,
                        listContextId});
            return ((ErrorsAndWarnings)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult BeginimportITC(SessionCxt sc, string remoteRefId, int listContextId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importITC", new object[] {
                        sc,
                        remoteRefId,
                        listContextId}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public ErrorsAndWarnings EndimportITC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorsAndWarnings)(results[0]));
        }
        
        
        
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("removeResponse")]
        [ComVisibleAttribute(true)]
        public bool remove(SessionCxt sc, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            return ((bool)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        
        
        /// <summary>
        /// Reads entries from the result set named by remoteRefId, starting at index; direction is
        /// sent to the server unchanged, and the server decides its meaning.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("fetchResponse")]
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((DesignCollectionInformationData[])(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DesignCollectionInformationData[])(results[0]));
        }
        
        
        
        /// <summary>
        /// Takes the selection as a TInteger array. SelectionUtils.convertToArray produces such an
        /// array, either the two elements [first, last + 1] or none for an empty selection. The int
        /// result is returned as the server sends it.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("removeSelectionResponse")]
        [ComVisibleAttribute(true)]
        public int removeSelection(SessionCxt sc, string remoteRefId, TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        
        
        /// <summary>
        /// Fetches a single collection by id, without needing a remoteRefId.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("getResponse")]
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData get(SessionCxt sc, int id) {
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            return ((DesignCollectionInformationData)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DesignCollectionInformationData)(results[0]));
        }
        
        
        
        /// <summary>
        /// The reply's return element is named remoteRefId, and the string returned is that
        /// reference rather than image data.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("remoteRefId")]
        [ComVisibleAttribute(true)]
        public string createPreviewImageStream(SessionCxt sc, int templateId, string styleName) {
            object[] results = this.Invoke("createPreviewImageStream", new object[] {
                        sc,
                        templateId,
                        styleName});
            return ((string)(results[0]));
        }
        
        [ComVisibleAttribute(true)]
        public System.IAsyncResult BegincreatePreviewImageStream(SessionCxt sc, int templateId, string styleName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createPreviewImageStream", new object[] {
                        sc,
                        templateId,
                        styleName}, callback, asyncState);
        }
        
        [ComVisibleAttribute(true)]
        public string EndcreatePreviewImageStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// Result of importITC: hasErrorsOrWarnings and type summarise the outcome, the warning, error
    /// and fatal arrays hold the messages, and returnValue holds the affected collection.
    /// </summary>
    [SoapTypeAttribute("ErrorsAndWarnings", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    [ComVisibleAttribute(true)]
    public class ErrorsAndWarnings {
        [ComVisibleAttribute(true)]
        public bool hasErrorsOrWarnings;
        [ComVisibleAttribute(true)]
        public int type;
        [ComVisibleAttribute(true)]
        public string[] warning;
        [ComVisibleAttribute(true)]
        public string[] error;
        [ComVisibleAttribute(true)]
        public string[] fatal;
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData returnValue;
    }
    
    /// <summary>
    /// One design collection as the server sends it; text and date fields use the TString and
    /// TDatetime wrappers, while id and listContextId are plain ints, and templates lists the
    /// templates it contains.
    /// </summary>
    [SoapTypeAttribute("DesignCollectionInformationData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    [ComVisibleAttribute(true)]
    public class DesignCollectionInformationData {
        [ComVisibleAttribute(true)]
        public int id;
        [ComVisibleAttribute(true)]
        public int listContextId;
        [ComVisibleAttribute(true)]
        public TString name;
        [ComVisibleAttribute(true)]
        public TString vendor;
        [ComVisibleAttribute(true)]
        public TString vendor_url;
        [ComVisibleAttribute(true)]
        public TString version;
        [ComVisibleAttribute(true)]
        public TDatetime last_save_date;
        [ComVisibleAttribute(true)]
        public TemplateInformationData[] templates;
    }
    
    [SoapTypeAttribute("TemplateInformationData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    [ComVisibleAttribute(true)]
    public class TemplateInformationData {
        [ComVisibleAttribute(true)]
        public int id;
        [ComVisibleAttribute(true)]
        public string name;
        [ComVisibleAttribute(true)]
        public string[] text_styles;
        [ComVisibleAttribute(true)]
        public string[] html_styles;
    }
    
    /// <summary>
    /// A page of a server-side result set: remoteRefId names the set for later fetch and
    /// removeSelection calls, size is passed on as received, and data holds the entries delivered
    /// with this reply.
    /// </summary>
    [SoapTypeAttribute("ResultSetData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    [ComVisibleAttribute(true)]
    public class ResultSetData {
        [ComVisibleAttribute(true)]
        public string remoteRefId;
        [ComVisibleAttribute(true)]
        public int size;
        [ComVisibleAttribute(true)]
        public DesignCollectionInformationData[] data;
    }
    
    [SoapTypeAttribute("UploadData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    [ComVisibleAttribute(true)]
    public class UploadData {
        
        /// <summary>
        /// Identifies the upload in later calls such as importITC.
        /// </summary>
        [ComVisibleAttribute(true)]
        public string remoteRefId;
        
        /// <summary>
        /// Chunk size limit reported by the server together with remoteRefId.
        /// </summary>
        [ComVisibleAttribute(true)]
        public int maxChunkSize;
    }
}
