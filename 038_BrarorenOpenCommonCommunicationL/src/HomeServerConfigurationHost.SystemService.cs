/*
 * Exposes the home server's system settings over the socket host: time zone, SNTP, telnet, the
 * application configuration file, USB mode, certificates, VPN, host name and video cameras. Each
 * operation casts m_DeviceEngine.HomeServer to the needed configuration interface, forwards the
 * call and wraps the outcome in a data contract. A true result becomes ErrorCode.NONE with "OK",
 * false becomes ErrorCode.UNDEFINED with a fixed message, and a caught exception goes through
 * ExceptionConverter. Camera calls also lock m_DeviceEngine, log failures and copy CameraBOV4
 * objects into CameraBO objects.
 */
using Braroren.Framework.System;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Portal.PortalConnection;
using System;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IETSInstallationServiceContract, IMeasuringServiceContractV3, IEasyServiceContract, IDatabaseServiceContractV2, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISystemServiceContractV3, IVideoCamerasServiceContractV4
    {
        #region System Service

        /// <summary>
        /// Change time zone 
        /// </summary>
        /// <param name="standardName"></param>
        /// <param name="utcOffset"></param>
        /// <param name="standardMonth"></param>
        /// <param name="standardDayOfWeek"></param>
        /// <param name="standardDayInMonth"></param>
        /// <param name="standardTimeOfDay"></param>
        /// <param name="standardLocalOffset"></param>
        /// <param name="daylightMonth"></param>
        /// <param name="daylightDayOfWeek"></param>
        /// <param name="daylightDayInMonth"></param>
        /// <param name="daylightTimeOfDay"></param>
        /// <param name="daylightLocalOffset"></param>
        /// <returns></returns>
        public ErrorDataContract SetTimeZoneInformation(string standardName, int utcOffset, UInt16 standardMonth, UInt16 standardDayOfWeek, UInt16 standardDayInMonth, DateTime standardTimeOfDay, int standardLocalOffset, UInt16 daylightMonth, UInt16 daylightDayOfWeek, UInt16 daylightDayInMonth, DateTime daylightTimeOfDay, int daylightLocalOffset)
        {
            // Every path below assigns a new contract, so this initial value never reaches the
            // caller.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // All twelve arguments pass through unchanged and unchecked. Any month, day or
                // offset outside the allowed range can only be rejected by the home server, either
                // by returning false or by throwing. If HomeServer does not implement the
                // interface, the cast throws InvalidCastException, and the catch below turns it
                // into an error contract.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetTimeZoneInformation(standardName, utcOffset, standardMonth, standardDayOfWeek, standardDayInMonth, standardTimeOfDay, standardLocalOffset, daylightMonth, daylightDayOfWeek, daylightDayInMonth, daylightTimeOfDay, daylightLocalOffset))
                {
                    error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
                else
                {
                    // A false return carries no cause, so the caller only ever gets this generic
                    // UNDEFINED message.
                    error = new ErrorDataContract(ErrorCode.UNDEFINED, "Unable to set a new time zone.");
                }
            }
            catch (Exception ex)
            {
                // This catches the cast failure and any exception from the home server, so the
                // socket caller always gets a contract back, never an exception.
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Set the SNTP Server
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public ErrorDataContract SetSNTPServer(string server)
        {
            ErrorDataContract error = new ErrorDataContract();

            try
            {
                // The server string is passed as given. Whether null or empty is accepted is
                // decided by the home server, not here.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetSNTPServer(server))
                {
                    error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
                else
                {
                    // Failure reported by a false return is kept apart from failure by exception,
                    // which takes the catch path instead.
                    error = new ErrorDataContract(ErrorCode.UNDEFINED, "Unable to set SNTP server.");
                }
            }
            catch (Exception ex)
            {
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return error;
        }


        /// <summary>
        /// Gets the SNTP Server
        /// </summary>
        /// <returns></returns>
        public SNTPDataContract GetSNTPServer()
        {
            SNTPDataContract result = new SNTPDataContract();
            try
            {
                // Server is set only when the call succeeds. After an exception, result.Server
                // keeps whatever the new contract holds by default.
                result.Server = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetSNTPServer();
                result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Tries to synchronize the server with the configured SNTP server.
        /// </summary>
        /// <returns>The error</returns>
        public ErrorDataContract SynchronizeDateTimeNow()
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // The server synchronizes against the SNTP address stored earlier, for example by
                // SetSNTPServer. This method takes no address of its own.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SynchronizeDateTimeNow())
                {
                    error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
                else
                {
                    error = new ErrorDataContract(ErrorCode.UNDEFINED, "Unable to synchronize date and time with the configured SNTP server.");
                }
            }
            catch (Exception ex)
            {
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Gets the State of the Telnet Server.
        /// </summary>
        /// <returns></returns>
        public TelnetServerStateDataContract GetTelnetServerState()
        {
            TelnetServerStateDataContract result = new TelnetServerStateDataContract();
            try
            {
                // Active holds the home server's boolean answer directly, with no translation.
                result.Active = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetTelnetServerState();
                result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Setting of the Telnet Server
        /// </summary>
        /// <param name="active"></param>
        /// <returns></returns>
        public ErrorDataContract SetTelnetServerState(bool active)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // The same call handles both directions: true asks to start the telnet server and
                // false to stop it.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetTelnetServerState(active))
                {
                    error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
                else
                {
                    error = new ErrorDataContract(ErrorCode.UNDEFINED, "Unable to change BrarorenBox telnet server state");
                }
            }
            catch (Exception e)
            {
                error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return error;
        }

        /// <summary>
        /// Gets the Server Application Configuration File
        /// </summary>
        /// <returns></returns>
        public ApplicationConfigurationFileDataContract GetServerApplicationConfigurationFile()
        {
            var result = new ApplicationConfigurationFileDataContract();
            try
            {
                // The file is handed to the contract exactly as returned, with no check or copy
                // here.
                var serverConfigurationFile = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetServerApplicationConfigurationFile();
                result.File = serverConfigurationFile;
                result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }

            return result;
        }

        /// <summary>
        /// Sets the Server Application Configuration File
        /// </summary>
        /// <returns></returns>
        public ErrorDataContract SetServerApplicationConfigurationFile(byte[] fileContent)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                // The raw bytes go through unchanged. A null or empty array is left for the home
                // server to accept or refuse.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetServerApplicationConfigurationFile(fileContent))
                {
                    error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
                else
                {
                    error = new ErrorDataContract(ErrorCode.UNDEFINED,"Unable to set new server application configuration file");
                }
            }
            catch (Exception ex)
            {
                error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return error;
        }

        /// <summary>
        /// Gets the current USB port 1 configuration
        /// </summary>
        /// <returns>The DeviceOnly, HostOnly and the IsJumperDriven flags.</returns>
        public USBModeDataContract GetUSBPort1Mode()
        {
            // This always answers with a not-supported error, built by passing an exception
            // through ExceptionConverter, so it has the same shape as any caught failure.
            return new USBModeDataContract(){Error = ExceptionConverter.ExceptionToErrorContract(new NotSupportedException("Server is not an BrarorenBox"))};
        }

        /// <summary>
        /// Sets the USB port 1 mode configuration.
        /// </summary>
        /// <param name="isDeviceOnly"></param>
        /// <param name="isHostOnly"></param>
        /// <param name="isJumperDriven"></param>
        /// <returns>The error</returns>
        public ErrorDataContract SetUSBPort1Mode(bool isDeviceOnly, bool isHostOnly, bool isJumperDriven)
        {
            var error = new ErrorDataContract();
            // The three flags are never forwarded. Every call yields the same not-supported error
            // contract.
            error = ExceptionConverter.ExceptionToErrorContract(new NotSupportedException("Server is not an BrarorenBox"));
            return error;
        }


        #endregion

    #region ServerApplication

    /// <summary>
    /// Empty certificate store
    /// </summary>
    /// <returns></returns>
    public SystemInfoDataContract EmptyStore()
        {
            // There is no try block here, so an exception from this lookup or from the certificate
            // deletion reaches the caller, not an error contract.
            var systemInfo = ((IExtendedSystemConfigurationService)m_DeviceEngine.HomeServer).GetSystemInfo();
            // Certificates are keyed by the server's serial number, so only entries stored under
            // this box's serial are removed.
            CertificateManager.DeleteCertificate(systemInfo.SerialNumber);
            // Re-reading the system info lets the returned counts reflect the store after the
            // deletion, for example zero valid and zero total certificates.
            return GetSystemInfo();
        }

        /// <summary>
        /// Get System Info value:
        /// * SerialNumber [string] - Serial Number
        /// * IPAddress [string] - IP address for receiving a response from the server
        /// * MACAddress [string] - MAC Address
        /// * NumberOfValidCertificate [int] - Number of stored valid certificate
        /// * NumberOfCertificate [int] - Total number of stored certificate
        /// </summary>
        /// <returns></returns>
        public SystemInfoDataContract GetSystemInfo()
        {
            SystemInfoDataContract result = new SystemInfoDataContract();
            try
            {
                // This is the same extended interface EmptyStore uses, and it gives the serial, IP
                // and MAC values copied below.
                var systemInfo = ((IExtendedSystemConfigurationService)m_DeviceEngine.HomeServer).GetSystemInfo();
                result.SerialNumber = systemInfo.SerialNumber;
                result.IPAddress = systemInfo.IPAddress;
                result.MACAddress = systemInfo.MACAddress;
                // SerialNumber must be assigned before these two lines, because both counts are
                // looked up by result.SerialNumber. The flag true counts only valid certificates,
                // and false counts every stored certificate.
                result.NumberOfValidCertificate = CertificateManager.GetCertificateNumber(result.SerialNumber, true);
                result.NumberOfCertificate = CertificateManager.GetCertificateNumber(result.SerialNumber, false);
                // Success here uses ErrorCode.NONE with no "OK" text, unlike the time and telnet
                // methods above.
                result.ErrorData = new ErrorDataContract(ErrorCode.NONE);
            }
            catch (Exception ex)
            {
                result.ErrorData = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// The VPN state is forwarded with no return value to check, so success means only that no
        /// exception was thrown.
        /// </summary>
        public ErrorDataContract SetVpnConnectionState(bool state)
        {
            try
            {
                ((IExtendedSystemConfigurationService)m_DeviceEngine.HomeServer).SetVpnConnectionState(state);
                return new ErrorDataContract(ErrorCode.NONE);
            }
            catch (Exception ex)
            {
                return ExceptionConverter.ExceptionToErrorContract(ex);
            }

        }

        #endregion

        #region Logical host name

        /// <summary>
        /// Set the logical host name.
        /// </summary>
        /// <param name="newHostName"></param>
        /// <returns>Error Contract</returns>
        public ErrorDataContract SetHostName(string newHostName)
        {
            try
            {
                // The home server reports the result as a HostNameErrorCode, not as a bool.
                HostNameErrorCode newHostNameError = ((ISystemConfigurationServiceV3)m_DeviceEngine.HomeServer).SetHostName(newHostName);
                // The HostNameErrorCode value is cast straight to ErrorCode, so its numeric value
                // is kept without any lookup table. For example, an enum member with value 0
                // becomes the ErrorCode with value 0.
                return new ErrorDataContract((ErrorCode)newHostNameError);
            }
            catch (Exception ex)
            {
                return ExceptionConverter.ExceptionToErrorContract(ex);
            }

        }

        /// <summary>
        /// Restore the logical host name
        /// </summary>
        /// <returns>Error Contract</returns>
        public ErrorDataContract RestoreHostName()
        {
            try
            {
                // This restores the host name through the same V3 interface and converts the
                // result the same numeric way as SetHostName.
                HostNameErrorCode restoreHostNameError = ((ISystemConfigurationServiceV3)m_DeviceEngine.HomeServer).RestoreHostName();
                return new ErrorDataContract((ErrorCode)restoreHostNameError);
            }
            catch (Exception ex)
            {
                return ExceptionConverter.ExceptionToErrorContract(ex);
            }
        }

        /// <summary>
        /// Return the current logical host name.
        /// </summary>
        /// <returns>Host name data contract.</returns>
        public HostNameDataContract GetHostName()
        {
            HostNameDataContract result = new HostNameDataContract();
            try
            {
                // If this throws, HostName stays unset and only Error is filled in the catch
                // below.
                result.HostName = ((ISystemConfigurationServiceV3)m_DeviceEngine.HomeServer).GetHostName();
                result.Error = new ErrorDataContract(ErrorCode.NONE);
                return result;
            }
            catch (Exception ex)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                return result;
            }
        }

        #endregion

        #region Camera


        /// <summary>
        /// Gets camera devices descriptions in XML.
        /// </summary>
        /// <returns>
        /// XML descriptions of each devices implemented.
        /// No error.
        /// </returns>
        public XmlDevicesDataContract VideoCameraGetXmlDevices()
        {
 
            XmlDevicesDataContract result = new XmlDevicesDataContract();
            try
            {
                // Locking the engine object serializes this call with any other code that locks
                // m_DeviceEngine, including the two camera methods below.
                lock (m_DeviceEngine)
                {

                    // Only XmlElement is copied from the home server's result. Its own error data,
                    // if any, is replaced by NONE.
                    var resultData = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetXmlDevices();
                    result.XmlElement = resultData.XmlElement;
                    result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
            }
            catch (Exception ex)
            {
                // Camera failures are logged before conversion, which the system methods above do
                // not do.
                logger.Error("HomeServerConfiguration.VideoCameraGetXmlDevices()", ex);
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Gets the list of videocameras installed on the IPAddress.
        /// </summary>
        /// <returns>
        /// A list of existing CameraData
        /// No error.
        /// </returns>
        public CamerasDataContract VideoCameraGetDevices()
        {
 
            var result = new CamerasDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // ConvertAll builds a new list of CameraBO objects, copying thirty fields from
                    // each CameraBOV4 by constructor position, plus BaseType through the
                    // initializer. If the home server returns null, the call throws
                    // NullReferenceException, which is caught and converted below.
                    result.ListOfCameras = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDevices().ConvertAll(camBOV4 => new Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO(camBOV4.ID, camBOV4.Name, camBOV4.Icon, camBOV4.Urn, camBOV4.AddressIP, camBOV4.Port, camBOV4.Login, camBOV4.Password, camBOV4.Authenticate, camBOV4.CameraModelID, camBOV4.ListParentID, camBOV4.PublicationScope, camBOV4.PanEnabled, camBOV4.TiltEnabled, camBOV4.ZoomEnabled, camBOV4.PresetNumber, camBOV4.PresetEnabled, camBOV4.PatrolEnabled, camBOV4.PatrolSpeed, camBOV4.Resolution, camBOV4.Framerate, camBOV4.Compression, camBOV4.Rotation, camBOV4.Stream, camBOV4.Presets, camBOV4.Channel, camBOV4.StillImageURL, camBOV4.VideoURL, camBOV4.Archives, camBOV4.Description) { BaseType = camBOV4.BaseType });
                    result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDevices()", ex);
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Gets the information about a specific videocamera from its id.
        /// </summary>
        /// <param name="cameraID">The camera id to get informations.</param>
        /// <returns>
        /// A CameraData with the data of the requested camera.
        /// No error.
        /// </returns>
        public CameraDataContract VideoCameraGetDeviceById(int cameraID)
        {
            CameraDataContract result = new CameraDataContract();
            try
            {
                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBOV4 camBOV4;
                lock (m_DeviceEngine)
                {
                    camBOV4 = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDeviceById(cameraID);
                    // A missing camera is not treated as an error. Camera stays at its default
                    // value, and Error is still set to NONE with "OK" below, so callers must check
                    // Camera themselves.
                    if (camBOV4 != null)
                    {
                        // The argument order matches VideoCameraGetDevices, so both methods
                        // produce the same CameraBO for the same camera.
                        result.Camera = new Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO(camBOV4.ID, camBOV4.Name, camBOV4.Icon, camBOV4.Urn, camBOV4.AddressIP, camBOV4.Port, camBOV4.Login, camBOV4.Password, camBOV4.Authenticate, camBOV4.CameraModelID, camBOV4.ListParentID, camBOV4.PublicationScope, camBOV4.PanEnabled, camBOV4.TiltEnabled, camBOV4.ZoomEnabled, camBOV4.PresetNumber, camBOV4.PresetEnabled, camBOV4.PatrolEnabled, camBOV4.PatrolSpeed, camBOV4.Resolution, camBOV4.Framerate, camBOV4.Compression, camBOV4.Rotation, camBOV4.Stream, camBOV4.Presets, camBOV4.Channel, camBOV4.StillImageURL, camBOV4.VideoURL, camBOV4.Archives, camBOV4.Description);
                        // BaseType is not a constructor argument, so it is set after construction.
                        // Without this line the returned camera would lose its base type.
                        result.Camera.BaseType = camBOV4.BaseType;
                    }

                    // This is reached both when the camera is found and when it is not. Only an
                    // exception leads to a non-NONE error.
                    result.Error = new ErrorDataContract(ErrorCode.NONE, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDeviceById()", ex);
                result.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }
        #endregion
    }
}
