using System;

namespace Braroren.Open.Server.DAL.DALExceptions
{
    /// <summary>
    /// Base of the exceptions thrown by the data access layer.
    /// </summary>
    public class DALException : Exception
    {
        public DALException() { }
        public DALException(string message) : base(message) { }
        public DALException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Access to the database was refused.
    /// </summary>
    public class DALExceptionAccess : DALException
    {
        public DALExceptionAccess() { }
        public DALExceptionAccess(string message) : base(message) { }
        public DALExceptionAccess(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A communication error occurred in the data access layer.
    /// </summary>
    public class DALExceptionCommunicationDAL : DALException
    {
        public DALExceptionCommunicationDAL() { }
        public DALExceptionCommunicationDAL(string message) : base(message) { }
        public DALExceptionCommunicationDAL(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The connection to the database failed.
    /// </summary>
    public class DALExceptionDatabaseConnection : DALException
    {
        public DALExceptionDatabaseConnection() { }
        public DALExceptionDatabaseConnection(string message) : base(message) { }
        public DALExceptionDatabaseConnection(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A value that must be unique already exists.
    /// </summary>
    public class DALExceptionDuplicateValue : DALException
    {
        public DALExceptionDuplicateValue() { }
        public DALExceptionDuplicateValue(string message) : base(message) { }
        public DALExceptionDuplicateValue(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A parameter given to the data access layer is invalid.
    /// </summary>
    public class DALExceptionInvalidParameter : DALException
    {
        public DALExceptionInvalidParameter() { }
        public DALExceptionInvalidParameter(string message) : base(message) { }
        public DALExceptionInvalidParameter(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The requested item is not in the database.
    /// </summary>
    public class DALExceptionItemNotFound : DALException
    {
        public DALExceptionItemNotFound() { }
        public DALExceptionItemNotFound(string message) : base(message) { }
        public DALExceptionItemNotFound(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The maximum number of elements of a kind is reached.
    /// </summary>
    public class DALExceptionMaxElementReached : DALException
    {
        public DALExceptionMaxElementReached() { }
        public DALExceptionMaxElementReached(string message) : base(message) { }
        public DALExceptionMaxElementReached(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A database request failed.
    /// </summary>
    public class DALExceptionRequestFailed : DALException
    {
        public DALExceptionRequestFailed() { }
        public DALExceptionRequestFailed(string message) : base(message) { }
        public DALExceptionRequestFailed(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The requested sensor is not in the database.
    /// </summary>
    public class DALExceptionSensorNotFound : DALException
    {
        public DALExceptionSensorNotFound() { }
        public DALExceptionSensorNotFound(string message) : base(message) { }
        public DALExceptionSensorNotFound(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A parameter is longer than its column allows.
    /// </summary>
    public class DALExceptionTooLongParameter : DALException
    {
        public DALExceptionTooLongParameter() { }
        public DALExceptionTooLongParameter(string message) : base(message) { }
        public DALExceptionTooLongParameter(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The user has no access to the database.
    /// </summary>
    public class DALExceptionUnauthorized : DALException
    {
        public DALExceptionUnauthorized() { }
        public DALExceptionUnauthorized(string message) : base(message) { }
        public DALExceptionUnauthorized(string message, Exception innerException) : base(message, innerException) { }
    }
}
