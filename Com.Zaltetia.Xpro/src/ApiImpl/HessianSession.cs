/*
 * Builds a logged-in client session for a remote server that it reaches over Hessian. Each
 * constructor first adds a trailing slash to the base URL if it lacks one. It then sets up a
 * serializer factory with custom handlers for seven value wrapper types, creates one proxy per
 * remote service and logs in through the core service proxy. A successful login provides a session
 * id and a property table. Two of those properties set the released-reference limit and the period
 * of a repeating heartbeat timer. The three constructors differ only in how they log in: with a
 * password, with a password plus a plugin secret id, or with a login token.
 */
using System;
using System.Collections;
using hessiancsharp.client;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Apiservice.Property;
using Com.Zaltetia.Xpro.Apiservice.Resource;
using Com.Zaltetia.Xpro.Apiservice.Filter;
using Com.Zaltetia.Xpro.Apiservice.Blacklist;
using Com.Zaltetia.Xpro.Apiservice.Action;
using Com.Zaltetia.Xpro.Apiservice.Reporting;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using Com.Zaltetia.Xpro.Apiservice.Textmodule;
using Com.Zaltetia.Xpro.Apiservice.MailingTemplate;
using Com.Zaltetia.Xpro.Apiservice.DesignTemplate;
using Com.Zaltetia.Xpro.Apiservice.Bounce;
using Com.Zaltetia.Xpro.Apiservice.Approver;
using Com.Zaltetia.Xpro.Apiservice.Testprofiles;
using Com.Zaltetia.Xpro.Apiservice.Unsubscriber;
using Com.Zaltetia.Xpro.Apiservice.Plugin;
using hessiancsharp.io;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Every field these constructors assign (serviceMap, coreService, sessionId, propertyMap,
    /// maxReleasedRefs, heartbeatTimer) and the heartbeat, notify and Close members come from
    /// AbstractSession, since none is declared here. The constructors must fill them in the order
    /// shown, because later steps read what earlier steps stored.
    /// </summary>
    internal class HessianSession 
        : AbstractSession
    {
        /// <summary>
        /// Passed as the client identifier to every login call in the password and token paths
        /// (login, newInitSecureLogin, pluginLogin, loginWithToken). The secure-login second step
        /// (newSecureLogin, newPluginSecureLogin) does not take it.
        /// </summary>
        private const String API_ID = "v1.7.2|c#/hessian";
        
        /// <summary>
        /// Password login. When pwdEncrypted is false, the password goes to the server as given.
        /// When it is true, a two-step exchange encodes the password first. A null applicationUrl
        /// throws NullReferenceException here, before any try block, so it is not wrapped in
        /// APIException.
        /// </summary>
        public HessianSession(String applicationUrl, String username, String password, bool pwdEncrypted)
        {
            // The slash check keeps the path joins below from running two segments together. For
            // example, "base" and "base/" both become "base/hessianapi/".
            if (!applicationUrl.EndsWith("/"))
                applicationUrl += "/";
            
            // Every service URL is this prefix plus the service name, as in
            // "base/hessianapi/CoreService". Each name matches the key under which its proxy is
            // stored in serviceMap.
            String serverurl = applicationUrl + "hessianapi/";

            // Each constructor creates its own proxy factory and serializer factory, so no two
            // sessions share serializer registrations.
            CHessianProxyFactory pfac = new CHessianProxyFactory();
            CSerializerFactory csf = new CSerializerFactory();
            // Each wrapper type gets three registrations. There are two deserializers, one under
            // the plain remote class name and one under the "["-prefixed array name, so incoming
            // values in either form go to the same deserializer class. There is also one
            // serializer for outgoing values. Adding a new wrapper type means repeating all three
            // lines in all three constructors.
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger[]), "com.zaltetia.xpro.apiservice.TInteger",
            	new TIntegerDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), "[com.zaltetia.xpro.apiservice.TInteger",
            	new TIntegerDeserializer() );
            // TString is the only wrapper taken from the Apiservice namespace. The other six come
            // from Api, so the C# types used for strings differ from those used for the other
            // values.
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), new TIntegerSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString",
            	new TStringDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString",
            	new TStringDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), new TStringSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime",
            	new TDatetimeDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime",
            	new TDatetimeDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), new TDatetimeSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate[]), "com.zaltetia.xpro.apiservice.TDate",
            	new TDateDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate), "[com.zaltetia.xpro.apiservice.TDate",
            	new TDateDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDate), new TDateSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime[]), "com.zaltetia.xpro.apiservice.TTime",
            	new TTimeDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime), "[com.zaltetia.xpro.apiservice.TTime",
            	new TTimeDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TTime), new TTimeSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble[]), "com.zaltetia.xpro.apiservice.TDouble",
            	new TDoubleDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), "[com.zaltetia.xpro.apiservice.TDouble",
            	new TDoubleDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), new TDoubleSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean",
            	new TBooleanDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean",
            	new TBooleanDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), new TBooleanSerializer() );            	
            // The serializer factory is attached before any proxy is created, so every proxy from
            // pfac.Create is built while the custom handlers are in place.
            pfac.SerializerFactory = csf;
            try
            {
                // The map is rebuilt for every session. Hashtable.Add throws on a duplicate key,
                // so each of the 19 service names may appear only once.
                serviceMap = new Hashtable();
                // The core proxy is kept in its own typed field as well as in the map, because the
                // login steps below call it directly.
                coreService = ( CoreServiceSoap ) pfac.Create( typeof(CoreServiceSoap), serverurl + "CoreService" );
                serviceMap.Add( "CoreService", coreService );
                serviceMap.Add( "RecipientService", ( RecipientServiceSoap ) pfac.Create( typeof(RecipientServiceSoap), serverurl + "RecipientService" ) );
                serviceMap.Add( "ListService", ( ListServiceSoap ) pfac.Create( typeof(ListServiceSoap), serverurl + "ListService" ) );
                serviceMap.Add( "Mailing5Service", ( Mailing5ServiceSoap ) pfac.Create( typeof(Mailing5ServiceSoap), serverurl + "Mailing5Service" ) );
                serviceMap.Add( "PropertyService", ( PropertyServiceSoap ) pfac.Create( typeof(PropertyServiceSoap), serverurl + "PropertyService" ) );
                serviceMap.Add( "ResourceService", ( ResourceServiceSoap ) pfac.Create( typeof(ResourceServiceSoap), serverurl + "ResourceService" ) );
                serviceMap.Add( "FilterService", ( FilterServiceSoap ) pfac.Create( typeof(FilterServiceSoap), serverurl + "FilterService" ) );
                serviceMap.Add( "BlacklistService", ( BlacklistServiceSoap ) pfac.Create( typeof(BlacklistServiceSoap), serverurl + "BlacklistService" ) );
                serviceMap.Add( "ActionService", ( ActionServiceSoap ) pfac.Create( typeof(ActionServiceSoap), serverurl + "ActionService" ) );
                serviceMap.Add( "ReportingService", ( ReportingServiceSoap ) pfac.Create( typeof(ReportingServiceSoap), serverurl + "ReportingService" ) );
                serviceMap.Add( "DataAccessService", ( DataAccessServiceSoap ) pfac.Create( typeof(DataAccessServiceSoap), serverurl + "DataAccessService" ) );
                serviceMap.Add( "TextmoduleService", ( TextmoduleServiceSoap ) pfac.Create( typeof(TextmoduleServiceSoap), serverurl + "TextmoduleService" ) );
                serviceMap.Add( "MailingTemplateService", ( MailingTemplateServiceSoap ) pfac.Create( typeof(MailingTemplateServiceSoap), serverurl + "MailingTemplateService" ) );
                serviceMap.Add( "DesignTemplateService", ( DesignTemplateServiceSoap ) pfac.Create( typeof(DesignTemplateServiceSoap), serverurl + "DesignTemplateService" ) );
                // The key is "Bounce2Service", with the 2. Lookups must use this exact string.
                serviceMap.Add( "Bounce2Service", ( Bounce2ServiceSoap ) pfac.Create( typeof(Bounce2ServiceSoap), serverurl + "Bounce2Service" ) );
                serviceMap.Add( "ApproverService", ( ApproverServiceSoap ) pfac.Create( typeof(ApproverServiceSoap), serverurl + "ApproverService" ) );
                // The key and URL segment are "TestrecipientService", whatever the namespace of
                // the interface is called.
                serviceMap.Add( "TestrecipientService", ( TestrecipientServiceSoap ) pfac.Create( typeof(TestrecipientServiceSoap), serverurl + "TestrecipientService" ) );
                serviceMap.Add( "UnsubscriberService", ( UnsubscriberServiceSoap ) pfac.Create( typeof(UnsubscriberServiceSoap), serverurl + "UnsubscriberService" ) );
				serviceMap.Add( "PluginService", ( PluginServiceSoap ) pfac.Create( typeof(PluginServiceSoap), serverurl + "PluginService" ) );

            }
            catch ( Exception e )
            {
                // Any failure while creating proxies or filling the map is rethrown as
                // APIException. The message gets a "SOAP Service: " prefix and the original
                // exception is kept as the inner exception. Login is never attempted in that case.
                throw new APIException( "SOAP Service: " + e.Message, e  );
            }
        
            // Only SoapException is caught in this block. A LoginException, an invalid cast or a
            // missing property propagates to the caller of the constructor.
            try
            {
                LoginData logindata;
                // With a plain password, a single login call returns LoginData. The encrypted
                // route needs two server round trips.
                if ( !pwdEncrypted )
                {
                    logindata = coreService.login( username, password, API_ID );
                }
                else
                {
                    // The first step returns an array of strings. The whole array is used to build
                    // the encoder, and its first element is sent back in the second step, so the
                    // array must have at least one element.
                    String[] encryptionData = coreService.newInitSecureLogin( username, API_ID );
                    // SecureLogin turns the plain password into the encoded form using the data
                    // the server returned. The plain password itself is not sent on this route.
                    SecureLogin p = new SecureLogin( encryptionData );
                    String encryptedPwd = p.EncodePassword( password );
                    // The second step identifies the exchange by encryptionData[0] and sends the
                    // username with the encoded password. It returns the same LoginData shape as
                    // the plain login.
                    logindata = coreService.newSecureLogin( encryptionData[0], username, encryptedPwd );
                }             
                // A failed login arrives as data rather than as an exception. excDesc.type is cast
                // to LoginException.Reason, and the server message is kept, so the numeric codes
                // must match that enum. In that case sessionId and the timer stay unset.
                if ( logindata.excDesc != null )
                    throw new LoginException( ( LoginException.Reason ) logindata.excDesc.type, logindata.excDesc.msg );

                // The session id is stored only after the error check, so it is never set from a
                // failed login.
                sessionId = logindata.sessionId;
            
                // Properties arrive as two parallel arrays: propValues must have at least
                // propKeys.Length entries, or the loop throws IndexOutOfRangeException. A repeated
                // key makes Hashtable.Add throw ArgumentException.
                propertyMap = new Hashtable();
                // Each value is unwrapped through .value before storage, so the map holds the
                // plain values and not the wrappers. For example, keys {"a","b"} with values {1,2}
                // give a["a"]=1 and a["b"]=2.
                for ( int i=0; i<logindata.propKeys.Length; i++ )
                    propertyMap.Add( logindata.propKeys[i], logindata.propValues[i].value );
            
                // The server must send this key with a boxed int. If the key is missing, the
                // indexer returns null and unboxing throws NullReferenceException. If the value is
                // boxed as another type, the cast throws InvalidCastException.
                maxReleasedRefs = ( int ) propertyMap[ "api.session.maxReleasedRefs" ];

                // The property is in seconds and becomes milliseconds here. For example, 300 gives
                // 300000. The product must fit in an int, and the same boxed-int rule as above
                // applies.
                int heartbeatMillis = ( int ) propertyMap[ "api.session.heartbeat" ] * 1000;
                System.Threading.TimerCallback cb = new System.Threading.TimerCallback( heartbeat );
                // The due time and period are the same, so the first heartbeat fires one full
                // period after login and then repeats at that interval on thread-pool threads. A
                // value of 0 makes the first call run at once with no repeat. The timer is created
                // last, so it only starts after the session id and properties are in place.
                heartbeatTimer = new System.Threading.Timer( cb, null, heartbeatMillis, heartbeatMillis );
            }
            catch ( System.Web.Services.Protocols.SoapException e )
            {
                // A SOAP fault during login is handed to notify and not rethrown here. Whether the
                // constructor still completes depends on what notify does, and in that case the
                // fields set after the failing call stay unset.
                notify( e );
            }
        }
        
        /// <summary>
        /// Plugin login. It is the same as the password constructor, except that pluginSecretId
        /// goes along with both the plain and the secure login calls.
        /// </summary>
        public HessianSession(String applicationUrl, String pluginSecretId, String username, String password, bool pwdEncrypted)
        {
            if (!applicationUrl.EndsWith("/"))
                applicationUrl += "/";

            String serverurl = applicationUrl + "hessianapi/";

            CHessianProxyFactory pfac = new CHessianProxyFactory();
            CSerializerFactory csf = new CSerializerFactory();
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger[]), "com.zaltetia.xpro.apiservice.TInteger",
            	new TIntegerDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), "[com.zaltetia.xpro.apiservice.TInteger",
            	new TIntegerDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), new TIntegerSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString",
            	new TStringDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString",
            	new TStringDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), new TStringSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime",
            	new TDatetimeDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime",
            	new TDatetimeDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), new TDatetimeSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate[]), "com.zaltetia.xpro.apiservice.TDate",
            	new TDateDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate), "[com.zaltetia.xpro.apiservice.TDate",
            	new TDateDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDate), new TDateSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime[]), "com.zaltetia.xpro.apiservice.TTime",
            	new TTimeDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime), "[com.zaltetia.xpro.apiservice.TTime",
            	new TTimeDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TTime), new TTimeSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble[]), "com.zaltetia.xpro.apiservice.TDouble",
            	new TDoubleDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), "[com.zaltetia.xpro.apiservice.TDouble",
            	new TDoubleDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), new TDoubleSerializer() );            	
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean",
            	new TBooleanDeserializer() );
            csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean",
            	new TBooleanDeserializer() );
            csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), new TBooleanSerializer() );            	
            pfac.SerializerFactory = csf;
            try
            {
                serviceMap = new Hashtable();
                coreService = ( CoreServiceSoap ) pfac.Create( typeof(CoreServiceSoap), serverurl + "CoreService" );
                serviceMap.Add( "CoreService", coreService );
                serviceMap.Add( "RecipientService", ( RecipientServiceSoap ) pfac.Create( typeof(RecipientServiceSoap), serverurl + "RecipientService" ) );
                serviceMap.Add( "ListService", ( ListServiceSoap ) pfac.Create( typeof(ListServiceSoap), serverurl + "ListService" ) );
                serviceMap.Add( "Mailing5Service", ( Mailing5ServiceSoap ) pfac.Create( typeof(Mailing5ServiceSoap), serverurl + "Mailing5Service" ) );
                serviceMap.Add( "PropertyService", ( PropertyServiceSoap ) pfac.Create( typeof(PropertyServiceSoap), serverurl + "PropertyService" ) );
                serviceMap.Add( "ResourceService", ( ResourceServiceSoap ) pfac.Create( typeof(ResourceServiceSoap), serverurl + "ResourceService" ) );
                serviceMap.Add( "FilterService", ( FilterServiceSoap ) pfac.Create( typeof(FilterServiceSoap), serverurl + "FilterService" ) );
                serviceMap.Add( "BlacklistService", ( BlacklistServiceSoap ) pfac.Create( typeof(BlacklistServiceSoap), serverurl + "BlacklistService" ) );
                serviceMap.Add( "ActionService", ( ActionServiceSoap ) pfac.Create( typeof(ActionServiceSoap), serverurl + "ActionService" ) );
                serviceMap.Add( "ReportingService", ( ReportingServiceSoap ) pfac.Create( typeof(ReportingServiceSoap), serverurl + "ReportingService" ) );
                serviceMap.Add( "DataAccessService", ( DataAccessServiceSoap ) pfac.Create( typeof(DataAccessServiceSoap), serverurl + "DataAccessService" ) );
                serviceMap.Add( "TextmoduleService", ( TextmoduleServiceSoap ) pfac.Create( typeof(TextmoduleServiceSoap), serverurl + "TextmoduleService" ) );
                serviceMap.Add( "MailingTemplateService", ( MailingTemplateServiceSoap ) pfac.Create( typeof(MailingTemplateServiceSoap), serverurl + "MailingTemplateService" ) );
                serviceMap.Add( "DesignTemplateService", ( DesignTemplateServiceSoap ) pfac.Create( typeof(DesignTemplateServiceSoap), serverurl + "DesignTemplateService" ) );
                serviceMap.Add( "Bounce2Service", ( Bounce2ServiceSoap ) pfac.Create( typeof(Bounce2ServiceSoap), serverurl + "Bounce2Service" ) );
                serviceMap.Add( "ApproverService", ( ApproverServiceSoap ) pfac.Create( typeof(ApproverServiceSoap), serverurl + "ApproverService" ) );
                serviceMap.Add( "TestrecipientService", ( TestrecipientServiceSoap ) pfac.Create( typeof(TestrecipientServiceSoap), serverurl + "TestrecipientService" ) );
                serviceMap.Add( "UnsubscriberService", ( UnsubscriberServiceSoap ) pfac.Create( typeof(UnsubscriberServiceSoap), serverurl + "UnsubscriberService" ) );
				serviceMap.Add( "PluginService", ( PluginServiceSoap ) pfac.Create( typeof(PluginServiceSoap), serverurl + "PluginService" ) );

            }
            catch ( Exception e )
            {
                throw new APIException( "SOAP Service: " + e.Message, e  );
            }

            try
            {
                LoginData logindata;
                if ( !pwdEncrypted )
                {
                    // The plugin secret id is passed first, ahead of the username, password and
                    // client identifier.
                    logindata = coreService.pluginLogin( pluginSecretId, username, password, API_ID );
                }
                else
                {
                    // The first step of the secure exchange is identical to the non-plugin path
                    // and does not receive the plugin secret id. Only the second step carries it.
                    String[] encryptionData = coreService.newInitSecureLogin( username, API_ID );
                    SecureLogin p = new SecureLogin( encryptionData );
                    String encryptedPwd = p.EncodePassword( password );
                    // The plugin secret id goes along with the exchange handle in
                    // encryptionData[0], the username and the encoded password.
                    logindata = coreService.newPluginSecureLogin( pluginSecretId, encryptionData[0], username, encryptedPwd );
                }             
                // The error check and the property parsing from here on match the password
                // constructor. A change to one copy must be made in all three constructors.
                if ( logindata.excDesc != null )
                    throw new LoginException( ( LoginException.Reason ) logindata.excDesc.type, logindata.excDesc.msg );

                sessionId = logindata.sessionId;
            
                propertyMap = new Hashtable();
                for ( int i=0; i<logindata.propKeys.Length; i++ )
                    propertyMap.Add( logindata.propKeys[i], logindata.propValues[i].value );
            
                // The same rules apply as in the password path: the key must be present and must
                // hold a boxed int.
                maxReleasedRefs = ( int ) propertyMap[ "api.session.maxReleasedRefs" ];

                int heartbeatMillis = ( int ) propertyMap[ "api.session.heartbeat" ] * 1000;
                System.Threading.TimerCallback cb = new System.Threading.TimerCallback( heartbeat );
                // The heartbeat schedule matches the password path, with the due time equal to the
                // period, both derived from the server's heartbeat seconds.
                heartbeatTimer = new System.Threading.Timer( cb, null, heartbeatMillis, heartbeatMillis );
            }
            catch ( System.Web.Services.Protocols.SoapException e )
            {
                // As in the password path, SOAP faults from either login step are handed to notify
                // and not thrown.
                notify( e );
            }
        }

        /// <summary>
        /// Token login. It makes a single server call with the token and the client identifier, and
        /// has no password or encryption branch. Serializer setup and proxy creation are the same
        /// as in the other two constructors.
        /// </summary>
        public HessianSession(String applicationUrl, String loginToken) 
        {
			if (!applicationUrl.EndsWith("/"))
				applicationUrl += "/";

			String serverurl = applicationUrl + "hessianapi/";

			CHessianProxyFactory pfac = new CHessianProxyFactory();
			CSerializerFactory csf = new CSerializerFactory();
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger[]), "com.zaltetia.xpro.apiservice.TInteger",
				new TIntegerDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), "[com.zaltetia.xpro.apiservice.TInteger",
				new TIntegerDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TInteger), new TIntegerSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString[]), "com.zaltetia.xpro.apiservice.TString",
				new TStringDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), "[com.zaltetia.xpro.apiservice.TString",
				new TStringDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Apiservice.TString), new TStringSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime[]), "com.zaltetia.xpro.apiservice.TDatetime",
				new TDatetimeDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), "[com.zaltetia.xpro.apiservice.TDatetime",
				new TDatetimeDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDatetime), new TDatetimeSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate[]), "com.zaltetia.xpro.apiservice.TDate",
				new TDateDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDate), "[com.zaltetia.xpro.apiservice.TDate",
				new TDateDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDate), new TDateSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime[]), "com.zaltetia.xpro.apiservice.TTime",
				new TTimeDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TTime), "[com.zaltetia.xpro.apiservice.TTime",
				new TTimeDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TTime), new TTimeSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble[]), "com.zaltetia.xpro.apiservice.TDouble",
				new TDoubleDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), "[com.zaltetia.xpro.apiservice.TDouble",
				new TDoubleDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TDouble), new TDoubleSerializer() );			
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean[]), "com.zaltetia.xpro.apiservice.TBoolean",
				new TBooleanDeserializer() );
			csf.AddDeserializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), "[com.zaltetia.xpro.apiservice.TBoolean",
				new TBooleanDeserializer() );
			csf.AddSerializer( typeof(Com.Zaltetia.Xpro.Api.TBoolean), new TBooleanSerializer() );			
			pfac.SerializerFactory = csf;
			try
			{
				serviceMap = new Hashtable();
				coreService = ( CoreServiceSoap ) pfac.Create( typeof(CoreServiceSoap), serverurl + "CoreService" );
				serviceMap.Add( "CoreService", coreService );
				serviceMap.Add( "RecipientService", ( RecipientServiceSoap ) pfac.Create( typeof(RecipientServiceSoap), serverurl + "RecipientService" ) );
				serviceMap.Add( "ListService", ( ListServiceSoap ) pfac.Create( typeof(ListServiceSoap), serverurl + "ListService" ) );
				serviceMap.Add( "Mailing5Service", ( Mailing5ServiceSoap ) pfac.Create( typeof(Mailing5ServiceSoap), serverurl + "Mailing5Service" ) );
				serviceMap.Add( "PropertyService", ( PropertyServiceSoap ) pfac.Create( typeof(PropertyServiceSoap), serverurl + "PropertyService" ) );
				serviceMap.Add( "ResourceService", ( ResourceServiceSoap ) pfac.Create( typeof(ResourceServiceSoap), serverurl + "ResourceService" ) );
				serviceMap.Add( "FilterService", ( FilterServiceSoap ) pfac.Create( typeof(FilterServiceSoap), serverurl + "FilterService" ) );
				serviceMap.Add( "BlacklistService", ( BlacklistServiceSoap ) pfac.Create( typeof(BlacklistServiceSoap), serverurl + "BlacklistService" ) );
				serviceMap.Add( "ActionService", ( ActionServiceSoap ) pfac.Create( typeof(ActionServiceSoap), serverurl + "ActionService" ) );
				serviceMap.Add( "ReportingService", ( ReportingServiceSoap ) pfac.Create( typeof(ReportingServiceSoap), serverurl + "ReportingService" ) );
				serviceMap.Add( "DataAccessService", ( DataAccessServiceSoap ) pfac.Create( typeof(DataAccessServiceSoap), serverurl + "DataAccessService" ) );
				serviceMap.Add( "TextmoduleService", ( TextmoduleServiceSoap ) pfac.Create( typeof(TextmoduleServiceSoap), serverurl + "TextmoduleService" ) );
				serviceMap.Add( "MailingTemplateService", ( MailingTemplateServiceSoap ) pfac.Create( typeof(MailingTemplateServiceSoap), serverurl + "MailingTemplateService" ) );
				serviceMap.Add( "DesignTemplateService", ( DesignTemplateServiceSoap ) pfac.Create( typeof(DesignTemplateServiceSoap), serverurl + "DesignTemplateService" ) );
				serviceMap.Add( "Bounce2Service", ( Bounce2ServiceSoap ) pfac.Create( typeof(Bounce2ServiceSoap), serverurl + "Bounce2Service" ) );
				serviceMap.Add( "ApproverService", ( ApproverServiceSoap ) pfac.Create( typeof(ApproverServiceSoap), serverurl + "ApproverService" ) );
				serviceMap.Add( "TestrecipientService", ( TestrecipientServiceSoap ) pfac.Create( typeof(TestrecipientServiceSoap), serverurl + "TestrecipientService" ) );
				serviceMap.Add( "UnsubscriberService", ( UnsubscriberServiceSoap ) pfac.Create( typeof(UnsubscriberServiceSoap), serverurl + "UnsubscriberService" ) );
				// This is the last of the 19 proxies. The service set is identical in all three
				// constructors, so lookups by name behave the same whichever way the session
				// logged in.
				serviceMap.Add( "PluginService", ( PluginServiceSoap ) pfac.Create( typeof(PluginServiceSoap), serverurl + "PluginService" ) );

			}
			catch ( Exception e )
			{
				throw new APIException( "SOAP Service: " + e.Message, e  );
			}
		
			try
			{
				// One round trip both checks the token and returns the session id and property
				// arrays, in the same LoginData form as the password logins.
				LoginData logindata = coreService.loginWithToken( loginToken, API_ID );				
				if ( logindata.excDesc != null )
					throw new LoginException( ( LoginException.Reason ) logindata.excDesc.type, logindata.excDesc.msg );

				sessionId = logindata.sessionId;
			
				propertyMap = new Hashtable();
				// The parallel-array rules apply here too: propValues must have at least as many
				// entries as propKeys, and no key may be repeated.
				for ( int i=0; i<logindata.propKeys.Length; i++ )
					propertyMap.Add( logindata.propKeys[i], logindata.propValues[i].value );
			
				maxReleasedRefs = ( int ) propertyMap[ "api.session.maxReleasedRefs" ];

				// The result is in milliseconds, for example 60 seconds gives 60000. This also
				// serves as the delay before the first heartbeat.
				int heartbeatMillis = ( int ) propertyMap[ "api.session.heartbeat" ] * 1000;
				System.Threading.TimerCallback cb = new System.Threading.TimerCallback( heartbeat );
				heartbeatTimer = new System.Threading.Timer( cb, null, heartbeatMillis, heartbeatMillis );
			}
			catch ( System.Web.Services.Protocols.SoapException e )
			{
				// A SOAP fault from the token login goes to notify. A LoginException raised just
				// above is not caught and reaches the caller.
				notify( e );
			}			
        }
        
        /// <summary>
        /// The finalizer runs on the garbage collector's finalizer thread at a time that cannot be
        /// predicted. It also runs on an object whose constructor threw, so Close may see fields
        /// that were never assigned.
        /// </summary>
        ~HessianSession()
        {
            // Cleanup is delegated entirely to the base class Close. This class adds no teardown
            // of its own for the proxies or the timer.
            Close();
        }
    }
}
