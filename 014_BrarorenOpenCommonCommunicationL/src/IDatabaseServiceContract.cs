using System;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Service to manage the database.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required)]
    public interface IDatabaseServiceContract
    {

        /// <summary>
        /// Creates a backup of server's database
        /// </summary>
        /// <param name="backupInfo">Contains properties for the backup.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract Backup(DatabaseArchiveDataContract backupInfo, bool waitForRestoreOperationToComplete);

        /// <summary>
        /// Restores an archive.
        /// </summary>
        /// <param name="source">Source media</param>
        /// <param name="label">Label of the archive</param>
        /// <returns>Status.</returns>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract Restore(StoragePlace source, String label);

        /// <summary>
        /// import the base configuration content
        /// </summary>
        /// <param name="databaseContent">the needed result after the import.</param>
        /// <param name="withResources">True : import the device resources (default. traduction,ets version...). False : those resources are ignored.</param>
        /// <returns>the archived which was restored.</returns>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        DatabaseContentDataContract Import(DatabaseContentDataContract databaseContent, bool withResources);

        /// <summary>
        /// Export the database content.
        /// </summary>
        /// <param name="newHeaderInfo">the header info</param>
        /// <param name="withResources">True : export the device resources (default. traduction,ets version...). False : those resources are ignored.</param>
        /// <returns>the archived which was backuped.</returns>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        DatabaseContentDataContract Export(DatabaseArchiveDataContract newHeaderInfo, bool withResources);

        /// <summary>
        /// Gets the list of the Database Archives on the Server.
        /// </summary>
        /// <param name="includePortalArchives">List the portal archives.</param>
        /// <returns>A collection of database archives.</returns>	
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 20000)]
        DatabaseArchiveListDataContract GetDatabaseArchives(bool includePortalArchives);

        /// <summary>
        /// Delete the specified archive
        /// </summary>
        /// <param name="location">Archive location.</param>
        /// <param name="label">Label of the archive to delete.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract DeleteArchive(StoragePlace location, String label);

        /// <summary>
        /// Sets the specified archive as local reference archive.
        /// </summary>
        /// <param name="location">Archive location</param>
        /// <param name="label">Label of the archive.</param>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract SetReference(StoragePlace location, String label);

        /// <summary>
        /// Sets a comment on an archive
        /// </summary>
        [OperationContract]
        ErrorDataContract SetComment(DatabaseArchiveDataContract newHeaderInfo);
 
        /// <summary>
        /// Removes all the configuration of the server.
        /// </summary>
        /// <returns>Status.</returns>
        [OperationContract]
        ErrorDataContract Reset();

        /// <summary>
        /// Publish for android and iOS App.
        /// </summary>
        /// <returns>Status.</returns>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        ErrorDataContract Publish();

        /// <summary>
        /// Gets the date of the last configuration modification.
        /// </summary>
        /// <returns>Date of the last configuration modification.</returns>
        [OperationContract]
        LastModificationDataContract GetLastConfigurationModificationDate();        
    }
}
