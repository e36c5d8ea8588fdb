using Braroren.Framework.Messaging;
using log4net;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
   
    /// <summary>
    /// This message conveys a command destinated to the Journal Engine in order to Acknowledge an Event Action
    /// </summary>
    public class AcknowledgeEventActionMessage : AGatewayMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        private List<object> m_Alerts;

        public List<object> Alerts
        {
            get { return m_Alerts; }
        }
        
        #region constructor
        /// <summary>
        /// Keeps the caller's list by reference. Its items are untyped alerts that the journal must
        /// cast.
        /// </summary>
        public AcknowledgeEventActionMessage(List<object> alertList)
        {
            m_Alerts = alertList;
        }
        #endregion constructor
    }
}
