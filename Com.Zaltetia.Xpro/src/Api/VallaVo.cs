namespace Com.Zaltetia.Xpro.Api {
	using System;
	using Com.Zaltetia.Xpro.Api.Recipient;
	using Com.Zaltetia.Xpro.Api.List;
	using Com.Zaltetia.Xpro.Api.Reporting;
	using Com.Zaltetia.Xpro.Api.Mailing;
	using Com.Zaltetia.Xpro.Api.Subscription;
	using Com.Zaltetia.Xpro.Api.Resource;
	using Com.Zaltetia.Xpro.Api.Blacklist;
	using Com.Zaltetia.Xpro.Api.Filter;
	using Com.Zaltetia.Xpro.Api.Action;
	using Com.Zaltetia.Xpro.Api.Util;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using Com.Zaltetia.Xpro.Api.Textmodule;
	using Com.Zaltetia.Xpro.Api.MailingTemplate;
	using Com.Zaltetia.Xpro.Api.Bounce;
	using Com.Zaltetia.Xpro.Api.Approval;
    using Com.Zaltetia.Xpro.Api.Plugin;
    using Com.Zaltetia.Xpro.Api.Testprofiles;
    using System.Reflection;
    using System.Threading;
    using Com.Zaltetia.Xpro.Api.DesignTemplate;
    using System.Net;
    using System.Runtime.InteropServices;
    
    /// <remarks/>
    [ComVisible(true)]
    public abstract class Session {
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract RecipientContext CreateRecipientContext();
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ListContextManager GetListContextManager();
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract AttributeManager GetAttributeManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ReportEngine GetReportEngine () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract MailingManager  GetMailingManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract SubscriptionManager GetSubscriptionManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ResourceManager GetResourceManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract BlacklistManager GetBlacklistManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract FilterManager GetFilterManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ActionManager GetActionManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract TextmoduleManager  GetTextmoduleManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract MailingTemplateManager GetMailingTemplateManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract BounceManager GetBounceManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract DesignCollectionManager GetDesignCollectionManager () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract TemporaryMailSender GetTemporaryMailSender () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract Utilities GetUtilities () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract Com.Zaltetia.Xpro.Api.DataAccess.DataAccess GetDataAccess () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract UserContext GetUserContext () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract string GetSessionId () ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract void Close() ;
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ServerTime GetServerTime();
		
		/// <remarks/>
        [ComVisible(true)]
        public abstract ApproverManager GetApproverManager () ;


        /// <remarks/>
        [ComVisible(true)]
        public abstract PluginStore GetPluginStore();

        
        /// <remarks/>
        [ComVisible(true)]
        public abstract TestRecipientContext CreateTestRecipientContext();


        /// <remarks/>
        [ComVisible(true)]
        public static Session CreateRemoteSession(string applicationUrl, string username, string password) {
			// Delegates with pwdEncrypted set to false, so the password goes to the session
			// constructor flagged as not encrypted.
			return CreateRemoteSession(applicationUrl, username, password,false);
		}

        [ComVisible(true)]
        public static Session CreateRemoteSession(string applicationUrl, string username, string password, bool pwdEncrypted)
        {
            Type type;
            if (applicationUrl.StartsWith("hessian://"))
            {
                applicationUrl = applicationUrl.Replace("hessian://", "http://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("hessians://"))
            {
                applicationUrl = applicationUrl.Replace("hessians://", "https://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("soap://"))
            {
                applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else if (applicationUrl.StartsWith("soaps://"))
            {
                applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else
            {
                type = typeof(ApiImpl.SOAPSession);
            }
            // This probe is a real network request; if it throws, no session is constructed.
            applicationUrl = detectTargetUrl(applicationUrl);
            // The target type needs a public constructor taking exactly (string, string, string,
            // bool). GetConstructor returns null otherwise, and Invoke wraps any exception the
            // constructor throws in a TargetInvocationException.
            ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string), typeof(bool) });
            return ((Session)constructor.Invoke(new object[] { applicationUrl, username, password, pwdEncrypted }));
        }

        [ComVisible(true)]
        public static Session CreateRemoteSession(string applicationUrl, string loginToken)
        {
            // The token overload has no logic of its own; it uses the same path as a plugin
            // session built from a login token.
            return CreatePluginSession(applicationUrl, loginToken);
        }

        [ComVisible(true)]
        public static Session CreatePluginSession(string applicationUrl, string loginToken)
        {
            Type type;
            if (applicationUrl.StartsWith("hessian://"))
            {
                applicationUrl = applicationUrl.Replace("hessian://", "http://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("hessians://"))
            {
                applicationUrl = applicationUrl.Replace("hessians://", "https://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("soap://"))
            {
                applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else if (applicationUrl.StartsWith("soaps://"))
            {
                applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else
            {
                type = typeof(ApiImpl.SOAPSession);
            }
            applicationUrl = detectTargetUrl(applicationUrl);
            // Selects the two-string constructor (url, token), so each session type must offer
            // that signature as well.
            ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(string), typeof(string) });
            return ((Session)constructor.Invoke(new object[] { applicationUrl, loginToken }));
        }

        /// <summary>
        /// Variant for plugins that log in with a secret id plus credentials; it needs a
        /// five-argument constructor on the chosen session type.
        /// </summary>
        public static Session CreatePluginSession(string applicationUrl, string pluginSecretId, string username, string password, bool pwdEncrypted)
        {
            Type type;
            if (applicationUrl.StartsWith("hessian://"))
            {
                applicationUrl = applicationUrl.Replace("hessian://", "http://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("hessians://"))
            {
                applicationUrl = applicationUrl.Replace("hessians://", "https://");
                type = typeof(ApiImpl.HessianSession);
            }
            else if (applicationUrl.StartsWith("soap://"))
            {
                applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else if (applicationUrl.StartsWith("soaps://"))
            {
                applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
                type = typeof(ApiImpl.SOAPSession);
            }
            else
            {
                type = typeof(ApiImpl.SOAPSession);
            }
            applicationUrl = detectTargetUrl(applicationUrl);
            ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool) });
            return ((Session)constructor.Invoke(new object[] { applicationUrl, pluginSecretId, username, password, pwdEncrypted }));
        }

        internal static string detectTargetUrl(string originUrl)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(originUrl);
            // 3600000 ms is one hour, for both the connect/response wait and the stream reads.
            httpWebRequest.ReadWriteTimeout = 3600000;
            httpWebRequest.Timeout = 3600000;
            httpWebRequest.KeepAlive = false;
            httpWebRequest.Method = "GET";
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            // When no redirect happened, the caller's original string is returned rather than the
            // normalised AbsoluteUri.
            if (httpWebResponse.ResponseUri.Equals(httpWebRequest.RequestUri))
            {
                // Abort ends the request in both branches; the response body is never read.
                httpWebRequest.Abort();
                return originUrl;
            }
            httpWebRequest.Abort();
            return httpWebResponse.ResponseUri.AbsoluteUri;
        }
    }

}
namespace Com.Zaltetia.Xpro.ApiImpl {
	using System;
	using System.Collections;
    using Com.Zaltetia.Xpro.Api;
	using Com.Zaltetia.Xpro.Api.Recipient;
	using Com.Zaltetia.Xpro.Api.Blacklist;
	using Com.Zaltetia.Xpro.Api.Subscription;
	using Com.Zaltetia.Xpro.Api.List;
	using Com.Zaltetia.Xpro.Api.Resource;
	using Com.Zaltetia.Xpro.Api.Reporting;
	using Com.Zaltetia.Xpro.Api.Mailing;
	using Com.Zaltetia.Xpro.Api.Filter;
	using Com.Zaltetia.Xpro.Api.Action;
	using Com.Zaltetia.Xpro.Api.Util;
	using Com.Zaltetia.Xpro.ApiImpl.Recipient;
	using Com.Zaltetia.Xpro.ApiImpl.Blacklist;
	using Com.Zaltetia.Xpro.ApiImpl.Util;
	using Com.Zaltetia.Xpro.ApiImpl.Reporting;
	using Com.Zaltetia.Xpro.ApiImpl.List;
	using Com.Zaltetia.Xpro.Apiservice.Core;
	using System.Reflection;
	using Com.Zaltetia.Xpro.Apiservice.Recipient;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using Com.Zaltetia.Xpro.ApiImpl.Core;
	using Com.Zaltetia.Xpro.Apiservice;
	using Com.Zaltetia.Xpro.Apiservice.Resource;
    using Com.Zaltetia.Xpro.Apiservice.Blacklist;
    using Com.Zaltetia.Xpro.Apiservice.List;
    using Com.Zaltetia.Xpro.Apiservice.Reporting;
    using Com.Zaltetia.Xpro.Apiservice.Filter;
    using Com.Zaltetia.Xpro.Apiservice.Action;
    using System.Threading;
    using Com.Zaltetia.Xpro.Api.Textmodule;
    using Com.Zaltetia.Xpro.ApiImpl.ImplTextmodule;
    using Com.Zaltetia.Xpro.Api.MailingTemplate;
    using Com.Zaltetia.Xpro.ApiImpl.ImplMailingTemplate;
    using Com.Zaltetia.Xpro.Api.Bounce;
	using Com.Zaltetia.Xpro.ApiImpl.ImplResource;
	using Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess;
	using Com.Zaltetia.Xpro.ApiImpl.ImplMailing;
	using Com.Zaltetia.Xpro.ApiImpl.ImplFilter;
	using Com.Zaltetia.Xpro.ApiImpl.ImplAction;
	using Com.Zaltetia.Xpro.ApiImpl.ImplBounce;
	using Com.Zaltetia.Xpro.Api.Approval;
	using Com.Zaltetia.Xpro.ApiImpl.ImplApprover;
    using Com.Zaltetia.Xpro.ApiImpl.ImplPlugin;
    using Com.Zaltetia.Xpro.Api.Plugin;
    using Com.Zaltetia.Xpro.Apiservice.Testprofiles;
    using Com.Zaltetia.Xpro.Api.Testprofiles;
    using Com.Zaltetia.Xpro.ApiImpl.Testprofiles;
    using Com.Zaltetia.Xpro.Api.DesignTemplate;
    using Com.Zaltetia.Xpro.ApiImpl.ImplDesignTemplate;

    /// <summary>
    /// Shared base for the concrete sessions. No code in this class assigns coreService,
    /// heartbeatTimer, sessionId, maxReleasedRefs or the entries of the two maps; they are only
    /// read here.
    /// </summary>
    class AbstractSession : Session, SessionContext
    {
        /// <summary>
        /// Used directly by the heartbeat, GetServerTime and Close.
        /// </summary>
        protected CoreServiceSoap coreService;
        /// <summary>
        /// Holds remote ref ids waiting to be sent to the server. It is readonly because it also
        /// serves as the lock object, and every read and write goes through lock on it.
        /// </summary>
        protected readonly ArrayList releasedRemoteRefs = new ArrayList();
        /// <summary>
        /// Its callback signature matches heartbeat(object); Close disposes it.
        /// </summary>
        protected Timer heartbeatTimer = null;

        /// <summary>
        /// This field and the others down to userContext are created on first use and then reused
        /// for the session's life.
        /// </summary>
        private ListContextManager listManager = null;

        private AttributeManager attributeManager = null;

        /// <summary>
        /// Declared as the concrete type because the same instance is returned both as
        /// MailingManager and as TemporaryMailSender.
        /// </summary>
        private MailingManagerImpl mailingManager = null;

        private SubscriptionManager subscriptionManager = null;

        private ResourceManager resourceManager = null;

        private ReportEngine reportEngine = null;

        private BlacklistManager blacklistManager = null;

        private FilterManager filterManager = null;

        private ActionManager actionManager = null;

        private UserContext userContext = null;

        /// <summary>
        /// Threshold for flushing queued refs. If it is never set it stays 0, and then every
        /// non-immediate release flushes at once.
        /// </summary>
        protected int maxReleasedRefs;

        /// <remarks/>
        public override RecipientContext CreateRecipientContext() {
			try {
				// A missing map entry yields null, and the call then fails with a
				// NullReferenceException that this handler does not catch.
				RecipientServiceSoap svc = (RecipientServiceSoap) this.serviceMap["RecipientService"];
				return new RecipientContextImpl(this, svc.fetchRecipientContext(sessionId)) ;
			} catch (SoapException x) {
				// notify always throws, so the return below only satisfies the compiler.
				notify(x) ;
				return null ;
			}
		}
		
		/// <remarks/>
        public override AttributeManager GetAttributeManager () 
		{
			// The first call creates the manager; later calls return the same object.
			if (null == attributeManager)
			{
				attributeManager = new AttributeManagerImpl(this);
			}
			return attributeManager;
		}
		
		/// <remarks/>
        public override SubscriptionManager GetSubscriptionManager () 
		{
			if (null == subscriptionManager) {
				subscriptionManager = new SubscriptionManagerImpl(this);
			}
			return subscriptionManager ;
		}
		
		/// <remarks/>
        public override ListContextManager GetListContextManager () 
		{
			if (null == listManager) {
				listManager = new ListManagerImpl(this) ;
			}
			return listManager ;
		}
		
		/// <remarks/>
        public override ResourceManager GetResourceManager () 
		{
			if (null == resourceManager) {
				resourceManager = new ResourceManagerImpl(this) ;
			}
			return resourceManager ;
		}
		
		/// <remarks/>
        public override ReportEngine GetReportEngine () 
		{
			if (null == reportEngine) {
				reportEngine = new ReportEngineImpl(this) ;
			}
			return reportEngine ;
		}
		
		/// <remarks/>
        public override MailingManager GetMailingManager () 
		{
			if (null == mailingManager) {
				mailingManager = new MailingManagerImpl(this);
			}
			return mailingManager ;
		}
		
		/// <remarks/>
        public override BlacklistManager GetBlacklistManager () 
		{
			if (null == blacklistManager) {
				blacklistManager = new BlacklistManagerImpl(this) ;
			}
			return blacklistManager ;
		}
		
		/// <remarks/>
        public override FilterManager GetFilterManager () 
		{
			if (null == filterManager) {
				filterManager = new FilterManagerImpl(this) ;
			}
			return filterManager ;
		}
		
		/// <remarks/>
        public override ActionManager GetActionManager () 
		{
			if (null == actionManager) {
				actionManager = new ActionManagerImpl(this) ;
			}
			return actionManager ;
		}
		
		/// <remarks/>
        public override TextmoduleManager  GetTextmoduleManager () 
		{
			// Unlike the cached managers, this and the other accessors down to GetPluginStore
			// return a new instance on every call.
			return new TextmoduleManagerImpl(this);
		}
		
		/// <remarks/>
        public override MailingTemplateManager  GetMailingTemplateManager () 
		{
			return new MailingTemplateManagerImpl(this) ;
		}
		
		/// <remarks/>
        public override BounceManager GetBounceManager () 
		{
			return new BounceManagerImpl(this) ;
		}
		
		/// <remarks/>
        public override DesignCollectionManager GetDesignCollectionManager () 
		{
			return new DesignCollectionManagerImpl(this) ;
		}
		
		/// <remarks/>
        public override TemporaryMailSender  GetTemporaryMailSender () 
		{
			// Shares the cache with GetMailingManager, so whichever is called first creates the
			// single MailingManagerImpl.
			if (null == mailingManager) {
				mailingManager = new MailingManagerImpl(this);
			}
			return mailingManager ;
		}
		
		/// <remarks/>
        public override UserContext GetUserContext () 
		{
			if (null == userContext) {
				userContext = new UserContextImpl(this) ;
			}
			return userContext ;
		}
		
		/// <remarks/>
        public override Utilities GetUtilities () 
		{
			return new UtilitiesImpl(this) ;
		}
		
		/// <remarks/>
        public override Com.Zaltetia.Xpro.Api.DataAccess.DataAccess  GetDataAccess () 
		{
			return new DataAccessImpl(this) ;
		}
		
		/// <remarks/>
        public override ApproverManager  GetApproverManager () 
		{
			return new ApproverManagerImpl(this) ;
		}		

        /// <remarks/>
        public override PluginStore GetPluginStore()
        {
            return new PluginStoreImpl(this);
        }
     
        /// <remarks/>
        public override TestRecipientContext CreateTestRecipientContext()
        {
            try {
				// Fetches the context from the TestrecipientService entry, then wraps it as a test
				// context.
				TestrecipientServiceSoap svc = (TestrecipientServiceSoap) this.serviceMap["TestrecipientService"];
				RecipientContext rctxt = new RecipientContextImpl(this, svc.fetchRecipientContext(sessionId));
				return new TestRecipientContextImpl(this, rctxt) ;
			} catch (SoapException x) {
				notify(x) ;
				return null ;
			}
        }

        /// <summary>
        /// Sends the queued ids to the server, or null when none are queued. An APIException thrown
        /// by notify escapes, because sibling catch clauses do not cover exceptions thrown inside a
        /// handler. Other failures, including GetSessionId throwing after Close, are swallowed.
        /// </summary>
        protected void heartbeat(object o)
        {
            try {
                // The ids are drained before the call, so they are not put back if the call fails.
                coreService.releaseRef(GetSessionId(), fetchReleasedRemoteRefs());
            } catch (SoapException x) {
                notify(x);
            } catch (Exception) {}
        }
		
		/// <remarks/>
        public void releaseRemoteRef(String remoteRefId, bool immediate) {
            // Queues an id and decides under the lock whether to flush. With maxReleasedRefs at
            // 50, the 51st queued id makes the count 51, which exceeds 50, so the queue is
            // flushed.
            bool releaseImmediately = false;
            lock (releasedRemoteRefs) {
                releasedRemoteRefs.Add(remoteRefId);
                if (immediate)
                {
                    releaseImmediately = true;
                }
                else
                {
                    releaseImmediately = releasedRemoteRefs.Count > maxReleasedRefs;
                }
            }
            // The flush runs outside the lock on the caller's thread, so the remote call never
            // holds the lock.
            if (releaseImmediately) {
                heartbeat(null);
            }
		}

		/// <remarks/>
        public String[] fetchReleasedRemoteRefs() 
		{
			// Returns null, not an empty array, when nothing is queued.
			String[] result = null;
			lock (releasedRemoteRefs) {
				if (releasedRemoteRefs.Count > 0) {
					// The copy and the Clear happen under one lock, so an id added concurrently is
					// neither lost between them nor sent twice.
					result = (String[]) releasedRemoteRefs.ToArray(typeof(String));
					releasedRemoteRefs.Clear();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Volatile so that a Close on one thread is seen by GetSessionId and createCxt on other
		/// threads.
		/// </summary>
		public volatile bool sessionClosed = false;
		public String sessionId = null;
		/// <summary>
		/// Keyed by service name, such as "RecipientService"; values are cast to specific SOAP
		/// proxy types by the callers.
		/// </summary>
		public Hashtable serviceMap = new Hashtable();
		/// <summary>
		/// getIntProperty unboxes these values; a missing key fails with a NullReferenceException
		/// and a non-int value with an InvalidCastException.
		/// </summary>
		public Hashtable propertyMap = new Hashtable();
		
                
		/// <remarks/>
        public override string GetSessionId () {
			// After Close, every caller of GetSessionId gets an APIException instead of a stale
			// id.
			if (sessionClosed) {
				throw new APIException("Illegal session state: session is closed");
			}
			return sessionId;
		}
		
		/// <remarks/>
        public SessionCxt createCxt() {
			if (sessionClosed) {
				throw new APIException("Illegal session state: session is closed");
			}
			// Each context drains the queued refs, so released ids can travel with the next
			// request instead of waiting for a heartbeat.
			return new SessionCxt(sessionId, fetchReleasedRemoteRefs());
		}
		
		/// <remarks/>
        public RemoteRef createRemoteRef(String remoteRefId) {
			return new RemoteRefImpl(this, remoteRefId);
		}
		
		/// <remarks/>
        public int getIntProperty(Object key) {
			return (int)propertyMap[key];
		}
		
		/// <remarks/>
        public SoapHttpClientProtocol getService(Object key) 
		{
			return (SoapHttpClientProtocol) serviceMap[key];
		}
		
		/// <remarks/>
        public void notify(SoapException x) {
			// Always throws. Server RemoteException text loses its prefix and is mapped by marker.
			// For example, "java.rmi.RemoteException: SECURITY_EXCEPTION ...
			// java.lang.SecurityException: denied" becomes SecurityException("denied").
			String msg = x.Message;

			if (msg.StartsWith("java.rmi.RemoteException: ")) {
				msg = msg.Substring("java.rmi.RemoteException: ".Length);

				if (msg.StartsWith("SECURITY_EXCEPTION")) {
					// If the marker is absent, IndexOf gives -1, so the text starts 28 characters
					// into msg.
					throw new Com.Zaltetia.Xpro.Api.SecurityException(msg.Substring(msg.IndexOf("java.lang.SecurityException: ") + "java.lang.SecurityException: ".Length));
				}

				if (msg.StartsWith("MEMORY_EXCEPTION")) {
					throw new APIException("Out of memory: server cannot allocate more objects");
				}

				if (msg.StartsWith("SERVER_INACTIVE_EXCEPTION"))
				{
					throw new APIException("zaltetia server is inactive");
				}
			}

			// Any other message, stripped of the prefix when it had one, becomes a plain
			// APIException.
			throw new APIException(msg);
		}
		
		/// <remarks/>
        public override ServerTime GetServerTime () {
			try {
				// Uses the sessionId field directly, so this call does not check whether the
				// session is closed.
				ServerTimeDTO dto = coreService.getServerTime(sessionId);
				return new ServerTimeImpl(dto.dateTime.value, dto.gmtOffset, dto.dstOffset, dto.timeZone) ;
			} catch (SoapException x) {
				notify(x) ;
				return null ;
			}
		}
		
		/// <remarks/>
        public override void Close() {
			// Close is idempotent, and the flag is set before cleanup so that concurrent
			// heartbeats and contexts start refusing at once.
			if (sessionClosed) {
				return;
			}
			sessionClosed = true;
			// Ignore all exceptions occuring during session close
			try {
				if (heartbeatTimer != null)
				{
					// Disposing stops further timer callbacks, but a callback that is already
					// running is not waited for.
					heartbeatTimer.Dispose();
				}
			}
			catch (Exception) {}
			try {
				// Reads the field directly because GetSessionId would now throw.
				coreService.logout(sessionId);
			}
			catch (Exception) {}
		}
	}
}

namespace Com.Zaltetia.Xpro.Api {
    using System;
    using System.Reflection;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Forwards plugin queries to the core service. Each catch passes the fault to
    /// rebuildException, which in both subclasses shown always throws, so the fallback returns are
    /// not reached there.
    /// </summary>
    public abstract class PluginStatusService
    {
        /// <summary>
        /// Assigned by the subclass constructors; every query method depends on it.
        /// </summary>
        protected Apiservice.Core.CoreServiceSoap service;

        public bool isPluginInstalled(string pluginSecretId){
            try {
                return service.isPluginInstalled(pluginSecretId);
            } catch(SoapException soapX){
                rebuildException(soapX);
                return false;
            }
        }
        
        public bool isPluginActive(string pluginSecretId, int listContextId){
            try {
                return service.isPluginActive(pluginSecretId, listContextId);
            } catch(SoapException soapX){
                rebuildException(soapX);
                return false;
            }
        }
        
        public int [] getListContextIdsWherePluginActive(string pluginSecretId){
            try {
                return service.getListContextIdsWherePluginActive(pluginSecretId);
            } catch(SoapException soapX){
                rebuildException(soapX);
                return null;
            }
        }
        
        protected abstract void rebuildException(SoapException x);

        /// <summary>
        /// Uses the same scheme mapping as Session but skips the redirect probe, and needs a
        /// single-string constructor on the chosen type.
        /// </summary>
        public static PluginStatusService create(string applicationUrl){
            Type type;
            if (applicationUrl.StartsWith("hessian://"))
            {
                applicationUrl = applicationUrl.Replace("hessian://", "http://");
                type = typeof(ApiImpl.HessianPluginStatusService);
            }
            else if (applicationUrl.StartsWith("hessians://"))
            {
                applicationUrl = applicationUrl.Replace("hessians://", "https://");
                type = typeof(ApiImpl.HessianPluginStatusService);
            }
            else if (applicationUrl.StartsWith("soap://"))
            {
                applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
                type = typeof(ApiImpl.AxisPluginStatusService);
            }
            else if (applicationUrl.StartsWith("soaps://"))
            {
                applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
                type = typeof(ApiImpl.AxisPluginStatusService);
            }
            else
            {
                // An unrecognised scheme keeps the URL unchanged and uses the SOAP-based service.
                type = typeof(ApiImpl.AxisPluginStatusService);
            }
            ConstructorInfo constructor = type.GetConstructor(new Type[] { typeof(string) });
            return ((PluginStatusService)constructor.Invoke(new object[] { applicationUrl }));
        }
    }
}
namespace Com.Zaltetia.Xpro.ApiImpl {
    using System;
    using System.Web.Services.Protocols;
    using Com.Zaltetia.Xpro.Api;
    using hessiancsharp.client;
      
    public class HessianPluginStatusService : PluginStatusService
    {
          
        public HessianPluginStatusService(String applicationUrl) { 
            if (!applicationUrl.EndsWith("/"))
            {
                applicationUrl += "/";
            }
            string coreServiceUrl = applicationUrl + "hessianapi/";
            try {
              CHessianProxyFactory factory = new CHessianProxyFactory();
              // Any failure while creating the proxy is rewrapped as an APIException that keeps
              // the original as its inner exception.
              service = (Apiservice.Core.CoreServiceSoap) factory.Create(typeof(Apiservice.Core.CoreServiceSoap), coreServiceUrl + "CoreService");
            } catch (Exception x) {
                throw new APIException("init hessian service: " + x.Message, x);        
            }
        }
        /// <summary>
        /// Maps messages by the same rules as AbstractSession.notify and always throws.
        /// </summary>
        protected override void rebuildException(SoapException x) {
			String msg = x.Message;

			if (msg.StartsWith("java.rmi.RemoteException: ")) {
				msg = msg.Substring("java.rmi.RemoteException: ".Length);

				if (msg.StartsWith("SECURITY_EXCEPTION")) {
					throw new Com.Zaltetia.Xpro.Api.SecurityException(msg.Substring(msg.IndexOf("java.lang.SecurityException: ") + "java.lang.SecurityException: ".Length));
				}

				if (msg.StartsWith("MEMORY_EXCEPTION")) {
					throw new APIException("Out of memory: server cannot allocate more objects");
				}

				if (msg.StartsWith("SERVER_INACTIVE_EXCEPTION"))
				{
					throw new APIException("zaltetia server is inactive");
				}
			}

			throw new APIException(msg);
		}

    }

    class AxisPluginStatusService : PluginStatusService
    {
        public AxisPluginStatusService(String applicationUrl){
            if (!applicationUrl.EndsWith("/"))
            {
                applicationUrl += "/";
            }
            string cserviceUrl = applicationUrl + "api/";
            try
            {
                service = new Com.Zaltetia.Xpro.Apiservice.Core.CoreServiceSoap(cserviceUrl);
            }
            catch (SoapException x)
            {
                throw new APIException("Axis Service: " + x.Message, x);
            }

        }

        /// <summary>
        /// Uses the same message mapping as the Hessian variant and always throws.
        /// </summary>
        protected override void rebuildException(SoapException x) 
		{
			String msg = x.Message;

			if (msg.StartsWith("java.rmi.RemoteException: ")) {
				msg = msg.Substring("java.rmi.RemoteException: ".Length);

				if (msg.StartsWith("SECURITY_EXCEPTION")) {
					throw new Com.Zaltetia.Xpro.Api.SecurityException(msg.Substring(msg.IndexOf("java.lang.SecurityException: ") + "java.lang.SecurityException: ".Length));
				}

				if (msg.StartsWith("MEMORY_EXCEPTION")) {
					throw new APIException("Out of memory: server cannot allocate more objects");
				}

				if (msg.StartsWith("SERVER_INACTIVE_EXCEPTION"))
				{
					throw new APIException("zaltetia server is inactive");
				}
			}

			throw new APIException(msg);
		}
    }

}
