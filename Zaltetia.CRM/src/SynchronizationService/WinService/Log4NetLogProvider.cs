/*
 * Adapts log4net to the ILogProvider interface used by the synchronization logic by forwarding
 * each call unchanged to a single log4net ILog fetched once at construction. Level filtering,
 * message layout and output targets therefore all come from log4net configuration, not from this
 * class.
 */
using System;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using log4net;

namespace Zaltetia.CRM.SynchronizationService.WinService
{
    internal class Log4NetLogProvider : ILogProvider
    {
        #region Fields

        private readonly ILog logger;

        #endregion

        #region Constructors

        /// <summary>
        /// With no type given, messages go to the logger named after this class rather than after
        /// whatever class created it.
        /// </summary>
        internal Log4NetLogProvider()
            : this(typeof(Log4NetLogProvider))
        {
        }

        /// <summary>
        /// The type's full name selects which configured log4net logger, and so which levels and
        /// appenders, receives the messages.
        /// </summary>
        internal Log4NetLogProvider(Type type)
        {
            logger = LogManager.GetLogger(type);
        }

        #endregion

        #region Implementations of ILogProvider

        public void Info(string message)
        {
            logger.Info(message);
        }

        public void Debug(string message)
        {
            logger.Debug(message);
        }

        /// <summary>
        /// The format string and arguments are passed through as they are, and log4net does the
        /// substitution.
        /// </summary>
        public void DebugFormat(string format, params object[] args)
        {
            logger.DebugFormat(format, args);
        }

        public void InfoFormat(string format, params object[] args)
        {
            logger.InfoFormat(format, args);
        }

        public void Error(string message)
        {
            logger.Error(message);
        }

        /// <summary>
        /// Passing the exception separately lets log4net's layout render its type and stack trace
        /// alongside the message.
        /// </summary>
        public void Error(string message, Exception ex)
        {
            logger.Error(message, ex);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            logger.ErrorFormat(format, args);
        }

        public void Fatal(string message)
        {
            logger.Fatal(message);
        }

        public void Fatal(string message, Exception ex)
        {
            logger.Fatal(message, ex);
        }

        public void FatalFormat(string format, params object[] args)
        {
            logger.FatalFormat(format, args);            
        }

        #endregion Implementations of ILogProvider
    }
}
