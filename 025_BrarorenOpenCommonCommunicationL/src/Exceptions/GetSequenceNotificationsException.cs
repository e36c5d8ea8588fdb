/*
 * Exception for a failed sequence-notifications request, typed over a list of
 * ExtendedNotificationData. ExceptionManager creates it from the ExtendedNotificationsData list
 * nested in the response.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetSequenceNotifications fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetSequenceNotificationsException : BaseMethodException<List<ExtendedNotificationData>>
  {
    public GetSequenceNotificationsException()
    {}

    public GetSequenceNotificationsException( string message )
      : base( message )
    {}

    public GetSequenceNotificationsException( string message, Exception innerException )
      : base( message, innerException )
    {}

    /// <summary>
    /// Found by ExceptionManager through Activator.CreateInstance. Its parameters must stay
    /// (ErrorCode, List&lt;ExtendedNotificationData&gt;, List&lt;ResultContent&gt;) for that
    /// binding to succeed.
    /// </summary>
    public GetSequenceNotificationsException( ErrorCode errorCode, List<ExtendedNotificationData> notifications, List<ResultContent> resultSets )
      : base( errorCode, notifications, resultSets )
    {}

    /// <summary>
    /// Deserialization constructor that [Serializable] relies on.
    /// </summary>
    protected GetSequenceNotificationsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
