/*
 * Asks for a sequence status change. The only constructor requires the target status, which
 * NewStatus then exposes read-only. With no parameterless constructor, this type cannot be created
 * empty.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    public class SequenceTriggerMessage : AGatewayMessageBase, ISequenceMessage
    {
        private SequenceStatus m_SequenceStatus;
        /// <summary>
        /// SequenceStatus to trigger
        /// </summary>
        public SequenceStatus NewStatus
        {
            get { return m_SequenceStatus; }
        }

        /// <summary>
        /// Specific constructor
        /// </summary>
        /// <param name="sequenceStatus"></param>
        public SequenceTriggerMessage(SequenceStatus sequenceStatus) : base()
        {
            m_SequenceStatus = sequenceStatus;
        }
    }
}
