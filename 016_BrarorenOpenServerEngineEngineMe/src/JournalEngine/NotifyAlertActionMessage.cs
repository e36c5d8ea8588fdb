using System;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Open.Common.Enumerations;
using log4net.Config;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    /// <summary>
    /// This message conveys a notification destinated to all Engines in order to notify an alert
    /// </summary>
    public class NotifyAlertActionMessage : AJournalMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        #region constructor
        /// <summary>
        /// Constructor for message of type 'NotifyAlertActionMessage'.
        /// </summary>
        public NotifyAlertActionMessage(JournalItemType type, DateTime date, JournalCategory category, Severity severity, String source,
            String cameraArchiveID, JournalTypeID textID, string textValue, AlertState state)
            : base(type, date, category, severity, source, cameraArchiveID, textID, textValue, state)
        {

        }
        #endregion constructor
   }
}
