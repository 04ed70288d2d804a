/*
 * Wraps the design template SOAP endpoint as a typed client. Each service operation has a blocking
 * method and a Begin/End pair, and all three pass the operation name and the arguments, in
 * declared order, to the base class Invoke, BeginInvoke or EndInvoke. The only state the proxy
 * sets itself is Url, built once in the constructor. The SessionCxt is passed into every call
 * rather than kept on the instance. Server-side handles come back as remoteRefId strings in
 * UploadData, ResultSetData or a plain string result, and later calls take them back unchanged.
 * The plain classes below are the SOAP-encoded result shapes, and ErrorsAndWarnings carries an
 * imported DesignCollectionInformationData in returnValue.
 */
namespace Com.Zaltetia.Xpro.Apiservice.DesignTemplate
{   
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    /// <remarks/>
    /// <summary>interface for design template operations</summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DesignTemplateServiceSoapBinding", Namespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TemplateInformationData))]
    public class DesignTemplateServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// The service name is appended directly, so baseUrl must end with a path separator.
        /// </summary>
        public DesignTemplateServiceSoap(string baseUrl)
        {
            // No trimming or check is done, so a base of ".../api/" gives
            // ".../api/DesignTemplateService", while ".../api" gives
            // ".../apiDesignTemplateService". A null baseUrl concatenates as empty and leaves Url
            // as the bare service name.
            this.Url = baseUrl + "DesignTemplateService";
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("uploadReturn")]
        public UploadData createITCUpload(SessionCxt sc) {
            // The upload is created first. Its remoteRefId is the target for the chunked writes,
            // and the same id is then passed to importITC.
            object[] results = this.Invoke("createITCUpload", new object[] {
                        sc});
            // Invoke returns the return value at index 0, followed by any out parameters, and this
            // operation has none. A SOAP fault is thrown by Invoke as a SoapException before this
            // cast is reached.
            return ((UploadData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreateITCUpload(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            // The name string must match the synchronous method's name, because the base class
            // finds the SOAP metadata (the SoapRpcMethod and return element attributes) through
            // it. Renaming createITCUpload without updating these strings breaks both the blocking
            // and the asynchronous path.
            return this.BeginInvoke("createITCUpload", new object[] {
                        sc}, callback, asyncState);
        }
        
        /// <remarks/>
        public UploadData EndcreateITCUpload(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by BegincreateITCUpload finishes and
            // rethrows any fault from it. The asyncResult must be the one that Begin returned on
            // this same proxy instance.
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectResponse")]
        public ResultSetData select(SessionCxt sc, int listContextId) {
            // The returned remoteRefId identifies a server-side result set, which fetch and
            // removeSelection then work on by index.
            object[] results = this.Invoke("select", new object[] {
                        sc,
                        listContextId});
            // Because ResultSetData is a reference type, a nil result casts to null here rather
            // than throwing, unlike the bool and int operations below.
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, System.AsyncCallback callback, object asyncState) {
            // The argument array must follow the parameter order of select, because the base class
            // pairs each element with the method's parameter list by position.
            return this.BeginInvoke("select", new object[] {
                        sc,
                        listContextId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            // Server faults from the select call are thrown here rather than from Beginselect.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("importITCResponse")]
        public ErrorsAndWarnings importITC(SessionCxt sc, string remoteRefId, int listContextId) {
            // The proxy never inspects the returned ErrorsAndWarnings. Callers must check
            // hasErrorsOrWarnings and the warning, error and fatal arrays themselves.
            object[] results = this.Invoke("importITC", new object[] {
                        sc,
                        remoteRefId,
                        listContextId});
            // The imported collection, if any, is in the result's returnValue field, and a null
            // result passes through this cast unchanged.
            return ((ErrorsAndWarnings)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginimportITC(SessionCxt sc, string remoteRefId, int listContextId, System.AsyncCallback callback, object asyncState) {
            // The callback runs on completion and should call EndimportITC with the IAsyncResult
            // it receives, to obtain the ErrorsAndWarnings or the fault.
            return this.BeginInvoke("importITC", new object[] {
                        sc,
                        remoteRefId,
                        listContextId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ErrorsAndWarnings EndimportITC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorsAndWarnings)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeResponse")]
        public bool remove(SessionCxt sc, int id) {
            // id is boxed into the argument array after sc, in the same order as the parameters of
            // remove.
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            // Unboxing to bool means a nil return value throws NullReferenceException here instead
            // of yielding false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as remove: a nil result throws NullReferenceException rather than
            // returning false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchResponse")]
        public DesignCollectionInformationData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            // direction is the paging direction around index, in the same style as the other
            // row-set fetches.
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            // The cast passes a null result through unchanged, so callers must handle null as well
            // as an empty array.
            return ((DesignCollectionInformationData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginfetch(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            // index and direction are sent exactly as given, with no bounds check against the size
            // reported by select.
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <remarks/>
        public DesignCollectionInformationData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The rows are the same DesignCollectionInformationData type as ResultSetData.data, so
            // a page from fetch has the same shape as the rows select returned.
            return ((DesignCollectionInformationData[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionResponse")]
        public int removeSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            // indices are row positions in the result set named by remoteRefId, not template ids.
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            // The int result is unboxed directly, so a nil response throws NullReferenceException
            // rather than returning 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            // The indices array is sent as-is. The proxy does no filtering, deduplication or range
            // check on the positions, and an empty array is still sent.
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // As in removeSelection, a nil result fails on unboxing rather than giving 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getResponse")]
        public DesignCollectionInformationData get(SessionCxt sc, int id) {
            // The result has the same type as each row from fetch, including its templates array
            // of TemplateInformationData.
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            // A nil result casts to null here, so callers must check for null before reading
            // fields such as templates.
            return ((DesignCollectionInformationData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public DesignCollectionInformationData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DesignCollectionInformationData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("",RequestNamespace="http://designtemplate.apiservice.xpro.zaltetia.com", ResponseNamespace="http://designtemplate.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("remoteRefId")]
        public string createPreviewImageStream(SessionCxt sc, int templateId, string styleName) {
            // This returns only a remote ref id, and the image bytes are then read through the
            // stream read calls on that ref.
            object[] results = this.Invoke("createPreviewImageStream", new object[] {
                        sc,
                        templateId,
                        styleName});
            // templateId and styleName are passed through unchecked, so an unknown template or
            // style can only be rejected by the server.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreatePreviewImageStream(SessionCxt sc, int templateId, string styleName, System.AsyncCallback callback, object asyncState) {
            // The arguments are boxed in the same order as createPreviewImageStream's parameters,
            // so templateId must stay before styleName.
            return this.BeginInvoke("createPreviewImageStream", new object[] {
                        sc,
                        templateId,
                        styleName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndcreatePreviewImageStream(System.IAsyncResult asyncResult) {
            // Faults from the preview request are thrown here, and the returned handle is the same
            // string the blocking call would give.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ErrorsAndWarnings", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    public class ErrorsAndWarnings {
        
        /// <remarks/>
        public bool hasErrorsOrWarnings;
        
        /// <remarks/>
        public int type;
        
        /// <remarks/>
        public string[] warning;
        
        /// <remarks/>
        public string[] error;
        
        /// <remarks/>
        public string[] fatal;
        
        /// <remarks/>
        public DesignCollectionInformationData returnValue;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("DesignCollectionInformationData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    public class DesignCollectionInformationData {
        
        /// <remarks/>
        public int id;
        
        /// <remarks/>
        public int listContextId;
        
        /// <remarks/>
        public Com.Zaltetia.Xpro.Apiservice.TString name;
        
        /// <remarks/>
        public Com.Zaltetia.Xpro.Apiservice.TString vendor;
        
        /// <remarks/>
        public Com.Zaltetia.Xpro.Apiservice.TString vendor_url;
        
        /// <remarks/>
        public Com.Zaltetia.Xpro.Apiservice.TString version;
        
        /// <remarks/>
        public Com.Zaltetia.Xpro.Api.TDatetime last_save_date;
        
        /// <remarks/>
        public TemplateInformationData[] templates;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("TemplateInformationData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    public class TemplateInformationData {
        
        /// <remarks/>
        public int id;
        
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public string[] text_styles;
        
        /// <remarks/>
        public string[] html_styles;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        /// <remarks/>
        public string remoteRefId;
        
        /// <remarks/>
        public int size;
        
        /// <remarks/>
        public DesignCollectionInformationData[] data;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("UploadData", "http://designtemplate.apiservice.xpro.zaltetia.com")]
    public class UploadData {
        
        /// <remarks/>
        public string remoteRefId;
        
        /// <remarks/>
        public int maxChunkSize;
    }
}
