/*
 * Defines an access error for time programs that derives directly from Exception, with the usual
 * constructors passing an optional message and inner exception to the base.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramAccessException : Exception
    {
        public TimeProgramAccessException()
        {
        }

        public TimeProgramAccessException(string message)
            : base(message)
        {
        }

        public TimeProgramAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
