/*
 * Holds one journal entry as a read-only record. The single constructor sets nine values, and
 * getter-only properties expose them. An entry can point to a camera archive through
 * InfoCameraArchiveID and carries a JournalTypeID with a text value. Unlike JournalItemData, it
 * has an id and no AlertState.
 */
using System;
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class JournalEntryData
    {
        #region fields

        private string m_ID;
        private JournalItemType m_Type;
        private DateTime m_Date;
        private JournalCategory m_Category;
        private Severity m_Severity;
        private string m_Source;
        private string m_InfoCameraArchiveID;
        private JournalTypeID m_InfoTextID;
        private string m_InfoTextValue;
        #endregion

        #region properties

        public DateTime Date
        {
            get { return m_Date; }
        }

        public string ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// Exposes the m_Type field under the name JournalType.
        /// </summary>
        public JournalItemType JournalType
        {
            get { return m_Type; }
        }

        public string Source
        {
            get { return m_Source; }
        }

        public JournalCategory Category
        {
            get { return m_Category; }
        }

        public Severity Severity
        {
            get { return m_Severity; }
        }

        public string InfoCameraArchiveID
        {
            get { return m_InfoCameraArchiveID; }
        }
        public JournalTypeID InfoTextID
        {
            get { return m_InfoTextID; }
        }
        public string InfoTextValue
        {
            get { return m_InfoTextValue; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// The argument order is id, type, date, source, category, severity, then the three info
        /// values. There is no other constructor, and every property is read-only, so a changed
        /// entry must be rebuilt here.
        /// </summary>
        public JournalEntryData(String id, JournalItemType journalType, DateTime date, string source, JournalCategory category,
            Severity severity, string infoCameraArchiveID, JournalTypeID infoTextID, string infoTextValue)
        {
            this.m_ID = id;
            this.m_Type = journalType;
            this.m_Date = date;
            this.m_Source = source;
            this.m_Category = category;
            this.m_Severity = severity;
            this.m_InfoCameraArchiveID = infoCameraArchiveID;
            this.m_InfoTextID = infoTextID;
            this.m_InfoTextValue = infoTextValue;
        }

        #endregion
    }
}
