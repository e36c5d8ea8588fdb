/*
 * Holds one journal message as a plain mutable record: when it happened, its id, type, source,
 * category, severity, an alert state and text fields. The single constructor fills all ten fields
 * at once, and every property then allows reading and replacing each one. The class has no data
 * contract attributes and no parameterless constructor, so an instance must be built through that
 * constructor.
 */
using System;
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class MessageItemBO
    {
        #region attributes
        /// <summary>
        /// Fields use the default access, which is private in a class, so they are reached only
        /// through the properties below.
        /// </summary>
        DateTime m_MessageDate;
        int m_MessageID;
        JournalItemType m_MessageType;
        String m_MessageSource;
        JournalCategory m_MessageCategory; 
        Severity m_MessageSeverity;
        /// <summary>
        /// Keeps the Mesage spelling; the MesageInfoCameraArchiveID property and the
        /// messageInfoCameraArchiveID constructor parameter map to it.
        /// </summary>
        String m_MesageInfoCameraArchiveID;
        JournalTypeID m_MessageInfoTextID;
        String m_MessageInfoTextValue;
        AlertState m_MessageAlertState;



        #endregion
        #region properties

        public int MessageID
        {
            get { return m_MessageID; }
            set { m_MessageID = value; }
        }

        public DateTime MessageDate
        {
            get { return m_MessageDate; }
            set { m_MessageDate = value; }
        }

        public JournalItemType MessageType
        {
            get { return m_MessageType; }
            set { m_MessageType = value; }
        }

        public String MessageSource
        {
            get { return m_MessageSource; }
            set { m_MessageSource = value; }
        }

        public JournalCategory MessageCategory
        {
            get { return m_MessageCategory; }
            set { m_MessageCategory = value; }
        }

        public Severity MessageSeverity
        {
            get { return m_MessageSeverity; }
            set { m_MessageSeverity = value; }
        }

        public String MesageInfoCameraArchiveID
        {
            get { return m_MesageInfoCameraArchiveID; }
            set { m_MesageInfoCameraArchiveID = value; }
        }

        public JournalTypeID MessageInfoTextID
        {
            get { return m_MessageInfoTextID; }
            set { m_MessageInfoTextID = value; }
        }
        public String MessageInfoTextValue
        {
            get { return m_MessageInfoTextValue; }
            set { m_MessageInfoTextValue = value; }
        }

        public AlertState MessageAlertState
        {
            get { return m_MessageAlertState; }
            set { m_MessageAlertState = value; }
        }

        #endregion

        /// <summary>
        /// Copies each argument into its field unchanged and without checks, so null strings and
        /// any enum value, defined or not, are stored as given; messageAlerteState ends up in
        /// MessageAlertState.
        /// </summary>
        public MessageItemBO(
            int messageId, 
            DateTime messageDate,
            JournalItemType messageType,
            String messageSource,
            JournalCategory messageCategory,
            Severity messageSeverity,
            String messageInfoCameraArchiveID,
            JournalTypeID messageInfoTextID,
            String messageInfoTextValue,
            AlertState messageAlerteState)
        {
            m_MessageID = messageId;
            m_MessageDate = messageDate;
            m_MessageType = messageType;
            m_MessageSource = messageSource;
            m_MessageCategory = messageCategory;
            m_MessageSeverity = messageSeverity;
            m_MesageInfoCameraArchiveID = messageInfoCameraArchiveID;
            m_MessageInfoTextID = messageInfoTextID;
            m_MessageInfoTextValue = messageInfoTextValue;
            m_MessageAlertState = messageAlerteState;
        }
    }
}
