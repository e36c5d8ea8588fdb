using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when a method fails. See the ErrorCode and/or the InnerException
  /// for more details.
  /// </summary>
  [Serializable]
  public class MethodException : BaseMethodException<object>
  {
    /// <summary>
    /// Parameterless constructor kept for the standard exception constructor set and serializers
    /// that need one.
    /// </summary>
    public MethodException()
    {}

    public MethodException( string message ) : base( message )
    {}

    public MethodException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// Carries no payload, with object as the type argument; ExceptionManager.ThrowMethodException
    /// calls it directly for non-communication codes.
    /// </summary>
    public MethodException( ErrorCode errorCode, List<ResultContent> resultSets ) : base( errorCode, resultSets )
    {}

    /// <summary>
    /// Needed to deserialize this [Serializable] exception; the signature must stay as shown.
    /// </summary>
    protected MethodException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
