/*
 * Logging abstraction with Info, Debug, Error and Fatal levels, each in a plain and a formatted
 * (format plus params) form, and for Error and Fatal also a form carrying an exception.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Interfaces
{
    public interface ILogProvider
    {
        void Info(String message);
        void Debug(String message);
        void DebugFormat(String format, params object[] args);
        void InfoFormat(String format, params object[] args);
        void Error(String message);
        void Error(String message, Exception ex);
        void ErrorFormat(String format, params object[] args);
        void Fatal(String message);
        void Fatal(String message, Exception ex);
        void FatalFormat(String format, params object[] args);
    }
}
