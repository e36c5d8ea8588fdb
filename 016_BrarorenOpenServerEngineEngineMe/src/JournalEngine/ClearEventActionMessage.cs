/*
 * Asks for journal events to be cleared according to a filter kind and a filter value. Both are
 * fixed at construction and exposed read-only.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using log4net;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{

    /// <summary>
    /// This message conveys a command destinated to the Journal Engine in order to Clear the Event list
    /// </summary>
    public class ClearEventActionMessage : AGatewayMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        JournalItemFilterType m_FilterType;
        string m_FilterValue;

        public JournalItemFilterType FilterType
        {
            get { return m_FilterType; }
        }


        public string FilterValue
        {
            get { return m_FilterValue; }
        }

        
        #region constructor
        /// <summary>
        /// Neither argument is checked here. How filterValue is read, and what a null or empty
        /// value means for each filter kind, is left to the receiving engine.
        /// </summary>
        public ClearEventActionMessage(JournalItemFilterType filterType,string filterValue)
        {
            m_FilterType = filterType;
            m_FilterValue = filterValue;
        }
        #endregion constructor
    }
}
