/*
 * Exception for a failed single-definition update, typed over one SchedulationDefinitionOperation
 * rather than a list. ExceptionManager passes it the result's Definition. It adds no fields, so
 * serialization falls entirely to the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the UpdateSchedulationDefinition fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class UpdateSchedulationDefinitionException : BaseMethodException<SchedulationDefinitionOperation>
  {
    public UpdateSchedulationDefinitionException()
    {}

    public UpdateSchedulationDefinitionException( string message )
      : base( message )
    {}

    public UpdateSchedulationDefinitionException( string message, Exception innerException )
      : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException invokes this constructor through Activator.CreateInstance,
    /// so the second parameter must stay a single SchedulationDefinitionOperation.
    /// </summary>
    public UpdateSchedulationDefinitionException( ErrorCode errorCode, SchedulationDefinitionOperation schedulationDefiniton, List<ResultContent> resultSets ) : 
      base( errorCode, schedulationDefiniton, resultSets )
    {}

    /// <summary>
    /// Deserialization constructor; it hands everything to the base.
    /// </summary>
    protected UpdateSchedulationDefinitionException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}

    /// <summary>
    /// Adds nothing to the serialized data beyond what the base writes.
    /// </summary>
    public override void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      base.GetObjectData( info, context );
    }
  }
}
