/*
 * Exception for a failed device-properties request, typed over a list of DeviceProperties.
 * ExceptionManager fills it with the Properties list taken from the response, together with the
 * error code and result set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetDevicesProperties fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class DevicesPropertiesException : BaseMethodException<List<DeviceProperties>>
  {
    public DevicesPropertiesException()
    {}

    public DevicesPropertiesException( string message ) : base( message )
    {}

    public DevicesPropertiesException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// Reached through reflection by ExceptionManager.ThrowException, which passes exactly an
    /// ErrorCode, a List&lt;DeviceProperties&gt; and a List&lt;ResultContent&gt;. Changing these
    /// parameter types breaks that lookup.
    /// </summary>
    public DevicesPropertiesException( ErrorCode errorCode, List<DeviceProperties> devicesProperties, List<ResultContent> resultSets ) : 
      base( errorCode, devicesProperties, resultSets )
    {}

    /// <summary>
    /// Used by the runtime when deserializing; every argument passes straight to the base class.
    /// </summary>
    protected DevicesPropertiesException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
