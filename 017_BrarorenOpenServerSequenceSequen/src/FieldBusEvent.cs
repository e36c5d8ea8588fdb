/*
 * Ends a field bus subscription by wrapping the stored subscription message in a
 * FieldBusUnsubscribeMessage and sending it through the send callback with a null bookmark, so no
 * reply handler is attached; nothing is sent while the callback is null.
 */
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class FieldBusEvent : ASequenceEvent
    {

        public FieldBusEvent(string sequenceId, XElement xmlNode) : base (sequenceId, xmlNode)
        {
        }

        #region Methods

        public override void Unsubscribe()
        {
            FieldBusUnsubscribeMessage unsubscribeMessage = new FieldBusUnsubscribeMessage(m_SubscriptionMessage);
            if (m_SendMessageCallback != null)
            {
                m_SendMessageCallback(unsubscribeMessage, null);
            }
        }

        #endregion

    }
}
