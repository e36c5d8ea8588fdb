/*
 * Defines an error for reaching a maximum element count in time programs, deriving directly from
 * Exception, with constructors forwarding an optional message and inner exception to the base.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramMaxElementReachedException : Exception
    {
        public TimeProgramMaxElementReachedException()
        {
        }

        public TimeProgramMaxElementReachedException(string message)
            : base(message)
        {
        }

        public TimeProgramMaxElementReachedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
