using System;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

namespace Zaltetia.CRM.SynchronizationService.WinService
{
    internal static class Program
    {
        /// <summary>
        /// Runs as a Windows service (or under mono-service); with --console the same start runs
        /// in the foreground until SIGTERM or SIGINT.
        /// </summary>
        private static void Main(string[] args)
        {
            var service = new SyncService();
            if (Array.IndexOf(args, "--console") < 0)
            {
                ServiceBase.Run(service);
                return;
            }
            service.StartAll();
            WaitForSignal();
            service.StopAll();
        }

        /// <summary>
        /// Kept apart from Main so Mono.Posix is loaded only in console mode.
        /// </summary>
        private static void WaitForSignal()
        {
            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
        }
    }
}
