/*
 * Defines a duplicate-value error for time programs that derives directly from Exception, with
 * constructors passing an optional message and inner exception straight to the base.
 */
using System;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions
{
    public class TimeProgramDuplicateValueException : Exception
    {
        public TimeProgramDuplicateValueException()
        {
        }

        public TimeProgramDuplicateValueException(string message)
            : base(message)
        {
        }

        public TimeProgramDuplicateValueException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
