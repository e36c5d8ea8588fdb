/*
 * Sequence status message, loaded from XML by MessageFactory or filled here with a sequence id and
 * status.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Message for receiving sequence status 
    /// </summary>
    public class SequenceStatusMessage : AGatewayMessageBase, ISequenceMessage
    {
        public SequenceStatusMessage() : base() { }

        public SequenceStatusMessage(string sequenceId, SequenceStatus sequenceStatus)
        {
            // Dictionary.Add throws on an existing key; the status is stored as its enum member
            // name through ToString.
            m_parameters.Add("sequenceID", sequenceId);
            m_parameters.Add("status", sequenceStatus.ToString());
        }
    }
}
