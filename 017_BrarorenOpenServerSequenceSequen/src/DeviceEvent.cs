/*
 * Ends a device subscription by wrapping the stored subscription message in a
 * DeviceUnsubscribeMessage and sending it through the send callback with a null bookmark, so no
 * reply handler is attached; nothing is sent while the callback is null.
 */
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class DeviceEvent : ASequenceEvent
    {
        public DeviceEvent(string sequenceId, XElement xmlNode) : base (sequenceId, xmlNode)
        {
        }

        #region Methods

        public override void Unsubscribe()
        {
            DeviceUnsubscribeMessage unsubscribeMessage = new DeviceUnsubscribeMessage(m_SubscriptionMessage);
            if (m_SendMessageCallback != null)
            {
                m_SendMessageCallback(unsubscribeMessage, null);
            }
        }

        #endregion

    }
}
