/*
 * Exposes a remote SOAP mailing service as a typed client built on SoapHttpClientProtocol. Each
 * operation has a blocking method and a Begin/End pair; all three pack or unpack an object array
 * through the inherited Invoke, BeginInvoke or EndInvoke. The framework serializes that array in
 * RPC style under the binding's namespace, posts it to the Url set in the constructor, and returns
 * the reply as an object array whose first element is cast to the operation's result type. Url is
 * the only state this class sets, so every call on one instance goes to the same endpoint. A
 * session context is the first argument of every operation, and the SoapInclude attributes
 * register TBoolean, HeaderData and AttachmentData with the serializer.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Mailing5ServiceSoapBinding", Namespace="http://mailing5.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Com.Zaltetia.Xpro.Api.TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(HeaderData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AttachmentData))]
    public class Mailing5ServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Mailing5ServiceSoap(string baseUrl) {
            // Url is built by plain concatenation with no separator, so baseUrl must end with a
            // slash. A base ending in "/services/" gives ".../services/Mailing5Service", but one
            // ending in "/services" gives ".../servicesMailing5Service". A null baseUrl
            // concatenates as an empty string, which leaves just "Mailing5Service". Every later
            // Invoke and BeginInvoke posts to this address.
            this.Url = baseUrl + "Mailing5Service";
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("parseMailReturn")]
        public ParseResult parseMail(SessionCxt sc, int mailingId, int buildMode) {
            // Invoke looks up the attributed method by the name "parseMail", so this string must
            // stay equal to the method's name. The array elements are matched to that method's
            // parameters by position, so their order must follow the signature. The call blocks
            // until the reply arrives. A SOAP fault surfaces as a SoapException and an HTTP
            // failure as a WebException, both thrown before results is assigned.
            object[] results = this.Invoke("parseMail", new object[] {
                        sc,
                        mailingId,
                        buildMode});
            // results[0] holds the value read from the parseMailReturn element. The cast passes a
            // null through unchanged and throws InvalidCastException for any other type.
            return ((ParseResult)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginparseMail(SessionCxt sc, int mailingId, int buildMode, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke returns at once with an IAsyncResult. The callback, if not null, runs
            // once the reply has arrived, and asyncState travels on that result as AsyncState.
            // Because the metadata of the method named "parseMail" is used, the request matches
            // the synchronous call's.
            return this.BeginInvoke("parseMail", new object[] {
                        sc,
                        mailingId,
                        buildMode}, callback, asyncState);
        }


        /// <remarks/>
        public ParseResult EndparseMail(System.IAsyncResult asyncResult) {
            // asyncResult must be the value returned by BeginparseMail on this proxy. EndInvoke
            // blocks if the call is still running and rethrows any fault or transport error raised
            // while it ran.
            object[] results = this.EndInvoke(asyncResult);
            // This is the same cast as the blocking path, so both paths turn a given reply into
            // the same ParseResult or null.
            return ((ParseResult)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("buildMailReturn")]
        public BuildResult buildMail(SessionCxt sc, string remoteRefId, int recipientId, int mailType) {
            // The four arguments go in signature order. remoteRefId is a string, and nothing here
            // checks it for null or empty before sending.
            object[] results = this.Invoke("buildMail", new object[] {
                        sc,
                        remoteRefId,
                        recipientId,
                        mailType});
            // The result is read from the buildMailReturn element and cast to BuildResult; a null
            // reply value passes through as null.
            return ((BuildResult)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginbuildMail(SessionCxt sc, string remoteRefId, int recipientId, int mailType, System.AsyncCallback callback, object asyncState) {
            // The argument order must match buildMail's parameter list, since BeginInvoke maps
            // elements to that method's parameters by position.
            return this.BeginInvoke("buildMail", new object[] {
                        sc,
                        remoteRefId,
                        recipientId,
                        mailType}, callback, asyncState);
        }


        /// <remarks/>
        public BuildResult EndbuildMail(System.IAsyncResult asyncResult) {
            // This blocks until the matching BeginbuildMail call completes and rethrows its
            // failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((BuildResult)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("buildMailReturn")]
        public BuildResult buildMailForTestRecipient(SessionCxt sc, string remoteRefId, int recipientId, int mailType) {
            // The argument list and reply element name are the same as buildMail's. Only the
            // operation name "buildMailForTestRecipient" differs, and in RPC style that name
            // becomes the request's wrapper element, so it alone decides which server operation
            // runs.
            object[] results = this.Invoke("buildMailForTestRecipient", new object[] {
                        sc,
                        remoteRefId,
                        recipientId,
                        mailType});
            // Because the reply element is buildMailReturn, as for buildMail, both operations read
            // their result in the same way.
            return ((BuildResult)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginbuildMailForTestRecipient(SessionCxt sc, string remoteRefId, int recipientId, int mailType, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke uses the metadata registered under "buildMailForTestRecipient", not
            // buildMail's, even though the parameters are the same.
            return this.BeginInvoke("buildMailForTestRecipient", new object[] {
                        sc,
                        remoteRefId,
                        recipientId,
                        mailType}, callback, asyncState);
        }


        /// <remarks/>
        public BuildResult EndbuildMailForTestRecipient(System.IAsyncResult asyncResult) {
            // Pass only the IAsyncResult from BeginbuildMailForTestRecipient here.
            object[] results = this.EndInvoke(asyncResult);
            return ((BuildResult)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("testRecipientExists")]
        public bool existsTestRecipient(SessionCxt sc, int recipientId) {
            // Only the session and one int are sent. The reply value is read from the element
            // named testRecipientExists, which has no "Return" suffix, unlike most operations
            // here.
            object[] results = this.Invoke("existsTestRecipient", new object[] {
                        sc,
                        recipientId});
            // Unboxing to bool throws NullReferenceException if the reply yields null and
            // InvalidCastException for any non-bool value. A returned false therefore always comes
            // from a bool the reply held.
            return ((bool)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginexistsTestRecipient(SessionCxt sc, int recipientId, System.AsyncCallback callback, object asyncState) {
            // The two-element array must keep sc first and recipientId second.
            return this.BeginInvoke("existsTestRecipient", new object[] {
                        sc,
                        recipientId}, callback, asyncState);
        }


        /// <remarks/>
        public bool EndexistsTestRecipient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This is the same unboxing as the blocking path, with the same exceptions on a null
            // or non-bool value.
            return ((bool)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInputStreamReturn")]
        public string getInputStream(SessionCxt sc, string remoteRefId, string streamId) {
            // Both remoteRefId and streamId are strings placed next to each other. Swapping them
            // compiles and sends without complaint here, because only their position in the array
            // carries their meaning.
            object[] results = this.Invoke("getInputStream", new object[] {
                        sc,
                        remoteRefId,
                        streamId});
            // The result is whatever string the reply carries, or null, cast from results[0].
            return ((string)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BegingetInputStream(SessionCxt sc, string remoteRefId, string streamId, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke captures the argument array now. Later changes to the caller's variables
            // do not affect the request.
            return this.BeginInvoke("getInputStream", new object[] {
                        sc,
                        remoteRefId,
                        streamId}, callback, asyncState);
        }


        /// <remarks/>
        public string EndgetInputStream(System.IAsyncResult asyncResult) {
            // This blocks until the reply for BegingetInputStream has arrived.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("sendMailingReturn")]
        public MailingDataHolder sendMailing(SessionCxt sc, int id, bool test, Com.Zaltetia.Xpro.Api.TInteger recipientId, TString testAddress) {
            // test is a plain bool, while recipientId and testAddress use the TInteger and TString
            // types. This method does not relate test to the other two. Each wrapper object is
            // serialized as given, in its own position.
            object[] results = this.Invoke("sendMailing", new object[] {
                        sc,
                        id,
                        test,
                        recipientId,
                        testAddress});
            // The reply is a MailingDataHolder cast from results[0]. Most state-changing
            // operations below return this same type.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginsendMailing(SessionCxt sc, int id, bool test, Com.Zaltetia.Xpro.Api.TInteger recipientId, TString testAddress, System.AsyncCallback callback, object asyncState) {
            // The five arguments keep the same order as sendMailing's, which is what BeginInvoke
            // maps them by.
            return this.BeginInvoke("sendMailing", new object[] {
                        sc,
                        id,
                        test,
                        recipientId,
                        testAddress}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndsendMailing(System.IAsyncResult asyncResult) {
            // As with the other End methods, a call still in flight makes this wait, and a failure
            // is rethrown here rather than in BeginsendMailing.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("sendTestMailingTestprofileReturn")]
        public MailingDataHolder sendTestMailingTestprofile(SessionCxt sc, int id, int testprofileId, string testAddress) {
            // Here testAddress is a plain string, not the TString used by sendMailing. The two
            // operations are not interchangeable at the call site.
            object[] results = this.Invoke("sendTestMailingTestprofile", new object[] {
                        sc,
                        id,
                        testprofileId,
                        testAddress});
            // This casts the sendTestMailingTestprofileReturn value to MailingDataHolder; null
            // passes through.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginsendTestMailingTestprofile(SessionCxt sc, int id, int testprofileId, string testAddress, System.AsyncCallback callback, object asyncState) {
            // id and testprofileId are both ints and adjacent, so only their order here
            // distinguishes them.
            return this.BeginInvoke("sendTestMailingTestprofile", new object[] {
                        sc,
                        id,
                        testprofileId,
                        testAddress}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndsendTestMailingTestprofile(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginsendTestMailingTestprofile.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("sendTempMailReturn")]
        public bool sendTempMail(SessionCxt sc, MailingData mail, int recipientId) {
            // The whole MailingData object is serialized into the request, along with the session
            // and the recipient id.
            object[] results = this.Invoke("sendTempMail", new object[] {
                        sc,
                        mail,
                        recipientId});
            // This unboxes the sendTempMailReturn value; a null reply raises
            // NullReferenceException rather than returning false.
            return ((bool)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginsendTempMail(SessionCxt sc, MailingData mail, int recipientId, System.AsyncCallback callback, object asyncState) {
            // The MailingData reference is captured in the array when the call starts. It is
            // serialized when the request is written, so avoid changing it until the call ends.
            return this.BeginInvoke("sendTempMail", new object[] {
                        sc,
                        mail,
                        recipientId}, callback, asyncState);
        }


        /// <remarks/>
        public bool EndsendTempMail(System.IAsyncResult asyncResult) {
            // This waits for and unboxes the reply started by BeginsendTempMail.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("stopMailingReturn")]
        public MailingDataHolder stopMailing(SessionCxt sc, int id) {
            // Only the session and mailing id are sent; the reply comes back as a
            // MailingDataHolder.
            object[] results = this.Invoke("stopMailing", new object[] {
                        sc,
                        id});
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginstopMailing(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // The async form of stopMailing uses the same two-element argument array.
            return this.BeginInvoke("stopMailing", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndstopMailing(System.IAsyncResult asyncResult) {
            // A SOAP fault from the server is rethrown from here as a SoapException.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("changeStateReturn")]
        public MailingDataHolder changeState(SessionCxt sc, int id, int state) {
            // state is sent as a bare int, and nothing here checks its range.
            object[] results = this.Invoke("changeState", new object[] {
                        sc,
                        id,
                        state});
            // This casts the changeStateReturn value to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginchangeState(SessionCxt sc, int id, int state, System.AsyncCallback callback, object asyncState) {
            // id precedes state in the array, matching changeState's parameter order.
            return this.BeginInvoke("changeState", new object[] {
                        sc,
                        id,
                        state}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndchangeState(System.IAsyncResult asyncResult) {
            // This completes a BeginchangeState call and returns its MailingDataHolder or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("scheduleMailingReturn")]
        public MailingDataHolder scheduleMailing(SessionCxt sc, int id, ScheduleDateHolder scheduleDateHolder) {
            // The ScheduleDateHolder is serialized whole as the third argument.
            object[] results = this.Invoke("scheduleMailing", new object[] {
                        sc,
                        id,
                        scheduleDateHolder});
            // The reply is read from scheduleMailingReturn and cast to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginscheduleMailing(SessionCxt sc, int id, ScheduleDateHolder scheduleDateHolder, System.AsyncCallback callback, object asyncState) {
            // The same argument order as scheduleMailing is required for the positional mapping.
            return this.BeginInvoke("scheduleMailing", new object[] {
                        sc,
                        id,
                        scheduleDateHolder}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndscheduleMailing(System.IAsyncResult asyncResult) {
            // This blocks until the scheduling reply arrives.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("unscheduleMailingReturn")]
        public MailingDataHolder unscheduleMailing(SessionCxt sc, int id) {
            // This takes the same two arguments as stopMailing but names a different operation,
            // "unscheduleMailing", which decides what the server does.
            object[] results = this.Invoke("unscheduleMailing", new object[] {
                        sc,
                        id});
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginunscheduleMailing(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // Starts unscheduleMailing without blocking the caller's thread.
            return this.BeginInvoke("unscheduleMailing", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndunscheduleMailing(System.IAsyncResult asyncResult) {
            // Pass only the IAsyncResult from BeginunscheduleMailing.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("requestApprovalReturn")]
        public MailingDataHolder requestApproval(SessionCxt sc, int id, int approvalType, Com.Zaltetia.Xpro.Api.TDatetime escalationDate, Com.Zaltetia.Xpro.Api.TDatetime deadlineDate, Com.Zaltetia.Xpro.Api.TInteger[] approverIds, Com.Zaltetia.Xpro.Api.TInteger[] recipientIds, bool isTestRecipient, string approverLocale) {
            // Nine arguments go in signature order. escalationDate and deadlineDate share a type,
            // and so do approverIds and recipientIds. Swapping either pair compiles and sends
            // without error, because position in this array is all that separates them.
            object[] results = this.Invoke("requestApproval", new object[] {
                        sc,
                        id,
                        approvalType,
                        escalationDate,
                        deadlineDate,
                        approverIds,
                        recipientIds,
                        isTestRecipient,
                        approverLocale});
            // This casts the requestApprovalReturn value to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginrequestApproval(SessionCxt sc, int id, int approvalType, Com.Zaltetia.Xpro.Api.TDatetime escalationDate, Com.Zaltetia.Xpro.Api.TDatetime deadlineDate, Com.Zaltetia.Xpro.Api.TInteger[] approverIds, Com.Zaltetia.Xpro.Api.TInteger[] recipientIds, bool isTestRecipient, string approverLocale, System.AsyncCallback callback, object asyncState) {
            // The array must list all nine arguments in the same order as requestApproval's
            // parameters, or values will land in the wrong elements.
            return this.BeginInvoke("requestApproval", new object[] {
                        sc,
                        id,
                        approvalType,
                        escalationDate,
                        deadlineDate,
                        approverIds,
                        recipientIds,
                        isTestRecipient,
                        approverLocale}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndrequestApproval(System.IAsyncResult asyncResult) {
            // A failure from the approval request surfaces here, not at BeginrequestApproval.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("requestRevokeApprovalReturn")]
        public MailingDataHolder requestRevokeApproval(SessionCxt sc, int id, TString comment) {
            // comment is a TString, so it travels as that type's serialized form rather than as a
            // plain string.
            object[] results = this.Invoke("requestRevokeApproval", new object[] {
                        sc,
                        id,
                        comment});
            // The reply value comes from requestRevokeApprovalReturn.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginrequestRevokeApproval(SessionCxt sc, int id, TString comment, System.AsyncCallback callback, object asyncState) {
            // The array keeps sc, id and comment in that order.
            return this.BeginInvoke("requestRevokeApproval", new object[] {
                        sc,
                        id,
                        comment}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndrequestRevokeApproval(System.IAsyncResult asyncResult) {
            // This completes the revoke request and returns its MailingDataHolder or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("approveReturn")]
        public MailingDataHolder approveRequest(SessionCxt sc, int id, int approver, int approveType, TString comment) {
            // The operation name sent is "approveRequest", but the reply is read from the element
            // approveReturn, as the return attribute names it.
            object[] results = this.Invoke("approveRequest", new object[] {
                        sc,
                        id,
                        approver,
                        approveType,
                        comment});
            // The cast yields the MailingDataHolder parsed from approveReturn.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginapproveRequest(SessionCxt sc, int id, int approver, int approveType, TString comment, System.AsyncCallback callback, object asyncState) {
            // approver and approveType are adjacent ints, so only their position here keeps them
            // apart.
            return this.BeginInvoke("approveRequest", new object[] {
                        sc,
                        id,
                        approver,
                        approveType,
                        comment}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndapproveRequest(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginapproveRequest.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("lockReturn")]
        public MailingDataHolder @lock(SessionCxt sc, int id, [System.Xml.Serialization.SoapElementAttribute("lock")] bool lock1, bool force) {
            // The @ prefix escapes the C# keyword, so the operation name stays "lock". The
            // parameter lock1 is sent under the element name "lock" through its SoapElement
            // attribute, so its C# name never appears on the wire.
            object[] results = this.Invoke("lock", new object[] {
                        sc,
                        id,
                        lock1,
                        force});
            // The reply value comes from lockReturn and is cast to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult Beginlock(SessionCxt sc, int id, bool lock1, bool force, System.AsyncCallback callback, object asyncState) {
            // lock1 carries no attribute here. BeginInvoke still uses the metadata of the method
            // named "lock", so the element is still written as "lock".
            return this.BeginInvoke("lock", new object[] {
                        sc,
                        id,
                        lock1,
                        force}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder Endlock(System.IAsyncResult asyncResult) {
            // This completes a Beginlock call and returns its MailingDataHolder or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReturn")]
        public MailingData get(SessionCxt sc, int id) {
            // Unlike most operations here, this returns a bare MailingData rather than a
            // MailingDataHolder.
            object[] results = this.Invoke("get", new object[] {
                        sc,
                        id});
            // This casts the getReturn value to MailingData; null passes through.
            return ((MailingData)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult Beginget(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // This starts the fetch of a single mailing by id.
            return this.BeginInvoke("get", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public MailingData Endget(System.IAsyncResult asyncResult) {
            // The cast must stay MailingData to match get's return type.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingData)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            // Sends the session and id; the reply is a bool from removeReturn.
            object[] results = this.Invoke("remove", new object[] {
                        sc,
                        id});
            // A null reply value makes this unboxing throw NullReferenceException instead of
            // returning false.
            return ((bool)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult Beginremove(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // Starts remove without waiting for the reply.
            return this.BeginInvoke("remove", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public bool Endremove(System.IAsyncResult asyncResult) {
            // This waits for and unboxes the reply started by Beginremove.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateReturn")]
        public MailingDataHolder update(SessionCxt sc, MailingData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags) {
            // changeFlags is a TBoolean array, a type the class's SoapInclude attribute registers
            // with the serializer. It is sent positionally after the MailingData; nothing here
            // checks its length against updData.
            object[] results = this.Invoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags});
            // The reply value comes from updateReturn and is cast to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult Beginupdate(SessionCxt sc, MailingData updData, Com.Zaltetia.Xpro.Api.TBoolean[] changeFlags, System.AsyncCallback callback, object asyncState) {
            // This uses the same three-element argument order as update.
            return this.BeginInvoke("update", new object[] {
                        sc,
                        updData,
                        changeFlags}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder Endupdate(System.IAsyncResult asyncResult) {
            // This completes the update and returns its MailingDataHolder or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectAllReturn")]
        public ResultSetData selectAll(SessionCxt sc) {
            // The session is the only argument, so the array has a single element.
            object[] results = this.Invoke("selectAll", new object[] {
                        sc});
            // This casts the selectAllReturn value to ResultSetData.
            return ((ResultSetData)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginselectAll(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            // Starts selectAll with the one-element argument array.
            return this.BeginInvoke("selectAll", new object[] {
                        sc}, callback, asyncState);
        }


        /// <remarks/>
        public ResultSetData EndselectAll(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginselectAll.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectReturn")]
        public ResultSetData select(SessionCxt sc, int listId, int stateFilter, int orderAttribute, int orderType) {
            // Four ints follow the session, and none are checked here. Their order alone tells
            // listId, stateFilter, orderAttribute and orderType apart.
            object[] results = this.Invoke("select", new object[] {
                        sc,
                        listId,
                        stateFilter,
                        orderAttribute,
                        orderType});
            // The result type is ResultSetData, not the ResultSetDataHolder that selectWithFilter
            // returns.
            return ((ResultSetData)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult Beginselect(SessionCxt sc, int listId, int stateFilter, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            // The ints must stay in the same order as select's parameters.
            return this.BeginInvoke("select", new object[] {
                        sc,
                        listId,
                        stateFilter,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }


        /// <remarks/>
        public ResultSetData Endselect(System.IAsyncResult asyncResult) {
            // This completes the select call and returns its ResultSetData or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetData)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("selectWithFilterReturn")]
        public ResultSetDataHolder selectWithFilter(SessionCxt sc, int listId, int stateFilter, TString filter, int orderAttribute, int orderType) {
            // filter is inserted third, between stateFilter and orderAttribute. The other
            // arguments keep select's relative order, so code moving between the two methods must
            // shift them.
            object[] results = this.Invoke("selectWithFilter", new object[] {
                        sc,
                        listId,
                        stateFilter,
                        filter,
                        orderAttribute,
                        orderType});
            // The cast is to ResultSetDataHolder, matching selectWithFilter's declared result.
            return ((ResultSetDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginselectWithFilter(SessionCxt sc, int listId, int stateFilter, TString filter, int orderAttribute, int orderType, System.AsyncCallback callback, object asyncState) {
            // The six arguments are in selectWithFilter's order.
            return this.BeginInvoke("selectWithFilter", new object[] {
                        sc,
                        listId,
                        stateFilter,
                        filter,
                        orderAttribute,
                        orderType}, callback, asyncState);
        }


        /// <remarks/>
        public ResultSetDataHolder EndselectWithFilter(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginselectWithFilter.
            object[] results = this.EndInvoke(asyncResult);
            return ((ResultSetDataHolder)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchBOsReturn")]
        public MailingData[] fetchBOs(SessionCxt sc, string remoteRefId, int index, int direction) {
            // index and direction are plain ints sent after remoteRefId; nothing here checks their
            // range.
            object[] results = this.Invoke("fetchBOs", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction});
            // The array cast passes a null reply through as null and leaves an empty array empty,
            // so callers must handle both.
            return ((MailingData[])(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginfetchBOs(SessionCxt sc, string remoteRefId, int index, int direction, System.AsyncCallback callback, object asyncState) {
            // Starts fetchBOs with the same four arguments in order.
            return this.BeginInvoke("fetchBOs", new object[] {
                        sc,
                        remoteRefId,
                        index,
                        direction}, callback, asyncState);
        }


        /// <remarks/>
        public MailingData[] EndfetchBOs(System.IAsyncResult asyncResult) {
            // This completes fetchBOs and returns the MailingData array, null or empty as the
            // reply gave it.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingData[])(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("removeBOsReturn")]
        public int removeBOs(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices) {
            // indices is a TInteger array sent as the third argument.
            object[] results = this.Invoke("removeBOs", new object[] {
                        sc,
                        remoteRefId,
                        indices});
            // Unboxing to int throws NullReferenceException if the reply yields null, so a
            // returned int always came from the reply.
            return ((int)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BeginremoveBOs(SessionCxt sc, string remoteRefId, Com.Zaltetia.Xpro.Api.TInteger[] indices, System.AsyncCallback callback, object asyncState) {
            // Starts removeBOs with sc, remoteRefId and indices in that order.
            return this.BeginInvoke("removeBOs", new object[] {
                        sc,
                        remoteRefId,
                        indices}, callback, asyncState);
        }


        /// <remarks/>
        public int EndremoveBOs(System.IAsyncResult asyncResult) {
            // This waits for and unboxes the reply started by BeginremoveBOs.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getLazyDataReturn")]
        public LazyData getLazyData(SessionCxt sc, int id) {
            // Sends the session and id; the reply is cast to LazyData.
            object[] results = this.Invoke("getLazyData", new object[] {
                        sc,
                        id});
            // The reply value comes from getLazyDataReturn; null passes through.
            return ((LazyData)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BegingetLazyData(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // This starts getLazyData without blocking.
            return this.BeginInvoke("getLazyData", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public LazyData EndgetLazyData(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BegingetLazyData.
            object[] results = this.EndInvoke(asyncResult);
            return ((LazyData)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSendingInfoReturn")]
        public SendingInfoDTO getSendingInfo(SessionCxt sc, int id) {
            // Sends the session and id; the reply is cast to SendingInfoDTO.
            object[] results = this.Invoke("getSendingInfo", new object[] {
                        sc,
                        id});
            // The reply value comes from getSendingInfoReturn.
            return ((SendingInfoDTO)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BegingetSendingInfo(SessionCxt sc, int id, System.AsyncCallback callback, object asyncState) {
            // This starts getSendingInfo with the two-element argument array.
            return this.BeginInvoke("getSendingInfo", new object[] {
                        sc,
                        id}, callback, asyncState);
        }


        /// <remarks/>
        public SendingInfoDTO EndgetSendingInfo(System.IAsyncResult asyncResult) {
            // This completes getSendingInfo and returns its SendingInfoDTO or null.
            object[] results = this.EndInvoke(asyncResult);
            return ((SendingInfoDTO)(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://mailing5.apiservice.xpro.zaltetia.com", ResponseNamespace="http://mailing5.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("cloneMailingReturn")]
        public MailingDataHolder cloneMailing(SessionCxt sc, int mId, int lcId) {
            // mId and lcId are both ints and adjacent, so swapping them compiles and sends without
            // error here.
            object[] results = this.Invoke("cloneMailing", new object[] {
                        sc,
                        mId,
                        lcId});
            // The reply value comes from cloneMailingReturn and is cast to MailingDataHolder.
            return ((MailingDataHolder)(results[0]));
        }


        /// <remarks/>
        public System.IAsyncResult BegincloneMailing(SessionCxt sc, int mId, int lcId, System.AsyncCallback callback, object asyncState) {
            // The array keeps mId before lcId, as in cloneMailing.
            return this.BeginInvoke("cloneMailing", new object[] {
                        sc,
                        mId,
                        lcId}, callback, asyncState);
        }


        /// <remarks/>
        public MailingDataHolder EndcloneMailing(System.IAsyncResult asyncResult) {
            // This completes the clone call; any fault raised while it ran is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((MailingDataHolder)(results[0]));
        }
    }
}
