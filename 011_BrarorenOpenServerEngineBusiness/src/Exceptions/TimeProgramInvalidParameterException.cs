/*
 * Defines an invalid-parameter error for time programs that derives directly from Exception; its
 * three constructors pass an optional message and inner exception unchanged to the base class.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramInvalidParameterException : Exception
    {
        public TimeProgramInvalidParameterException()
        {
        }

        public TimeProgramInvalidParameterException(string message)
            : base(message)
        {
        }

        public TimeProgramInvalidParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
