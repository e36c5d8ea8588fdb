using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
  /// <summary>
  /// Exception to be thrown if a communication error occurs. See the InnerException
  /// for more details.
  /// </summary>
  [Serializable]
  public class CommunicationException : BaseException
  {
    /// <summary>
    /// Parameterless constructor kept for the standard exception constructor set and serializers
    /// that need one.
    /// </summary>
    public CommunicationException()
    { }

    public CommunicationException(string message)
      : base(message)
    { }

    /// <summary>
    /// ExceptionManager uses this constructor for every code of -100 or lower; no partial data or
    /// result set is kept.
    /// </summary>
    public CommunicationException(ErrorCode errorCode)
      : base(errorCode)
    { }

    public CommunicationException(string message, Exception innerException)
      : base(message, innerException)
    { }

    /// <summary>
    /// Needed to deserialize this [Serializable] exception; the signature must stay as shown.
    /// </summary>
    protected CommunicationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }
  }
}
