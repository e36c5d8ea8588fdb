/*
 * Sends log messages to six named log4net loggers, one for each LoggerType value, and implements
 * both the application's logger interface and a logging facade that takes a category and a
 * priority. The facade's Log method writes only to the default logger. Debug, Info, Warn and the
 * two Error overloads go through WriteLog, which picks the logger for the given type and then the
 * log4net level for the category. The loggers are fetched once, in the constructor.
 */
using System;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Logging;
using ILog = log4net.ILog;

namespace Braroren.Domovea.Services.LogServices
{
    public class Log4NetLogger : ILoggerService, ILoggerFacade
    {
        private readonly ILog m_DefaultLogger;
        private readonly ILog m_BusinessLogger;
        private readonly ILog m_ExceptionLogger;
        private readonly ILog m_SystemLogger;
        private readonly ILog m_CommunicationLogger;
        private readonly ILog m_FileSystemLogger;

        public Log4NetLogger()
        {
            // Each logger is named after its enum member, for example LoggerType.Business gives
            // "Business", so log4net configuration entries must use these names to reach each
            // logger.
            m_DefaultLogger = log4net.LogManager.GetLogger(LoggerType.Default.ToString());
            m_BusinessLogger = log4net.LogManager.GetLogger(LoggerType.Business.ToString());
            m_ExceptionLogger = log4net.LogManager.GetLogger(LoggerType.Exception.ToString());
            m_SystemLogger = log4net.LogManager.GetLogger(LoggerType.System.ToString());
            m_CommunicationLogger = log4net.LogManager.GetLogger(LoggerType.Communication.ToString());
            m_FileSystemLogger = log4net.LogManager.GetLogger(LoggerType.FileSystem.ToString());
        }

        public void Log(string message, Category category, Priority priority)
        {
            // Priority is ignored. Exception maps to log4net's Error level, and any category not
            // listed falls back to Info.
            switch (category)
            {
                case Category.Debug:
                    m_DefaultLogger.Debug(message);
                    break;
                case Category.Info:
                    m_DefaultLogger.Info(message);
                    break;
                case Category.Warn:
                    m_DefaultLogger.Warn(message);
                    break;
                case Category.Exception:
                    m_DefaultLogger.Error(message);
                    break;
                default:
                    m_DefaultLogger.Info(message);
                    break;
            }
        }

        private void WriteLog(string message, Exception exception, Category category, LoggerType loggerType)
        {
            // Stays null for a LoggerType outside the six handled cases, and the message is then
            // dropped without error.
            ILog concretLogger = null;
            switch (loggerType)
            {
                case LoggerType.Default:
                    concretLogger = m_DefaultLogger;
                    break;
                case LoggerType.Business:
                    concretLogger = m_BusinessLogger;
                    break;
                case LoggerType.Exception:
                    concretLogger = m_ExceptionLogger;
                    break;
                case LoggerType.System:
                    concretLogger = m_SystemLogger;
                    break;
                case LoggerType.Communication:
                    concretLogger = m_CommunicationLogger;
                    break;
                case LoggerType.FileSystem:
                    concretLogger = m_FileSystemLogger;
                    break;
            }

            if (concretLogger == null)
            {
                return;
            }

            // Unlike Log, a category not listed here writes nothing.
            switch (category)
            {
                case Category.Debug:
                    concretLogger.Debug(message);
                    break;
                case Category.Info:
                    concretLogger.Info(message);
                    break;
                case Category.Exception:
                    // Only the stack trace is appended, directly after the message with no
                    // separator; the exception's own message and type are not added, and a null
                    // exception adds nothing.
                    concretLogger.Error(message + (exception != null ? exception.StackTrace : string.Empty));
                    break;
                case Category.Warn:
                    concretLogger.Warn(message);
                    break;
            }
        }

        #region Implementation of ILoggerService

        public void Debug(string message, LoggerType loggerType = LoggerType.Default)
        {
            WriteLog(message, null, Category.Debug, loggerType);
        }

        public void Error(string message, LoggerType loggerType = LoggerType.Default)
        {
            // Logged at Exception category like the overload below, but with no stack trace.
            WriteLog(message, null, Category.Exception, loggerType);
        }

        public void Error(string message, Exception exception, LoggerType loggerType = LoggerType.Default)
        {
            WriteLog(message, exception, Category.Exception, loggerType);
        }

        public void Info(string message, LoggerType loggerType = LoggerType.Default)
        {
            WriteLog(message, null, Category.Info, loggerType);
        }

        public void Warn(string message, LoggerType loggerType = LoggerType.Default)
        {
            WriteLog(message, null, Category.Warn, loggerType);
        }

        #endregion
    }
}
