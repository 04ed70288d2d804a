using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using Com.Zaltetia.Xpro.Api;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.WinService;
using XproServer;

namespace Zaltetia.Tests
{
    /// <summary>What several tests start: a free loopback port, the XproServer stand-in, the ZaltetiaAdapter behind the
    /// licence check, and the RecipientService hosted the way Zaltetia.CRM.exe hosts it.</summary>
    static class TestHost
    {
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The platform stand-in on a free port, over a temporary data file holding the given state.</summary>
        public static Server StartPlatform(string state)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, state);
            return Server.Start(FreePort(), file);
        }

        /// <summary>The adapter without its constructor (the licence check stays in force), with the fields the constructor
        /// sets: with useHessian the session's URL scheme becomes hessian. Its CAMPAIGN_ACTIVITY_PREFIX initializer is
        /// skipped with the constructor, so it is set too.</summary>
        public static ZaltetiaAdapter Adapter(Server server, Configuration config = null, bool hessian = false)
        {
            var za = (ZaltetiaAdapter)FormatterServices.GetUninitializedObject(typeof(ZaltetiaAdapter));
            za.config = config ?? new Configuration { ZaltetiaServerUrl = server.Url, ZaltetiaUser = "api", ZaltetiaPassword = "secret", TechOrgName = "test" };
            za.LogProvider = new NullLogProvider();
            Field("currentSession").SetValue(za, Session.CreateRemoteSession(hessian ? server.Url.Replace("http", "hessian") : server.Url, "api", "secret"));
            Field("CAMPAIGN_ACTIVITY_PREFIX").SetValue(za, "CampaignActivity: ");
            return za;
        }

        static FieldInfo Field(string name) => typeof(ZaltetiaAdapter).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Zaltetia.CRM's own start with no organization: the RecipientService at url.</summary>
        public static SyncService StartRecipientService(string url)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, @"<configuration><configSections>
  <section name='crmConfiguration' type='Zaltetia.CRM.SynchronizationService.AppConfiguration.CrmConfiguration, Zaltetia.CRM.SynchronizationService' />
  <section name='log4net' type='log4net.Config.Log4NetConfigurationSectionHandler, log4net' /></configSections>
  <appSettings><add key='RecipientServiceAddress' value='" + url + @"' /></appSettings>
  <crmConfiguration /><log4net><root><level value='OFF' /></root></log4net></configuration>");
            var service = new SyncService();
            service.StartAll(System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = file }, System.Configuration.ConfigurationUserLevel.None));
            File.Delete(file);
            return service;
        }
    }
}
