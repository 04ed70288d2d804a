/*
 * Runs CRM synchronization as an Azure worker role. OnStart raises the outbound connection limit,
 * schedules diagnostics log transfer and hooks configuration changes. Run then reads connection
 * settings from the role configuration, builds one Synchronizer and offers it a pass once per
 * interval, forever. A failed pass is logged and the loop goes on. A failure while reading
 * settings is logged and ends Run.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.WindowsAzure.Diagnostics;
using Microsoft.WindowsAzure.ServiceRuntime;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Logic;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;

namespace Zaltetia.CRM.SynchronizationService.Azure
{
    public class SyncWorkerRole : RoleEntryPoint
    {
        private const int LOG_TRANSFER_TIME_MINUTES = 3;        

        public override void Run()
        {
            logger.Info("SyncWorkerRole started");
            try
            {
                int syncIntervalMinutes;
                // Any exception here, such as an unknown installation type, skips the loop and
                // lands in the outer catch.
                OrganizationConfigurationElement crmConfig = ReadCrmConfig(out syncIntervalMinutes);
                Synchronizer synchronizer = CreateSynchronizer(crmConfig);                                                
                
                var watch = new System.Diagnostics.Stopwatch();
                while (true)
                {
                    watch.Restart();
                    try
                    {
                        // Whether a pass actually runs is left to SyncNeeded for the configured
                        // interval.
                        if (synchronizer != null && synchronizer.SyncNeeded(syncIntervalMinutes))
                        {
                            synchronizer.Synchronize();
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.Error("Error synchronizing recipients", exc);
                    }
                    watch.Stop();
                    // Sleeps only for what is left of the interval. With a 5 minute interval and a
                    // 40 000 ms pass, 300 000 − 40 000 = 260 000 ms. A pass longer than the
                    // interval gives a negative value, so the next iteration starts at once.
                    int sleepTimeMs = syncIntervalMinutes * 60 * 1000 - (int)watch.Elapsed.TotalMilliseconds;
                    if (sleepTimeMs > 0)
                    {
                        Thread.Sleep(sleepTimeMs);
                    }
                }
            }
            catch (Exception exc)
            {
                // Reaching here makes Run return, which Azure treats as the role exiting and
                // recycles the instance.
                logger.Error("Error initializing SyncWorkerRole", exc);
            }
        }

        public override bool OnStart()
        {
            // Set the maximum number of concurrent connections 
            ServicePointManager.DefaultConnectionLimit = 12;
            
            StartDiagnosticsMonitor();

            return base.OnStart();
        }

        private OrganizationConfigurationElement ReadCrmConfig(out int syncIntervalMinutes)
        {
            EInstallationType installationType = ParseInstallationType(ReadConfSetting("InstallationType"));
            String name = ReadConfSetting("Name");
            String serverUrl = ReadConfSetting("ServerUrl");
            String username = ReadConfSetting("Username");
            String password = ReadConfSetting("Password");
            String domain = ReadConfSetting("Domain");
            // A missing setting arrives as null, and Convert.ToInt32 turns null into 0.
            syncIntervalMinutes = Convert.ToInt32(ReadConfSetting("SyncIntervalInMinutes"));

            // The password is kept encrypted in configuration and decrypted only when the element
            // is built.
            return new OrganizationConfigurationElement()
                       {
                           Domain = domain,
                           InstallationType = installationType,
                           Name = name,
                           ServerUrl = serverUrl,
                           Username = username,
                           Password = Cryptography.Decrypt(password)
                       };
        }

        /// <summary>
        /// A missing setting yields null instead of throwing, so callers must cope with null
        /// values.
        /// </summary>
        private string ReadConfSetting(string name)
        {
            try
            {
                return RoleEnvironment.GetConfigurationSettingValue(name);
            }
            catch (RoleEnvironmentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Null or any other text throws.
        /// </summary>
        private EInstallationType ParseInstallationType(String str)
        {
            switch (str)
            {
                case "Online": return EInstallationType.Online;
                case "OnPremise": return EInstallationType.OnPremise;
                case "IFD": return EInstallationType.IFD;
                default: throw new ArgumentOutOfRangeException("str", "Unknown installation type: " + str);
            }
        }

        private Synchronizer CreateSynchronizer(OrganizationConfigurationElement conf)
        {
            return new Synchronizer(conf);
        }

        /// <summary>
        /// Transfers verbose-level logs every LOG_TRANSFER_TIME_MINUTES minutes to the storage
        /// named by the diagnostics connection string setting. It then blocks startup for 20
        /// seconds.
        /// </summary>
        private void StartDiagnosticsMonitor()
        {
            var config = DiagnosticMonitor.GetDefaultInitialConfiguration();
            config.Logs.ScheduledTransferLogLevelFilter = LogLevel.Verbose;
            config.Logs.ScheduledTransferPeriod = TimeSpan.FromMinutes(LOG_TRANSFER_TIME_MINUTES);            
            DiagnosticMonitor.Start("Microsoft.WindowsAzure.Plugins.Diagnostics.ConnectionString", config);

            RoleEnvironment.Changing += RoleEnvironmentChanging;

            Thread.Sleep(20000);
        }

        /// <summary>
        /// Cancelling a change that includes a configuration setting makes Azure restart the
        /// instance instead of applying it live. The new values are then read by a fresh Run.
        /// </summary>
        private void RoleEnvironmentChanging(object sender, RoleEnvironmentChangingEventArgs e)
        {
            if (e.Changes.Any(change => change is RoleEnvironmentConfigurationSettingChange))
            {
                e.Cancel = true;
            }
        }

        private readonly ILogProvider logger = new NullLogProvider();
    }
}
