/*
 * Writes XML trace output into the role's local storage resource and describes that directory so
 * the diagnostics monitor can copy it to the wad-tracefiles container.
 */
using System.Diagnostics;
using System.IO;

using Microsoft.WindowsAzure.Diagnostics;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace Zaltetia.CRM.WCF.Azure
{
    public class AzureLocalStorageTraceListener : XmlWriterTraceListener
    {
        /// <summary>
        /// Uses the same local resource path as GetLogDirectory, so the monitor transfers this log
        /// file.
        /// </summary>
        public AzureLocalStorageTraceListener() : base(Path.Combine(GetLogDirectory().Path, "Zaltetia.CRM.WCF.Azure.svclog"))
        {

        }

        public static DirectoryConfiguration GetLogDirectory()
        {
            return new DirectoryConfiguration
            {
                Container = "wad-tracefiles",
                DirectoryQuotaInMB = 10,
                Path = RoleEnvironment.GetLocalResource("Zaltetia.CRM.WCF.Azure.svclog").RootPath
            };
        }
    }
}
