using System;
using System.Linq;
using System.Threading;

using Microsoft.WindowsAzure.Diagnostics;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace Zaltetia.CRM.WCF.Azure
{
    public class WebRole : RoleEntryPoint
    {
        public override bool OnStart()
        {
            // For information on handling configuration changes
            // see the MSDN topic at http://go.microsoft.com/fwlink/?LinkId=166357.
            StartDiagnosticsMonitor();
            return base.OnStart();
        }

        private void StartDiagnosticsMonitor()
        {
            // set up the diagnostic monitor configuration object
            DiagnosticMonitorConfiguration diagnosticMonitorConfiguration = DiagnosticMonitor.GetDefaultInitialConfiguration();
            // Verbose lets every trace level through to the scheduled transfer.
            diagnosticMonitorConfiguration.Logs.ScheduledTransferLogLevelFilter = LogLevel.Verbose;
            // Logs reach storage at most about three minutes after they are written.
            diagnosticMonitorConfiguration.Logs.ScheduledTransferPeriod = TimeSpan.FromMinutes(3);

            // Ships the listener's trace files to the wad-tracefiles container.
            diagnosticMonitorConfiguration.Directories.DataSources.Add(AzureLocalStorageTraceListener.GetLogDirectory());

            // start monitor using connection string & configuration object
            DiagnosticMonitor.Start("Microsoft.WindowsAzure.Plugins.Diagnostics.ConnectionString", diagnosticMonitorConfiguration);

            // this handler just recycles the role if the configuration has changed
            RoleEnvironment.Changing += RoleEnvironmentChanging;

            //Wait for diagnostiv monitor to sync with azure storage
            Thread.Sleep(20000);
        }

        private void RoleEnvironmentChanging(object sender, RoleEnvironmentChangingEventArgs e)
        {
            // Only configuration setting changes force a restart; other changes are applied
            // without one.
            if (e.Changes.Any(change => change is RoleEnvironmentConfigurationSettingChange))
            {
                // set e.Cancel to true to restart this role instance
                e.Cancel = true;
            }
        }
    }
}
