/*
 * Starts the web role and the worker role from settings written to temp files, with the backend
 * addresses pointed at local ports, and checks how each behaves. The web-role test calls the
 * hosted RecipientService over BasicHttpBinding and expects a VallaVoFault with the licence
 * message. The worker-role test runs Run on its own thread and waits for the Lines listener to see
 * the error trace. It then checks that the thread is still alive, threw nothing, and traced a
 * stack through the CrmAdapter constructor. The listener goes into the global Trace.Listeners and
 * is taken out in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Xunit;
using Zaltetia.CRM.SynchronizationService.Azure;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.WCF;
using Zaltetia.CRM.WCF.Azure;

namespace Zaltetia.Tests
{
    /// <summary>The synchronization and the RecipientService started by the Azure roles through stubs/Azure/RoleRunner's code path. Each OnStart
    /// sleeps 20 s (the roles' own wait for the diagnostics monitor).</summary>
    public class AzureRoleTests
    {
        /// <summary>
        /// Writes the key=value lines to a new temp file and returns its path, which is passed to
        /// RoleRunner.Start.
        /// </summary>
        static string Settings(params string[] lines)
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void WebRole_HostedRecipientService_AnswersWithLicenceFault()
        {
            // The same free port is both written into the role settings and used to build the
            // client address below, so the channel reaches the role's host.
            var port = TestHost.FreePort();
            var role = RoleRunner.Start(Settings("ServiceType=Zaltetia.CRM.WCF.Azure.RecipientService", "ServicePort=" + port,
                "TraceListener=Zaltetia.CRM.WCF.Azure.AzureLocalStorageTraceListener"), typeof(WebRole).Assembly.Location, typeof(WebRole).FullName, Path.GetTempPath());
            var host = RoleRunner.Host(role);
            try
            {
                var factory = new ChannelFactory<IRecipientService>(new BasicHttpBinding(), $"http://127.0.0.1:{port}/RecipientService.svc");
                var request = new DeleteMarketingListRequest { ListId = 1, CampaignActivityId = Guid.NewGuid(),
                    Configuration = new Configuration { ZaltetiaServerUrl = "http://127.0.0.1:9", ZaltetiaUser = "user", ZaltetiaPassword = Cryptography.Encrypt("pw") } };
                var fault = Assert.Throws<FaultException<VallaVoFault>>(() => factory.CreateChannel().Execute(request));
                Assert.Equal("License not valid", fault.Message);
                factory.Close();
            }
            finally { host.Close(); }
        }

        [Fact]
        public void WorkerRole_FirstPass_FailsAtCrmConnection_IsTracedAndLoopGoesOn()
        {
            // ServerUrl takes a free port on which this test starts nothing, so the first pass
            // fails when it connects to the CRM.
            var role = RoleRunner.Start(Settings("InstallationType=OnPremise", "Name=ORG", "ServerUrl=http://127.0.0.1:" + TestHost.FreePort(), "Username=user",
                "Password=" + Cryptography.Encrypt("pw"), "Domain=DOMAIN", "SyncIntervalInMinutes=5"),
                typeof(SyncWorkerRole).Assembly.Location, typeof(SyncWorkerRole).FullName, Path.GetTempPath());
            var trace = new Lines();
            Trace.Listeners.Add(trace);
            Exception thrown = null;
            // Run loops forever (the worker role has no way out), so the test ends it by aborting the thread after the first pass.
            var run = new Thread(() => { try { role.Run(); } catch (ThreadAbortException) { Thread.ResetAbort(); } catch (Exception e) { thrown = e; } });
            try
            {
                run.Start();
                // Seen is set only by the exact line "Error synchronizing recipients", so this
                // wait ends once the first failed pass is traced.
                Assert.True(trace.Seen.Wait(TimeSpan.FromSeconds(60)), "no pass traced");
                // The pause gives Run time to end if the failure had stopped the loop, so the
                // IsAlive check below shows that the loop went on.
                Thread.Sleep(200);
                Assert.True(run.IsAlive, "Run ended: " + string.Join("\n", trace.All));
                Assert.Null(thrown);
                Assert.Contains(trace.All, l => l.Contains("at Zaltetia.CRM.SynchronizationService.Logic.Adapter.CrmAdapter..ctor"));
            }
            finally
            {
                // Aborting ends the endless loop, and the thread's catch resets the abort so it
                // ends quietly; removing the listener keeps it from catching traces from later
                // tests.
                run.Abort();
                Trace.Listeners.Remove(trace);
            }
        }

        class Lines : TraceListener
        {
            public readonly List<string> All = new List<string>();
            public readonly ManualResetEventSlim Seen = new ManualResetEventSlim();
            /// <summary>
            /// Write is forwarded to WriteLine, so every piece of text becomes its own entry in
            /// All.
            /// </summary>
            public override void Write(string message) => WriteLine(message);
            public override void WriteLine(string message)
            {
                // Lines arrive from the role's thread while the test thread reads them, so
                // additions are made under a lock.
                lock (All) All.Add(message);
                if (message == "Error synchronizing recipients") Seen.Set();
            }
        }
    }
}
