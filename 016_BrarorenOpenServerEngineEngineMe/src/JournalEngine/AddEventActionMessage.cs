using System;
using log4net;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    
    /// <summary>
    /// This message conveys a command destinated to the Journal Engine in order to Add an Event 
    /// </summary>
    public class AddEventActionMessage : AJournalMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        #region constructor
        /// <summary>
        /// Passes every argument straight to the base. Only the type separates an add request from
        /// the other journal messages.
        /// </summary>
        public AddEventActionMessage(JournalItemType type, DateTime date, JournalCategory category, Severity severity, String source,
            String cameraArchiveID, JournalTypeID textID, string textValue, AlertState state) : 
            base(type, date, category, severity, source, cameraArchiveID, textID,  textValue, state)
        {
            
        }
        #endregion constructor
    }
}
