/*
 * Exception for a failed schedulation-definitions request, typed over a list of
 * SchedulationDefinition. ExceptionManager builds it from the result's SchedulationDefinitions,
 * the error code and the result set. Every constructor forwards unchanged to BaseMethodException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetSchedulationDefinitions fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetSchedulationDefinitionsException : BaseMethodException<List<SchedulationDefinition>>
  {
    public GetSchedulationDefinitionsException()
    {}

    public GetSchedulationDefinitionsException( string message )
      : base( message )
    {}

    public GetSchedulationDefinitionsException( string message, Exception innerException )
      : base( message, innerException )
    {}

    /// <summary>
    /// Bound by reflection in ExceptionManager.ThrowException, so the parameter types must keep
    /// matching the payload, code and result set it passes.
    /// </summary>
    public GetSchedulationDefinitionsException( ErrorCode errorCode, List<SchedulationDefinition> schedulationDefinitons, List<ResultContent> resultSets ) : 
      base( errorCode, schedulationDefinitons, resultSets )
    {}

    /// <summary>
    /// Needed so that a serialized instance can be restored under [Serializable].
    /// </summary>
    protected GetSchedulationDefinitionsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
