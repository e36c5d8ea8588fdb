namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Data Access Layer gathering all the store system interfaces.
    /// </summary>
    public interface IDAL : IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        /// <summary>
        /// Gets the current version of the data base.
        /// </summary>
        Version DataBaseCurrentVersion { get; }

        /// <summary>
        /// Gets the database directory.
        /// </summary>
        string DatabaseDirectory { get; }

        /// <summary>
        /// Gets the database backup directory.
        /// </summary>
        string DatabaseDirectoryBackup { get; }

        /// <summary>
        /// Gets the database automatic backup directory.
        /// </summary>
        string DatabaseDirectoryAutomaticBackup { get; }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        string DatabaseName { get; }

        /// <summary>
        /// Gets the database file extension.
        /// </summary>
        string DatabaseExtension { get; }

        /// <summary>
        /// Gets the reference file extension.
        /// </summary>
        string ReferenceExtension { get; }

        /// <summary>
        /// Tests the database file.
        /// </summary>
        /// <param name="fullFilePath">The full file path.</param>
        /// <returns><c>true</c> if the file is a valid database; otherwise, <c>false</c>.</returns>
        bool TestDatabaseFile(string fullFilePath);

        /// <summary>
        /// Configures the data access layer.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        void Configure(Dictionary<string, string> parameters);

        /// <summary>
        /// Resets the data access layer.
        /// </summary>
        void Reset();

        /// <summary>
        /// Closes the connection.
        /// </summary>
        void CloseConnection();

        /// <summary>
        /// Locks the connection.
        /// </summary>
        /// <param name="close">if set to <c>true</c> the connection is closed.</param>
        void LockConnection(bool close);

        /// <summary>
        /// Unlocks the connection.
        /// </summary>
        void UnlockConnection();
    }
}
