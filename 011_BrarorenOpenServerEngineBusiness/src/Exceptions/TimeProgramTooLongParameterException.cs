/*
 * Defines an error for an over-long time program parameter, deriving directly from Exception, with
 * three constructors that forward an optional message and inner exception to the base.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramTooLongParameterException : Exception
    {
        public TimeProgramTooLongParameterException()
        {
        }

        public TimeProgramTooLongParameterException(string message)
            : base(message)
        {
        }

        public TimeProgramTooLongParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
