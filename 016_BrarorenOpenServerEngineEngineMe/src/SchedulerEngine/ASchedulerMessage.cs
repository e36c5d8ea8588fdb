using System;
using Braroren.Framework.Messaging;


namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    /// Message conveying a command destinated to the Scheduler Engine with the corresponding action
    /// </summary>
    public class ASchedulerMessage : AGatewayMessageBase, ISchedulerMessage
    {
        /// <summary>
        /// Message to be send by SchedulerEngine
        /// </summary>
        private IGatewayMessage m_MessageToSend;

        /// <summary>
        /// Gets the date and the time of the message to be send
        /// </summary>
        private DateTime m_MessageDateTime;


        /// <summary>
        /// Gets the message to be send by SchedulerEngine
        /// </summary>
        public IGatewayMessage MessageToSend
        {
            get { return m_MessageToSend; }
        }


        /// <summary>
        /// Gets or sets the date and the time of the message to be send
        /// </summary>
        public DateTime MessageDateTime
        {
            get
            {
                return m_MessageDateTime;
            }

            set
            {
                m_MessageDateTime = value;
            }
        }

        /// <summary>
        /// Constructor wrapping the message to be sent
        /// </summary>
        public ASchedulerMessage(IGatewayMessage gatewayMessage) : 
            base()
        {
            
            this.m_MessageToSend = gatewayMessage;

            // A null message is accepted, and MessageToSend is then null.
            if (gatewayMessage != null)
            {
                m_MessageToSend.CorrelationId = this.Id;
            }

        }


        /// <summary>
        /// Constructor to be used for serialization
        /// </summary>
        public ASchedulerMessage() : 
            base()
        {
            
        }

    }
}
