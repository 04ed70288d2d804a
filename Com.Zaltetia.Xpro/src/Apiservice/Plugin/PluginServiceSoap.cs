/*
 * Client proxy for the plugin SOAP service, built on SoapHttpClientProtocol. Each remote operation
 * comes in a blocking form and a Begin/End pair for asynchronous calls. Every form sends its
 * arguments as an object array in declared order and casts the first result element to the
 * declared return type. The calls take a session id and a secret id. upload returns an UploadData
 * holding a remoteRefId, and commitUpload takes a remoteRefId argument.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Plugin {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The binding namespace here differs from the request and response namespaces that the methods
    /// declare in their attributes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PluginServiceSoapBinding", Namespace="http://plugin.apiservice.xpro.zaltetia.com")]
    public class PluginServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The endpoint is the base URL with "PluginService" appended directly and no separator
        /// added, so the base must already end with one.
        /// </summary>
        public PluginServiceSoap(string baseUrl) {
            this.Url = (baseUrl + "PluginService");
        }
        
        /// <summary>
        /// RPC-style call with an empty SOAPAction; the reply element named by SoapElement is read
        /// as a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInputStreamReturn")]
        public string getInputStream(string sid, string secretId, string key) {
            object[] results = this.Invoke("getInputStream", new object[] {
                        sid,
                        secretId,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking; the result has to be collected by passing the
        /// returned IAsyncResult to EndgetInputStream.
        /// </summary>
        public System.IAsyncResult BegingetInputStream(string sid, string secretId, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInputStream", new object[] {
                        sid,
                        secretId,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the asynchronous call started by BegingetInputStream completes, then casts
        /// its first result like the blocking form.
        /// </summary>
        public string EndgetInputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public string[] get(string sid, string secretId) {
            object[] results = this.Invoke("get", new object[] {
                        sid,
                        secretId});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult Beginget(string sid, string secretId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sid,
                        secretId}, callback, asyncState);
        }
        
        public string[] Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// The bool result is unboxed from the first result element, so a missing value throws
        /// instead of returning false.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(string sid, string secretId, string key) {
            object[] results = this.Invoke("remove", new object[] {
                        sid,
                        secretId,
                        key});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult Beginremove(string sid, string secretId, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        sid,
                        secretId,
                        key}, callback, asyncState);
        }
        
        public bool Endremove(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same shape as remove, but it takes no key.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeAllReturn")]
        public bool removeAll(string sid, string secretId) {
            object[] results = this.Invoke("removeAll", new object[] {
                        sid,
                        secretId});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginremoveAll(string sid, string secretId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeAll", new object[] {
                        sid,
                        secretId}, callback, asyncState);
        }
        
        public bool EndremoveAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Deserializes the reply into the nested UploadData type, using the SOAP type mapping
        /// declared on that class.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("uploadReturn")]
        public UploadData upload(string sid, string secretId, string key) {
            object[] results = this.Invoke("upload", new object[] {
                        sid,
                        secretId,
                        key});
            return ((UploadData)(results[0]));
        }
        
        public System.IAsyncResult Beginupload(string sid, string secretId, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("upload", new object[] {
                        sid,
                        secretId,
                        key}, callback, asyncState);
        }
        
        public UploadData Endupload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UploadData)(results[0]));
        }
        
        /// <summary>
        /// Its second argument is named remoteRefId and not secretId, unlike the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://resource.apiservice.xpro.zaltetia.com", ResponseNamespace=
            "http://resource.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("commitUploadReturn")]
        public bool commitUpload(string sid, string remoteRefId) {
            object[] results = this.Invoke("commitUpload", new object[] {
                        sid,
                        remoteRefId});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of commitUpload; EndcommitUpload returns its bool result.
        /// </summary>
        public System.IAsyncResult BegincommitUpload(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("commitUpload", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        public bool EndcommitUpload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// SOAP-encoded type in the plugin namespace; the serializer fills the public fields by
        /// name.
        /// </summary>
        [System.Xml.Serialization.SoapTypeAttribute("UploadData", "http://plugin.apiservice.xpro.zaltetia.com")]
        public class UploadData {
            
            /// <summary>
            /// Reference value whose name matches the argument that commitUpload takes.
            /// </summary>
            public string remoteRefId;
            
            public int maxChunkSize;
        }
    }
}
