/*
 * Exception for a failed send-actions request, typed over a list of MethodResult. ExceptionManager
 * takes the payload from ActionResponse.Results and the code and result set from ActionResult.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the SendActions fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class SendActionsException : BaseMethodException<List<MethodResult>>
  {
    public SendActionsException()
    {}

    public SendActionsException( string message ) : base( message )
    {}

    public SendActionsException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// Matched by reflection in ExceptionManager.ThrowException against (ErrorCode,
    /// List&lt;MethodResult&gt;, List&lt;ResultContent&gt;).
    /// </summary>
    public SendActionsException( ErrorCode errorCode, List<MethodResult> methodResults, List<ResultContent> resultSets ) : 
      base( errorCode, methodResults, resultSets )
    {}

    /// <summary>
    /// Needed by the runtime to restore a serialized instance.
    /// </summary>
    protected SendActionsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
