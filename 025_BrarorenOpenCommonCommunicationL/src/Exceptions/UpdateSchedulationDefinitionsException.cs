/*
 * Exception for a failed batch update of schedulation definitions, typed over a list of
 * SchedulationDefinitionOperation. ExceptionManager creates it from the result's Definitions, code
 * and result set. It is the list counterpart of UpdateSchedulationDefinitionException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the UpdateSchedulationDefinitions fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class UpdateSchedulationDefinitionsException : BaseMethodException<List<SchedulationDefinitionOperation>>
  {
    public UpdateSchedulationDefinitionsException()
    {}

    public UpdateSchedulationDefinitionsException( string message )
      : base( message )
    {}

    public UpdateSchedulationDefinitionsException( string message, Exception innerException )
      : base( message, innerException )
    {}

    /// <summary>
    /// Located by ExceptionManager through the argument types it passes. The list type here is what
    /// separates it from the single-operation exception's constructor.
    /// </summary>
    public UpdateSchedulationDefinitionsException( ErrorCode errorCode, List<SchedulationDefinitionOperation> schedulationDefinitons, List<ResultContent> resultSets ) : 
      base( errorCode, schedulationDefinitons, resultSets )
    {}

    /// <summary>
    /// Lets the runtime rebuild the exception from serialized data.
    /// </summary>
    protected UpdateSchedulationDefinitionsException( SerializationInfo info, StreamingContext context )
      : base( info, context )
    {}
  }
}
