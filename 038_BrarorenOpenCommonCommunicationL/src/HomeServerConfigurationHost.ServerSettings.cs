/*
 * Serves remote configuration requests for server settings and scheduling by passing each one to
 * the device engine's HomeServer object. Each request casts HomeServer to the service interface it
 * needs: scheduling, settings, configuration or history. Most methods lock m_DeviceEngine, make a
 * single service call, copy the result into a response data contract and mark that contract with a
 * NO_ERROR error. Exceptions are caught inside each method and, for every method that returns a
 * contract, become that contract's Error, so callers read failures from the result rather than
 * from a throw. Restart returns nothing, and GetServerLogFile returns a stream that stays null
 * when the call fails.
 */
using System;
using System.IO;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

using Braroren.Open.Server.Engine.DeviceEngine;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using System.Xml.XPath;
using Braroren.Open.Server.Portal.PortalConnection;
namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IETSInstallationServiceContract
    {

        #region public methods

        /// <summary>
        /// Schedules a house status change through the scheduling service and returns the created
        /// trigger. If the service throws, ScheduledTrigger is never assigned and only Error
        /// carries information, namely the converted exception.
        /// </summary>
        public ScheduledTriggerDataContract CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerBO scheduledTriggerBO)
        {
            ScheduledTriggerDataContract scheduledHouseStatusDataContract = new ScheduledTriggerDataContract();
            try
            {
                // Locking m_DeviceEngine stops this call from running at the same time as any
                // other code that locks the same object, including the other handlers in this
                // class.
                lock (m_DeviceEngine)
                {
                    scheduledHouseStatusDataContract.ScheduledTrigger = ((ISchedulingService)m_DeviceEngine.HomeServer).CreateScheduledHouseStatus(houseStatus,  scheduledTriggerBO);
                    // Error is assigned last. If the service call throws, this line is skipped and
                    // the catch block supplies the only Error value.
                    scheduledHouseStatusDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("SequenceManager CreateScheduledHouseStatus", ex);
                // ExceptionConverter turns the exception into the error contract returned to the
                // client, so no exception leaves this method.
                scheduledHouseStatusDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return scheduledHouseStatusDataContract;
        }

        /// <summary>
        /// Same flow as CreateScheduledHouseStatus, but it schedules a sequence by id and passes
        /// sequenceAction through unchanged to the scheduling service.
        /// </summary>
        public ScheduledTriggerDataContract CreateScheduledSequence(int sequenceId, ScheduledTriggerBO scheduledTriggerBO, Common.Enumerations.SequenceAction sequenceAction)
        {
            ScheduledTriggerDataContract scheduledSequenceDataContract = new ScheduledTriggerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    scheduledSequenceDataContract.ScheduledTrigger = ((ISchedulingService)m_DeviceEngine.HomeServer).CreateScheduledSequence(sequenceId, scheduledTriggerBO, sequenceAction);
                    scheduledSequenceDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("SequenceManager CreateScheduledSequence", ex);
                scheduledSequenceDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return scheduledSequenceDataContract;
        }

        /// <summary>
        /// Records an exception for one occurrence of a scheduled pattern and returns the resulting
        /// trigger exception. The scheduled dateTime and the user-supplied userDateTime are both
        /// passed through unchanged.
        /// </summary>
        public TriggerExceptionDataContract SetInstanceState(Guid sequencePatternID, DateTime dateTime, DateTime userDateTime, TriggerExceptionType exceptionType)
        {
            TriggerExceptionDataContract triggerExceptionDC = new TriggerExceptionDataContract();
            try
            {
                triggerExceptionDC.TriggerException = ((ISchedulingService)m_DeviceEngine.HomeServer).SetInstanceState(sequencePatternID, dateTime, userDateTime, exceptionType);
                // Success is marked with the parameterless ErrorDataContract constructor rather
                // than an explicit NO_ERROR, "OK" pair.
                triggerExceptionDC.Error = new ErrorDataContract();
            }
            catch (System.Exception ex)
            {
                // Failures are converted through ErrorDataContract.ErrorContractFactory rather
                // than ExceptionConverter, and no log entry is written.
                triggerExceptionDC.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return triggerExceptionDC;
        }

        /// <summary>
        /// Stores the longitude, latitude and city name used for ephemeride data. The response
        /// starts as NO_ERROR, "OK" and is replaced whole only if the service call throws.
        /// </summary>
        public ErrorDataContract SetEphemerideSettings(double longitude, double latitude, string cityName)
        {
            ErrorDataContract ephemerideDC = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");

            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetEphemerideSettings(longitude, latitude, cityName);
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetEphemerideSettings", ex);
                // The whole contract is replaced, not edited, so the initial "OK" message cannot
                // survive a failure.
                ephemerideDC = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return ephemerideDC;
        }

        /// <summary>
        /// Reads the stored ephemeride location and copies longitude, latitude and city into a
        /// fresh contract.
        /// </summary>
        public EphemerideSettingsDataContract GetEphemerideSettings()
        {
            EphemerideSettingsDataContract ephemerideDC = new EphemerideSettingsDataContract();
            EphemerideSettingsData ephemerideData;
            try
            {
                lock (m_DeviceEngine)
                {
                    ephemerideData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetEphemerideSettings();
                    // The fields are copied one by one, so if anything throws partway through, the
                    // fields already copied keep their values while Error receives the converted
                    // exception.
                    ephemerideDC.Longitude = ephemerideData.Longitude;
                    ephemerideDC.Latitude = ephemerideData.Latitude;
                    ephemerideDC.City = ephemerideData.City;
                    ephemerideDC.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERRROR :SettingsManager GetEphemerideSettings", ex);
                ephemerideDC.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return ephemerideDC;
        }

        /// <summary>
        /// Returns the ephemeride times for the given date. For example, if the service throws for
        /// that date, none of the five time fields are copied and the caller gets their default
        /// values alongside the converted Error.
        /// </summary>
        public EphemerideInfoDataContract GetEphemeride(DateTime date)
        {
            EphemerideInfoDataContract ephemInfoDC = new EphemerideInfoDataContract();
            EphemerideInfoData ephemData;
            try
            {
                lock (m_DeviceEngine)
                {
                    // date is passed through unchanged, and the contract's Date comes back from
                    // the service's result rather than from the argument.
                    ephemData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetEphemeride(date);
                    ephemInfoDC.Date = ephemData.Date;
                    ephemInfoDC.MidnightTime = ephemData.MidnightTime;
                    ephemInfoDC.NoonTime = ephemData.NoonTime;
                    ephemInfoDC.SunriseTime = ephemData.SunriseTime;
                    ephemInfoDC.SunsetTime = ephemData.SunsetTime;
                    ephemInfoDC.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetEphemeride", ex);
                ephemInfoDC.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return ephemInfoDC;
        }

        /// <summary>
        /// Returns the camera archive limit reported by the settings service in the contract's
        /// MemoryAvailable field.
        /// </summary>
        public MaxCameraArchivesDataContract GetMaxCameraArchives()
        {
            MaxCameraArchivesDataContract maxCameraArchivesDataContract = new MaxCameraArchivesDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    maxCameraArchivesDataContract.MemoryAvailable = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetMaxCameraArchives();
                    // Success here uses the parameterless ErrorDataContract constructor instead of
                    // the NO_ERROR, "OK" pair used by the neighbouring getters.
                    maxCameraArchivesDataContract.Error = new ErrorDataContract();
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetMaxCameraArchives", ex);
                maxCameraArchivesDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return maxCameraArchivesDataContract;
        }

        /// <summary>
        /// Passes maxCam unchanged to the settings service. The response stays NO_ERROR, "OK"
        /// unless the call throws.
        /// </summary>
        public ErrorDataContract SetMaxCameraArchives(int maxCam)
        {
            ErrorDataContract errorContract = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetMaxCameraArchives(maxCam);
                }
            }
            catch (System.Exception ex)
            {
                // No log entry is written on this path. The only record of the failure is the
                // error contract sent back.
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        /// <summary>
        /// Copies the seven server description fields returned by the settings service into the
        /// response, then marks it successful.
        /// </summary>
        public ServerInfoDataContract GetServerInformation()
        {
            ServerInfoDataContract serverInfoDC = new ServerInfoDataContract();
            ServerInfoData serverInfo;
            try
            {
                lock (m_DeviceEngine)
                {
                    serverInfo = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetServerInformation();
                    serverInfoDC.LastStartTime = serverInfo.LastStartTime;
                    serverInfoDC.ServerName = serverInfo.ServerName;
                    serverInfoDC.Version = serverInfo.Version;
                    serverInfoDC.ServerUrn = serverInfo.ServerUrn;
                    serverInfoDC.DataBaseVersion = serverInfo.DataBaseVersion;
                    // The service type spells this property PlatformIdentifier and the contract
                    // spells it PlateformIdentifier. Both names must be kept when either side is
                    // edited, or the mapping breaks.
                    serverInfoDC.PlateformIdentifier = serverInfo.PlatformIdentifier;
                    serverInfoDC.OSVersion = serverInfo.OSVersion;
                    serverInfoDC.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetServerInformation", ex);
                serverInfoDC.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return serverInfoDC;
        }

        /// <summary>
        /// Renames the server. Error starts from the parameterless constructor and becomes
        /// NO_ERROR, "OK" only after the rename returns and the lock is released.
        /// </summary>
        public ErrorDataContract SetServerName(string name)
        {
            ErrorDataContract errorContract = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetServerName(name);
                }
                // Reached only when SetServerName did not throw. Any failure jumps to the catch
                // block, which sets Error instead.
                errorContract = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetServerName", ex);
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        /// <summary>
        /// Asks the home server to restart. The method returns nothing, so a failure can be seen
        /// only in the server log.
        /// </summary>
        public void Restart()
        {
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).Restart();
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager Restart", ex);
            }
        }

        /// <summary>
        /// Returns the list of available COM ports from the settings service unchanged, as
        /// PortList.
        /// </summary>
        public ComPortListDataContract GetAvailableComPorts()
        {
            ComPortListDataContract portListDataContract = new ComPortListDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    portListDataContract.PortList = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetAvailableComPorts();
                    portListDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetAvailableComPorts", ex);
                portListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return portListDataContract;
        }

        /// <summary>
        /// Sets the client password and the two restriction flags. This setter casts HomeServer to
        /// IConfigurationService, while the getter below uses ISettingsConfigurationService.
        /// </summary>
        public ErrorDataContract SetClientRestrictions(string password, bool clientRestricted, bool clientSettingsRestricted)
        {
            ErrorDataContract errorContract = new ErrorDataContract(ErrorCode.NO_ERROR,"OK");
            try
            {
                lock (m_DeviceEngine)
                {
                    ((IConfigurationService)m_DeviceEngine.HomeServer).SetClientRestrictions(password, clientRestricted, clientSettingsRestricted);
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetClientRestrictions", ex);
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        /// <summary>
        /// Returns the client password and the two restriction flags currently held by the settings
        /// service.
        /// </summary>
        public ClientRestrictionsDataContract GetClientRestrictions()
        {
            ClientRestrictionsDataContract clientRestrictionsDataContract = new ClientRestrictionsDataContract();
            // Error is preset to NO_ERROR before the try block. A successful call needs no further
            // assignment, and a failed one replaces Error in the catch block.
            clientRestrictionsDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR,"OK");
            try
            {
                ClientRestrictionsData clientRestrictionsData;
                lock (m_DeviceEngine)
                {
                    clientRestrictionsData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetClientRestrictions();
                    clientRestrictionsDataContract.Password = clientRestrictionsData.Password;
                    clientRestrictionsDataContract.ClientRestricted = clientRestrictionsData.ClientRestricted;
                    clientRestrictionsDataContract.ClientSettingsRestricted = clientRestrictionsData.ClientSettingsRestricted;
                }
            }
            catch (System.Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetClientRestrictions", ex);
                clientRestrictionsDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return clientRestrictionsDataContract;
        }

        /// <summary>
        /// Passes the automatic publication flag to the settings service. The preset NO_ERROR, "OK"
        /// is replaced only if the call throws.
        /// </summary>
        public ErrorDataContract SetAutomaticPublication(bool isPublicationAutomatic)
        {
            ErrorDataContract errorContract = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetAutomaticPublication(isPublicationAutomatic);
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetAutomaticPublication", ex);
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        /// <summary>
        /// Reports whether publication is automatic. Error is preset to success, so on failure
        /// IsPublicationAutomatic keeps its default value and only Error shows the problem.
        /// </summary>
        public AutomaticPublicationDataContract GetAutomaticPublication()
        {
            AutomaticPublicationDataContract automaticPublicationDataContract = new AutomaticPublicationDataContract();
            automaticPublicationDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                bool isPublicationAutomatic;
                lock (m_DeviceEngine)
                {
                    isPublicationAutomatic = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetAutomaticPublication();
                    automaticPublicationDataContract.IsPublicationAutomatic = isPublicationAutomatic;
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetAutomaticPublication", ex);
                automaticPublicationDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return automaticPublicationDataContract;
        }

        /// <summary>
        /// Submits a serial number and activation code and maps the returned
        /// ActivationParametersState to an error code. ACTIVATED keeps NO_ERROR, BADACTIVATIONCODE
        /// gives INVALID_ACTIVATIONCODE, BADSERIALNUMBER gives INVALID_SERIALNUMBER and BADMATCH
        /// gives SERIALNUMBER_NOT_MATCHING_ACTIVATIONCODE.
        /// </summary>
        public ErrorDataContract SetActivationParameters(string serialNumber, string activationCode)
        {
            ErrorDataContract errorContract = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                ActivationParametersState activationState;
                lock (m_DeviceEngine)
                {
                    activationState = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetActivationParameters(serialNumber, activationCode);
                    // A state outside the four tested here leaves the initial NO_ERROR, "OK"
                    // contract untouched, so the caller reads it as success.
                    if (activationState == ActivationParametersState.ACTIVATED)
                    {
                        // The existing contract is edited in place rather than replaced, so only
                        // ErrorCode and ErrorMessage change on each branch.
                        errorContract.ErrorCode = ErrorCode.NO_ERROR;
                        errorContract.ErrorMessage = "SN and AC are ok";
                    }
                    else if (activationState == ActivationParametersState.BADACTIVATIONCODE)
                    {
                        errorContract.ErrorCode = ErrorCode.INVALID_ACTIVATIONCODE;
                        errorContract.ErrorMessage = "Serial Number code does NOT match";
                    }
                    else if (activationState == ActivationParametersState.BADSERIALNUMBER)
                    {
                        errorContract.ErrorCode = ErrorCode.INVALID_SERIALNUMBER;
                        errorContract.ErrorMessage = "password does NOT match";
                    }
                    else if (activationState == ActivationParametersState.BADMATCH)
                    {
                        errorContract.ErrorCode = ErrorCode.SERIALNUMBER_NOT_MATCHING_ACTIVATIONCODE;
                        errorContract.ErrorMessage = "SN and PWD do NOT match";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetActivationParameters", ex);
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        /// <summary>
        /// Returns the stored activation code and serial number. Error is preset to NO_ERROR and is
        /// overwritten only on failure.
        /// </summary>
        public ActivationInfoDataContract GetActivationParameters()
        {
            ActivationInfoDataContract activationInfoDataContract = new ActivationInfoDataContract();
            activationInfoDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                ActivationData activationData;
                lock (m_DeviceEngine)
                {
                    activationData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetActivationParameters();
                    // On ActivationData the property is spelled Activationcode, with a lowercase
                    // c, and it maps to the contract's ActivationCode.
                    activationInfoDataContract.ActivationCode = activationData.Activationcode;
                    activationInfoDataContract.SerialNumber = activationData.SerialNumber;
                }
            }
            catch (Exception ex)
            {
                // This failure is logged at warning level, and only when warnings are enabled.
                // Most of the other handlers log at error level.
                if (logger.IsWarnEnabled)
                    logger.Warn("SettingsManager GetActivationParameters", ex);
                activationInfoDataContract.Error =  ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return activationInfoDataContract;
        }

        /// <summary>
        /// Copies the VPN connection state, connection date and VPN error code from the settings
        /// service into the response.
        /// </summary>
        public VPNStateDataContract GetVPNConnectionState()
        {
            VPNStateDataContract vpnStateDataContract = new VPNStateDataContract();
            try
            {
                VPNConnectionStateDataContract state;
                lock (m_DeviceEngine)
                {
                    state = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetVPNConnectionState();
                    vpnStateDataContract.State = state.State;
                    vpnStateDataContract.ConnectionDate = state.ConnectionDate;
                    // The VPN's own ErrorCode is copied as plain data. It is separate from Error,
                    // which reports only whether this request succeeded.
                    vpnStateDataContract.ErrorCode = state.ErrorCode;
                    // Built from NO_ERROR alone, without the "OK" message that the other success
                    // paths include.
                    vpnStateDataContract.Error = new ErrorDataContract(ErrorCode.NO_ERROR);
                }
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled)
                    logger.Warn("SettingsManager GetVPNConnectionState", ex);
                vpnStateDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return vpnStateDataContract;
        }

        /// <summary>
        /// Clears the activation parameters through the settings service. deleteCertificate is
        /// passed through unchanged.
        /// </summary>
        public ErrorDataContract ResetActivationParameters(bool deleteCertificate)
        {
            ErrorDataContract errorContract = new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).ResetActivationParameters(deleteCertificate);
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager ResetActivationParameters", ex);
                errorContract = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return errorContract;
        }

        public ErrorDataContract SetRemoteAccessMode(bool isRemoteAccessActivated)
        {
            return new ErrorDataContract(ErrorCode.NO_ERROR, "OK");
        }

        /// <summary>
        /// Fetches the server log as a MemoryStream from the history service. Callers must check
        /// the result for null, because no error contract comes back.
        /// </summary>
        public Stream GetServerLogFile()
        {
            // Starts as null so the return statement still has a value when the catch path is
            // taken.
            MemoryStream fileStream = null;
            try
            {
                lock (m_DeviceEngine)
                {
                    fileStream = ((IHistoryService)m_DeviceEngine.HomeServer).GetServerLogFile();
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetAutomaticPublication", ex);
            }
            return fileStream;
        }
        #endregion //public methods
    }
}
