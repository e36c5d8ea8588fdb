/*
 * Exception for a failed automation-properties request, typed over a list of AutomationProperties.
 * ExceptionManager builds it by reflection from an AutomationsPropertiesResult. Each constructor
 * hands its arguments unchanged to BaseMethodException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetAutomationsProperties fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class AutomationsPropertiesException : BaseMethodException<List<AutomationProperties>>
  {
    public AutomationsPropertiesException()
    {}

    public AutomationsPropertiesException( string message ) : base( message )
    {}

    public AutomationsPropertiesException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException finds this constructor by its argument types, so the
    /// parameter list must stay (ErrorCode, List&lt;AutomationProperties&gt;,
    /// List&lt;ResultContent&gt;).
    /// </summary>
    public AutomationsPropertiesException( ErrorCode errorCode, List<AutomationProperties> automationsProperties, List<ResultContent> resultSets ) : 
      base( errorCode, automationsProperties, resultSets )
    {}

    /// <summary>
    /// Required for [Serializable] so the runtime can rebuild the exception from serialized data.
    /// </summary>
    protected AutomationsPropertiesException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
