namespace Com.Zaltetia.Xpro.Apiservice.Filter {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FilterServiceSoapBinding", Namespace="http://filter.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TInteger))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FilterServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public FilterServiceSoap(string baseUrl) {
            this.Url = baseUrl + "FilterService";
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public FilterData get(SessionCxt sc, int id) {
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            return ((FilterData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public FilterData Endget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FilterData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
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
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("readData")]
        public FilterDataHolder update(SessionCxt sc, FilterData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags) {
            object[] results = this.Invoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags});
            return ((FilterDataHolder)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginupdate(SessionCxt sc, FilterData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public FilterDataHolder Endupdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FilterDataHolder)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public FilterData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((FilterData[])(results[0]));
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
        public FilterData[] Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FilterData[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
        public ResultSetData select(SessionCxt sc, int listContextId, int orderAttribute, int orderType) {
            object[] results = this.Invoke("select", new object[] {
                        sc,
                        listContextId,
                        orderAttribute,
                        orderType});
            return ((ResultSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult Beginselect(SessionCxt sc, int listContextId, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("select", new object[] {
                        sc,
                        listContextId,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://filter.apiservice.xpro.zaltetia.com", ResponseNamespace="http://filter.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisible(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("removeSelectionReturn")]
        public int removeSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            object[] results = this.Invoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            return ((int)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.IAsyncResult BeginremoveSelection(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeSelection", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int EndremoveSelection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://filter.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ResultSetData {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string remoteRefId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int size;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public FilterData[] data;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("FilterData", "http://filter.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FilterData {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int id;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int listContextId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString name;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString stmt;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime creation;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://filter.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ExceptionDesc {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int type;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int source;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string msg;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("FilterDataHolder", "http://filter.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FilterDataHolder {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public FilterData value;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
}
