/*
 * Maps database backup, restore and archive-management calls from socket clients onto the home
 * server's IDatabaseConfigurationService, which it reaches by casting m_DeviceEngine.HomeServer.
 * Each method copies the incoming data contracts into server-side data types, calls the service,
 * and turns the returned status into an ErrorCode on a reply contract. No exception leaves these
 * methods: each one logs through logger and fills the reply's error with
 * ExceptionConverter.ExceptionToErrorContract. Only BackupV2 locks m_DeviceEngine around its
 * service call; the other methods call the service without taking any lock.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Xml.XPath;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Implements the interface of Client web services.<br></br>
    /// Acts as a mediator between the client Socket proxies and web services of backup editor<br></br>
    /// <b>Backup editor tool links with this host.</b>
    /// </summary>
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3  , IETSInstallationServiceContract, IMeasuringServiceContractV3, IEasyServiceContract, IDatabaseServiceContractV2, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISystemServiceContractV3, IVideoCamerasServiceContractV4
    {
        #region methods

        /// <summary>
        /// Exports the database of the server to a file and returns the file content in a byte array
        /// </summary>
        /// <param name="newHeaderInfo">File header, contains information on the file</param>
        /// <returns>Status of the backup and file content</returns>
        public DatabaseContentDataContract Export(DatabaseArchiveDataContract newHeaderInfo, bool withResources)
        {
            // The reply starts as success with an empty message, and the switch below only
            // overwrites the code. Any ExportState that is not listed there, such as ERROR_SIZE,
            // ERROR_IN_PROGRESS, ERROR_FATAL_BACKUP or ERROR_WRONG_SESSION, is therefore reported
            // to the client as NO_ERROR.
            DatabaseContentDataContract contract = new DatabaseContentDataContract();
            contract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "");

            try
            {
                // We build the X_DATABASE_ARCHIVE tag header

                DatabaseArchiveData header = new DatabaseArchiveData();

                // Copies the request header field by field into the server type. FileName is not
                // copied here, unlike in SetComment, so the service receives a header without a
                // file name.
                header.Automatic = newHeaderInfo.Automatic;
                header.Comment = newHeaderInfo.Comment;
                header.CreationDate = newHeaderInfo.CreationDate;
                header.IsReference = newHeaderInfo.IsReference;
                header.Label = newHeaderInfo.Label;
                header.Location = newHeaderInfo.Location;
                // Client and Installer are read without a null check, so a request missing either
                // one throws a NullReferenceException, which the catch turns into an error reply.
                // The client coordinates have no TVA, contact or fax, hence the three nulls.
                header.Client = new DatabaseArchiveCoordData(newHeaderInfo.Client.Name, newHeaderInfo.Client.Email, newHeaderInfo.Client.Phone, newHeaderInfo.Client.Address, null, null, null);
                header.Installer = new DatabaseArchiveCoordData(newHeaderInfo.Installer.Name, newHeaderInfo.Installer.Email, newHeaderInfo.Installer.Phone, newHeaderInfo.Installer.Address, newHeaderInfo.Installer.TVA, newHeaderInfo.Installer.Contact, newHeaderInfo.Installer.Fax);
                header.BeginBackup = newHeaderInfo.BeginBackup;
                header.EndBackup = newHeaderInfo.EndBackup;
                header.CurrentBackupOffset = newHeaderInfo.CurrentBackupOffset;

                ExportStatusData result = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).Export(header, withResources);
                // Maps the service status to a client error code. For example, ERROR_NOT_ALLOWED
                // becomes BACKUP_NOT_ALLOWED. ERROR_UNHANDLED_TAG has no code of its own, so it is
                // sent as UNKNOWN_ERROR.
                switch (result.Status)
                {
                    case ExportState.ERROR_ARCHIVE_NOT_FOUND:   // Archive not found in the device cache
                        contract.Error.ErrorCode = ErrorCode.BACKUP_ARCHIVE_NOT_FOUND;
                        break;
                    case ExportState.ERROR_BACKUP:   // An unknown error has occurred while creating backup archive
                        contract.Error.ErrorCode = ErrorCode.BACKUP_ERROR;
                        break;
                    case ExportState.NO_ERROR: // The backup has been successfully created
                        contract.Error.ErrorCode = ErrorCode.NO_ERROR;
                        break;
                    case ExportState.ERROR_NOT_ALLOWED:   // An other backup has been locked
                        contract.Error.ErrorCode = ErrorCode.BACKUP_NOT_ALLOWED;
                        break;
                    case ExportState.ERROR_UNHANDLED_TAG:   // An unknown tag has been detected during archive export
                        contract.Error.ErrorCode = ErrorCode.UNKNOWN_ERROR;
                        break;
                    case ExportState.ERROR_INFO_NOT_EQUAL:
                        contract.Error.ErrorCode = ErrorCode.BACKUP_INFO_NOT_EQUAL;
                        break;
                    case ExportState.ERROR_MISSING_TAG:
                        contract.Error.ErrorCode = ErrorCode.BACKUP_MISSING_TAG;
                        break;
                }
                // A system error replaces only the message and keeps the mapped code. For example,
                // ERROR_BACKUP with an exception message "disk full" gives BACKUP_ERROR with that
                // text.
                if (result.SystemError != null)
                {
                    contract.Error.ErrorMessage = result.SystemError.Message;
                }

                // Content and the three backup position fields are copied whatever the status, so
                // the reply can carry content even when Error holds a failure code.
                contract.DatabaseContent = result.Content;
                // BeginBackup, EndBackup and CurrentBackupOffset come in through newHeaderInfo,
                // and the values the service ends with are sent back to the caller here.
                contract.BeginBackup = result.BeginBackup;
                contract.EndBackup = result.EndBackup;
                contract.CurrentBackupOffset = result.CurrentBackupOffset;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while copying the header above, replaces the
                // whole Error object, so a code already set by the switch is lost.
                logger.Error("ERROR : DataBaseManager Export", ex);
                contract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }

        /// <summary>
        /// Gets the list of archives available and save them in the directory AppPath\Databases
        /// When a call to this method is made, the DatabaseManager retrieves the archives from different locations :<br></br>
        /// The local cache directory AppPath\Databases\Local<br></br>
        /// The reference archive directory   AppPath\Databases\Reference<br></br>
        /// The Portal server if the server is already connected <br></br>
        /// </summary>
        /// <param name="includePortalArchives">false if only archive from the local directory are taken into account</param>
        /// <returns>Object containing headers and errors</returns>
        public DatabaseArchiveListDataContract GetDatabaseArchives(bool includePortalArchives)
        {
            DatabaseArchiveListDataContract contract = new DatabaseArchiveListDataContract();
            contract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "");

            try
            {
                DatabaseArchiveListData archiveListData = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).GetDatabaseArchives(includePortalArchives);
                // The code depends only on whether the portal answered, not on
                // includePortalArchives. A portal that does not respond gives BACKUP_ERROR, yet
                // the archives below are still copied into the reply.
                contract.Error.ErrorCode = archiveListData.IsPortalResponding?ErrorCode.NO_ERROR:ErrorCode.BACKUP_ERROR;
                // Once this line runs, the reply holds a list, which stays empty if the service
                // returns no archives. If an exception is thrown partway through the loop, the
                // reply keeps the entries copied so far, next to the converted error.
                contract.ArchiveList = new List<DatabaseArchiveDataContract>();
                // Only Client and Installer of the current database metadata are copied, and the
                // other fields stay at their defaults. Unlike in the loop below, these two nested
                // objects are not null-checked, so a missing one throws into the catch.
                if (archiveListData.CurrentDatabaseMetaData != null)
                {
                    contract.CurrentDatabaseMetaData = new DatabaseArchiveDataContract();
                    contract.CurrentDatabaseMetaData.Client = new DatabaseArchiveCoordDataContract(archiveListData.CurrentDatabaseMetaData.Client.Name, archiveListData.CurrentDatabaseMetaData.Client.Email, archiveListData.CurrentDatabaseMetaData.Client.Phone, archiveListData.CurrentDatabaseMetaData.Client.Address, null, null, null);
                    contract.CurrentDatabaseMetaData.Installer = new DatabaseArchiveCoordDataContract(archiveListData.CurrentDatabaseMetaData.Installer.Name, archiveListData.CurrentDatabaseMetaData.Installer.Email, archiveListData.CurrentDatabaseMetaData.Installer.Phone, archiveListData.CurrentDatabaseMetaData.Installer.Address, archiveListData.CurrentDatabaseMetaData.Installer.TVA, archiveListData.CurrentDatabaseMetaData.Installer.Contact, archiveListData.CurrentDatabaseMetaData.Installer.Fax);
                }
                // Each server header becomes one contract entry, in the order the service lists
                // them, with FileName included.
                foreach (DatabaseArchiveData head in archiveListData.ArchiveList)
                {
                    DatabaseArchiveDataContract toBeInsert = new DatabaseArchiveDataContract();
                    toBeInsert.FileName = head.FileName;
                    toBeInsert.Automatic = head.Automatic;
                    toBeInsert.Comment = head.Comment;
                    toBeInsert.CreationDate = head.CreationDate;
                    toBeInsert.IsReference = head.IsReference;
                    toBeInsert.Label = head.Label;
                    toBeInsert.Location = head.Location;
                    // A missing Client or Installer is replaced by an empty coordinates object, so
                    // every entry in the list has a non-null Client and Installer.
                    if (head.Client != null)
                    {
                        toBeInsert.Client = new DatabaseArchiveCoordDataContract(head.Client.Name, head.Client.Email, head.Client.Phone, head.Client.Address, null, null, null);
                    }
                    else
                    {
                        toBeInsert.Client = new DatabaseArchiveCoordDataContract();
                    }
                    if (head.Installer != null)
                    {
                        toBeInsert.Installer = new DatabaseArchiveCoordDataContract(head.Installer.Name, head.Installer.Email, head.Installer.Phone, head.Installer.Address, head.Installer.TVA, head.Installer.Contact, head.Installer.Fax);
                    }
                    else
                    {
                        toBeInsert.Installer = new DatabaseArchiveCoordDataContract();
                    }
                    contract.ArchiveList.Add(toBeInsert);
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager GetDatabaseArchives", ex);
                contract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Deletes an archive from the local directory (AppPath\Databases\Local). The specified archive has to exist.
        /// </summary>
        /// <param name="location">Destination of the archive</param>
        /// <param name="label">Archive name without .hda extension</param>
        /// <returns>Error code</returns>
        public ErrorDataContract DeleteArchive(StoragePlace location, string label)
        {
            // Starts as success, so any ArchiveDeletionState that the switch does not cover is
            // returned as NO_ERROR.
            ErrorDataContract contract = new ErrorDataContract(ErrorCode.NO_ERROR, "");
            try
            {
                ArchiveDeletionStatusData delStat = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).DeleteArchive(location, label);

                // ERROR_BDD and ERROR_UNKNOWN are kept apart: the first maps to BACKUP_ERROR and
                // the second to UNKNOWN_ERROR.
                switch (delStat.Status)
                {
                    case ArchiveDeletionState.ERROR_ARCHIVE_NOT_FOUND:   // Archive not found in the device cache
                        contract.ErrorCode = ErrorCode.BACKUP_ARCHIVE_NOT_FOUND;
                        break;
                    case ArchiveDeletionState.ERROR_BDD:   // An unknown error has occurred while restoring database archive
                        contract.ErrorCode = ErrorCode.BACKUP_ERROR;
                        break;
                    case ArchiveDeletionState.NO_ERROR:   // The deletion has been successfully done
                        contract.ErrorCode = ErrorCode.NO_ERROR;
                        break;
                    case ArchiveDeletionState.ERROR_NOT_ALLOWED:   // An other archive deletion has been locked
                        contract.ErrorCode = ErrorCode.BACKUP_NOT_ALLOWED;
                        break;
                    case ArchiveDeletionState.ERROR_UNKNOWN:
                        contract.ErrorCode = ErrorCode.UNKNOWN_ERROR;
                        break;
                }
                // As in Export, a system error replaces only the message and keeps the mapped
                // code.
                if (delStat.SystemError != null)
                {
                    contract.ErrorMessage = delStat.SystemError.Message;
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager DeleteArchive", ex);
                // The catch replaces the whole contract object rather than one property, because
                // this method returns the ErrorDataContract itself.
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Transforms the specified archive from the local directory by the reference database <b>RESTOREAUTO.hda</b> (AppPath\Databases\Reference)<br></br>
        /// A specified archive in parameter has to exist.
        /// </summary>
        /// <param name="location">Archive location</param>
        /// <param name="label">Archive name without .hda extension</param>
        /// <returns>Error code</returns>
        public ErrorDataContract SetReference(StoragePlace location, string label)
        {
            // Starts as success and changes only when the service reports a failure or an
            // exception is thrown.
            ErrorDataContract contract = new ErrorDataContract(ErrorCode.NO_ERROR, "");
            try
            {
                // The service reports only success or failure, so every failure becomes
                // UNKNOWN_ERROR with a message naming the label. For example, label Winter gives:
                // Unable to turn archive named "Winter" to the reference one.
                if (!((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).SetReference(location, label))
                {
                    contract.ErrorCode = ErrorCode.UNKNOWN_ERROR;
                    contract.ErrorMessage = "Unable to turn archive named \"" + label + "\" to the reference one.";
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager SetReference", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Updates the comment of the specified archive
        /// </summary>
        /// <param name="newHeaderInfo">New label and/or comment</param>
        /// <returns>Error code</returns>
        public ErrorDataContract SetComment(DatabaseArchiveDataContract newHeaderInfo)
        {
            ErrorDataContract contract = new ErrorDataContract(ErrorCode.NO_ERROR, "");
            try
            {
                // Builds the full header from the request, FileName included, and passes every
                // field to the service, not only Comment. Whatever the request holds for Label and
                // the other fields is therefore passed on as well.
                DatabaseArchiveData header = new DatabaseArchiveData();
                header.FileName = newHeaderInfo.FileName;
                header.Automatic = newHeaderInfo.Automatic;
                header.Comment = newHeaderInfo.Comment;
                header.CreationDate = newHeaderInfo.CreationDate;
                header.IsReference = newHeaderInfo.IsReference;
                header.Label = newHeaderInfo.Label;
                header.Location = newHeaderInfo.Location;
                // Like Export, this reads Client and Installer without a null check, so a request
                // missing either one ends in the catch with a converted exception.
                header.Client = new DatabaseArchiveCoordData(newHeaderInfo.Client.Name, newHeaderInfo.Client.Email, newHeaderInfo.Client.Phone, newHeaderInfo.Client.Address, null, null, null);
                header.Installer = new DatabaseArchiveCoordData(newHeaderInfo.Installer.Name, newHeaderInfo.Installer.Email, newHeaderInfo.Installer.Phone, newHeaderInfo.Installer.Address, newHeaderInfo.Installer.TVA, newHeaderInfo.Installer.Contact, newHeaderInfo.Installer.Fax);
                // A false result carries no detail, so it becomes UNKNOWN_ERROR with a message
                // built from the requested label.
                if (!((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).SetComment(header))
                {
                    contract.ErrorCode = ErrorCode.UNKNOWN_ERROR;
                    contract.ErrorMessage = "Unable to update comment of archive named \"" + header.Label + "\".";
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager SetComment", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Stops current service and call the Windows service manager to restart it
        /// </summary>
        public ErrorDataContract Reset()
        {
            // Starts as success; only an exception thrown by the service call changes the reply.
            ErrorDataContract contract = new ErrorDataContract(ErrorCode.NO_ERROR, "");
            try
            {
                ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).Reset();
                // The info line is written only after the service call has returned. If Reset
                // throws, only the error is logged and the reply carries the converted exception.
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Restarting Service ...");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager Reset", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Merges available archives and publish result to the portal
        /// </summary>
        /// <returns>Error code</returns>
        public ErrorDataContract Publish()
        {
            // Not assigned here. Every switch branch, including default, and the catch all assign
            // it, so every path reaches the return with a value.
            ErrorDataContract contract;
            // Starts as an empty PublishInfoData and is replaced by the service result. Only its
            // PublishInfo state is read, by the switch below.
            PublishInfoData info = new PublishInfoData();
            try
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("INFO : Publish information requested...");
                }
                info = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).Publish();
                // NO_ERROR_STARTED means the publication was started and has not finished, and is
                // sent as PUBLISH_PENDING. Only NO_ERROR_ENDED maps to NO_ERROR. Any state not
                // listed falls to default and is reported as a failed publication, the same as
                // ERROR_PUBLISH.
                switch (info.PublishInfo)
                {
                    case PublishState.ERROR_PUBLISH:
                        contract = new ErrorDataContract(ErrorCode.PUBLISH_ERROR, "Publication failed");
                        break;
                    case PublishState.NO_ERROR_ENDED:
                        contract = new ErrorDataContract(ErrorCode.NO_ERROR, "Publication succeeded");
                        break;
                    case PublishState.NO_ERROR_STARTED:
                        contract = new ErrorDataContract(ErrorCode.PUBLISH_PENDING, "Publication is pending");
                        break;
                    case PublishState.ERROR_PUBLISH_DBLOCKED:
                        // A locked portal database has its own code, PORTAL_DB_LOCKED, so the
                        // client can tell it apart from a plain publish failure.
                        contract = new ErrorDataContract(ErrorCode.PORTAL_DB_LOCKED, "Publication already done");
                        break;
                    default:
                        contract = new ErrorDataContract(ErrorCode.PUBLISH_ERROR, "Publication failed");
                        break;
                }
                // Logged only when no exception was thrown, after the reply has been chosen.
                if (logger.IsInfoEnabled)
                {
                    logger.Info("INFO : Publish information retrieved...");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager Publish", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }

        /// <summary>
        /// Gest the database last modification date
        /// </summary>
        /// <returns>last modification date</returns>
        public LastModificationDataContract GetLastConfigurationModificationDate()
        {
            LastModificationDataContract lastModificationDataContract = new LastModificationDataContract();
            // On exception the date keeps the value set by the LastModificationDataContract
            // constructor, so only Error tells a failed read apart from a real date.
            lastModificationDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "");
            try
            {
                lastModificationDataContract.LastConfigurationModificationDate = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).GetLastConfigurationModificationDate();
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager GetLastConfigurationModificationDate", ex);
                lastModificationDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return lastModificationDataContract;
        }

        /// <summary>
        /// Exports the database of the server to a file and returns the file content in a byte array
        /// </summary>
        /// <param name="IdSession">Session id</param>
        /// <param name="content">Content to export</param>
        /// <returns>Status of the backup and file content</returns>
        public ArchiveDataContract BackupV2(Guid IdSession, Content content)
        {
            // Error is not set at the start. It is assigned only by a matching switch case or by
            // the catch, so a status outside those cases leaves it as the ArchiveDataContract
            // constructor made it.
            ArchiveDataContract contract = new ArchiveDataContract();

            try
            {
                // The lock on m_DeviceEngine makes backups through this host run one at a time,
                // together with any other code that locks the same object. The other methods here
                // do not take this lock.
                lock (m_DeviceEngine)
                {
                    ExportStatusData result = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).ExportV2(IdSession, content);
                    // The archive content is copied before the status is checked, so it is
                    // returned whatever the status, error statuses included.
                    contract.Archive = result.Content;
                    // Covers more states than Export: ERROR_SIZE, ERROR_FATAL_BACKUP,
                    // ERROR_IN_PROGRESS and ERROR_WRONG_SESSION get their own codes, while
                    // ERROR_ARCHIVE_NOT_FOUND and ERROR_NOT_ALLOWED are not listed. Only codes are
                    // set here, never messages.
                    switch (result.Status)
                    {
                        case ExportState.NO_ERROR: // The backup has been successfully created
                            contract.Error = new ErrorDataContract(ErrorCode.NO_ERROR);
                            break;
                        case ExportState.ERROR_INFO_NOT_EQUAL:
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_INFO_NOT_EQUAL);
                            break;
                        case ExportState.ERROR_FATAL_BACKUP:
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_FATAL_ERROR);
                            break;
                        case ExportState.ERROR_UNHANDLED_TAG:   // An unknown tag has been detected during archive export
                            contract.Error = new ErrorDataContract(ErrorCode.UNKNOWN_ERROR);
                            break;
                        case ExportState.ERROR_SIZE:
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_SIZE_ERROR);
                            break;
                        case ExportState.ERROR_BACKUP:   // An unknown error has occurred while creating backup archive
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_ERROR);
                            break;
                        case ExportState.ERROR_MISSING_TAG:
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_MISSING_TAG);
                            break;
                        case ExportState.ERROR_IN_PROGRESS: // A backup is in progress
                            // A backup already running is reported with the general
                            // GENERAL_OPERATION_IN_PROGRESS code rather than a code specific to
                            // backups.
                            contract.Error = new ErrorDataContract(ErrorCode.GENERAL_OPERATION_IN_PROGRESS);
                            break;
                        case ExportState.ERROR_WRONG_SESSION:
                            contract.Error = new ErrorDataContract(ErrorCode.BACKUP_WRONG_SESSION);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager BackupV2", ex);
                contract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }

        /// <summary>
        /// Restore database of the server by using the database archive
        /// </summary>
        /// <param name="IdSession">Session id</param>
        /// <param name="Archive">Archive to import</param>
        /// <returns>result of the restore</returns>
        public ErrorDataContract RestoreV2(Guid IdSession, byte[] Archive)
        {
            // Starts from the parameterless ErrorDataContract. An ExportState not listed below,
            // such as ERROR_SIZE or ERROR_IN_PROGRESS, returns that default unchanged.
            ErrorDataContract contract = new ErrorDataContract();
            try
            {
                // Unlike BackupV2, the restore runs without locking m_DeviceEngine. The session id
                // and archive bytes are passed on exactly as received.
                ExportState status = ((IDatabaseConfigurationService)m_DeviceEngine.HomeServer).RestoreV2(IdSession, Archive);
                switch (status)
                {
                    case ExportState.NO_ERROR: // The restore has been successfully done
                        contract = new ErrorDataContract(ErrorCode.NO_ERROR);
                        break;
                    case ExportState.ERROR_INFO_NOT_EQUAL:
                        contract = new ErrorDataContract(ErrorCode.BACKUP_INFO_NOT_EQUAL);
                        break;
                    case ExportState.ERROR_FATAL_BACKUP: // A fatal error occured during restore, State of the database is unknown
                        contract = new ErrorDataContract(ErrorCode.BACKUP_FATAL_ERROR);
                        break;
                    // ERROR_UNHANDLED_TAG and ERROR_RESTORE both end as UNKNOWN_ERROR, so the
                    // client cannot tell these two failures apart by code alone.
                    case ExportState.ERROR_UNHANDLED_TAG:
                        contract = new ErrorDataContract(ErrorCode.UNKNOWN_ERROR);
                        break;
                    case ExportState.ERROR_RESTORE:
                        contract = new ErrorDataContract(ErrorCode.UNKNOWN_ERROR);
                        break;
                    case ExportState.ERROR_MISSING_TAG:
                        contract = new ErrorDataContract(ErrorCode.BACKUP_MISSING_TAG);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager RestoreV2", ex);
                // Any exception thrown by the service during restore replaces the contract with
                // the converted one, after being logged.
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        #endregion
    }
}
