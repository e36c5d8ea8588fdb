/*
 * Exposes measuring, easy-mode and database-archive operations as service calls. Each one hands
 * the work to m_DeviceEngine.HomeServer and returns the outcome inside a data contract, so
 * exceptions never escape to the client. Most methods follow one path: build an empty reply, call
 * the home server, set an OK error only after that call returns, and on an exception replace the
 * error through ExceptionConverter and log it. The easy-mode methods instead report a bare ERROR
 * code. Backup, Restore and Import turn a status enumeration from the home server into specific
 * error codes and copy any system error message into the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using log4net;

using Braroren.Open.Server.Engine.DeviceEngine;

using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost
                          : ASocketHost
                          , IContainerServiceContractV3
                          , IContainerServiceContractV2
                          , IContainerServiceContract
                          , IETSInstallationServiceContract
                          , IMeasuringServiceContractV3
                          , IMeasuringServiceContractV2
                          , IMeasuringServiceContract
                          , IEasyServiceContract
                          , IDatabaseServiceContractV2
                          , IDatabaseServiceContract
                          , IHouseStatusServiceContract
                          , IKnxDevicesServiceContract
                          , INotificationServiceContract
                          , IProfileServiceContractV9
                          , IProfileServiceContractV8
                          , IProfileServiceContractV7
                          , IProfileServiceContractV6
                          , IProfileServiceContractV5
                          , IProfileServiceContractV4
                          , IProfileServiceContractV3
                          , IProfileServiceContractV2
                          , IProfileServiceContract
                          , IResourceServiceContract
                          , ISequenceServiceContract
                          , ISettingsServiceContractV5
                          , ISettingsServiceContractV4
                          , ISettingsServiceContractV3
                          , ISettingsServiceContractV2
                          , ISettingsServiceContract
                          , ISystemServiceContractV3
                          , IExtendedSystemServiceContract
                          , ISystemServiceContract
                          , IVideoCamerasServiceContractV4
                          , IVideoCamerasServiceContractV3
                          , IVideoCamerasServiceContractV2
                          , IVideoCamerasServiceContract
    {
        #region IMeasuringServiceContract Members

        /// <summary>
        /// Returns the tariff size.
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        /// <returns></returns>
        public IntegerDataContract GetTariffSize(int tariffId)
        {
            // The reply is created before the try, so a reply object exists even when the home
            // server call throws. In that case integer keeps its default value and only Error is
            // meaningful.
            IntegerDataContract integerDataContract = new IntegerDataContract();

            try
            {
                // tariffId is passed on without any check here. An unknown id only becomes an
                // error if the home server throws for it.
                integerDataContract.integer = m_DeviceEngine.HomeServer.GetTariffSize(tariffId);

                // OK is set only after the call returns, so an OK reply means integer holds the
                // value the home server gave.
                integerDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                // The exception is turned into an error contract so the client gets a failure code
                // in a normal reply; the log entry keeps the full exception for diagnosis.
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetTariffSize", e);
            }

            return integerDataContract;
        }

        /// <summary>
        /// Returns a subscriptions templates container.
        /// </summary>
        /// <returns></returns>
        public XmlSubscriptionTemplatesDataContract GetSubscriptionTemplatesDefinition()
        {
            XmlSubscriptionTemplatesDataContract subscriptionTemplatesDataContract = new XmlSubscriptionTemplatesDataContract();

            try
            {
                // TemplatesDefinition receives whatever GetSubscriptionTemplatesFile returns, with
                // no parsing or checking at this layer.
                subscriptionTemplatesDataContract.TemplatesDefinition = m_DeviceEngine.HomeServer.GetSubscriptionTemplatesFile();

                // Unlike most methods in this group, the OK error here is built without the "OK"
                // message text.
                subscriptionTemplatesDataContract.Error = new ErrorDataContract(ErrorCode.OK);
            }
            catch (Exception e)
            {
                subscriptionTemplatesDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetSubscriptionTemplatesDefinition", e);
            }

            return subscriptionTemplatesDataContract;
        }

        /// <summary>
        /// Returns subscription from the base.
        /// </summary>
        /// <returns></returns>
        public SubscriptionsDataContractV2 GetSubscriptionsV2(bool includeHistory)
        {
            SubscriptionsDataContractV2 subscriptionsDataContract = new SubscriptionsDataContractV2();

            try
            {
                // includeHistory is forwarded unchanged and no filtering happens here, so the list
                // content depends entirely on the home server.
                subscriptionsDataContract.Subscriptions = m_DeviceEngine.HomeServer.GetSubscriptions(includeHistory);

                subscriptionsDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                subscriptionsDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetSubscriptionsV2", e);
            }

            return subscriptionsDataContract;
        }

        /// <summary>
        /// Returns subscription from the base.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="includeHistory">Include history configuration</param>
        /// <returns></returns>
        public SubscriptionDataContractV2 GetSubscriptionV2(int subscriptionId, bool includeHistory)
        {
            SubscriptionDataContractV2 subscriptionDataContract = new SubscriptionDataContractV2();

            try
            {
                // subscriptionId is not validated here. Whatever GetSubscription returns without
                // throwing is sent back with an OK code.
                subscriptionDataContract.Subscription = m_DeviceEngine.HomeServer.GetSubscription(subscriptionId, includeHistory);

                subscriptionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                subscriptionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetSubscriptionV2", e);
            }

            return subscriptionDataContract;
        }

        /// <summary>
        /// Adds a subscription in the data base.
        /// </summary>
        /// <param name="subscriptionType">Type</param>
        /// <param name="subscriptionName">Name</param>
        /// <param name="isProduction">is the subscription a production subscription</param>
        /// <returns></returns>
        public SubscriptionDataContractV2 AddSubscriptionV2(string subscriptionName, MeasureDataType subscriptionType, bool isProduction)
        {
            SubscriptionDataContractV2 subscriptionDataContract = new SubscriptionDataContractV2();

            try
            {
                // The fourth argument is fixed to false, so callers of this contract cannot choose
                // it. Name, type and the production flag are passed through as received, even
                // though the parameter order differs from the documentation order.
                subscriptionDataContract.Subscription = m_DeviceEngine.HomeServer.AddSubscription(subscriptionName, subscriptionType, isProduction, false);

                subscriptionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                // On failure Subscription is never assigned, so clients must check Error before
                // they read it.
                subscriptionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager AddSubscriptionV2", e);
            }

            return subscriptionDataContract;

        }

        /// <summary>
        /// Saves a subscription in the data base.
        /// Update the subscription label if subscription id in the bo is valid in the data base
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        /// <param name="ignoreByteArray">Change in history will be impacted in history table too</param>
        /// <returns></returns>
        public ErrorDataContract SetSubscriptionV2(SubscriptionBOV2 subscription, bool ignoreByteArray)
        {
            // The variable starts as null but is assigned on both the success path and the catch
            // path before the method returns.
            ErrorDataContract errorDataContract = null;

            try
            {
                // The received business object and its flag go straight to the home server. How
                // ignoreByteArray affects the history data is decided there, not here.
                m_DeviceEngine.HomeServer.SetSubscription(subscription, ignoreByteArray);

                errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager SetSubscriptionV2", e);
            }

            return errorDataContract;
        }

        /// <summary>
        /// Returns all usages data from the data base.
        /// </summary>
        /// <returns></returns>
        public UsagesDataContract GetUsages()
        {
            UsagesDataContract usagesDataContract = new UsagesDataContract();

            try
            {
                // All usages come back from one call. An exception leaves Usages unassigned and
                // only Error set.
                usagesDataContract.Usages = m_DeviceEngine.HomeServer.GetUsages();

                usagesDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                usagesDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetUsages", e);
            }

            return usagesDataContract;
        }

        /// <summary>
        /// Returns all energy gatherings data from the data base.
        /// </summary>
        /// <returns></returns>
        public EnergyGatheringsDataContract GetEnergyGatherings()
        {
            EnergyGatheringsDataContract energyGatheringsDataContract = new EnergyGatheringsDataContract();

            try
            {
                // Loads every energy gathering in a single call. On failure EnergyGatherings stays
                // unassigned and only Error carries the result.
                energyGatheringsDataContract.EnergyGatherings = m_DeviceEngine.HomeServer.GetEnergyGatherings();

                energyGatheringsDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                energyGatheringsDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager GetEnergyGatherings", e);
            }

            return energyGatheringsDataContract;
        }

        /// <summary>
        /// Adds an energy gathering in the data base.
        /// </summary>
        /// <param name="energyGatheringName"></param>
        /// <param name="energyType"></param>
        /// <returns></returns>
        public EnergyGatheringDataContract AddEnergyGathering(string energyGatheringName, MeasureDataType energyType)
        {
            EnergyGatheringDataContract energyGatheringDataContract = new EnergyGatheringDataContract();

            try
            {
                // The value returned by AddEnergyGathering is wrapped in a new EnergyGatheringBO
                // before it goes into the reply, so the contract carries that BO type.
                energyGatheringDataContract.EnergyGathering = new EnergyGatheringBO(m_DeviceEngine.HomeServer.AddEnergyGathering(energyGatheringName, energyType));

                energyGatheringDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                // If adding fails, EnergyGathering stays unset and the converted exception is the
                // only content of the reply.
                energyGatheringDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager AddEnergyGathering", e);
            }

            return energyGatheringDataContract;
        }

        /// <summary>
        /// Saves an energy gathering in the data base.
        /// </summary>
        /// <param name="energyGathering">The energy gathering.</param>
        /// <returns></returns>
        public ErrorDataContract SetEnergyGathering(EnergyGatheringBO energyGathering)
        {
            ErrorDataContract errorDataContract = null;

            try
            {
                // The home server receives a new EnergyGatheringBO built from the received one,
                // not the instance that arrived through the service call.
                m_DeviceEngine.HomeServer.SetEnergyGathering(new EnergyGatheringBO(energyGathering));

                errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager SetEnergyGathering", e);
            }

            return errorDataContract;
        }

        /// <summary>
        /// Removes energy gatherings from data base.
        /// </summary>
        /// <param name="energyGatheringsId">The energy gatherings id.</param>
        /// <returns></returns>
        public ErrorDataContract RemoveEnergyGatherings(List<int> energyGatheringsId)
        {
            ErrorDataContract errorDataContract = null;

            try
            {
                // The whole id list is sent in one call. If it throws, the request fails as a
                // whole and this reply does not say which ids were handled.
                m_DeviceEngine.HomeServer.RemoveEnergyGatherings(energyGatheringsId);

                errorDataContract = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception e)
            {
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
                logger.Error("MeasuringManager RemoveEnergyGatherings", e);
            }

            return errorDataContract;
        }
        #endregion
        #region IEasyServiceContract Members

        /// <summary>
        /// Returns the preset database of all IDDomus in easy mode.
        /// </summary>
        /// <returns></returns>
        public EasyInstallationDataContract GetEasyDatabase()
        {
            // The reply starts empty; Installation is filled only when GetEasyDatabase returns
            // normally.
            EasyInstallationDataContract dataContract = new EasyInstallationDataContract();

            try
            {
                dataContract.Installation = m_DeviceEngine.HomeServer.GetEasyDatabase();

                dataContract.Error = new ErrorDataContract(ErrorCode.OK);
            }
            catch (Exception e)
            {
                // The exception is only logged here. The client receives a generic ERROR code with
                // no message, unlike the measuring methods, which convert the exception.
                logger.Error("EasyManager GetEasyDatabase", e);

                dataContract.Error = new ErrorDataContract(ErrorCode.ERROR);
            }
            return dataContract;
        }

        /// <summary>
        /// Sets the preset database of all IDDomus in easy mode.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <returns></returns>
        public ErrorDataContract SetEasyDatabase(EasyInstallationBO installation)
        {
            // The result starts as OK and is replaced only in the catch, so any normal return from
            // SetEasyDatabase counts as success.
            ErrorDataContract errorDataContract = new ErrorDataContract(ErrorCode.OK);

            try
            {
                m_DeviceEngine.HomeServer.SetEasyDatabase(installation);
            }
            catch (Exception e)
            {
                logger.Error("EasyManager GetEasyDatabase", e);

                // Any failure becomes the same generic ERROR code, so the client cannot tell one
                // failure cause from another.
                errorDataContract = new ErrorDataContract(ErrorCode.ERROR);
            }
            return errorDataContract;
        }

        /// <summary>
        /// Erases the preset database of all IDDomus in easy mode.
        /// </summary>
        /// <returns></returns>
        public ErrorDataContract EraseEasyDatabase()
        {
            // Same pattern as SetEasyDatabase: the result stays OK unless EraseEasyDatabase
            // throws.
            ErrorDataContract errorDataContract = new ErrorDataContract(ErrorCode.OK);

            try
            {
                m_DeviceEngine.HomeServer.EraseEasyDatabase();
            }
            catch (Exception e)
            {
                logger.Error("EasyManager GetEasyDatabase", e);

                errorDataContract = new ErrorDataContract(ErrorCode.ERROR);
            }
            return errorDataContract;
        }

        #endregion
        #region IDatabaseServiceContract Members

        /// <summary>
        /// Backups the specified new header info.
        /// </summary>
        /// <param name="newHeaderInfo">The new header info.</param>
        /// <param name="waitForRestoreOperationToComplete">The wait for restore operation to complete.</param>
        /// <returns></returns>
        public ErrorDataContract Backup
        (
            DatabaseArchiveDataContract newHeaderInfo
        ,   bool waitForRestoreOperationToComplete
        )
        {
            // The result starts as OK with an empty message. The switch below overwrites only the
            // code, and the message stays empty unless the backup status carries a system error.
            ErrorDataContract errorDataContract = new ErrorDataContract(ErrorCode.OK, "");

            try
            {
                // The incoming header is copied field by field into the device layer's
                // DatabaseArchiveData, because HomeServer.Backup takes that type and not the
                // service contract.
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseArchiveData databaseArchiveDataContract = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseArchiveData();
                databaseArchiveDataContract.FileName = newHeaderInfo.FileName;
                databaseArchiveDataContract.Automatic = newHeaderInfo.Automatic;
                databaseArchiveDataContract.Comment = newHeaderInfo.Comment;
                databaseArchiveDataContract.CreationDate = newHeaderInfo.CreationDate;
                databaseArchiveDataContract.IsReference = newHeaderInfo.IsReference;
                databaseArchiveDataContract.Label = newHeaderInfo.Label;
                databaseArchiveDataContract.Location = newHeaderInfo.Location;
                // For the client, only name, email, phone and address are copied; its last three
                // coordinate fields are null, while the installer also supplies TVA, contact and
                // fax. If Client or Installer is null, the dereference throws and the catch
                // returns a converted error.
                databaseArchiveDataContract.Client = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseArchiveCoordData(newHeaderInfo.Client.Name, newHeaderInfo.Client.Email, newHeaderInfo.Client.Phone, newHeaderInfo.Client.Address, null, null, null);
                databaseArchiveDataContract.Installer = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseArchiveCoordData(newHeaderInfo.Installer.Name, newHeaderInfo.Installer.Email, newHeaderInfo.Installer.Phone, newHeaderInfo.Installer.Address, newHeaderInfo.Installer.TVA, newHeaderInfo.Installer.Contact, newHeaderInfo.Installer.Fax);

                // A failed backup normally comes back as a status value rather than an exception.
                // waitForRestoreOperationToComplete is forwarded unchanged.
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.BackupStatusData backupStatusData = m_DeviceEngine.HomeServer.Backup(databaseArchiveDataContract, waitForRestoreOperationToComplete);

                // Each listed backup state maps to one error code; for example, FILE_ACCESS_ERROR
                // becomes ERROR_DBARCHIVE_BACKUP_SAVING. A state that is not listed reaches
                // default and leaves the code at OK from construction.
                switch (backupStatusData.Status)
                {
                    case BackupState.BACKUP_IN_PROGRESS:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_BACKUP_INPROGRESS;
                        break;
                    case BackupState.FILE_ACCESS_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_BACKUP_SAVING;
                        break;
                    case BackupState.HEADER_ACCESS_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_BACKUP_HEADER;
                        break;
                    case BackupState.READ_FILE_ACCESS_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_BACKUP_READING;
                        break;
                    case BackupState.OK:
                        errorDataContract.ErrorCode = ErrorCode.OK;
                        break;
                    case BackupState.GENERAL_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR;
                        break;
                    case BackupState.PATCH_IN_PROGRESS:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_PATCH_IN_PROGRESS;
                        break;
                    default:
                        break;
                }

                // A system error message replaces the empty message but keeps the code chosen by
                // the switch.
                if (backupStatusData.SystemError != null)
                {
                    errorDataContract.ErrorMessage = backupStatusData.SystemError.Message;
                }
            }
            catch (Exception e)
            {
                logger.Error("ERROR : DataBaseManager Backup", e);
                // This replaces the whole error contract, so any code already set from the backup
                // status is discarded.
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
            }

            return errorDataContract;
        }

        /// <summary>
        /// Restores the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="label">The label.</param>
        /// <returns></returns>
        public ErrorDataContract Restore(StoragePlace source, string label)
        {
            // The same scheme as Backup: OK with an empty message until the restore status or an
            // exception changes it.
            ErrorDataContract errorDataContract = new ErrorDataContract(ErrorCode.OK, "");
            try
            {
                // source and label are forwarded without a check. The home server reports the
                // outcome as a RestoreStatusData value.
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.RestoreStatusData status = m_DeviceEngine.HomeServer.Restore(source, label);

                // For example, PORTAL_ERROR becomes ERROR_DBARCHIVE_RESTORE_PORTAL and SQL_ERROR
                // becomes ERROR_DBARCHIVE_RESTORE_SQL. An unlisted state keeps the OK code.
                switch (status.Status)
                {
                    case RestoreState.FILE_ACCESS_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_RESTORE_ARCHIVE;
                        break;
                    case RestoreState.OK:
                        errorDataContract.ErrorCode = ErrorCode.OK;
                        break;
                    case RestoreState.PORTAL_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_RESTORE_PORTAL;
                        break;
                    case RestoreState.SQL_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_RESTORE_SQL;
                        break;
                    case RestoreState.GENERAL_ERROR:
                        errorDataContract.ErrorCode = ErrorCode.ERROR;
                        break;
                    case RestoreState.PATCH_IN_PROGRESS:
                        errorDataContract.ErrorCode = ErrorCode.ERROR_DBARCHIVE_PATCH_IN_PROGRESS;
                        break;
                    default: 
                        break;
                }

                // Only the message comes from SystemError. The code still reflects the mapped
                // status, so a state could pair a code with an unrelated message.
                if (status.SystemError != null)
                {
                    errorDataContract.ErrorMessage = status.SystemError.Message;
                }
            }
            catch (Exception e)
            {
                logger.Error("ERROR : DataBaseManager Restore", e);
                // The converted exception replaces the whole contract, including any code set from
                // the status.
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
            }

            return errorDataContract;
        }

        /// <summary>
        /// Imports the specified database content.
        /// </summary>
        /// <param name="databaseContent">Content of the database.</param>
        /// <param name="withResources">if set to <c>true</c> [with resources].</param>
        /// <returns></returns>
        public DatabaseContentDataContract Import(DatabaseContentDataContract databaseContent, bool withResources)
        {
            // The reply uses the same contract type as the request but is a separate instance, so
            // the request object is not changed here.
            DatabaseContentDataContract dataContract = new DatabaseContentDataContract();

            // Error is set to OK before the try, so the switch and the message copy below can
            // write into it directly.
            dataContract.Error = new ErrorDataContract(ErrorCode.OK, "");
            try
            {
                // Only the two backup bounds, the current offset and the content bytes are copied
                // into the device layer's DatabaseImportData. That is the only data
                // HomeServer.Import receives besides withResources.
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseImportData databaseImportDataContract = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DatabaseImportData();
                databaseImportDataContract.BeginBackup = databaseContent.BeginBackup;
                databaseImportDataContract.CurrentBackupOffset = databaseContent.CurrentBackupOffset;
                databaseImportDataContract.DataBaseContent = databaseContent.DatabaseContent;
                databaseImportDataContract.EndBackup = databaseContent.EndBackup;

                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ImportStatusData importStatusData = m_DeviceEngine.HomeServer.Import(databaseImportDataContract, withResources);

                // For example, CHECK_FILE_ERROR becomes ERROR_DBARCHIVE_IMPORT_CORRUPTED_FILE and
                // IMPORT_IN_PROGRESS becomes ERROR_DBARCHIVE_IMPORT_INPROGRESS. An unlisted state
                // leaves the OK code.
                switch (importStatusData.Status)
                {
                    case ImportState.CHECK_FILE_ERROR:
                        dataContract.Error.ErrorCode = ErrorCode.ERROR_DBARCHIVE_IMPORT_CORRUPTED_FILE;
                        break;
                    case ImportState.ERROR_COPY_INSTALLERLOGO:
                        dataContract.Error.ErrorCode = ErrorCode.ERROR_DBARCHIVE_IMPORT_INSTALLER_LOGO;
                        break;
                    case ImportState.OK:
                        dataContract.Error.ErrorCode = ErrorCode.OK;
                        break;
                    case ImportState.IMPORT_IN_PROGRESS:
                        dataContract.Error.ErrorCode = ErrorCode.ERROR_DBARCHIVE_IMPORT_INPROGRESS;
                        break;
                    case ImportState.UNKNOWN_ERROR:
                        dataContract.Error.ErrorCode = ErrorCode.ERROR_DBARCHIVE_PATCH_IN_PROGRESS;
                        break;
                    default:
                        break;
                }

                // The system error text becomes the reply's message, while the code chosen above
                // stays in place.
                if (importStatusData.SystemError != null)
                {
                    dataContract.Error.ErrorMessage = importStatusData.SystemError.Message;
                }

                // The begin, end and offset values reported by the import are copied back into the
                // reply, so the caller sees the positions the home server returned, even when the
                // status is an error.
                dataContract.BeginBackup = importStatusData.BeginBackup;
                dataContract.EndBackup = importStatusData.EndBackup;
                dataContract.CurrentBackupOffset = importStatusData.CurrentBackupOffset;
            }
            catch (Exception e)
            {
                logger.Error("ERROR : DataBaseManager Import", e);
                // Only Error is replaced, and the copy of the backup bounds and offset above was
                // skipped, so those fields keep their defaults.
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }

            return dataContract;
        }
        #endregion
    }
}
