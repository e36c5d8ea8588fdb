/*
 * Defines a failed-request error for time programs that derives directly from Exception; its
 * constructors forward an optional message and an optional inner exception to the base.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramRequestFailedException : Exception
    {
        public TimeProgramRequestFailedException()
        {
        }

        public TimeProgramRequestFailedException(string message)
            : base(message)
        {
        }

        public TimeProgramRequestFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
