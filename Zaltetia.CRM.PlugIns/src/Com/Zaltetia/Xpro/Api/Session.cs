namespace Com.Zaltetia.Xpro.Api
{
	using System;
	using System.Net;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Com.Zaltetia.Xpro.Api.Action;
	using Com.Zaltetia.Xpro.Api.Approval;
	using Com.Zaltetia.Xpro.Api.Blacklist;
	using Com.Zaltetia.Xpro.Api.Bounce;
	using Com.Zaltetia.Xpro.Api.DataAccess;
	using Com.Zaltetia.Xpro.Api.DesignTemplate;
	using Com.Zaltetia.Xpro.Api.Filter;
	using Com.Zaltetia.Xpro.Api.List;
	using Com.Zaltetia.Xpro.Api.Mailing;
	using Com.Zaltetia.Xpro.Api.MailingTemplate;
	using Com.Zaltetia.Xpro.Api.Plugin;
	using Com.Zaltetia.Xpro.Api.Recipient;
	using Com.Zaltetia.Xpro.Api.Reporting;
	using Com.Zaltetia.Xpro.Api.Resource;
	using Com.Zaltetia.Xpro.Api.Subscription;
	using Com.Zaltetia.Xpro.Api.Testprofiles;
	using Com.Zaltetia.Xpro.Api.Textmodule;
	using Com.Zaltetia.Xpro.Api.Util;
	using Com.Zaltetia.Xpro.ApiImpl;
	
	
	/// <remarks>The session is the factory for all Manager classes to operate with the Zaltetia Xpro application. The methods to create
	/// the manager Impl should not be used from client side. Use the service() method of the manager Impl to invoke remote 
	/// services.
	/// </remarks>
	[ComVisible(true)]
	public abstract class Session {
		
		/// <summary>Create a new RecipientContext object</summary>
		/// <returns>a new RecipientContext object</returns>
		[ComVisible(true)]
		public abstract RecipientContext CreateRecipientContext();
		
		/// <summary>Get the {@link ListContextManager} object to manage list contexts</summary>
		/// <returns>a ListContextManager object</returns>
		[ComVisible(true)]
		public abstract ListContextManager GetListContextManager();
		
		/// <summary>Get the {@link AttributeManager} object to manage recipient attributes</summary>
		/// <returns>a AttributeManager object</returns>
		[ComVisible(true)]
		public abstract AttributeManager GetAttributeManager();
		
		/// <summary>Get the {@link ReportEngine} object to manage reports and analysis capabilities.</summary>
		/// <returns>a ReportEngine object</returns>
		[ComVisible(true)]
		public abstract ReportEngine GetReportEngine();
		
		/// <summary>Get the {@link MailingManager} object to manage the mailing process</summary>
		/// <returns>a MailingManager object</returns>
		[ComVisible(true)]
		public abstract MailingManager GetMailingManager();
		
		/// <summary>Get the {@link SubscriptionManager} object to manage subscribe/unsubcribe processes of list/recipient data</summary>
		/// <returns>a SubscriptionManager object</returns>
		[ComVisible(true)]
		public abstract SubscriptionManager GetSubscriptionManager();
		
		/// <summary>Get the {@link ResourcemManager} object to manage the mailing resources (contained in ResourceData objects)</summary>
		/// <returns>a ResourcemManager object</returns>
		[ComVisible(true)]
		public abstract ResourceManager GetResourceManager();
		
		/// <summary>Get the {@link BlacklistManager} to manage entries in the blacklist</summary>
		/// <returns>a BlacklistManager object</returns>
		[ComVisible(true)]
		public abstract BlacklistManager GetBlacklistManager();
		
		/// <summary>Get the {@link FilterManager} to manage filter service</summary>
		/// <returns>a FilterManager object</returns>
		[ComVisible(true)]
		public abstract FilterManager GetFilterManager();
		
		/// <summary>Get the {@link ActionManager} object to manage actions that are evoked by certain events</summary>
		/// <returns>a ActionManager object</returns>
		[ComVisible(true)]
		public abstract ActionManager GetActionManager();
		
		/// <summary>Get the {@link TextmoduleManager}</summary>
		/// <returns>a TextmoduleManager object</returns>
		[ComVisible(true)]
		public abstract TextmoduleManager GetTextmoduleManager();
		
		/// <summary>Get the {@link MailingTemplateManager}</summary>
		/// <returns>a MailingTemplateManager object</returns>
		[ComVisible(true)]
		public abstract MailingTemplateManager GetMailingTemplateManager();
		
		/// <summary>Get the {@link BounceManager} to manage bounces</summary>
		/// <returns>a BounceManager object</returns>
		[ComVisible(true)]
		public abstract BounceManager GetBounceManager();
		
		/// <summary>Get the {@link DesignCollectionManager} to manage loading/saving of design templates</summary>
		/// <returns>a DesignCollectionManager object</returns>
		[ComVisible(true)]
		public abstract DesignCollectionManager GetDesignCollectionManager();
		
		/// <summary>Get the {@link TemporaryMailSender} to send mailings</summary>
		/// <returns>a TemporaryMailSender object</returns>
		[ComVisible(true)]
		public abstract TemporaryMailSender GetTemporaryMailSender();
		
		/// <summary>Get the {@link Utilities} to perform global actions</summary>
		/// <returns>a Utilities object</returns>
		[ComVisible(true)]
		public abstract Utilities GetUtilities();
		
		/// <summary>Get the {@link DataAccess} to access mailing data records which are neither recipients nor attributes,
		/// but may include attribute data (such as a referenced recipient id)</summary>
		/// <returns>a DataAccess object</returns>
		[ComVisible(true)]
		public abstract Com.Zaltetia.Xpro.Api.DataAccess.DataAccess GetDataAccess();
		
		/// <summary>Get the {@link UserContext} that is bound to this session</summary>
		/// <returns>a UserContext object</returns>
		[ComVisible(true)]
		public abstract UserContext GetUserContext();
		
		/// <summary>Get the session id for the current session</summary>
		/// <returns>the session id</returns>
		[ComVisible(true)]
		public abstract string GetSessionId();
		
		/// <summary>Close the session</summary>
		[ComVisible(true)]
		public abstract void Close();
		
		/// <summary>Get server time of the Zaltetia server</summary>
		/// <returns>a ServerTime object</returns>
		[ComVisible(true)]
		public abstract ServerTime GetServerTime();
		
		/// <summary>Get the {@link ApproverManager} to manage approving mailings (if enabled)</summary>
		/// <returns>a ApproverManager object</returns>
		[ComVisible(true)]
		public abstract ApproverManager GetApproverManager();
		
		/// <summary>Get the {@link PluginStore} to store passwords and security tokens for plugins</summary>
		/// <returns>a PluginStore object</returns>
		[ComVisible(true)]
		public abstract PluginStore GetPluginStore();
		
		/// <summary>Create a new TestRecipientContext object</summary>
		/// <returns>a new TestRecipientContext object</returns>
		[ComVisible(true)]
		public abstract TestRecipientContext CreateTestRecipientContext();
		
		/// <summary>Factory method for Session objects. Detects the implementation of the remote API to use depending on the url given.
		/// Session is implemented with SOAP and Hessian</summary>
		/// <param name="applicationUrl">the HTTP or HTTPS url of the application on the remote server to connect to, e.g. http://localhost:8080/hessian-service. 
		/// To explicitly determine the implementation to use prepend the URL with the prefixes soap://, soaps://, hessian:// or hessians://. If possible use the secure protocol in a production environment</param>
		/// <param name="username">the username</param>
		/// <param name="password">the password, if pwdEncrypted is set to true this should be a encrypted password token</param>
		/// <returns>a Session object</returns>
		[ComVisible(true)]
		public static Session CreateRemoteSession(string applicationUrl, string username, string password) {
			// Plain, unencrypted password login.
			return Session.CreateRemoteSession(applicationUrl, username, password, false);
		}
		
		/// <summary>Factory method for Session objects. Detects the implementation of the remote API to use depending on the url given.
		/// Session is implemented with SOAP and Hessian</summary>
		/// <param name="applicationUrl">the HTTP or HTTPS url of the application on the remote server to connect to, e.g. http://localhost:8080/hessian-service. 
		/// To explicitly determine the implementation to use prepend the URL with the prefixes soap://, soaps://, hessian:// or hessians://. If possible use the secure protocol in a production environment</param>
		/// <param name="username">the username</param>
		/// <param name="password">the password, if pwdEncrypted is set to true this should be a encrypted password token</param>
		/// <param name="pwdEncrypted">indicate if the password was encrypted with the format and algorithm used by Zaltetia Xpro</param>
		/// <returns>a Session object</returns>
		[ComVisible(true)]
		public static Session CreateRemoteSession(string applicationUrl, string username, string password, bool pwdEncrypted) {
			Type implClass;
			if (applicationUrl.StartsWith("hessian://")) {
				// Replace rewrites every match in the string, not only the leading prefix, which
				// is fine only while the scheme text appears nowhere else in the URL.
				applicationUrl = applicationUrl.Replace("hessian://", "http://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("hessians://")) {
				applicationUrl = applicationUrl.Replace("hessians://", "https://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("soap://")) {
				applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
				implClass = typeof(SOAPSession);
			} else if (applicationUrl.StartsWith("soaps://")) {
				applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
				implClass = typeof(SOAPSession);
			} else {
				implClass = typeof(SOAPSession);
			}
			// The redirect check runs after the scheme is rewritten, since HttpWebRequest only
			// accepts real schemes such as http and https.
			applicationUrl = Session.detectTargetUrl(applicationUrl);
			// The constructor is looked up by exact parameter types; if the chosen class lacks a
			// (string, string, string, bool) constructor, GetConstructor returns null and the
			// Invoke below throws NullReferenceException.
			ConstructorInfo constructor = implClass.GetConstructor(new Type[] {
								typeof(string),
								typeof(string),
								typeof(string),
								typeof(bool)});
			// Exceptions thrown inside the session constructor, such as a failed login, arrive
			// wrapped in TargetInvocationException.
			return ((Session)(constructor.Invoke(new object[] {
									applicationUrl,
									username,
									password,
									pwdEncrypted})));
		}
		
		/// <summary>Factory method for Session objects as a plugin of Zaltetia Xpro. Detects the implementation of the
		/// remote API to use depending on the url given. Session is implemented with SOAP and Hessian</summary>
		/// <param name="applicationUrl">the HTTP or HTTPS url of the application on the remote server to connect to, e.g. http://localhost:8080/hessian-service. To explicitly determine the implementation to use prepend the URL with prefixes soap://, soaps://, hessian:// or hessians://. If possible use the secure protocol in a production environment.</param>
		/// <param name="loginToken">the login token provided by Zaltetia Xpro when the plugin is cretae</param>
		/// <returns>a Session object</returns>
		[ComVisible(true)]
		public static Session CreateRemoteSession(string applicationUrl, string loginToken) {
			// Two-string overload: it treats the second argument as a plugin login token, not a
			// password.
			return Session.CreatePluginSession(applicationUrl, loginToken);
		}
		
		/// <summary>Factory method for Session objects as a plugin of Zaltetia Xpro. Detects the implementation of the
		/// remote API to use depending on the url given. Session is implemented with SOAP and Hessian</summary>
		/// <param name="applicationUrl">the HTTP or HTTPS url of the application on the remote server to connect to, e.g. http://localhost:8080/hessian-service. To explicitly determine the implementation to use prepend the URL with prefixes soap://, soaps://, hessian:// or hessians://. If possible use the secure protocol in a production environment.</param>
		/// <param name="loginToken">the login token provided by Zaltetia Xpro when the plugin is cretae</param>
		/// <returns>a Session object</returns>
		[ComVisible(true)]
		public static Session CreatePluginSession(string applicationUrl, string loginToken) {
			Type implClass;
			if (applicationUrl.StartsWith("hessian://")) {
				applicationUrl = applicationUrl.Replace("hessian://", "http://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("hessians://")) {
				applicationUrl = applicationUrl.Replace("hessians://", "https://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("soap://")) {
				applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
				implClass = typeof(SOAPSession);
			} else if (applicationUrl.StartsWith("soaps://")) {
				applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
				implClass = typeof(SOAPSession);
			} else {
				implClass = typeof(SOAPSession);
			}
			// Same redirect step as the user login, so token logins also follow a moved server.
			applicationUrl = Session.detectTargetUrl(applicationUrl);
			ConstructorInfo constructor = implClass.GetConstructor(new Type[] {
								typeof(string),
								typeof(string)});
			return ((Session)(constructor.Invoke(new object[] {
									applicationUrl,
									loginToken})));
		}
		
		/// <summary>Factory method for Session objects as a plugin of Zaltetia Xpro. Detects the implementation of the 
		/// remote API to use depending on the url given. Session is implemented with SOAP and Hessian</summary>
		/// <param name="applicationUrl">the HTTP or HTTPS url of the application on the remote server to connect to, e.g. http://localhost:8080/hessian-service. To explicitly determine the implementation to use prepend the URL with prefixes soap://, soaps://, hessian:// or hessians://. If possible use the secure protocol in a production environment.</param>
		/// <param name="pluginSecretId">password of the plugin instance</param>
		/// <param name="username">the username of the plugin</param>
		/// <param name="password">the password used to access Zaltetia Xpro</param>
		/// <param name="pwdEncrypted">indicate if the password was encrypted with the format and algorithm used by Zaltetia Xpro</param>
		/// <returns>a Session object</returns>
		[ComVisible(true)]
		public static Session CreatePluginSession(string applicationUrl, string pluginSecretId, string username, string password, bool pwdEncrypted) {
			Type implClass;
			if (applicationUrl.StartsWith("hessian://")) {
				applicationUrl = applicationUrl.Replace("hessian://", "http://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("hessians://")) {
				applicationUrl = applicationUrl.Replace("hessians://", "https://");
				implClass = typeof(HessianSession);
			} else if (applicationUrl.StartsWith("soap://")) {
				applicationUrl = "http://" + applicationUrl.Substring("soap://".Length);
				implClass = typeof(SOAPSession);
			} else if (applicationUrl.StartsWith("soaps://")) {
				applicationUrl = "https://" + applicationUrl.Substring("soaps://".Length);
				implClass = typeof(SOAPSession);
			} else {
				implClass = typeof(SOAPSession);
			}
			applicationUrl = Session.detectTargetUrl(applicationUrl);
			// Five-parameter constructor for add-on logins with secret id, user name and password.
			ConstructorInfo constructor = implClass.GetConstructor(new Type[] {
								typeof(string),
								typeof(string),
								typeof(string),
								typeof(string),
								typeof(bool)});
			return ((Session)(constructor.Invoke(new object[] {
									applicationUrl,
									pluginSecretId,
									username,
									password,
									pwdEncrypted})));
		}
		
		/// <summary>
		/// Sends a GET to the URL and returns the address it finally resolved to after any HTTP
		/// redirects, so later calls go straight to the server that answered.
		/// </summary>
		internal static string detectTargetUrl(string originUrl) {
			HttpWebRequest request = ((HttpWebRequest)(HttpWebRequest.Create(originUrl)));
			// Both timeouts are an hour in milliseconds (3600000 ms = 60 min), so a server that
			// never answers blocks the login for up to that long.
			request.ReadWriteTimeout = 3600000;
			request.Timeout = 3600000;
			// KeepAlive is off so this probe does not hold a pooled connection open.
			request.KeepAlive = false;
			request.Method = "GET";
			// GetResponse throws WebException on error status codes such as 404 or 500, so a
			// server that rejects a plain GET fails session creation here.
			HttpWebResponse response = ((HttpWebResponse)(request.GetResponse()));
			// An unchanged URI means no redirect happened and the caller's original string is
			// kept, spelling included.
			if (response.ResponseUri.Equals(request.RequestUri)) {
				request.Abort();
				return originUrl;
			}
			// The response is never disposed; aborting the request is what frees the connection,
			// on both paths.
			request.Abort();
			// After a redirect the absolute form of the final URI replaces the original, so the
			// trailing slash that service names are appended to depends on the server's redirect
			// target.
			return response.ResponseUri.AbsoluteUri;
		}
	}
}
