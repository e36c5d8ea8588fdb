using System;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations
{
    /// <summary>
    /// indicates an exception occuring with map-x
    /// </summary>
    internal class MapXException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapXException"/> class.
        /// </summary>
        /// <param name="code">The code of the MapX error.</param>
        /// <param name="message">The message of the exception.</param>
        /// <exception cref="ArgumentNullException">if the message argument is null</exception>
        public MapXException(MapXErrorCode code, string message)
            : base(message)
        {
            // Verifies that the message argument is not null
            if (message == null)
            {
                // Only reached after the base constructor has already run with the null message.
                throw new ArgumentNullException("message");
            }
            // sets the code
            ErrorCode = code;
        }
        /// <summary>
        /// Gets the code of the error.
        /// </summary>
        /// <value>The code of the Map-X error.</value>
        public MapXErrorCode ErrorCode
        {
            get;
            // Set once in the constructor, so the code cannot change after the exception is
            // thrown.
            private set;
        }
    }
}
