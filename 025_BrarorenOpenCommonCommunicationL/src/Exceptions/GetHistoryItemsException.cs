/*
 * Exception for a failed history-items request, typed over a list of HistoryItem. ExceptionManager
 * raises it after ruling out undefined codes and communication codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetHistoryItems fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetHistoryItemsException : BaseMethodException<List<HistoryItem>>
  {
    public GetHistoryItemsException()
    {}

    public GetHistoryItemsException( string message ) : base( message )
    {}

    public GetHistoryItemsException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException locates this constructor by reflection. Keep the (ErrorCode,
    /// List&lt;HistoryItem&gt;, List&lt;ResultContent&gt;) order and types.
    /// </summary>
    public GetHistoryItemsException( ErrorCode errorCode, List<HistoryItem> items, List<ResultContent> resultSets ) : 
      base( errorCode, items, resultSets )
    {}

    /// <summary>
    /// Lets the runtime rebuild the exception from serialized data.
    /// </summary>
    protected GetHistoryItemsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
