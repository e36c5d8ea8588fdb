/*
 * Exception for a failed scheduled-objects request, typed over a list of ScheduledObject.
 * ExceptionManager fills it with the ScheduledInstances list read from the result's Response. The
 * class adds no fields, so serialization is left wholly to the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetScheduledObjects fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetScheduledObjectsException : BaseMethodException<List<ScheduledObject>>
  {
    public GetScheduledObjectsException()
    {}

    public GetScheduledObjectsException( string message )
      : base( message )
    {}

    public GetScheduledObjectsException( string message, Exception innerException )
      : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException reaches this constructor by reflection with an ErrorCode, a
    /// List&lt;ScheduledObject&gt; and a List&lt;ResultContent&gt;, in that order.
    /// </summary>
    public GetScheduledObjectsException( ErrorCode errorCode, List<ScheduledObject> scheduledObjects, List<ResultContent> resultSets )
      : base( errorCode, scheduledObjects, resultSets )
    {}

    /// <summary>
    /// Restores the exception from serialized data by passing everything to the base.
    /// </summary>
    protected GetScheduledObjectsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}

    /// <summary>
    /// Writes nothing of its own, so the saved state is exactly what the base class writes.
    /// </summary>
    public override void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      base.GetObjectData( info, context );
    }
  }
}
