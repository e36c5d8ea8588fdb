/*
 * Exception for a failed profile-items request, typed over a list of ProfileItem. ExceptionManager
 * creates it by reflection from the result's ProfileItems, error code and result set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when GetProfileItems fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class GetProfileItemsException : BaseMethodException<List<ProfileItem>>
  {
    public GetProfileItemsException()
    {}

    public GetProfileItemsException( string message ) : base( message )
    {}

    public GetProfileItemsException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// Matched by ExceptionManager through its argument types, so the second parameter must remain
    /// a List&lt;ProfileItem&gt; whatever it is called.
    /// </summary>
    public GetProfileItemsException( ErrorCode errorCode, List<ProfileItem> automationsProperties, List<ResultContent> resultSets ) : 
      base( errorCode, automationsProperties, resultSets )
    {}

    /// <summary>
    /// Deserialization constructor, which [Serializable] needs.
    /// </summary>
    protected GetProfileItemsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}
  }
}
