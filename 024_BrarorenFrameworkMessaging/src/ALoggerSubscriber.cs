namespace Braroren.Framework.Messaging
{
    using System.Collections.Generic;
    using System.Xml.XPath;

    /// <summary>
    /// Provides root methods for tracing gateway messages to registered listeners
    /// </summary>
    public abstract class ALoggerSubscriber : ASubscriber
    {
        #region DataMembers

        /// <summary>
        /// Private member containing the listeners that trace each received IGatewayMessage
        /// </summary>
        private List<IGatewayMessageListener> m_listeners;
        #endregion

        #region Ctor-Dtor
        
        /// <summary>
        /// Ctor ALoggerSubscriber
        /// </summary>
        public ALoggerSubscriber()
        {
            m_listeners = new List<IGatewayMessageListener>();
        }

        public void AddListener(IGatewayMessageListener listener)
        {
            m_listeners.Add(listener);
        }

        public void RemoveListener(IGatewayMessageListener listener)
        {
            m_listeners.Remove(listener);
        }

        #endregion

        #region ASubscriber Implementation

        /// <summary>
        /// Each listener sees the whole batch in order before the next listener starts.
        /// </summary>
        public sealed override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            foreach (IGatewayMessageListener listener in m_listeners)
            {
                foreach (IGatewayMessage gatewayMessage in gatewayMessages)
                {
                    listener.TraceMessage(gatewayMessage);
                }
            }
        }

        #endregion
    }
}
