using System;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;

namespace Braroren.Open.Server.Engine.TimeProgramEngine.Tools
{
    /// <summary>
    /// This library provides converter methods.
    /// You can convert all relevant exceptions to specific exceptions of TimeProgramEngine.
    /// </summary>
    static class ExceptionConverter
    {
        /// <summary>
        /// This function retrieve any specific DALException to correspond TimeProgramException : 
        /// you will process exception at the Endpoint Level, specific action can be defined depending on the categroy of exception.
        /// </summary>
        /// <param name="ex"> DALException : this parameter show the single DAL exception to convert get </param>
        /// <returns>Exception:  this function returns the exception relative to the TimeProgram DAL exceptions</returns>
        public static Exception ExceptionMapper(Exception ex)
        {
            // This stays null when no case assigns it, so the method returns null for any
            // exception that is not a DALException; callers must check for null before throwing
            // the result.
            Exception exception = null;

            // Each case passes on only the message and the inner exception of ex, not ex itself,
            // so the converted exception does not carry the original DAL exception or its stack
            // trace.
            new SwitchObject(ex)
              .Case<DALExceptionAccess>(() => exception = new TimeProgramAccessException(ex.Message, ex.InnerException))
              .Case<DALExceptionDuplicateValue>(() => exception = new TimeProgramDuplicateValueException(ex.Message, ex.InnerException))
              .Case<DALExceptionInvalidParameter>(() => exception = new TimeProgramInvalidParameterException(ex.Message, ex.InnerException))
              .Case<DALExceptionMaxElementReached>(() => exception = new TimeProgramMaxElementReachedException(ex.Message, ex.InnerException))
              .Case<DALExceptionRequestFailed>(() => exception = new TimeProgramRequestFailedException(ex.Message, ex.InnerException))
              .Case<DALExceptionTooLongParameter>(() => exception = new TimeProgramTooLongParameterException(ex.Message, ex.InnerException))
              .Case<DALException>(() => exception = new TimeProgramException(ex.Message, ex.InnerException))     //generig DALException for all other cases
              .Default(() => { });

            
            // Null here means the input had no TimeProgram equivalent.
            return exception;
        }
    }
}
