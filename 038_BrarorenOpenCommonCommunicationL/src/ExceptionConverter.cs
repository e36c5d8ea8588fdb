/*
 * Converts an exception into an error contract that carries an error code and the exception's
 * message. The single static method tests the exception's runtime type against specific DAL
 * exception types in turn, then the broader DALException, and falls back to Unknown.
 */
using System;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
   /// <summary>
   /// Class of the extension of the SocketConfigurationHost
   /// </summary>
   public static class ExceptionConverter
   {
      public static ErrorDataContract ExceptionToErrorContract(Exception exception)
      {
         // Created before the null check, so a null exception still yields a contract, with its
         // code and message left at their defaults.
         ErrorDataContract result = new ErrorDataContract();
         if (exception != null)
         {
            if (exception is DALExceptionAccess)
            {
               result.ErrorCode = ErrorCode.Access;
            }
            else if (exception is DALExceptionDuplicateValue)
            {
               result.ErrorCode = ErrorCode.DuplicateValue;
            }
            else if (exception is DALExceptionInvalidParameter)
            {
               result.ErrorCode = ErrorCode.InvalidParameter;
            }
            else if (exception is DALExceptionRequestFailed)
            {
               result.ErrorCode = ErrorCode.RequestFailure;
            }
            else if (exception is DALExceptionTooLongParameter)
            {
               result.ErrorCode = ErrorCode.TooLongParameter;
            }
            else if (exception is DALExceptionMaxElementReached)
            {
               result.ErrorCode = ErrorCode.DeviceMissingInformationMaxElementReached;
            }
            else if (exception is DALException)
            {
               // Reached only when none of the specific types above matched, so they take
               // precedence over this broader check.
               result.ErrorCode = ErrorCode.GenericDal;
            }
            else
            {
               result.ErrorCode = ErrorCode.Unknown;
            }

            // Copied for every non-null exception, whichever code was chosen.
            result.ErrorMessage = exception.Message;
         }
         return result;
      }
   }
}
