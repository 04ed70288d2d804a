/*
 * Opens an API session to a remote application over Hessian and logs in, using one of three ways:
 * a user name and password, a plugin secret with a user name and password, or a login token. Each
 * constructor takes the same path. It normalizes the base URL, builds a Hessian proxy factory with
 * custom serializers for the wrapped value types, and creates one proxy per remote service into
 * serviceMap. It then logs in through the CoreService proxy and stores the returned session id and
 * server properties. Last, it starts a periodic heartbeat timer. The proxies must exist before
 * login, and the properties must be loaded before the timer can be configured. All of this state
 * lives in fields inherited from AbstractSession.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Threading;
using Com.Zaltetia.Xpro.Apiservice.Action;
using Com.Zaltetia.Xpro.Apiservice.Blacklist;
using Com.Zaltetia.Xpro.Apiservice.Bounce;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using Com.Zaltetia.Xpro.Apiservice.DesignTemplate;
using Com.Zaltetia.Xpro.Apiservice.Filter;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Apiservice.MailingTemplate;
using Com.Zaltetia.Xpro.Apiservice.Plugin;
using Com.Zaltetia.Xpro.Apiservice.Property;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Reporting;
using Com.Zaltetia.Xpro.Apiservice.Resource;
using Com.Zaltetia.Xpro.Apiservice.Textmodule;
using Com.Zaltetia.Xpro.Apiservice.Approver;
using Com.Zaltetia.Xpro.Apiservice.Testprofiles;
using Com.Zaltetia.Xpro.Apiservice.Unsubscriber;
using hessiancsharp.client;
using System.Collections;
using hessiancsharp.io;

namespace Com.Zaltetia.Xpro.ApiImpl
{
	/// <summary>
	/// The API session that uses the hessian web service access.
	/// </summary>
	internal class HessianSession : AbstractSession
	{
		/// <summary>
		/// Identifies this client to the server and is only used as an argument of the login calls:
		/// login, pluginLogin, newInitSecureLogin and loginWithToken.
		/// </summary>
		private const string API_ID = "v1.7.2|c#/hessian";

		/// <summary>
		/// Create a new api session using hessian web service access.
		/// </summary>
		///
		/// <param name="applicationUrl">
		/// The url of the xpro application to call.
		/// </param>
		/// <param name="username">
		/// The name of the user to login.
		/// </param>
		/// <param name="password">
		/// The password of the user to login.
		/// </param>
		/// <param name="pwdEncrypted">
		/// <code>true</code>if the password is sent encrypted<code>false</code> otherwise.
		/// </param>
		///
		/// <exception cref="LoginException">
		/// If the session could not be initialised.
		/// </exception>
		public HessianSession (string applicationUrl, string username, string password, bool pwdEncrypted)
		{
			// Normalizes the base URL so the service path can be appended without doubling or
			// dropping a slash: "base/app" and "base/app/" both become "base/app/hessianapi/", and
			// the core proxy then points at "base/app/hessianapi/CoreService". A null
			// applicationUrl throws NullReferenceException here, before any proxy is built.
			if(!applicationUrl.EndsWith("/")) {
				applicationUrl = applicationUrl + "/";
			}
			string hessianServiceUrl = applicationUrl + "hessianapi/";
			
			
			// This single factory creates every service proxy below, so all of them are built with
			// the serializer factory attached to it.
			CHessianProxyFactory proxyFactory = new CHessianProxyFactory();
			
			// Registers custom handling for seven wrapper types: TInteger, TString, TDatetime,
			// TDate, TTime, TDouble and TBoolean. Each type gets two deserializer entries, one
			// keyed by the plain class name and one by the name with a leading "[", plus one
			// serializer for the scalar type.
			CSerializerFactory serializerFactory = new CSerializerFactory();
				serializerFactory.AddDeserializer(typeof(TInteger[]), "com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddDeserializer(typeof(TInteger), "[com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddSerializer(typeof(TInteger), new TIntegerSerializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddSerializer(typeof(Apiservice.TString), new TStringSerializer());
				serializerFactory.AddDeserializer(typeof(TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddSerializer(typeof(TDatetime), new TDatetimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDate[]), "com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddDeserializer(typeof(TDate), "[com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddSerializer(typeof(TDate), new TDateSerializer());
				serializerFactory.AddDeserializer(typeof(TTime[]), "com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TTime), "[com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddSerializer(typeof(TTime), new TTimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDouble[]), "com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddDeserializer(typeof(TDouble), "[com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddSerializer(typeof(TDouble), new TDoubleSerializer());
				serializerFactory.AddDeserializer(typeof(TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddDeserializer(typeof(TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddSerializer(typeof(TBoolean), new TBooleanSerializer());
			
			// Attached before any Create call, so every proxy created below is built with these
			// registrations already in place.
			proxyFactory.SerializerFactory = serializerFactory;
			
			// A failure of any exception type while building the proxies is rewrapped as an
			// APIException. Its message starts with "SOAP Service: " and the original exception is
			// kept as the inner exception. Login is not attempted in that case.
			try {
			
				// serviceMap is keyed by the same name that forms the last URL segment; for
				// example "ListService" maps to a ListServiceSoap proxy at hessianapi/ListService.
				// A repeated name would make Hashtable.Add throw, and the catch below turns that
				// into an APIException.
				serviceMap = new Hashtable();
				// CoreService is created first and also kept in its own field, because every login
				// call below goes through it directly rather than through the map.
				coreService = (CoreServiceSoap) proxyFactory.Create(typeof(CoreServiceSoap), hessianServiceUrl + "CoreService");
				serviceMap.Add("CoreService", coreService);			
			
				serviceMap.Add("RecipientService", (RecipientServiceSoap) proxyFactory.Create(typeof(RecipientServiceSoap), hessianServiceUrl + "RecipientService"));
				serviceMap.Add("ListService", (ListServiceSoap) proxyFactory.Create(typeof(ListServiceSoap), hessianServiceUrl + "ListService"));
				serviceMap.Add("Mailing5Service", (Mailing5ServiceSoap) proxyFactory.Create(typeof(Mailing5ServiceSoap), hessianServiceUrl + "Mailing5Service"));
				serviceMap.Add("PropertyService", (PropertyServiceSoap) proxyFactory.Create(typeof(PropertyServiceSoap), hessianServiceUrl + "PropertyService"));
				serviceMap.Add("ResourceService", (ResourceServiceSoap) proxyFactory.Create(typeof(ResourceServiceSoap), hessianServiceUrl + "ResourceService"));
				serviceMap.Add("FilterService", (FilterServiceSoap) proxyFactory.Create(typeof(FilterServiceSoap), hessianServiceUrl + "FilterService"));
				serviceMap.Add("BlacklistService", (BlacklistServiceSoap) proxyFactory.Create(typeof(BlacklistServiceSoap), hessianServiceUrl + "BlacklistService"));
				serviceMap.Add("ActionService", (ActionServiceSoap) proxyFactory.Create(typeof(ActionServiceSoap), hessianServiceUrl + "ActionService"));
				serviceMap.Add("ReportingService", (ReportingServiceSoap) proxyFactory.Create(typeof(ReportingServiceSoap), hessianServiceUrl + "ReportingService"));
				serviceMap.Add("DataAccessService", (DataAccessServiceSoap) proxyFactory.Create(typeof(DataAccessServiceSoap), hessianServiceUrl + "DataAccessService"));
				serviceMap.Add("TextmoduleService", (TextmoduleServiceSoap) proxyFactory.Create(typeof(TextmoduleServiceSoap), hessianServiceUrl + "TextmoduleService"));
				serviceMap.Add("MailingTemplateService", (MailingTemplateServiceSoap) proxyFactory.Create(typeof(MailingTemplateServiceSoap), hessianServiceUrl + "MailingTemplateService"));
				serviceMap.Add("DesignTemplateService", (DesignTemplateServiceSoap) proxyFactory.Create(typeof(DesignTemplateServiceSoap), hessianServiceUrl + "DesignTemplateService"));
				serviceMap.Add("Bounce2Service", (Bounce2ServiceSoap) proxyFactory.Create(typeof(Bounce2ServiceSoap), hessianServiceUrl + "Bounce2Service"));
				serviceMap.Add("ApproverService", (ApproverServiceSoap) proxyFactory.Create(typeof(ApproverServiceSoap), hessianServiceUrl + "ApproverService"));
				serviceMap.Add("TestrecipientService", (TestrecipientServiceSoap) proxyFactory.Create(typeof(TestrecipientServiceSoap), hessianServiceUrl + "TestrecipientService"));
				serviceMap.Add("UnsubscriberService", (UnsubscriberServiceSoap) proxyFactory.Create(typeof(UnsubscriberServiceSoap), hessianServiceUrl + "UnsubscriberService"));
				serviceMap.Add("PluginService", (PluginServiceSoap) proxyFactory.Create(typeof(PluginServiceSoap), hessianServiceUrl + "PluginService"));
			} catch(Exception e) {
				throw new APIException("SOAP Service: "+e.Message, e);
			}
			
			// Only SoapException is caught here. A LoginException raised inside this block, an
			// ArgumentException from a duplicate property key, or a failed cast all pass straight
			// to the caller.
			try {
				LoginData loginData;
				
				// if the password will not be encrypted
				if(!pwdEncrypted)
				{
				    // Unencrypted branch: the password is passed to login as given, in a single
				    // call.
				    loginData = coreService.login(username, password, API_ID);
				}
				// if the password will be encrypted
				else
				{
				    // Secure login takes two round trips. newInitSecureLogin returns a string
				    // array, and the whole array configures SecureLogin to encode the password.
				    // The array's first element is then sent back with the user name and the
				    // encoded password to newSecureLogin, so the raw password is not passed in
				    // this branch.
				    String[] secLoginInitData = coreService.newInitSecureLogin(username, API_ID);
				    SecureLogin secLogin = new SecureLogin(secLoginInitData);
				    loginData = coreService.newSecureLogin(secLoginInitData[0], username, secLogin.EncodePassword(password));
				}
				
				// The server reports a refused login in the returned data rather than as a fault.
				// A non-null excDesc becomes a LoginException whose Reason is the numeric type
				// cast to the enum, so the server's codes have to match the enum's values.
				if(loginData.excDesc != null) {
					throw new LoginException((LoginException.Reason) loginData.excDesc.type, loginData.excDesc.msg);
				}
			
				// From here the inherited session state is filled in: sessionId first, then a
				// fresh propertyMap that replaces any earlier one.
				this.sessionId = loginData.sessionId;
				this.propertyMap = new Hashtable();
				// propKeys and propValues are parallel arrays, so key i pairs with
				// propValues[i].value and propValues must be at least as long as propKeys. An
				// empty propKeys leaves the map empty, and the lookups below then fail.
				for(int i=0 ; i<loginData.propKeys.Length ; i++) {
					this.propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
				}
				
				// Both settings are unboxed as int, so each must be present and sent as an int. A
				// missing key yields null, and unboxing it throws NullReferenceException; a value
				// boxed as another type throws InvalidCastException.
				this.maxReleasedRefs = (int)this.propertyMap["api.session.maxReleasedRefs"];
				// The property is in seconds and Timer expects milliseconds. A value of 60 gives
				// 60000, which is used as both the due time and the period, so heartbeat first
				// runs 60 seconds after login and then every 60 seconds.
				int heartbeatTime = ((int)this.propertyMap["api.session.heartbeat"])*1000;
				TimerCallback tcCallback = new TimerCallback(heartbeat);
				// The callback runs the inherited heartbeat on a thread-pool thread, not on the
				// caller's thread. Holding the timer in a field keeps it reachable, so it is not
				// collected while the session lives.
				this.heartbeatTimer = new Timer(tcCallback, null, heartbeatTime, heartbeatTime);
			} catch(SoapException e) {
				// A SOAP fault during login goes to the inherited notify instead of propagating
				// here. Depending on where the fault occurred, sessionId, propertyMap or the timer
				// may be left unset, and the constructor returns normally unless notify itself
				// throws.
				this.notify(e);
			}
		}
		
		/// <summary>
		/// Create a new api session using plugin login using hessian web service access.
		/// </summary>
		///
		/// <param name="applicationUrl">
		/// The url of the xpro application to call.
		/// </param>
		/// <param name="pluginSecretId">
		/// The pluginSecretId of the registered plugin to login.
		/// </param>
		/// <param name="username">
		/// The name of the user to login.
		/// </param>
		/// <param name="password">
		/// The password of the user to login.
		/// </param>
		/// <param name="pwdEncrypted">
		/// <code>true</code>if the password is sent encrypted<code>false</code> otherwise.
		/// </param>
		///
		/// <exception cref="LoginException">
		/// If the session could not be initialised.
		/// </exception>
		public HessianSession (string applicationUrl, string pluginSecretId, string username, string password, bool pwdEncrypted)
		{
			// Same URL normalization as the first constructor; this constructor differs only in
			// the login calls.
			if(!applicationUrl.EndsWith("/")) {
				applicationUrl = applicationUrl + "/";
			}
			string hessianServiceUrl = applicationUrl + "hessianapi/";
			
			
			CHessianProxyFactory proxyFactory = new CHessianProxyFactory();
			
			// Same seven wrapper types with the same registrations as in the first constructor, so
			// values are encoded identically whichever login path is used.
			CSerializerFactory serializerFactory = new CSerializerFactory();
				serializerFactory.AddDeserializer(typeof(TInteger[]), "com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddDeserializer(typeof(TInteger), "[com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddSerializer(typeof(TInteger), new TIntegerSerializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddSerializer(typeof(Apiservice.TString), new TStringSerializer());
				serializerFactory.AddDeserializer(typeof(TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddSerializer(typeof(TDatetime), new TDatetimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDate[]), "com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddDeserializer(typeof(TDate), "[com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddSerializer(typeof(TDate), new TDateSerializer());
				serializerFactory.AddDeserializer(typeof(TTime[]), "com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TTime), "[com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddSerializer(typeof(TTime), new TTimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDouble[]), "com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddDeserializer(typeof(TDouble), "[com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddSerializer(typeof(TDouble), new TDoubleSerializer());
				serializerFactory.AddDeserializer(typeof(TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddDeserializer(typeof(TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddSerializer(typeof(TBoolean), new TBooleanSerializer());
			
			proxyFactory.SerializerFactory = serializerFactory;
			
			// The same services are registered under the same names as in the first constructor,
			// and any failure is again rewrapped as an APIException.
			try {
			
				serviceMap = new Hashtable();
				// Created first and kept in its own field because the plugin login calls below use
				// it directly.
				coreService = (CoreServiceSoap) proxyFactory.Create(typeof(CoreServiceSoap), hessianServiceUrl + "CoreService");
				serviceMap.Add("CoreService", coreService);			
			
				serviceMap.Add("RecipientService", (RecipientServiceSoap) proxyFactory.Create(typeof(RecipientServiceSoap), hessianServiceUrl + "RecipientService"));
				serviceMap.Add("ListService", (ListServiceSoap) proxyFactory.Create(typeof(ListServiceSoap), hessianServiceUrl + "ListService"));
				serviceMap.Add("Mailing5Service", (Mailing5ServiceSoap) proxyFactory.Create(typeof(Mailing5ServiceSoap), hessianServiceUrl + "Mailing5Service"));
				serviceMap.Add("PropertyService", (PropertyServiceSoap) proxyFactory.Create(typeof(PropertyServiceSoap), hessianServiceUrl + "PropertyService"));
				serviceMap.Add("ResourceService", (ResourceServiceSoap) proxyFactory.Create(typeof(ResourceServiceSoap), hessianServiceUrl + "ResourceService"));
				serviceMap.Add("FilterService", (FilterServiceSoap) proxyFactory.Create(typeof(FilterServiceSoap), hessianServiceUrl + "FilterService"));
				serviceMap.Add("BlacklistService", (BlacklistServiceSoap) proxyFactory.Create(typeof(BlacklistServiceSoap), hessianServiceUrl + "BlacklistService"));
				serviceMap.Add("ActionService", (ActionServiceSoap) proxyFactory.Create(typeof(ActionServiceSoap), hessianServiceUrl + "ActionService"));
				serviceMap.Add("ReportingService", (ReportingServiceSoap) proxyFactory.Create(typeof(ReportingServiceSoap), hessianServiceUrl + "ReportingService"));
				serviceMap.Add("DataAccessService", (DataAccessServiceSoap) proxyFactory.Create(typeof(DataAccessServiceSoap), hessianServiceUrl + "DataAccessService"));
				serviceMap.Add("TextmoduleService", (TextmoduleServiceSoap) proxyFactory.Create(typeof(TextmoduleServiceSoap), hessianServiceUrl + "TextmoduleService"));
				serviceMap.Add("MailingTemplateService", (MailingTemplateServiceSoap) proxyFactory.Create(typeof(MailingTemplateServiceSoap), hessianServiceUrl + "MailingTemplateService"));
				serviceMap.Add("DesignTemplateService", (DesignTemplateServiceSoap) proxyFactory.Create(typeof(DesignTemplateServiceSoap), hessianServiceUrl + "DesignTemplateService"));
				serviceMap.Add("Bounce2Service", (Bounce2ServiceSoap) proxyFactory.Create(typeof(Bounce2ServiceSoap), hessianServiceUrl + "Bounce2Service"));
				serviceMap.Add("ApproverService", (ApproverServiceSoap) proxyFactory.Create(typeof(ApproverServiceSoap), hessianServiceUrl + "ApproverService"));
				serviceMap.Add("TestrecipientService", (TestrecipientServiceSoap) proxyFactory.Create(typeof(TestrecipientServiceSoap), hessianServiceUrl + "TestrecipientService"));
				serviceMap.Add("UnsubscriberService", (UnsubscriberServiceSoap) proxyFactory.Create(typeof(UnsubscriberServiceSoap), hessianServiceUrl + "UnsubscriberService"));
				serviceMap.Add("PluginService", (PluginServiceSoap) proxyFactory.Create(typeof(PluginServiceSoap), hessianServiceUrl + "PluginService"));
			} catch(Exception e) {
				throw new APIException("SOAP Service: "+e.Message, e);
			}
			
			// As in the first constructor, only SoapException is caught; a LoginException or a
			// property error reaches the caller.
			try {
				LoginData loginData;
				
				// if the password will not be encrypted
				if(!pwdEncrypted)
				{
				    // Plugin login adds pluginSecretId as the first argument; otherwise this
				    // matches the plain branch of the first constructor.
				    loginData = coreService.pluginLogin(pluginSecretId, username, password, API_ID);
				}
				// if the password will be encrypted
				else
				{
				    // The handshake starts with the same newInitSecureLogin call as a user login,
				    // without pluginSecretId. The secret is only supplied in the second call,
				    // together with the first element of the returned array and the encoded
				    // password.
				    String[] secLoginInitData = coreService.newInitSecureLogin(username, API_ID);
				    SecureLogin secLogin = new SecureLogin(secLoginInitData);
				    loginData = coreService.newPluginSecureLogin(pluginSecretId, secLoginInitData[0], username, secLogin.EncodePassword(password));
				}
			

				// A refusal from the server arrives in excDesc and is raised as a LoginException,
				// with the same enum cast as in the first constructor.
				if(loginData.excDesc != null) {
					throw new LoginException((LoginException.Reason) loginData.excDesc.type, loginData.excDesc.msg);
				}
			
				this.sessionId = loginData.sessionId;
				this.propertyMap = new Hashtable();
				// Same parallel-array copy into a new propertyMap; a duplicate key throws
				// ArgumentException, which this catch does not handle.
				for(int i=0 ; i<loginData.propKeys.Length ; i++) {
					this.propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
				}
				
				this.maxReleasedRefs = (int)this.propertyMap["api.session.maxReleasedRefs"];
				// Same seconds-to-milliseconds conversion: the heartbeat property times 1000
				// serves as both the first delay and the period.
				int heartbeatTime = ((int)this.propertyMap["api.session.heartbeat"])*1000;
				TimerCallback tcCallback = new TimerCallback(heartbeat);
				this.heartbeatTimer = new Timer(tcCallback, null, heartbeatTime, heartbeatTime);
			} catch(SoapException e) {
				// A SOAP fault during plugin login is passed to the inherited notify rather than
				// rethrown here.
				this.notify(e);
			}
		}		
		

		/// <summary>
		/// Create a new api session usin hessian web service access.
		/// </summary>
		///
		/// <param name="applicationUrl">
		/// The url of the xpro application to call.
		/// </param>
		/// <param name="loginToken">
		/// The token from the secure login to use.
		/// </param>
		///
		/// <exception cref="LoginException">
		/// If the session could not be initialised.
		/// </exception>
		public HessianSession (string applicationUrl, string loginToken)
		{
			// Same URL normalization as the other constructors; a token session reaches the
			// services under the same base path.
			if(!applicationUrl.EndsWith("/")) {
				applicationUrl = applicationUrl + "/";
			}
			string hessianServiceUrl = applicationUrl + "hessianapi/";
			
			
			CHessianProxyFactory proxyFactory = new CHessianProxyFactory();
			
			// Identical serializer setup to the other constructors, so a token session exchanges
			// wrapper values the same way.
			CSerializerFactory serializerFactory = new CSerializerFactory();
				serializerFactory.AddDeserializer(typeof(TInteger[]), "com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddDeserializer(typeof(TInteger), "[com.zaltetia.xpro.apiservice.TInteger", new TIntegerDeserializer());
				serializerFactory.AddSerializer(typeof(TInteger), new TIntegerSerializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddDeserializer(typeof(Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString", new TStringDeserializer());
				serializerFactory.AddSerializer(typeof(Apiservice.TString), new TStringSerializer());
				serializerFactory.AddDeserializer(typeof(TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime", new TDatetimeDeserializer());
				serializerFactory.AddSerializer(typeof(TDatetime), new TDatetimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDate[]), "com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddDeserializer(typeof(TDate), "[com.zaltetia.xpro.apiservice.TDate", new TDateDeserializer());
				serializerFactory.AddSerializer(typeof(TDate), new TDateSerializer());
				serializerFactory.AddDeserializer(typeof(TTime[]), "com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddDeserializer(typeof(TTime), "[com.zaltetia.xpro.apiservice.TTime", new TTimeDeserializer());
				serializerFactory.AddSerializer(typeof(TTime), new TTimeSerializer());
				serializerFactory.AddDeserializer(typeof(TDouble[]), "com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddDeserializer(typeof(TDouble), "[com.zaltetia.xpro.apiservice.TDouble", new TDoubleDeserializer());
				serializerFactory.AddSerializer(typeof(TDouble), new TDoubleSerializer());
				serializerFactory.AddDeserializer(typeof(TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddDeserializer(typeof(TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean", new TBooleanDeserializer());
				serializerFactory.AddSerializer(typeof(TBoolean), new TBooleanSerializer());
			
			proxyFactory.SerializerFactory = serializerFactory;
			
			// This list registers the same services as the other constructors, so every service
			// is in serviceMap for a token session too.
			try {
			
				serviceMap = new Hashtable();
				// As before, CoreService is created first and kept directly, because
				// loginWithToken below is called on this field.
				coreService = (CoreServiceSoap) proxyFactory.Create(typeof(CoreServiceSoap), hessianServiceUrl + "CoreService");
				serviceMap.Add("CoreService", coreService);			
			
				serviceMap.Add("RecipientService", (RecipientServiceSoap) proxyFactory.Create(typeof(RecipientServiceSoap), hessianServiceUrl + "RecipientService"));
				serviceMap.Add("ListService", (ListServiceSoap) proxyFactory.Create(typeof(ListServiceSoap), hessianServiceUrl + "ListService"));
				serviceMap.Add("Mailing5Service", (Mailing5ServiceSoap) proxyFactory.Create(typeof(Mailing5ServiceSoap), hessianServiceUrl + "Mailing5Service"));
				serviceMap.Add("PropertyService", (PropertyServiceSoap) proxyFactory.Create(typeof(PropertyServiceSoap), hessianServiceUrl + "PropertyService"));
				serviceMap.Add("ResourceService", (ResourceServiceSoap) proxyFactory.Create(typeof(ResourceServiceSoap), hessianServiceUrl + "ResourceService"));
				serviceMap.Add("FilterService", (FilterServiceSoap) proxyFactory.Create(typeof(FilterServiceSoap), hessianServiceUrl + "FilterService"));
				serviceMap.Add("BlacklistService", (BlacklistServiceSoap) proxyFactory.Create(typeof(BlacklistServiceSoap), hessianServiceUrl + "BlacklistService"));
				serviceMap.Add("ActionService", (ActionServiceSoap) proxyFactory.Create(typeof(ActionServiceSoap), hessianServiceUrl + "ActionService"));
				serviceMap.Add("ReportingService", (ReportingServiceSoap) proxyFactory.Create(typeof(ReportingServiceSoap), hessianServiceUrl + "ReportingService"));
				serviceMap.Add("DataAccessService", (DataAccessServiceSoap) proxyFactory.Create(typeof(DataAccessServiceSoap), hessianServiceUrl + "DataAccessService"));
				serviceMap.Add("TextmoduleService", (TextmoduleServiceSoap) proxyFactory.Create(typeof(TextmoduleServiceSoap), hessianServiceUrl + "TextmoduleService"));
				serviceMap.Add("MailingTemplateService", (MailingTemplateServiceSoap) proxyFactory.Create(typeof(MailingTemplateServiceSoap), hessianServiceUrl + "MailingTemplateService"));
				serviceMap.Add("DesignTemplateService", (DesignTemplateServiceSoap) proxyFactory.Create(typeof(DesignTemplateServiceSoap), hessianServiceUrl + "DesignTemplateService"));
				serviceMap.Add("Bounce2Service", (Bounce2ServiceSoap) proxyFactory.Create(typeof(Bounce2ServiceSoap), hessianServiceUrl + "Bounce2Service"));
				serviceMap.Add("ApproverService", (ApproverServiceSoap) proxyFactory.Create(typeof(ApproverServiceSoap), hessianServiceUrl + "ApproverService"));
				serviceMap.Add("TestrecipientService", (TestrecipientServiceSoap) proxyFactory.Create(typeof(TestrecipientServiceSoap), hessianServiceUrl + "TestrecipientService"));
				serviceMap.Add("UnsubscriberService", (UnsubscriberServiceSoap) proxyFactory.Create(typeof(UnsubscriberServiceSoap), hessianServiceUrl + "UnsubscriberService"));
				serviceMap.Add("PluginService", (PluginServiceSoap) proxyFactory.Create(typeof(PluginServiceSoap), hessianServiceUrl + "PluginService"));
			} catch(Exception e) {
				throw new APIException("SOAP Service: "+e.Message, e);
			}
			
			try {
				// Token login is a single call: no user name, password or SecureLogin step is
				// involved, and API_ID is sent along with the token.
				LoginData loginData = coreService.loginWithToken(loginToken, API_ID);
				
				// A refused token is reported through excDesc and raised as a LoginException, just
				// as a refused password is.
				if(loginData.excDesc != null) {
					throw new LoginException((LoginException.Reason) loginData.excDesc.type, loginData.excDesc.msg);
				}
			
				this.sessionId = loginData.sessionId;
				this.propertyMap = new Hashtable();
				// The session properties are copied the same way, so a token session gets its
				// maxReleasedRefs and heartbeat from the server just like a password session.
				for(int i=0 ; i<loginData.propKeys.Length ; i++) {
					this.propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
				}
				
				this.maxReleasedRefs = (int)this.propertyMap["api.session.maxReleasedRefs"];
				// Converts the heartbeat from seconds to milliseconds; for example, 30 gives a
				// timer firing every 30000 ms, starting 30000 ms after login.
				int heartbeatTime = ((int)this.propertyMap["api.session.heartbeat"])*1000;
				TimerCallback tcCallback = new TimerCallback(heartbeat);
				this.heartbeatTimer = new Timer(tcCallback, null, heartbeatTime, heartbeatTime);
			} catch(SoapException e) {
				// A SOAP fault during token login goes to the inherited notify, and the session
				// may be left without a sessionId or timer.
				this.notify(e);
			}
		}
		/// <summary>
		/// Runs the inherited Close when the garbage collector finalizes the session, on the
		/// finalizer thread. In .NET this also happens for an instance whose constructor threw, in
		/// which case fields such as heartbeatTimer may still be null.
		/// </summary>
		~HessianSession()
		{
			Close();
		}
	}
}
