/*
 * Sequence event whose only added behaviour is unsubscribing: it wraps the subscription message
 * kept by the base class in a VariableUnsubscribeMessage and sends it.
 */
using System.Xml.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// VariableEvent
    /// </summary>
    public class VariableEvent : ASequenceEvent
    {
        #region Fields

        #endregion Fields

        #region Properties
        #endregion Properties

        #region Constructors

        public VariableEvent(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
        }

        #endregion Constructors

        #region Methods

        #region public methods

        public override void Unsubscribe()
        {
            // The message is built even when no send callback is set; in that case nothing is sent
            // and no error is raised.
            VariableUnsubscribeMessage messageUnsubscribe = new VariableUnsubscribeMessage(m_SubscriptionMessage);
            if (m_SendMessageCallback != null)
            {
                m_SendMessageCallback(messageUnsubscribe, null);
            }
        }
        #endregion public methods

        #region override methods
        #endregion override methods
        
        #endregion Methods
    }

}
