/*
 * Holds the values shared by every journal-entry message. The only constructor is protected and
 * sets all nine fields at once, so derived messages must supply every value up front. The
 * properties have protected setters, which leaves any later change to subclasses.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{
    /// <summary>
    /// This message conveys a command destinated to the Journal Engine in order to execute the BASE Journal Action
    /// </summary>
    public abstract class AJournalMessageBase : AGatewayMessageBase
    {
        #region Miembros
        private JournalItemType m_Type;
        private DateTime m_Date;
        private JournalCategory m_Category;
        private Severity m_Severity;
        private String m_Source;
        private String m_InfoCameraArchiveID;
        private JournalTypeID m_InfoTextID;
        private string m_InfoTextValue;
        private AlertState m_State;




        /// <summary>
        /// Date holds whatever the caller passed; no conversion between local and UTC time happens
        /// here.
        /// </summary>
        public DateTime Date
        {
            get { return m_Date; }
            protected set { m_Date = value; }
        }

        public JournalItemType JournalType
        {
            get { return m_Type; }
            protected set { m_Type = value; }
        }

        public string Source
        {
            get { return m_Source; }
            protected set { m_Source = value; }
        }

        public JournalCategory Category
        {
            get { return m_Category; }
            protected set { m_Category = value; }
        }

        public Severity Severity
        {
            get { return m_Severity; }
            protected set { m_Severity = value; }
        }

        public String InfoCameraArchiveID
        {
            get { return m_InfoCameraArchiveID; }
            protected set { m_InfoCameraArchiveID = value; }
        }

        public JournalTypeID InfoTextID
        {
            get { return m_InfoTextID; }
            protected set { m_InfoTextID = value; }
        }

        public string InfoTextValue
        {
            get { return m_InfoTextValue; }
            protected set { m_InfoTextValue = value; }
        }
        public AlertState State
        {
            get { return m_State; }
            protected set { m_State = value; }
        }
        #endregion Miembros


        /// <summary>
        /// Every argument is stored exactly as given, with no null or range checks. String
        /// arguments such as source, cameraArchiveID and textValue may therefore be null when read
        /// back.
        /// </summary>
        protected AJournalMessageBase(JournalItemType type, DateTime date, JournalCategory category, Severity severity, String source,
            String cameraArchiveID, JournalTypeID textID, string textValue, AlertState state)
        {
            this.m_Type = type;
            this.m_Date = date;
            this.m_Category = category;
            this.m_Severity = severity;
            this.m_Source = source;
            this.m_InfoCameraArchiveID = cameraArchiveID;
            this.m_InfoTextID = textID;
            this.m_InfoTextValue = textValue;
            this.m_State = state;
        }
    } 
}
