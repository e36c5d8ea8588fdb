/*
 * Holds one journal item as public, mutable fields filled by a nine-argument constructor. Compared
 * with JournalEntryData, it has no id but adds an AlertState.
 */
using System;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class JournalItemData
    {
        public JournalItemType JournalType;
        public DateTime Date;
        public JournalCategory Category;
        public Severity Severity;
        public string Source;
        public string CameraArchiveID;
        public JournalTypeID TextID;
        public string TextValue;
        public AlertState State;

        /// <summary>
        /// This is the only constructor, so all nine values must be supplied. Here source comes
        /// after severity, while JournalEntryData takes source before category.
        /// </summary>
        public JournalItemData(JournalItemType type, DateTime date, JournalCategory category,
            Severity severity, string source,
            string cameraArchiveID, JournalTypeID textID, string textValue, AlertState state)
        {
            JournalType = type;
            Date = date;
            Category = category;
            Severity = severity;
            Source = source;
            CameraArchiveID = cameraArchiveID;
            TextID = textID;
            TextValue = textValue;
            State = state;
        }
    }
}
