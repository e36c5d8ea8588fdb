/*
 * Exception for a failed journal request, typed over a list of JournalItem. ExceptionManager
 * raises it with the result's JournalItems, code and result set. No fields are added, so
 * serialization is delegated to the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown when the GetJournal fails. See the InnerException for more details.
  /// </summary>
  [Serializable]
  public class JournalItemsException : BaseMethodException<List<JournalItem>>
  {
    public JournalItemsException()
    {}

    public JournalItemsException( string message ) : base( message )
    {}

    public JournalItemsException( string message, Exception innerException ) : base( message, innerException )
    {}

    /// <summary>
    /// ExceptionManager.ThrowException binds to this constructor by reflection. Changing its
    /// parameter types would make that lookup fail.
    /// </summary>
    public JournalItemsException( ErrorCode errorCode, List<JournalItem> items, List<ResultContent> resultSets ) : 
      base( errorCode, items, resultSets )
    {}

    /// <summary>
    /// Rebuilds the exception when it is deserialized.
    /// </summary>
    protected JournalItemsException( SerializationInfo info, StreamingContext context ) : base( info, context )
    {}

    /// <summary>
    /// Passes straight through, so only the state written by the base class is saved.
    /// </summary>
    public override void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      base.GetObjectData( info, context );
    }
  }
}
