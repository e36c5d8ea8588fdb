/*
 * Exposes the home server's archive operations and house-status sequence operations through this
 * socket host. Each public method forwards to m_DeviceEngine.HomeServer and turns the engine's
 * result into an ErrorDataContract, or into a contract that carries one. The archive methods make
 * their engine call while holding a lock on m_DeviceEngine, translate the returned ExportState
 * with a switch, and on an exception log it and return ExceptionConverter's contract instead of
 * throwing. StartArchiveSession returns the session ID that GetFile, SendFile, RestoreRemoteV2 and
 * EndArchiveSession take as a parameter. The constructor stores the engine and starts the host,
 * and Dispose stops it.
 */
using System;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using log4net;
using Braroren.Open.Common.DataBaseArchive;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IContainerServiceContractV2, IContainerServiceContract,
        IETSInstallationServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract,
        IDatabaseServiceContractV2, IDatabaseServiceContract, IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract,
        IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5,
        IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract,
        ISequenceServiceContract, ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2,
        ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4,
        IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region METHODES

        /// <summary>
        /// Fetches one archive file for a session and returns its bytes together with an error code
        /// taken from the engine's export status.
        /// </summary>
        public ArchiveFileContract GetFile(Guid IdSession, ArchiveContent type, string path)
        {
            ArchiveFileContract archiveFileContract = new ArchiveFileContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The engine call and the reading of its result both happen inside the lock,
                    // so other archive methods on this host are held off until this one finishes.
                    ExportStatusData data = m_DeviceEngine.HomeServer.GetData(IdSession, type, path);
                    // The content is copied before the status is checked, so File holds whatever
                    // the engine returned even when the status is not OK.
                    archiveFileContract.File = data.Content;
                    // Worked case: a status of NOFILE becomes ERR_NOFILE. A state with no case
                    // here leaves the contract's Error as the constructor set it.
                    switch (data.Status)
                    {
                        case ExportState.NOFILE :
                            archiveFileContract.Error = new ErrorDataContract(ErrorCode.ERR_NOFILE);
                            break;
                        case ExportState.BADSESSION:
                            archiveFileContract.Error = new ErrorDataContract(ErrorCode.ERR_BADSESSION);
                            break;
                        case ExportState.SQLEXCEPTION:
                            archiveFileContract.Error = new ErrorDataContract(ErrorCode.ERR_SQLEXCEPTION);
                            break;
                        case ExportState.ERROR:
                            archiveFileContract.Error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.OK:
                            archiveFileContract.Error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the engine call or the mapping ends up here, and the client
                // gets the converted error contract rather than an exception.
                logger.Error("ERROR : DataBaseManager GetFile", ex);
                archiveFileContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return archiveFileContract;
        }

        /// <summary>
        /// Uploads a file's bytes into an archive session and reports the engine's ExportState as
        /// an error code.
        /// </summary>
        public ErrorDataContract SendFile(Guid idSession, ArchiveContent type, string path, Byte[] file)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Unlike GetFile, the engine returns only a state here, so nothing else has to
                    // be copied into the result.
                    ExportState data = m_DeviceEngine.HomeServer.SendFile(idSession, type, path, file);
                    switch (data)
                    {
                        case ExportState.SQLEXCEPTION:
                            error = new ErrorDataContract(ErrorCode.ERR_SQLEXCEPTION);
                            break;
                        case ExportState.BADSESSION:
                            error = new ErrorDataContract(ErrorCode.ERR_BADSESSION);
                            break;
                        case ExportState.ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        // IGNORED_ERROR is reported to the client exactly like ERROR, as
                        // ERR_UNKNOWN, so the client cannot tell the two apart.
                        case ExportState.IGNORED_ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.NOFILE:
                            error = new ErrorDataContract(ErrorCode.ERR_NOFILE);
                            break;
                        case ExportState.OK:
                            error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager SendFile", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Opens a new archive session on the engine and returns its ID with an error code. The ID
        /// is what the other session methods in this file take.
        /// </summary>
        public ArchiveSessionContract StartArchiveSession()
        {
            ArchiveSessionContract archiveContract = new ArchiveSessionContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The session data carries both the new ID and a result state.
                    SessionData session = m_DeviceEngine.HomeServer.StartSession();
                   // The ID is copied whatever the result, so a SESSIONLOCKED reply still carries
                   // the engine's SessionId value.
                   archiveContract.ID = session.SessionId;
                    // Only OK and SESSIONLOCKED are mapped. Any other state leaves Error as the
                    // new ArchiveSessionContract set it.
                    switch (session.Result)
                    {
                        case ExportState.OK:
                           archiveContract.Error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                        case ExportState.SESSIONLOCKED:
                            archiveContract.Error = new ErrorDataContract(ErrorCode.ERR_SESSIONLOCKED);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager StartArchiveSession", ex);
                archiveContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return archiveContract;
        }

        /// <summary>
        /// Closes an archive session with the given action. The error starts as null, and the OK,
        /// BADSESSION, NOFILE, ERROR, SQLEXCEPTION and IGNORED_ERROR states are mapped.
        /// </summary>
        public ErrorDataContract EndArchiveSession(Guid ID, ArchiveSessionOperation action)
        {
            ErrorDataContract error = null;
            try
            {
                lock (m_DeviceEngine)
                {
                    ExportState res = m_DeviceEngine.HomeServer.EndArchiveSession(ID, action);
                    // ERROR and IGNORED_ERROR fall through to the same ERR_UNKNOWN. A state not
                    // listed here leaves error null, and that null is what gets returned.
                    switch (res)
                    {
                        case ExportState.ERROR:
                        case ExportState.IGNORED_ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.SQLEXCEPTION:
                            error = new ErrorDataContract(ErrorCode.ERR_SQLEXCEPTION);
                            break;
                        case ExportState.OK:
                            error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                        case ExportState.BADSESSION:
                            error = new ErrorDataContract(ErrorCode.ERR_BADSESSION);
                            break;
                        case ExportState.NOFILE:
                            error = new ErrorDataContract(ErrorCode.ERR_NOFILE);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager EndArchiveSession", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Lists the stored archives and reports whether the portal is available. getPortalArchive
        /// is passed straight to the engine.
        /// </summary>
        public ArchiveContentListDataContract GetDatabaseArchivesV2(bool getPortalArchive)
        {
            ArchiveContentListDataContract archiveContract = new ArchiveContentListDataContract();

            // Here the lock is taken outside the try, so the catch block also runs while the lock
            // is still held.
            lock (m_DeviceEngine)
            {
                try
                {
                    ContentListData list = m_DeviceEngine.HomeServer.GetArchiveInformations(getPortalArchive);
                    archiveContract.ArchivesContent = list.ArchiveContentList;
                    // Worked case: when IsPortalAvailable is false, the archive list is still
                    // returned but Error is PORTAL_UNAVAILABLE. When it is true, Error is a
                    // default-constructed contract.
                    archiveContract.Error = list.IsPortalAvailable ? new ErrorDataContract() : new ErrorDataContract(ErrorCode.PORTAL_UNAVAILABLE);
                }
                catch (Exception ex)
                {
                    logger.Error("ERROR : DataBaseManager GetDatabaseArchivesV2", ex);
                    archiveContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                }
            }

            return archiveContract;
        }

        /// <summary>
        /// Restores the archive described by content within the given session and maps the engine
        /// state to an error code.
        /// </summary>
        public ErrorDataContract RestoreRemoteV2(Guid IdSession, Content content)
        {
            ErrorDataContract error = new ErrorDataContract();
            lock (m_DeviceEngine)
            {
                try
                {
                    // UNKNOWN_ID_ARCHIVE, which the engine can report here, maps to its own code,
                    // ERR_UNKNOWN_ID_ARCHIVE. A state with no case keeps the default-constructed
                    // error.
                    ExportState result = m_DeviceEngine.HomeServer.RestoreV2(IdSession, content);
                    switch (result)
                    {
                        case ExportState.OK:
                            error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                        case ExportState.UNKNOWN_ID_ARCHIVE:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN_ID_ARCHIVE);
                            break;
                        case ExportState.BADSESSION:
                            error = new ErrorDataContract(ErrorCode.ERR_BADSESSION);
                            break;
                        case ExportState.ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.IGNORED_ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.SQLEXCEPTION:
                            error = new ErrorDataContract(ErrorCode.ERR_SQLEXCEPTION);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("ERROR : DataBaseManager RestoreRemoteV2", ex);
                    error = ExceptionConverter.ExceptionToErrorContract(ex);
                }
            }
            return error;
        }

        /// <summary>
        /// Deletes the archive described by content. It has no session parameter, but a BADSESSION
        /// state from the engine is still mapped.
        /// </summary>
        public ErrorDataContract DeleteArchiveV2(Content content)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The mapping matches RestoreRemoteV2 case for case, including IGNORED_ERROR
                    // being folded into ERR_UNKNOWN.
                    ExportState result = m_DeviceEngine.HomeServer.DeleteArchiveV2(content);
                    switch (result)
                    {
                        case ExportState.OK:
                            error = new ErrorDataContract(ErrorCode.NO_ERR);
                            break;
                        case ExportState.UNKNOWN_ID_ARCHIVE:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN_ID_ARCHIVE);
                            break;
                        case ExportState.BADSESSION:
                            error = new ErrorDataContract(ErrorCode.ERR_BADSESSION);
                            break;
                        case ExportState.ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.IGNORED_ERROR:
                            error = new ErrorDataContract(ErrorCode.ERR_UNKNOWN);
                            break;
                        case ExportState.SQLEXCEPTION:
                            error = new ErrorDataContract(ErrorCode.ERR_SQLEXCEPTION);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : DataBaseManager RemoveArchive", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return error;
        }

        /// <summary>
        /// Marks the archive described by content as the reference archive. The engine reports
        /// success only as a bool.
        /// </summary>
        public ErrorDataContract SetReferenceV2(Content content)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // On false, the default contract from above is filled in place rather than
                    // replaced, and on true it is returned as constructed.
                    if (!m_DeviceEngine.HomeServer.SetReferenceV2(content))
                    {
                        error.ErrorCode = ErrorCode.ERR_UNKNOWN;
                        // Worked case: a content label of Kitchen gives the message Unable to turn
                        // archive named "Kitchen" to the reference one.
                        error.ErrorMessage = "Unable to turn archive named \"" + content.Label + "\" to the reference one.";
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error("ERROR : DataBaseManager SetReferenceV2", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex); ;
            }

            return error;
        }

        /// <summary>
        /// Updates the comment of the archive described by content, using the same bool-to-error
        /// pattern as SetReferenceV2.
        /// </summary>
        public ErrorDataContract SetCommentV2(Content content)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // A true result returns the default-constructed contract. A false result sets
                    // ERR_UNKNOWN plus a message built from content.Label.
                    if (!m_DeviceEngine.HomeServer.SetCommentV2(content))
                    {
                        error.ErrorCode = ErrorCode.ERR_UNKNOWN;
                        error.ErrorMessage = "Unable to change comment archive named \"" + content.Label;
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error("ERROR : DataBaseManager SetCommentV2", ex);
                error = ExceptionConverter.ExceptionToErrorContract(ex); ;
            }
            return error;
        }
        #endregion

        #region Constructeur - Destructeur

        /// <summary>
        /// Passes null to the base host, then stores the URN, the base address and the engine.
        /// </summary>
        public HomeServerConfigurationHost(DeviceEngine deviceEngine)
            : base(null)
        {
            m_deviceUrn = "configurateur";
            m_baseAddress = "HomeServerConfiguration";
            m_DeviceEngine = deviceEngine;
            // The three assignments come first, so they are already set when StartDeviceHost runs.
            StartDeviceHost();
        }

        /// <summary>
        /// Standard dispose pattern: runs the managed cleanup and then suppresses finalization for
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stops the socket host and then records that the instance has been disposed.
        /// </summary>
        protected virtual void Dispose(Boolean disposeManagedResources)
        {
            if (this != null)
            {
                // Dispose managed resources.
                StopDeviceHost();
            }
            // The disposed flag is set after StopDeviceHost, so it is not reached if stopping
            // throws.
            disposed = true;
        }
        #endregion

        #region HouseStatus

        /// <summary>
        /// Returns every house-status sequence from the engine. Success is reported as NO_ERR with
        /// the message OK.
        /// </summary>
        public HouseStatusSequencesListDataContract GetHouseStatusSequences()
        {
            HouseStatusSequencesListDataContract contract = new HouseStatusSequencesListDataContract();
            try
            {
                contract.HouseStatusSequencesList = m_DeviceEngine.HomeServer.GetHouseStatusSequences();
                // This runs only if the engine call did not throw, so OK always comes with a list
                // that was assigned.
                contract.Error = new ErrorDataContract(ErrorCode.NO_ERR, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : HouseStatusManager GetHouseStatusSequences", ex);
                contract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }

        /// <summary>
        /// Returns the sequences for one house status, in the same list contract that
        /// GetHouseStatusSequences uses.
        /// </summary>
        public HouseStatusSequencesListDataContract GetHouseStatusSequence(int houseStatusID)
        {
            HouseStatusSequencesListDataContract contract = new HouseStatusSequencesListDataContract();
            try
            {
                contract.HouseStatusSequencesList = m_DeviceEngine.HomeServer.GetHouseStatusSequence(houseStatusID);
                contract.Error = new ErrorDataContract(ErrorCode.NO_ERR, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : HouseStatusManager GetHouseStatusSequences(int id)", ex);
                contract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }

        /// <summary>
        /// Adds a sequence to a house status with a start value, a stop value and an allowed flag.
        /// All five arguments go to the engine unchanged.
        /// </summary>
        public ErrorDataContract AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed)
        {
            ErrorDataContract contract = new ErrorDataContract();
            try
            {
                // Nothing is checked before this call, so any rejection has to come from the
                // engine as an exception, which the catch turns into an error contract.
                m_DeviceEngine.HomeServer.AddHouseStatusSequence(houseStatusID, sequenceID, start, stop, allowed);
                contract = new ErrorDataContract(ErrorCode.NO_ERR, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : HouseStatusManager AddHouseStatusSequence", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Updates an existing house-status sequence with the same five arguments that
        /// AddHouseStatusSequence takes, and returns NO_ERR OK when the engine call does not throw.
        /// </summary>
        public ErrorDataContract SetHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed)
        {
            ErrorDataContract contract = new ErrorDataContract();
            try
            {
                m_DeviceEngine.HomeServer.SetHouseStatusSequence(houseStatusID,sequenceID, start, stop, allowed);
                contract = new ErrorDataContract(ErrorCode.NO_ERR, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : HouseStatusManager SetHouseStatusSequence", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return contract;
        }

        /// <summary>
        /// Removes the link between a house status and a sequence, identified by the two IDs, and
        /// reports an exception as an error contract.
        /// </summary>
        public ErrorDataContract RemoveHouseStatusSequence(int houseStatusID,int sequenceID)
        {
            ErrorDataContract contract = new ErrorDataContract();
            try
            {
                m_DeviceEngine.HomeServer.RemoveHouseStatusSequence(houseStatusID,sequenceID);
                contract = new ErrorDataContract(ErrorCode.NO_ERR, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : HouseStatusManager RemoveHouseStatusSequence", ex);
                contract = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return contract;
        }
        #endregion

        #region Proprietes
        // Public
        public DeviceEngine DeviceEngine
        {
            // The setter replaces the engine that every method in this file forwards to and locks
            // on. The host started by the constructor is not restarted by it.
            get { return m_DeviceEngine; }
            set { m_DeviceEngine = value; }
        }
        #endregion
    }
}
