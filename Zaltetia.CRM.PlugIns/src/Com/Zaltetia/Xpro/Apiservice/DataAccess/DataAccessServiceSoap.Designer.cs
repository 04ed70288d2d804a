namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataAccessServiceSoapBinding", Namespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(LinkDTO))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ClickDTO))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Zaltetia.Xpro.Api.TDouble))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Zaltetia.Xpro.Api.TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Zaltetia.Xpro.Api.TTime))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Zaltetia.Xpro.Api.TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Zaltetia.Xpro.Api.TDate))]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class DataAccessServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public DataAccessServiceSoap(string baseUrl) {
            this.Url = baseUrl + "DataAccessService";
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByMailingReturn")]
        public LinkRowSetData selectLinkByMailingRequest(SessionCxt sc, int mailingId) {
            object[] results = this.Invoke("selectLinkByMailingRequest", new object[] {
                        sc,
                        mailingId});
            return ((LinkRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectLinkByMailingRequest(SessionCxt sc, int mailingId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectLinkByMailingRequest", new object[] {
                        sc,
                        mailingId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectLinkByMailingRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByLinkReturn")]
        public LinkRowSetData selectLinkByLinkRequest(SessionCxt sc, int linkId) {
            object[] results = this.Invoke("selectLinkByLinkRequest", new object[] {
                        sc,
                        linkId});
            return ((LinkRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectLinkByLinkRequest(SessionCxt sc, int linkId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectLinkByLinkRequest", new object[] {
                        sc,
                        linkId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectLinkByLinkRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByRecipientReturn")]
        public LinkRowSetData selectLinkByRecipientRequest(SessionCxt sc, int recipient) {
            object[] results = this.Invoke("selectLinkByRecipientRequest", new object[] {
                        sc,
                        recipient});
            return ((LinkRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectLinkByRecipientRequest(SessionCxt sc, int recipient, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectLinkByRecipientRequest", new object[] {
                        sc,
                        recipient}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectLinkByRecipientRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByLinkNameReturn")]
        public ExtendedLinkRowSetData selectLinkByLinkNameRequest(SessionCxt sc, string linkname) {
            object[] results = this.Invoke("selectLinkByLinkNameRequest", new object[] {
                        sc,
                        linkname});
            return ((ExtendedLinkRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectLinkByLinkNameRequest(SessionCxt sc, string linkname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectLinkByLinkNameRequest", new object[] {
                        sc,
                        linkname}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ExtendedLinkRowSetData EndselectLinkByLinkNameRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExtendedLinkRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByMailingReturn")]
        public LinkRowSetData selectNewLinkByMailingRequest(SessionCxt sc, int mailingId) {
            object[] results = this.Invoke("selectNewLinkByMailingRequest", new object[] {
                        sc,
                        mailingId});
            return ((LinkRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectNewLinkByMailingRequest(SessionCxt sc, int mailingId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectNewLinkByMailingRequest", new object[] {
                        sc,
                        mailingId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectNewLinkByMailingRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByLinkReturn")]
        public LinkRowSetData selectNewLinkByLinkRequest(SessionCxt sc, int linkId) {
            object[] results = this.Invoke("selectNewLinkByLinkRequest", new object[] {
                        sc,
                        linkId});
            return ((LinkRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectNewLinkByLinkRequest(SessionCxt sc, int linkId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectNewLinkByLinkRequest", new object[] {
                        sc,
                        linkId}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectNewLinkByLinkRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectByRecipientReturn")]
        public LinkRowSetData selectNewLinkByRecipientRequest(SessionCxt sc, int recipient) {
            object[] results = this.Invoke("selectNewLinkByRecipientRequest", new object[] {
                        sc,
                        recipient});
            return ((LinkRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectNewLinkByRecipientRequest(SessionCxt sc, int recipient, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectNewLinkByRecipientRequest", new object[] {
                        sc,
                        recipient}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkRowSetData EndselectNewLinkByRecipientRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByMailingReturn")]
        public ClickRowSetData selectClickByMailingRequest(SessionCxt sc, int mailingId, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByMailingRequest", new object[] {
                        sc,
                        mailingId,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByMailingRequest(SessionCxt sc, int mailingId, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByMailingRequest", new object[] {
                        sc,
                        mailingId,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByMailingRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByLinkReturn")]
        public ClickRowSetData selectClickByLinkRequest(SessionCxt sc, int linkId, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByLinkRequest", new object[] {
                        sc,
                        linkId,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByLinkRequest(SessionCxt sc, int linkId, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByLinkRequest", new object[] {
                        sc,
                        linkId,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByLinkRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientReturn")]
        public ClickRowSetData selectClickByRecipientRequest(SessionCxt sc, int recipient, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientRequest", new object[] {
                        sc,
                        recipient,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientRequest(SessionCxt sc, int recipient, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientRequest", new object[] {
                        sc,
                        recipient,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientMailingReturn")]
        public ClickRowSetData selectClickByRecipientMailingRequest(SessionCxt sc, int recipient, int mailingId, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientMailingRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientMailingRequest(SessionCxt sc, int recipient, int mailingId, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientMailingRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientMailingRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByMailingReturn")]
        public ClickRowSetData selectClickByMailingBetweenRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByMailingBetweenRequest", new object[] {
                        sc,
                        mailingId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByMailingBetweenRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByMailingBetweenRequest", new object[] {
                        sc,
                        mailingId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByMailingBetweenRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByMailingReturn")]
        public ClickRowSetData selectClickByMailingBeforeRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByMailingBeforeRequest", new object[] {
                        sc,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByMailingBeforeRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByMailingBeforeRequest", new object[] {
                        sc,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByMailingBeforeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByMailingReturn")]
        public ClickRowSetData selectClickByMailingAfterRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByMailingAfterRequest", new object[] {
                        sc,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByMailingAfterRequest(SessionCxt sc, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByMailingAfterRequest", new object[] {
                        sc,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByMailingAfterRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByLinkReturn")]
        public ClickRowSetData selectClickByLinkBetweenRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByLinkBetweenRequest", new object[] {
                        sc,
                        linkId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByLinkBetweenRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByLinkBetweenRequest", new object[] {
                        sc,
                        linkId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByLinkBetweenRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByLinkReturn")]
        public ClickRowSetData selectClickByLinkBeforeRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByLinkBeforeRequest", new object[] {
                        sc,
                        linkId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByLinkBeforeRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByLinkBeforeRequest", new object[] {
                        sc,
                        linkId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByLinkBeforeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByLinkReturn")]
        public ClickRowSetData selectClickByLinkAfterRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByLinkAfterRequest", new object[] {
                        sc,
                        linkId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByLinkAfterRequest(SessionCxt sc, int linkId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByLinkAfterRequest", new object[] {
                        sc,
                        linkId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByLinkAfterRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientReturn")]
        public ClickRowSetData selectClickByRecipientBetweenRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientBetweenRequest", new object[] {
                        sc,
                        recipient,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientBetweenRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientBetweenRequest", new object[] {
                        sc,
                        recipient,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientBetweenRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientReturn")]
        public ClickRowSetData selectClickByRecipientBeforeRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientBeforeRequest", new object[] {
                        sc,
                        recipient,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientBeforeRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientBeforeRequest", new object[] {
                        sc,
                        recipient,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientBeforeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientReturn")]
        public ClickRowSetData selectClickByRecipientAfterRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientAfterRequest", new object[] {
                        sc,
                        recipient,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientAfterRequest(SessionCxt sc, int recipient, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientAfterRequest", new object[] {
                        sc,
                        recipient,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientAfterRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientMailingReturn")]
        public ClickRowSetData selectClickByRecipientMailingBetweenRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientMailingBetweenRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientMailingBetweenRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime startDate, Zaltetia.Xpro.Api.TDatetime endDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientMailingBetweenRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        startDate,
                        endDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientMailingBetweenRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientMailingReturn")]
        public ClickRowSetData selectClickByRecipientMailingBeforeRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientMailingBeforeRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientMailingBeforeRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientMailingBeforeRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientMailingBeforeRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("selectClickByRecipientMailingReturn")]
        public ClickRowSetData selectClickByRecipientMailingAfterRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs) {
            object[] results = this.Invoke("selectClickByRecipientMailingAfterRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs});
            return ((ClickRowSetData)(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginselectClickByRecipientMailingAfterRequest(SessionCxt sc, int recipient, int mailingId, Zaltetia.Xpro.Api.TDatetime searchDate, string recCtxRefId, int[] attrs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("selectClickByRecipientMailingAfterRequest", new object[] {
                        sc,
                        recipient,
                        mailingId,
                        searchDate,
                        recCtxRefId,
                        attrs}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickRowSetData EndselectClickByRecipientMailingAfterRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickRowSetData)(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchClickReturn")]
        public ClickDTO[] fetchClick(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetchClick", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((ClickDTO[])(results[0]));
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchClick(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetchClick", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ClickDTO[] EndfetchClick(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClickDTO[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://dataaccess.apiservice.xpro.zaltetia.com", ResponseNamespace="http://dataaccess.apiservice.xpro.zaltetia.com")]
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchLinkReturn")]
        public LinkDTO[] fetchLink(SessionCxt sc, string remoteRefId, int index, int direction) {
            object[] results = this.Invoke("fetchLink", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            return ((LinkDTO[])(results[0]));
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public System.IAsyncResult BeginfetchLink(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fetchLink", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public LinkDTO[] EndfetchLink(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LinkDTO[])(results[0]));
        }
    }
}
