/*
 * Requests the journal event list narrowed by a filter kind and value. The pair has the same shape
 * as the clear-events request and is set once in the constructor.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using log4net;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    /// <summary>
    /// This message conveys a command destinated to the Journal Engine in order to Retrieve the Event list
    /// </summary>
    public class GetEventListActionMessage : AGatewayMessageBase, IJournalMessage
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
        /// Both values are stored unchecked. A null or empty filterValue passes through unchanged,
        /// and its meaning depends on how the receiver handles the given filter kind.
        /// </summary>
        public GetEventListActionMessage(JournalItemFilterType filterType,string filterValue)
        {
            m_FilterType = filterType;
            m_FilterValue = filterValue;
        }
        #endregion constructor
    }
}
