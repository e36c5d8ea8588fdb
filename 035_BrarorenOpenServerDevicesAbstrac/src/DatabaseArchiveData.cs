/*
 * Describes one database archive: its file, label, dates and storage location, flags for the
 * included content, the client and installer contacts, and two versions.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DatabaseArchiveData
    {
        public string FileName;

        public string Label;

        public DateTime CreationDate;

        public bool Automatic;

        public StoragePlace Location;

        public bool IsReference;

        public string Comment;

        public DatabaseArchiveCoordData Client;

        public DatabaseArchiveCoordData Installer;

        public bool Resources;

        public bool Database;

        public DateTime LastServerChangeDate;

        public Version DbVersion;

        public Version ExportServerVersion;

        /// <summary>
        /// The same three transfer fields, BeginBackup, EndBackup and CurrentBackupOffset, also
        /// appear in DatabaseImportData, ExportStatusData and ImportStatusData.
        /// </summary>
        public bool BeginBackup;

        public bool EndBackup;

        public int CurrentBackupOffset;
    }
}
