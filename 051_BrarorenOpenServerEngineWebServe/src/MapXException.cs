using System;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    /// <summary>
    /// Represents a Map-X plugin error
    /// </summary>
    internal class MapXException : Exception
    {
        #region Fields

        /// <summary>
        /// The result of the exception
        /// </summary>
        private MapXErrorCode m_ErrorCode;

        /// <summary>
        /// The error message
        /// </summary>
        private string m_ErrorMessage;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the result of the exception
        /// </summary>
        public MapXErrorCode ErrorCode
        {
            get { return m_ErrorCode; }
        }

        /// <summary>
        /// Gets the error message
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MapXException"/> class.
        /// </summary>
        public MapXException()
        {
            // No message is set here, so ErrorMessage stays null and the XML error carries an
            // empty message.
            m_ErrorCode = MapXErrorCode.UnknownError;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapXException"/> class.
        /// </summary>
        /// <param name="code">The result code.</param>
        public MapXException(MapXErrorCode code)
        {
            m_ErrorCode = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapXException"/> class.
        /// </summary>
        /// <param name="code">The result code.</param>
        /// <param name="message">The error message.</param>
        public MapXException(MapXErrorCode code, string message)
        {
            m_ErrorCode = code;
            m_ErrorMessage = message;
        }
        #endregion
    }
}
