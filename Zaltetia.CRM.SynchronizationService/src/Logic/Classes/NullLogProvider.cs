/*
 * Implements ILogProvider by writing every message to System.Diagnostics.Trace, with no log levels
 * kept apart. The format variants run string.Format on their arguments first. The overloads taking
 * an exception write the message and then the exception's full text on a second line. Output
 * appears only where trace listeners are configured.
 */
using System;
using System.Diagnostics;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    class NullLogProvider : ILogProvider {
        public void Info(string message) {
            Trace.WriteLine(message);
        }

        public void Debug(string message) {
            Trace.WriteLine(message);
        }

        public void DebugFormat(string format, params object[] args) {
            Trace.WriteLine(string.Format(format, args));
        }

        public void InfoFormat(string format, params object[] args) {
            Trace.WriteLine(string.Format(format, args));
        }

        public void Error(string message) {
            Trace.WriteLine(message);
        }

        /// <summary>
        /// The message comes first and the exception text follows as its own trace line.
        /// </summary>
        public void Error(string message, Exception ex) {
            Trace.WriteLine(message);
            Trace.WriteLine(ex.ToString());
        }

        public void ErrorFormat(string format, params object[] args) {
            Trace.WriteLine(string.Format(format, args));
        }

        public void Fatal(string message) {
            Trace.WriteLine(message);
        }

        public void Fatal(string message, Exception ex) {
            Trace.WriteLine(message);
            Trace.WriteLine(ex.ToString());
        }

        public void FatalFormat(string format, params object[] args) {
            Trace.WriteLine(string.Format(format, args));
        }
    }
}
