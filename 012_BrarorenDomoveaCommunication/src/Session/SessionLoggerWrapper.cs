namespace Braroren.Domovea.Communication.Session
{
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Common;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Ice;
    using Logger = Ice.Logger;
    using System;
    using System.Globalization;

    /// <summary>
    /// Provides a custom <see cref="Logger"/> for ice communication
    /// </summary>
    public class SessionLoggerWrapper : Logger
    {

        /// <summary>
        /// The communication logger
        /// </summary>
        private readonly ILoggerService m_LoggerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionLoggerWrapper" /> class.
        /// </summary>
        /// <param name="loggerService">The logger service.</param>
        /// <exception cref="ArgumentNullException">logger</exception>
        public SessionLoggerWrapper(ILoggerService loggerService)
        {
            // Fails at construction so the logging methods never have to check for a null service.
            ThrowHelper.TryIfNullThrowArgumentNullException(loggerService, "loggerService");
            m_LoggerService = loggerService;
        }

        /// <summary>
        /// Creates a copy of this <see cref="Logger"/> with a new prefix for
        /// all messages.
        /// </summary>
        /// <param name="prefix">The new prefix for this logger.</param>
        /// <returns>
        ///     The new <see cref="Logger"/>
        /// </returns>
        public Logger cloneWithPrefix(String prefix)
        {
            // The prefix is dropped: the clone writes to the same service and its messages look
            // the same as this logger's.
            return new SessionLoggerWrapper(m_LoggerService);
        }

        /// <summary>
        /// Print a message with the category "Error".
        /// </summary>
        /// <param name="message">The message to print.</param>
        public void error(String message)
        {
            // Each level of the remote-call runtime maps to one level of the app logger, all
            // tagged with the IceCommunicationLayer logger type so they can be filtered together.
            m_LoggerService.Error(message, LoggerType.IceCommunicationLayer);
        }

        /// <summary>
        /// Print a message without a category.
        /// </summary>
        /// <param name="message">The message to print.</param>
        public void print(String message)
        {
            m_LoggerService.Info(message, LoggerType.IceCommunicationLayer);
        }

        /// <summary>
        /// Print a message with the provided category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="message">The message to print.</param>
        public void trace(String category, String message)
        {
            // The category goes in brackets ahead of the message, for example "[Network] -
            // connecting"; trace output is logged at debug level only.
            var fullMessage = String.Format(CultureInfo.InvariantCulture, "[{0}] - {1}", category, message);
            m_LoggerService.Debug(fullMessage, LoggerType.IceCommunicationLayer);
        }

        /// <summary>
        /// Print a message with the category "Warning".
        /// </summary>
        /// <param name="message">The warning message.</param>
        public void warning(String message)
        {
            m_LoggerService.Warn(message, LoggerType.IceCommunicationLayer);
        }
    }
}
