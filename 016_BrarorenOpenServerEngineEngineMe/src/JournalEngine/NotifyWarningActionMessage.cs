using System;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    /// <summary>
    /// This message conveys a notification destinated to all Engines in order to notify a warning
    /// </summary>
    public class NotifyWarningActionMessage : AJournalMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        #region constructor
        /// <summary>
        /// Constructor for message of type 'NotifyWarningActionMessage'.
        /// </summary>
        public NotifyWarningActionMessage(JournalItemType type, DateTime date, JournalCategory category, Severity severity, String source,
            String cameraArchiveID, JournalTypeID textID, string textValue, AlertState state)
            : base(type, date, category, severity, source, cameraArchiveID, textID, textValue, state)
        {

        }
        #endregion constructor
    }
}
