/*
 * Builds one SOAP client for each remote service under the application's "api/" path and stores
 * them in the inherited serviceMap by service name, with the core client also kept in coreService.
 * It then logs in through the core client, keeps the returned sessionId, copies the server's
 * property list into propertyMap, and starts a heartbeat timer whose period comes from those
 * properties. The three constructors repeat the same steps and differ only in the login call:
 * password, plugin secret plus password, or token. A failure while building the clients becomes an
 * APIException, while a SoapException during login goes to the inherited notify. The finalizer
 * hands cleanup to Close.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Action;
using Com.Zaltetia.Xpro.Apiservice.Approver;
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
using Com.Zaltetia.Xpro.Apiservice.Testprofiles;
using Com.Zaltetia.Xpro.Apiservice.Textmodule;
using Com.Zaltetia.Xpro.Apiservice.Unsubscriber;

using System.Collections;
using System.Web.Services.Protocols;
using System.Threading;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Each constructor must set up serviceMap and coreService before the login block, because
    /// login calls go through coreService.
    /// </summary>
    class SOAPSession : AbstractSession
    {
        #region version label should not be changed
        /// <summary>
        /// Passed as the client identifier to login, pluginLogin, newInitSecureLogin and
        /// loginWithToken; newSecureLogin and newPluginSecureLogin do not receive it.
        /// </summary>
        const string API_ID = "v1.7.2|c#";		//do not change
        #endregion

        /// <summary>
        /// When pwdEncrypted is false, the password is sent to login as given; otherwise it goes
        /// through the two-step secure login below.
        /// </summary>
        public SOAPSession(String applicationUrl, String username, String password, bool pwdEncrypted)
        {

            // Makes sure "api/" is appended after a separator, so "base" and "base/" both become
            // "base/api/". This check runs outside the try, so a null applicationUrl throws
            // NullReferenceException instead of APIException.
            if (!applicationUrl.EndsWith("/"))
            {
                applicationUrl += "/";
            }

            String baseUrl = applicationUrl + "api/";
            try
            {

                // The keys below are all distinct; a repeated key would make Hashtable.Add throw
                // ArgumentException, which the catch turns into APIException.
                serviceMap = new Hashtable();

                coreService = new CoreServiceSoap(baseUrl);

                serviceMap.Add("CoreService", coreService);
                serviceMap.Add("RecipientService", new RecipientServiceSoap(baseUrl));
                serviceMap.Add("ListService", new ListServiceSoap(baseUrl));
                serviceMap.Add("Mailing5Service", new Mailing5ServiceSoap(baseUrl));
                serviceMap.Add("PropertyService", new PropertyServiceSoap(baseUrl));
                serviceMap.Add("ResourceService", new ResourceServiceSoap(baseUrl));
                serviceMap.Add("FilterService", new FilterServiceSoap(baseUrl));
                serviceMap.Add("BlacklistService", new BlacklistServiceSoap(baseUrl));
                serviceMap.Add("ActionService", new ActionServiceSoap(baseUrl));
                serviceMap.Add("ReportingService", new ReportingServiceSoap(baseUrl));
                serviceMap.Add("DataAccessService", new DataAccessServiceSoap(baseUrl));
                serviceMap.Add("TextmoduleService", new TextmoduleServiceSoap(baseUrl));
                serviceMap.Add("MailingTemplateService", new MailingTemplateServiceSoap(baseUrl));
                serviceMap.Add("DesignTemplateService", new DesignTemplateServiceSoap(baseUrl));
                serviceMap.Add("Bounce2Service", new Bounce2ServiceSoap(baseUrl));
                serviceMap.Add("ApproverService", new ApproverServiceSoap(baseUrl));
                serviceMap.Add("TestrecipientService", new TestrecipientServiceSoap(baseUrl));
                serviceMap.Add("UnsubscriberService", new UnsubscriberServiceSoap(baseUrl));
                serviceMap.Add("PluginService", new PluginServiceSoap(baseUrl));

                // Every value in serviceMap must derive from SoapHttpClientProtocol, or this cast
                // throws InvalidCastException, which is also wrapped below.
                IDictionaryEnumerator it = serviceMap.GetEnumerator();
                while (it.MoveNext())
                {
                    SoapHttpClientProtocol proto = (SoapHttpClientProtocol)it.Value;
                    // Timeout is in milliseconds: 60 × 60 × 1000 = 3600000.
                    proto.Timeout = 3600000; // 1 hour
                }

            }
            catch (Exception e)
            {
                // Keeps the original exception as the inner exception and puts its message after a
                // "SOAP Service: " prefix.
                throw new APIException("SOAP Service: " + e.Message, e);
            }

            try
            {

                //login

                LoginData loginData;
                if (! pwdEncrypted) {
                  loginData = coreService.login(username, password, API_ID);
                } else {
                  // The secure path makes two round trips: the first call returns parameters,
                  // SecureLogin uses them to encode the password, and the first parameter is
                  // passed back to newSecureLogin with the encoded password.
                  String[] secureLoginParams = coreService.newInitSecureLogin(username, API_ID);
                  SecureLogin sl = new SecureLogin(secureLoginParams);
                  loginData = coreService.newSecureLogin(secureLoginParams[0],username,sl.EncodePassword(password));
                }
  
                // A rejected login comes back as data in excDesc, not as a SOAP fault, so it has
                // to be checked here. The cast needs excDesc.type to match the numbering of
                // LoginException.Reason.
                if (loginData.excDesc != null)
                {
                    throw new LoginException((Com.Zaltetia.Xpro.Api.LoginException.Reason)loginData.excDesc.type, loginData.excDesc.msg);
                }

                this.sessionId = loginData.sessionId;

                //----------------------- property map holen ---------------

                propertyMap = new Hashtable();
                // propKeys and propValues are parallel arrays, so propValues must have at least
                // propKeys.Length entries. A repeated key makes Hashtable.Add throw
                // ArgumentException, which the SoapException handler below does not catch.
                for (int i = 0; i < loginData.propKeys.Length; i++)
                {
                    propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
                }
                // This is an unboxing cast: the stored value must be a boxed int. A missing key
                // gives null, and the cast then throws NullReferenceException; a value of another
                // numeric type throws InvalidCastException.
                this.maxReleasedRefs = (int)propertyMap["api.session.maxReleasedRefs"];

                //-------------- heartbeat timer initialisieren ----------

                int period = (int)propertyMap["api.session.heartbeat"] * 1000;
                // The heartbeat property is in seconds and Timer expects milliseconds, so a value
                // of 30 gives a period of 30000.
                TimerCallback timerDelegate = new TimerCallback(heartbeat);

                // The due time equals the period, so the first heartbeat fires one period after
                // login and then every period on a thread-pool thread, with a null state argument.
                // Keeping the timer in a field keeps it referenced for the life of the session.
                heartbeatTimer = new Timer(timerDelegate, null, period, period);
            }
            catch (SoapException e)
            {
                // Only SoapException is handled here. If the fault came from a login call,
                // sessionId, propertyMap and the timer are never set, so what the caller sees
                // depends on what notify does.
                notify(e);
            }
        }


        /// <summary>
        /// Same steps as the password constructor, but pluginSecretId is sent to both login
        /// variants. The secure path still starts with newInitSecureLogin, which takes no plugin
        /// secret.
        /// </summary>
        public SOAPSession(String applicationUrl, String pluginSecretId, String username, String password, bool pwdEncrypted)
        {

            // Same trailing-slash rule as above; a null applicationUrl fails here, outside the
            // wrapping try.
            if (!applicationUrl.EndsWith("/"))
            {
                applicationUrl += "/";
            }

            String baseUrl = applicationUrl + "api/";
            try
            {

                serviceMap = new Hashtable();

                coreService = new CoreServiceSoap(baseUrl);

                serviceMap.Add("CoreService", coreService);
                serviceMap.Add("RecipientService", new RecipientServiceSoap(baseUrl));
                serviceMap.Add("ListService", new ListServiceSoap(baseUrl));
                serviceMap.Add("Mailing5Service", new Mailing5ServiceSoap(baseUrl));
                serviceMap.Add("PropertyService", new PropertyServiceSoap(baseUrl));
                serviceMap.Add("ResourceService", new ResourceServiceSoap(baseUrl));
                serviceMap.Add("FilterService", new FilterServiceSoap(baseUrl));
                serviceMap.Add("BlacklistService", new BlacklistServiceSoap(baseUrl));
                serviceMap.Add("ActionService", new ActionServiceSoap(baseUrl));
                serviceMap.Add("ReportingService", new ReportingServiceSoap(baseUrl));
                serviceMap.Add("DataAccessService", new DataAccessServiceSoap(baseUrl));
                serviceMap.Add("TextmoduleService", new TextmoduleServiceSoap(baseUrl));
                serviceMap.Add("MailingTemplateService", new MailingTemplateServiceSoap(baseUrl));
                serviceMap.Add("DesignTemplateService", new DesignTemplateServiceSoap(baseUrl));
                serviceMap.Add("Bounce2Service", new Bounce2ServiceSoap(baseUrl));
                serviceMap.Add("ApproverService", new ApproverServiceSoap(baseUrl));
                serviceMap.Add("TestrecipientService", new TestrecipientServiceSoap(baseUrl));
                serviceMap.Add("UnsubscriberService", new UnsubscriberServiceSoap(baseUrl));
                serviceMap.Add("PluginService", new PluginServiceSoap(baseUrl));

                // Applies the one-hour timeout to every client; the cast has the same requirement
                // as in the first constructor.
                IDictionaryEnumerator it = serviceMap.GetEnumerator();
                while (it.MoveNext())
                {
                    SoapHttpClientProtocol proto = (SoapHttpClientProtocol)it.Value;
                    proto.Timeout = 3600000; // 1 hour
                }

            }
            catch (Exception e)
            {
                throw new APIException("SOAP Service: " + e.Message, e);
            }

            try
            {

                //login

                LoginData loginData;
                if (!pwdEncrypted) {
                  // pluginLogin takes the plugin secret ahead of the plain credentials and the
                  // client identifier.
                  loginData = coreService.pluginLogin(pluginSecretId, username, password, API_ID);
                } else {
                  String[] secureLoginParams = coreService.newInitSecureLogin(username, API_ID);
                  SecureLogin sl = new SecureLogin(secureLoginParams);
                  // The plugin secret comes before the parameter returned by newInitSecureLogin;
                  // the password is encoded with the same SecureLogin steps as above.
                  loginData = coreService.newPluginSecureLogin(pluginSecretId,secureLoginParams[0],username,sl.EncodePassword(password));
                }

                // Server-reported login failures are turned into LoginException in the same way as
                // in the password constructor.
                if (loginData.excDesc != null)
                {
                    throw new LoginException((Com.Zaltetia.Xpro.Api.LoginException.Reason)loginData.excDesc.type, loginData.excDesc.msg);
                }

                this.sessionId = loginData.sessionId;

                //----------------------- property map holen ---------------

                propertyMap = new Hashtable();
                // Same parallel-array and unique-key rules as above; the property lookups below
                // need the maxReleasedRefs and heartbeat keys to be present as ints.
                for (int i = 0; i < loginData.propKeys.Length; i++)
                {
                    propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
                }
                this.maxReleasedRefs = (int)propertyMap["api.session.maxReleasedRefs"];

                //-------------- heartbeat timer initialisieren ----------

                int period = (int)propertyMap["api.session.heartbeat"] * 1000;
                TimerCallback timerDelegate = new TimerCallback(heartbeat);

                // Starts the same heartbeat schedule as the other constructors.
                heartbeatTimer = new Timer(timerDelegate, null, period, period);
            }
            catch (SoapException e)
            {
                notify(e);
            }
        }



        /// <summary>
        /// Logs in with a token and no credentials, so there is no encrypted-password branch and
        /// only one round trip.
        /// </summary>
        public SOAPSession(String applicationUrl, String loginToken)
        {

            if (!applicationUrl.EndsWith("/"))
            {
                applicationUrl += "/";
            }

            String baseUrl = applicationUrl + "api/";
            try
            {

                serviceMap = new Hashtable();

                // Building the clients is identical to the other constructors; any exception here,
                // including from a malformed URL, becomes APIException.
                coreService = new CoreServiceSoap(baseUrl);

                serviceMap.Add("CoreService", coreService);
                serviceMap.Add("RecipientService", new RecipientServiceSoap(baseUrl));
                serviceMap.Add("ListService", new ListServiceSoap(baseUrl));
                serviceMap.Add("Mailing5Service", new Mailing5ServiceSoap(baseUrl));
                serviceMap.Add("PropertyService", new PropertyServiceSoap(baseUrl));
                serviceMap.Add("ResourceService", new ResourceServiceSoap(baseUrl));
                serviceMap.Add("FilterService", new FilterServiceSoap(baseUrl));
                serviceMap.Add("BlacklistService", new BlacklistServiceSoap(baseUrl));
                serviceMap.Add("ActionService", new ActionServiceSoap(baseUrl));
                serviceMap.Add("ReportingService", new ReportingServiceSoap(baseUrl));
                serviceMap.Add("DataAccessService", new DataAccessServiceSoap(baseUrl));
                serviceMap.Add("TextmoduleService", new TextmoduleServiceSoap(baseUrl));
                serviceMap.Add("MailingTemplateService", new MailingTemplateServiceSoap(baseUrl));
                serviceMap.Add("DesignTemplateService", new DesignTemplateServiceSoap(baseUrl));
                serviceMap.Add("Bounce2Service", new Bounce2ServiceSoap(baseUrl));
                serviceMap.Add("ApproverService", new ApproverServiceSoap(baseUrl));
                serviceMap.Add("TestrecipientService", new TestrecipientServiceSoap(baseUrl));
                serviceMap.Add("UnsubscriberService", new UnsubscriberServiceSoap(baseUrl));
                serviceMap.Add("PluginService", new PluginServiceSoap(baseUrl));

                IDictionaryEnumerator it = serviceMap.GetEnumerator();
                while (it.MoveNext())
                {
                    SoapHttpClientProtocol proto = (SoapHttpClientProtocol)it.Value;
                    proto.Timeout = 3600000; // 1 hour
                }

            }
            catch (Exception e)
            {
                throw new APIException("SOAP Service: " + e.Message, e);
            }

            try
            {
                //login

                LoginData loginData = coreService.loginWithToken(loginToken, API_ID);

                if (loginData.excDesc != null)
                {
                    throw new LoginException((Com.Zaltetia.Xpro.Api.LoginException.Reason)loginData.excDesc.type, loginData.excDesc.msg);
                }

                this.sessionId = loginData.sessionId;

                //----------------------- property map holen ---------------

                propertyMap = new Hashtable();
                for (int i = 0; i < loginData.propKeys.Length; i++)
                {
                    propertyMap.Add(loginData.propKeys[i], loginData.propValues[i].value);
                }
                // Missing or non-int property values fail here exactly as in the other
                // constructors.
                this.maxReleasedRefs = (int)propertyMap["api.session.maxReleasedRefs"];

                //-------------- heartbeat timer initialisieren ----------

                int period = (int)propertyMap["api.session.heartbeat"] * 1000;
                TimerCallback timerDelegate = new TimerCallback(heartbeat);

                heartbeatTimer = new Timer(timerDelegate, null, period, period);
            }
            catch (SoapException e)
            {
                // Token login faults go through the same notify path, leaving the session fields
                // unset if the login call itself failed.
                notify(e);
            }
        }


        /// <summary>
        /// The finalizer runs on the finalizer thread and also runs for an instance whose
        /// constructor threw. Close can therefore meet a null serviceMap, sessionId or
        /// heartbeatTimer.
        /// </summary>
        ~SOAPSession()
        {
            Close();
        }
    }
}
