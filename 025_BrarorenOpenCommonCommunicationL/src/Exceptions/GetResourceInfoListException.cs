/*
 * Exception for a failed resource-info-list request, typed over a list of AResourceInfo.
 * ExceptionManager builds it from the result's ResourceInfos after the code checks pass.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when GetResourceInfoList fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetResourceInfoListException : BaseMethodException<List<AResourceInfo>>
  {
    public GetResourceInfoListException()
    {}

    public GetResourceInfoListException( string message ) : base( message )
    {}

    public GetResourceInfoListException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException calls this constructor through Activator.CreateInstance. Its
    /// (ErrorCode, List&lt;AResourceInfo&gt;, List&lt;ResultContent&gt;) shape is what that call
    /// binds to.
    /// </summary>
    public GetResourceInfoListException( ErrorCode errorCode, List<AResourceInfo> resourceInfos, List<ResultContent> resultSets ) : 
      base( errorCode, resourceInfos, resultSets )
    {}

    /// <summary>
    /// Used when the exception is deserialized; it forwards to the base.
    /// </summary>
    protected GetResourceInfoListException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
