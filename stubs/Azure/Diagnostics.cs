// Stands in for Microsoft.WindowsAzure.Diagnostics (Windows Azure SDK, served by no registry): the diagnostics monitor and its
// configuration. There is no storage account to transfer logs to, so the monitor shows the trace on the console instead.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.WindowsAzure.Diagnostics
{
    public static class DiagnosticMonitor
    {
        public static DiagnosticMonitorConfiguration GetDefaultInitialConfiguration() => new DiagnosticMonitorConfiguration();

        public static void Start(string diagnosticsStorageAccountConfigurationSettingName, DiagnosticMonitorConfiguration initialConfiguration)
        {
            Trace.AutoFlush = true;
            foreach (TraceListener listener in Trace.Listeners)
                if (listener is ConsoleTraceListener) return;
            Trace.Listeners.Add(new ConsoleTraceListener());
        }
    }

    public class DiagnosticMonitorConfiguration
    {
        public BasicLogsBufferConfiguration Logs { get; } = new BasicLogsBufferConfiguration();

        public DirectoriesBufferConfiguration Directories { get; } = new DirectoriesBufferConfiguration();
    }

    public class BasicLogsBufferConfiguration
    {
        public LogLevel ScheduledTransferLogLevelFilter { get; set; }

        public TimeSpan ScheduledTransferPeriod { get; set; }
    }

    public class DirectoriesBufferConfiguration
    {
        public IList<DirectoryConfiguration> DataSources { get; } = new List<DirectoryConfiguration>();
    }

    public class DirectoryConfiguration
    {
        public string Container { get; set; }

        public int DirectoryQuotaInMB { get; set; }

        public string Path { get; set; }
    }

    public enum LogLevel { Verbose }
}
