namespace Com.Zaltetia.Xpro.Apiservice.Core {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CoreServiceSoapBinding", Namespace="http://core.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDatetime))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDate))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TTime))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDouble))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TString))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SubscriptionEntryDTO))]
    [ComVisible(true)]
    public class CoreServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public CoreServiceSoap(string baseUrl) {
            this.Url = (baseUrl + "CoreService");
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectSubscriptionLogEntriesReturn")]
        [ComVisible(true)]
        public SubscriptionEntryRowSetData selectSubscriptionLogEntries(SessionCxt sc, int listId, TDatetime startDate, TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectSubscriptionLogEntries", new object[] {
                        sc,
                        listId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((SubscriptionEntryRowSetData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginselectSubscriptionLogEntries(SessionCxt sc, int listId, TDatetime startDate, TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectSubscriptionLogEntries", new object[] {
                        sc,
                        listId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public SubscriptionEntryRowSetData EndselectSubscriptionLogEntries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubscriptionEntryRowSetData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchSubscriptionLogReturn")]
        [ComVisible(true)]
        public SubscriptionEntryDTO[] fetchSubscriptionLog(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetchSubscriptionLog", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((SubscriptionEntryDTO[])(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginfetchSubscriptionLog(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetchSubscriptionLog", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public SubscriptionEntryDTO[] EndfetchSubscriptionLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubscriptionEntryDTO[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("initSecureLoginReturn")]
        [ComVisible(true)]
        public string[] newInitSecureLogin(string username, string apiVersion) {
            object[] results = this.Invoke("newInitSecureLogin", new object[] {
                        username,
                        apiVersion});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginnewInitSecureLogin(string username, string apiVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("newInitSecureLogin", new object[] {
                        username,
                        apiVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public string[] EndnewInitSecureLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("secureLoginReturn")]
        [ComVisible(true)]
        public LoginData newSecureLogin(string loginId, string username, string password) {
            object[] results = this.Invoke("newSecureLogin", new object[] {
                        loginId,
                        username,
                        password});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginnewSecureLogin(string loginId, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("newSecureLogin", new object[] {
                        loginId,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData EndnewSecureLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("secureLoginReturn")]
        [ComVisible(true)]
        public LoginData newPluginSecureLogin(string pluginSecretId, string loginId, string username, string password) {
            object[] results = this.Invoke("newPluginSecureLogin", new object[] {
                        pluginSecretId,
                        loginId,
                        username,
                        password});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginnewPluginSecureLogin(string pluginSecretId, string loginId, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("newPluginSecureLogin", new object[] {
                        pluginSecretId,
                        loginId,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData EndnewPluginSecureLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("initSecureLoginReturn")]
        [ComVisible(true)]
        public string[] initSecureLogin(string algorithm, string[] @params, string apiVersion) {
            object[] results = this.Invoke("initSecureLogin", new object[] {
                        algorithm,
                        @params,
                        apiVersion});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegininitSecureLogin(string algorithm, string[] @params, string apiVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("initSecureLogin", new object[] {
                        algorithm,
                        @params,
                        apiVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public string[] EndinitSecureLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("secureLoginReturn")]
        [ComVisible(true)]
        public LoginData secureLogin(string loginId, string username, string password) {
            object[] results = this.Invoke("secureLogin", new object[] {
                        loginId,
                        username,
                        password});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginsecureLogin(string loginId, string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("secureLogin", new object[] {
                        loginId,
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData EndsecureLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSubUnsubscriptionReturn")]
        [ComVisible(true)]
        public IntHolder processSubUnsubscription(string sid, bool subscribe, string sourceId, string remoteAddr, int listContextId, string email, TMap attrs) {
            object[] results = this.Invoke("processSubUnsubscription", new object[] {
                        sid,
                        subscribe,
                        sourceId,
                        remoteAddr,
                        listContextId,
                        email,
                        attrs});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginprocessSubUnsubscription(string sid, bool subscribe, string sourceId, string remoteAddr, int listContextId, string email, TMap attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("processSubUnsubscription", new object[] {
                        sid,
                        subscribe,
                        sourceId,
                        remoteAddr,
                        listContextId,
                        email,
                        attrs}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndprocessSubUnsubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSubUnsubscriptionReturn2")]
        [ComVisible(true)]
        public IntHolder processSubUnsubscription2(string sid, bool subscribe, string sourceId, string remoteAddr, int listContextId, string email, TMap attrs, int mailingId) {
            object[] results = this.Invoke("processSubUnsubscription2", new object[] {
                        sid,
                        subscribe,
                        sourceId,
                        remoteAddr,
                        listContextId,
                        email,
                        attrs,
                        mailingId});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginprocessSubUnsubscription2(string sid, bool subscribe, string sourceId, string remoteAddr, int listContextId, string email, TMap attrs, int mailingId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("processSubUnsubscription2", new object[] {
                        sid,
                        subscribe,
                        sourceId,
                        remoteAddr,
                        listContextId,
                        email,
                        attrs,
                        mailingId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndprocessSubUnsubscription2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("processSubscriptionReturn")]
        [ComVisible(true)]
        public IntHolder processSubscription(string sid, int listContextId, string email) {
            object[] results = this.Invoke("processSubscription", new object[] {
                        sid,
                        listContextId,
                        email});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginprocessSubscription(string sid, int listContextId, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("processSubscription", new object[] {
                        sid,
                        listContextId,
                        email}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndprocessSubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("processUnsubscriptionReturn")]
        [ComVisible(true)]
        public IntHolder processUnsubscription(string sid, int listContextId, string email) {
            object[] results = this.Invoke("processUnsubscription", new object[] {
                        sid,
                        listContextId,
                        email});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginprocessUnsubscription(string sid, int listContextId, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("processUnsubscription", new object[] {
                        sid,
                        listContextId,
                        email}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndprocessUnsubscription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getUserRightsReturn")]
        [ComVisible(true)]
        public TString[] getUserRights(string sid) {
            object[] results = this.Invoke("getUserRights", new object[] {
                        sid});
            return ((TString[])(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegingetUserRights(string sid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getUserRights", new object[] {
                        sid}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public TString[] EndgetUserRights(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TString[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("setFeatureEnabledReturn")]
        [ComVisible(true)]
        public BoolHolder setFeatureEnabled(string sid, int listContextId, int featureId, bool enabled) {
            object[] results = this.Invoke("setFeatureEnabled", new object[] {
                        sid,
                        listContextId,
                        featureId,
                        enabled});
            return ((BoolHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginsetFeatureEnabled(string sid, int listContextId, int featureId, bool enabled, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setFeatureEnabled", new object[] {
                        sid,
                        listContextId,
                        featureId,
                        enabled}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public BoolHolder EndsetFeatureEnabled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BoolHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("createAttributeReturn")]
        [ComVisible(true)]
        public IntHolder createAttribute(string sid, string attrName, int dataType, int maxStringLenth) {
            object[] results = this.Invoke("createAttribute", new object[] {
                        sid,
                        attrName,
                        dataType,
                        maxStringLenth});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegincreateAttribute(string sid, string attrName, int dataType, int maxStringLenth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createAttribute", new object[] {
                        sid,
                        attrName,
                        dataType,
                        maxStringLenth}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndcreateAttribute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("renameAttributeReturn")]
        [ComVisible(true)]
        public BoolHolder renameAttribute(string sid, int attrId, string attrName) {
            object[] results = this.Invoke("renameAttribute", new object[] {
                        sid,
                        attrId,
                        attrName});
            return ((BoolHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginrenameAttribute(string sid, int attrId, string attrName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("renameAttribute", new object[] {
                        sid,
                        attrId,
                        attrName}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public BoolHolder EndrenameAttribute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BoolHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeAttributeReturn")]
        [ComVisible(true)]
        public bool removeAttribute(string sid, int attrId) {
            object[] results = this.Invoke("removeAttribute", new object[] {
                        sid,
                        attrId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginremoveAttribute(string sid, int attrId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeAttribute", new object[] {
                        sid,
                        attrId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public bool EndremoveAttribute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("loginReturn")]
        [ComVisible(true)]
        public LoginData login(string username, string password, string apiVersion) {
            object[] results = this.Invoke("login", new object[] {
                        username,
                        password,
                        apiVersion});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult Beginlogin(string username, string password, string apiVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("login", new object[] {
                        username,
                        password,
                        apiVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData Endlogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("loginReturn")]
        [ComVisible(true)]
        public LoginData pluginLogin(string pluginSecretId, string username, string password, string apiVersion) {
            object[] results = this.Invoke("pluginLogin", new object[] {
                        pluginSecretId,
                        username,
                        password,
                        apiVersion});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginpluginLogin(string pluginSecretId, string username, string password, string apiVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("pluginLogin", new object[] {
                        pluginSecretId,
                        username,
                        password,
                        apiVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData EndpluginLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("loginWithTokenReturn")]
        [ComVisible(true)]
        public LoginData loginWithToken(string loginToken, string apiVersion) {
            object[] results = this.Invoke("loginWithToken", new object[] {
                        loginToken,
                        apiVersion});
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginloginWithToken(string loginToken, string apiVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("loginWithToken", new object[] {
                        loginToken,
                        apiVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public LoginData EndloginWithToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginData)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [ComVisible(true)]
        public void releaseRef(string sid, string[] releasedRefIds) {
            this.Invoke("releaseRef", new object[] {
                        sid,
                        releasedRefIds});
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginreleaseRef(string sid, string[] releasedRefIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("releaseRef", new object[] {
                        sid,
                        releasedRefIds}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public void EndreleaseRef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [ComVisible(true)]
        public void logout(string sid) {
            this.Invoke("logout", new object[] {
                        sid});
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult Beginlogout(string sid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("logout", new object[] {
                        sid}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public void Endlogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("ex")]
        [ComVisible(true)]
        public VoidHolder writeOutputStream(string sid, string remoteRefId, [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")] byte[] b) {
            object[] results = this.Invoke("writeOutputStream", new object[] {
                        sid,
                        remoteRefId,
                        b});
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginwriteOutputStream(string sid, string remoteRefId, byte[] b, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("writeOutputStream", new object[] {
                        sid,
                        remoteRefId,
                        b}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public VoidHolder EndwriteOutputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("ex")]
        [ComVisible(true)]
        public VoidHolder closeOutputStream(string sid, string remoteRefId) {
            object[] results = this.Invoke("closeOutputStream", new object[] {
                        sid,
                        remoteRefId});
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegincloseOutputStream(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("closeOutputStream", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public VoidHolder EndcloseOutputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("readInputStreamReturn")]
        [ComVisible(true)]
        public ByteReadResult readInputStream(string sid, string remoteRefId) {
            object[] results = this.Invoke("readInputStream", new object[] {
                        sid,
                        remoteRefId});
            return ((ByteReadResult)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginreadInputStream(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("readInputStream", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public ByteReadResult EndreadInputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ByteReadResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("ex")]
        [ComVisible(true)]
        public VoidHolder closeInputStream(string sid, string remoteRefId) {
            object[] results = this.Invoke("closeInputStream", new object[] {
                        sid,
                        remoteRefId});
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegincloseInputStream(string sid, string remoteRefId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("closeInputStream", new object[] {
                        sid,
                        remoteRefId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public VoidHolder EndcloseInputStream(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("tellAFriendReturn")]
        [ComVisible(true)]
        public IntHolder tellAFriend(string sid, int listContextId, int mailingId, int recipientId, bool takeProfile, string email, string textIntro, string htmlIntro) {
            object[] results = this.Invoke("tellAFriend", new object[] {
                        sid,
                        listContextId,
                        mailingId,
                        recipientId,
                        takeProfile,
                        email,
                        textIntro,
                        htmlIntro});
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegintellAFriend(string sid, int listContextId, int mailingId, int recipientId, bool takeProfile, string email, string textIntro, string htmlIntro, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("tellAFriend", new object[] {
                        sid,
                        listContextId,
                        mailingId,
                        recipientId,
                        takeProfile,
                        email,
                        textIntro,
                        htmlIntro}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public IntHolder EndtellAFriend(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IntHolder)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("serverTime")]
        [ComVisible(true)]
        public ServerTimeDTO getServerTime(string sid) {
            object[] results = this.Invoke("getServerTime", new object[] {
                        sid});
            return ((ServerTimeDTO)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegingetServerTime(string sid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getServerTime", new object[] {
                        sid}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public ServerTimeDTO EndgetServerTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerTimeDTO)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("whoami")]
        [ComVisible(true)]
        public UserDTO whoAmI(string sid) {
            object[] results = this.Invoke("whoAmI", new object[] {
                        sid});
            return ((UserDTO)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginwhoAmI(string sid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("whoAmI", new object[] {
                        sid}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public UserDTO EndwhoAmI(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserDTO)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("isPluginInstalledReturn")]
        [ComVisible(true)]
        public bool isPluginInstalled(string pluginSecretId) {
            object[] results = this.Invoke("isPluginInstalled", new object[] {
                        pluginSecretId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginisPluginInstalled(string pluginSecretId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isPluginInstalled", new object[] {
                        pluginSecretId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public bool EndisPluginInstalled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("isPluginActiveReturn")]
        [ComVisible(true)]
        public bool isPluginActive(string pluginSecretId, int listContextId) {
            object[] results = this.Invoke("isPluginActive", new object[] {
                        pluginSecretId,
                        listContextId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BeginisPluginActive(string pluginSecretId, int listContextId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isPluginActive", new object[] {
                        pluginSecretId,
                        listContextId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public bool EndisPluginActive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://core.apiservice.xpro.zaltetia.com", ResponseNamespace="http://core.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getListContextIdsWherePluginActiveReturn")]
        [ComVisible(true)]
        public int[] getListContextIdsWherePluginActive(string pluginSecretId) {
            object[] results = this.Invoke("getListContextIdsWherePluginActive", new object[] {
                        pluginSecretId});
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public System.IAsyncResult BegingetListContextIdsWherePluginActive(string pluginSecretId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getListContextIdsWherePluginActive", new object[] {
                        pluginSecretId}, callback, asyncState);
        }
        
        /// <remarks/>
        [ComVisible(true)]
        public int[] EndgetListContextIdsWherePluginActive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
    }
}
