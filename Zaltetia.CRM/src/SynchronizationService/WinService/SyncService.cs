using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Logic;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Zaltetia.CRM.SynchronizationService.WCF;
using Zaltetia.CRM.WCF;

namespace Zaltetia.CRM.SynchronizationService.WinService
{
    /// <summary>
    /// The Windows service: synchronizes each configured organization on its own thread and
    /// self-hosts the RecipientService.
    /// </summary>
    public class SyncService : ServiceBase
    {
        #region Fields

        private readonly ILogProvider logger = new Log4NetLogProvider(typeof(SyncService));
        private readonly ManualResetEvent stopping = new ManualResetEvent(false);
        private ServiceHost host;

        #endregion

        public SyncService()
        {
            ServiceName = "Zaltetia.CRM";
        }

        #region ServiceBase

        protected override void OnStart(string[] args)
        {
            StartAll();
        }

        protected override void OnStop()
        {
            StopAll();
        }

        #endregion

        #region Start and stop

        /// <summary>
        /// Starts with the application's configuration file (Zaltetia.CRM.exe.config).
        /// </summary>
        public void StartAll()
        {
            StartAll(ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile },
                ConfigurationUserLevel.None));
        }

        /// <summary>
        /// Configures log4net, starts one synchronization thread per organization of the
        /// "crmConfiguration" section and opens the RecipientService at the
        /// "RecipientServiceAddress" setting.
        /// </summary>
        public void StartAll(System.Configuration.Configuration config)
        {
            log4net.Config.XmlConfigurator.Configure(new FileInfo(config.FilePath));
            stopping.Reset();
            int syncIntervalMinutes = Convert.ToInt32(config.AppSettings.Settings["SyncIntervalInMinutes"]?.Value);
            foreach (OrganizationConfigurationElement organization in ((CrmConfiguration)config.GetSection("crmConfiguration")).Organizations)
            {
                new Thread(() => Run(organization, syncIntervalMinutes)) { IsBackground = true, Name = organization.Name }.Start();
            }

            host = new ServiceHost(typeof(RecipientService), new Uri(config.AppSettings.Settings["RecipientServiceAddress"].Value));
            // A new service instance per call, as BasicHttpBinding gets on .NET (Mono would share one).
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.PerCall;
            // Large messages for the Silverlight client's recipient lists; Exact makes Mono listen on the
            // base address's host only.
            host.AddServiceEndpoint(typeof(IRecipientService),
                new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max, HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            host.Open();
            logger.Info("Zaltetia.CRM started, RecipientService at " + host.BaseAddresses[0]);
        }

        /// <summary>
        /// Closes the RecipientService; each synchronization thread ends after its current pass.
        /// </summary>
        public void StopAll()
        {
            stopping.Set();
            if (host != null)
            {
                host.Close();
                host = null;
            }
            logger.Info("Zaltetia.CRM stopped");
        }

        #endregion

        /// <summary>
        /// One pass every syncIntervalMinutes, counted from the start of the previous pass; a
        /// failed pass is logged and tried again on the next interval.
        /// </summary>
        private void Run(OrganizationConfigurationElement organization, int syncIntervalMinutes)
        {
            try
            {
                var synchronizer = new Synchronizer(organization) { LogProvider = new Log4NetLogProvider(typeof(Synchronizer)) };
                var watch = new Stopwatch();
                do
                {
                    watch.Restart();
                    try
                    {
                        if (synchronizer.SyncNeeded(syncIntervalMinutes))
                        {
                            synchronizer.Synchronize();
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.Error("Error synchronizing organization " + organization.Name, exc);
                    }
                }
                while (!stopping.WaitOne(Math.Max(0, syncIntervalMinutes * 60 * 1000 - (int)watch.Elapsed.TotalMilliseconds)));
            }
            catch (Exception exc)
            {
                logger.Error("Error initializing synchronization of organization " + organization.Name, exc);
            }
        }
    }
}
