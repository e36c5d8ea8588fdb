/*
 * Defines a general time program error with the standard constructors; the other time program
 * errors here derive from Exception, not from this type, so catching it does not catch them.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramException : Exception
    {
        public TimeProgramException()
        {
        }

        public TimeProgramException(string message)
            : base(message)
        {
        }

        public TimeProgramException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
