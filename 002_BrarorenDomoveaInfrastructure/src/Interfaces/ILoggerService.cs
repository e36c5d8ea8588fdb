using Braroren.Domovea.Infrastructure.Common;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Defines members which must be implemented by logger services.
    /// </summary>
    public interface ILoggerService : ILoggerFacade
    {
        /// <summary>
        /// Writes a message to debug level.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="loggerType">Logger type.</param>
        void Debug(string message, LoggerType loggerType = LoggerType.Default);

        /// <summary>
        /// Writes a message to error level.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="loggerType">Logger type.</param>
        void Error(string message, LoggerType loggerType = LoggerType.Default);

        /// <summary>
        /// Writes an exception and a message to error level.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="exception">Exception to log.</param>
        /// <param name="loggerType">Type of logger to use.</param>
        void Error(string message, System.Exception exception, LoggerType loggerType = LoggerType.Default);

        /// <summary>
        /// Writes a message to information level.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="loggerType">Logger type.</param>
        void Info(string message, LoggerType loggerType = LoggerType.Default);

        /// <summary>
        /// Writes a message to warning level.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="loggerType">Logger type.</param>
        void Warn(string message, LoggerType loggerType = LoggerType.Default);
    }
}
