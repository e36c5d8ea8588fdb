/*
 * Exception for a failed history-item-data request. Unlike most of its siblings, it is typed over
 * a single HistoryItemData rather than a list. ExceptionManager creates it from the result's
 * ItemData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetHistoryItemData fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetHistoryItemDataException : BaseMethodException<HistoryItemData>
  {
    public GetHistoryItemDataException()
    {}

    public GetHistoryItemDataException( string message ) : base( message )
    {}

    public GetHistoryItemDataException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// This signature matches the argument types ExceptionManager passes to
    /// Activator.CreateInstance, so a single HistoryItemData, not a list, must stay the second
    /// parameter.
    /// </summary>
    public GetHistoryItemDataException( ErrorCode errorCode, HistoryItemData item, List<ResultContent> resultSets ) : 
      base( errorCode, item, resultSets )
    {}

    /// <summary>
    /// Deserialization constructor that [Serializable] relies on.
    /// </summary>
    protected GetHistoryItemDataException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
