/*
 * Exposes HomeServer settings and system operations to remote callers as data contracts. Each
 * method casts m_DeviceEngine.HomeServer to a service interface, calls it, and copies the result
 * into a new contract together with an ErrorDataContract. Any exception is turned into that error
 * by ExceptionConverter and is not rethrown, so a caller always gets an object back and must check
 * Error. The database and settings methods hold a lock on m_DeviceEngine around the HomeServer
 * call; the system methods call it without that lock. GetServerInformationV2 to V5 all read one
 * ServerInfoData and differ only in which of its fields they copy.
 */
#region Using Directives
using System;
using System.Xml.Serialization;

using log4net;
using Braroren.Open.Common;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using ConfigurationContract = Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using ErrorContract = Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using CommunicationContract = Braroren.Open.Common.CommunicationLayer.Contract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;




#endregion

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Handles all HomeServer Container configuration requests and wraps the remote call into a thread-safe request
    /// </summary>
    /// 
    public partial class HomeServerConfigurationHost : 
        ASocketHost, 
        IContainerServiceContractV3,
        IContainerServiceContractV2, 
        IContainerServiceContract, 
        IETSInstallationServiceContract, 
        IMeasuringServiceContractV3,
        IMeasuringServiceContractV2, 
        IMeasuringServiceContract, 
        IEasyServiceContract, 
        IDatabaseServiceContractV2, 
        IDatabaseServiceContract,
        System.IDisposable,
        IHouseStatusServiceContract,
        IKnxDevicesServiceContract,
        INotificationServiceContract,
        IProfileServiceContractV9,
        IProfileServiceContractV8,
        IProfileServiceContractV7,
        IProfileServiceContractV6,
        IProfileServiceContractV5,
        IProfileServiceContractV4,
        IProfileServiceContractV3,
        IProfileServiceContractV2,
        IProfileServiceContract,
        IResourceServiceContract,
        ISequenceServiceContract,
        ISettingsServiceContractV5,
                ISettingsServiceContractV4,
                ISettingsServiceContractV3,
        ISettingsServiceContractV2, 
        ISettingsServiceContract, 
        ISystemServiceContractV3,
        IExtendedSystemServiceContract, ISystemServiceContract,
        IVideoCamerasServiceContractV4,
        IVideoCamerasServiceContractV3,
        IVideoCamerasServiceContractV2, 
        IVideoCamerasServiceContract

    {

        #region Database service methods

        /// <summary>
        /// Get the size of the database.
        /// </summary>
        /// <returns>
        /// DatabaseSizeDataContract.
        /// </returns>
        public DatabaseSizeDataContract GetDatabaseSize()
        {
            // Created before the try so it can be returned on either path; if the call throws,
            // DatabaseSize keeps the contract's default value.
            DatabaseSizeDataContract databaseSizeDataContract = new DatabaseSizeDataContract();
            try
            {
                // Locking the shared m_DeviceEngine serializes this call with every other method
                // in this class that locks the same object.
                lock (m_DeviceEngine)
                {
                    // The cast to IConfigurationService happens at run time; if HomeServer does
                    // not implement it, the InvalidCastException ends in the catch below and is
                    // returned as an error.
                    databaseSizeDataContract.DatabaseSize = ((IConfigurationService)m_DeviceEngine.HomeServer).GetDatabaseSize();
                    // RequestAccepted is set only after the size has been read, so success is
                    // never reported for a call that threw.
                    databaseSizeDataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted);
                }
            }
            catch (Exception ex)
            {
                // The exception becomes the returned error and the response still goes back to the
                // caller; it is also written to the log.
                databaseSizeDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("ERROR : SettingsManager GetAutomaticPublication", ex);
            }
            return databaseSizeDataContract;
        }
        #endregion

        /// <summary>
        /// Builds a new RemoteAccessModeDataContract and returns it without calling HomeServer,
        /// taking a lock or setting Error, so the caller receives whatever the contract's
        /// constructor sets.
        /// </summary>
        public ConfigurationContract.RemoteAccessModeDataContract GetRemoteAccessMode()
        {

            RemoteAccessModeDataContract RemoteAccessModeData = new RemoteAccessModeDataContract();

            return RemoteAccessModeData;


        }


        #region Settings service methods


        /// <summary>
        /// Reads the full ServerInfoData and copies a subset of it; V2 carries MaxMeasures and
        /// CurrencySymbol but not SecurityGlobalCode, UtcOffset or time zone data.
        /// </summary>
        public ServerInfoDataContractV2 GetServerInformationV2()
        {
            ServerInfoDataContractV2 serverInformation = new ServerInfoDataContractV2();
            try
            {
                // Declared outside the lock, but it is read only while the lock is held, so every
                // copied field comes from the same GetServerInformation result.
                ServerInfoData serverInfoData;
                lock (m_DeviceEngine)
                {
                    // If HomeServer returns null, the first field copy throws
                    // NullReferenceException, no field is set, and the catch fills Error.
                    serverInfoData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetServerInformation();
                    serverInformation.LastStartTime = serverInfoData.LastStartTime;
                    serverInformation.ServerName = serverInfoData.ServerName;
                    serverInformation.Version = serverInfoData.Version;
                    serverInformation.ServerUrn = serverInfoData.ServerUrn;
                    serverInformation.DataBaseVersion = serverInfoData.DataBaseVersion;
                    serverInformation.PlateformIdentifier = serverInfoData.PlatformIdentifier;
                    serverInformation.OSVersion = serverInfoData.OSVersion;
                    serverInformation.CurrencySymbol = serverInfoData.CurrencySymbol;
                    serverInformation.MaxMeasures = serverInfoData.MaxMeasures;
                    // Set after all fields are copied, so a caller that sees RequestAccepted has a
                    // completely filled contract.
                    serverInformation.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetServerInformationV2", ex);
                // If a copy throws midway, the fields assigned before it stay set and only Error
                // reports the failure, so callers should not read fields when Error is not
                // RequestAccepted.
                serverInformation.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return serverInformation;
        }

        /// <summary>
        /// Forwards the symbol unchanged; nothing here checks it for null or empty, so whatever
        /// HomeServer does with such values decides the outcome.
        /// </summary>
        public ErrorContract.ErrorDataContract SetServerCurrencySymbol(string currencySymbol)
        {
            // This default error is replaced on both paths, by the success value or by the
            // converted exception.
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).SetServerCurrencySymbol(currencySymbol);
                }
                // Built after the lock is released; it is reached only when
                // SetServerCurrencySymbol returned without throwing.
                result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SetServerCurrencySymbol SetServerName", ex);
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Same read as V2 with two more fields, SecurityGlobalCode and UtcOffset, copied from the
        /// same ServerInfoData.
        /// </summary>
        public ServerInfoDataContractV3 GetServerInformationV3()
        {
            ServerInfoDataContractV3 serverInformation = new ServerInfoDataContractV3();
            try
            {
                ServerInfoData serverInfoData;
                lock (m_DeviceEngine)
                {
                    // Every GetServerInformation version reads through
                    // ISettingsConfigurationService, so adding a version means copying more
                    // fields, not calling a different service.
                    serverInfoData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetServerInformation();
                    serverInformation.LastStartTime = serverInfoData.LastStartTime;
                    serverInformation.ServerName = serverInfoData.ServerName;
                    serverInformation.Version = serverInfoData.Version;
                    serverInformation.ServerUrn = serverInfoData.ServerUrn;
                    serverInformation.DataBaseVersion = serverInfoData.DataBaseVersion;
                    serverInformation.PlateformIdentifier = serverInfoData.PlatformIdentifier;
                    serverInformation.OSVersion = serverInfoData.OSVersion;
                    serverInformation.CurrencySymbol = serverInfoData.CurrencySymbol;
                    serverInformation.SecurityGlobalCode = serverInfoData.SecurityGlobalCode;
                    serverInformation.MaxMeasures = serverInfoData.MaxMeasures;
                    serverInformation.UtcOffset = serverInfoData.UtcOffset;
                    // Only reached if every copy above succeeded; otherwise the catch overwrites
                    // Error.
                    serverInformation.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetServerInformationV3", ex);
                serverInformation.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return serverInformation;
        }

        /// <summary>
        /// Writes go through ISettingsConfigurationServiceV2 while reads use
        /// ISettingsConfigurationService; if HomeServer lacks the V2 interface, the cast throws and
        /// the caller gets the converted InvalidCastException.
        /// </summary>
        public ErrorContract.ErrorDataContract SetServerSecurityGlobalCode(string securityGlobalCode)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationServiceV2)m_DeviceEngine.HomeServer).SetServerSecurityGlobalCode(securityGlobalCode);
                }
                // Returned only when the V2 setter completed; the value itself is not checked
                // here.
                result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetServerSecurityGlobalCode", ex);
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        /// <summary>
        /// Adds the time zone data to the V3 fields; the contract member is TimezoneInformation
        /// while the source member is TimeZoneInformation.
        /// </summary>
        public ServerInfoDataContractV4 GetServerInformationV4()
        {
            ServerInfoDataContractV4 serverInformation = new ServerInfoDataContractV4();
            try
            {
                ServerInfoData serverInfoData;
                // Taking the lock before reading keeps the read from interleaving with a locked
                // setter in this class, such as SetServerSecurityGlobalCode.
                lock (m_DeviceEngine)
                {
                    serverInfoData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetServerInformation();
                    serverInformation.LastStartTime = serverInfoData.LastStartTime;
                    serverInformation.ServerName = serverInfoData.ServerName;
                    serverInformation.Version = serverInfoData.Version;
                    serverInformation.ServerUrn = serverInfoData.ServerUrn;
                    serverInformation.DataBaseVersion = serverInfoData.DataBaseVersion;
                    serverInformation.PlateformIdentifier = serverInfoData.PlatformIdentifier;
                    serverInformation.OSVersion = serverInfoData.OSVersion;
                    serverInformation.CurrencySymbol = serverInfoData.CurrencySymbol;
                    serverInformation.SecurityGlobalCode = serverInfoData.SecurityGlobalCode; 
                    serverInformation.MaxMeasures = serverInfoData.MaxMeasures;
                    serverInformation.UtcOffset = serverInfoData.UtcOffset;              
                    serverInformation.UtcOffset = serverInfoData.UtcOffset;
                    serverInformation.TimezoneInformation = serverInfoData.TimeZoneInformation;
                    serverInformation.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetServerInformationV4", ex);
                serverInformation.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return serverInformation;
        }

        /// <summary>
        /// Same as V4 plus GasCoefficient, so V5 is the most complete copy of ServerInfoData made
        /// here.
        /// </summary>
        public ServerInfoDataContractV5 GetServerInformationV5()
        {
            ServerInfoDataContractV5 serverInformation = new ServerInfoDataContractV5();
            try
            {
                ServerInfoData serverInfoData;
                lock (m_DeviceEngine)
                {
                    serverInfoData = ((ISettingsConfigurationService)m_DeviceEngine.HomeServer).GetServerInformation();
                    serverInformation.LastStartTime = serverInfoData.LastStartTime;
                    serverInformation.ServerName = serverInfoData.ServerName;
                    serverInformation.Version = serverInfoData.Version;
                    serverInformation.ServerUrn = serverInfoData.ServerUrn;
                    serverInformation.DataBaseVersion = serverInfoData.DataBaseVersion;
                    serverInformation.PlateformIdentifier = serverInfoData.PlatformIdentifier;
                    serverInformation.OSVersion = serverInfoData.OSVersion;
                    serverInformation.CurrencySymbol = serverInfoData.CurrencySymbol;
                    serverInformation.SecurityGlobalCode = serverInfoData.SecurityGlobalCode;
                    serverInformation.MaxMeasures = serverInfoData.MaxMeasures;
                    serverInformation.UtcOffset = serverInfoData.UtcOffset;
                    serverInformation.UtcOffset = serverInfoData.UtcOffset;
                    serverInformation.TimezoneInformation = serverInfoData.TimeZoneInformation;
                    // The coefficient is copied as stored; it is not converted or rounded on the
                    // way out.
                    serverInformation.GasCoefficient = serverInfoData.GasCoefficient;
                    serverInformation.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager GetServerInformationV4", ex);
                serverInformation.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return serverInformation;
        }

        /// <summary>
        /// SetServerGasCoefficient
        /// </summary>
        public ErrorContract.ErrorDataContract SetServerGasCoefficient(double gasCoefficient)
        {
            // The double is forwarded unchanged; no range check is made here, so NaN, zero or
            // negative values reach HomeServer as given.
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    ((ISettingsConfigurationServiceV2)m_DeviceEngine.HomeServer).SetServerGasCoefficient(gasCoefficient);
                }
                // Success only means SetServerGasCoefficient returned; a later
                // GetServerInformationV5 shows what was actually stored.
                result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                logger.Error("ERROR : SettingsManager SetServerGasCoefficient", ex);
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }

        #endregion

        #region System service V2

        /// <summary>
        /// The call goes to HomeServer without the m_DeviceEngine lock; ledNumber is passed
        /// unchecked, and a failure is returned in Error without being logged.
        /// </summary>
        public LEDStateDataContract GetFrontLEDState(int ledNumber)
        {
            LEDStateDataContract dataContract = new LEDStateDataContract();
            try
            {
                // State is assigned only when the call returns; on an exception it keeps its
                // default value.
                dataContract.State = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetFrontLEDState(ledNumber);
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }
        
        /// <summary>
        /// Both numbers are forwarded as given; unlike the getter, a failure here is also logged
        /// before the error is returned.
        /// </summary>
        public ErrorContract.ErrorDataContract SetFrontLEDState(int ledNumber, int state)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                ((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetFrontLEDState(ledNumber, state);
                result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("SystemManager SetFrontLEDState", ex);
            }
            return result;
        }
        
        /// <summary>
        /// Reads the front switch state through ISystemConfigurationService, leaving State at its
        /// default if the call throws.
        /// </summary>
        public FrontSwitchStateDataContract GetFrontSwitchState()
        {
            FrontSwitchStateDataContract dataContract = new FrontSwitchStateDataContract();
            try
            {
                dataContract.State = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetFrontSwitchState();
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }
        
        /// <summary>
        /// On failure SerialNumber stays at its default, so a caller must check Error before using
        /// it.
        /// </summary>
        public SerialNumberDataContract GetSerialNumber()
        {
            SerialNumberDataContract dataContract = new SerialNumberDataContract();
            try
            {
                dataContract.SerialNumber = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetSerialNumber();
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;

        }
        
        /// <summary>
        /// Two failure paths: a false return gives InternalServerError with a fixed message, while
        /// an exception gives the converted error. The five strings are not parsed or validated
        /// here.
        /// </summary>
        public ErrorContract.ErrorDataContract SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp, string primaryDnsIp, string secondaryDnsIp)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                // The boolean from HomeServer, not an exception, decides whether the configuration
                // was applied.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetFixedIPConfiguration(ipAddress, subnetMask, gatewayIp, primaryDnsIp, secondaryDnsIp))
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
                else
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.InternalServerError, "Unable to set fixed IP configuration for network interface controller.");
                }
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }
        
        /// <summary>
        /// Only the two DNS addresses are passed, since the error text ties this mode to the DHCP
        /// client; like the fixed variant, false becomes InternalServerError.
        /// </summary>
        public ErrorContract.ErrorDataContract SetDynamicIPConfiguration(string primaryDnsIp, string secondaryDnsIp)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetDynamicIPConfiguration(primaryDnsIp, secondaryDnsIp))
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
                else
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.InternalServerError, "Unable to set dynamic IP configuration (DHCP client) for network interface controller.");
                }
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }
        
        /// <summary>
        /// Reads in two steps. The dynamic query reports whether DHCP is on and fills both DNS
        /// fields; only when DHCP is off does the fixed query fill all five fields. For example,
        /// with DHCP on, IPAddress, SubnetMask and GatewayIP keep their defaults.
        /// </summary>
        public IPConfigurationDataContract GetIPConfiguration()
        {
            IPConfigurationDataContract dataContract = new IPConfigurationDataContract();
            try
            {
                // Passing contract members with out requires them to be fields, since C# cannot
                // pass properties as out arguments.
                dataContract.DHCPEnabled = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetDynamicIPConfiguration(
                    out dataContract.PrimaryDNSIP, out dataContract.SecondaryDNSIP);
                // When DHCP is off, the fixed query writes PrimaryDNSIP and SecondaryDNSIP again,
                // so its DNS values replace those from the dynamic query.
                if (!dataContract.DHCPEnabled)
                {
                    ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetFixedIPConfiguration(
                        out dataContract.IPAddress, out dataContract.SubnetMask, out dataContract.GatewayIP, out dataContract.PrimaryDNSIP, out dataContract.SecondaryDNSIP);
                }
                // Set after both queries, so a failure in either leaves Error holding the
                // converted exception instead.
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }
        
        /// <summary>
        /// Returns the server's current date and time as HomeServer reports it; the Kind of the
        /// value is not changed here.
        /// </summary>
        public DateTimeDataContract GetCurrentSystemDateTime()
        {
            DateTimeDataContract dataContract = new DateTimeDataContract();
            try
            {
                dataContract.DateTimeValue = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetCurrentSystemDateTime();
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }

        /// <summary>
        /// The value is passed on without conversion, so the caller's DateTime, including its Kind,
        /// reaches HomeServer as is.
        /// </summary>
        public ErrorContract.ErrorDataContract SetCurrentSystemDateTime(DateTime newDateTime)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                // A false return is turned into InternalServerError with a fixed message, separate
                // from the exception path.
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetCurrentSystemDateTime(newDateTime))
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
                else
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.InternalServerError, "Unable to set current system datetime to a new value.");
                }
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }
        
        /// <summary>
        /// Reads whether automatic daylight saving switching is on; the flag keeps its default if
        /// the call throws.
        /// </summary>
        public AutoDSTStatusDataContract GetAutomaticDaylightSavingTimeStatus()
        {
            AutoDSTStatusDataContract dataContract = new AutoDSTStatusDataContract();
            try
            {
                dataContract.AutomaticDaylightSavingTimeStatus = ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetAutomaticDaylightSavingTimeStatus();
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }
        
        /// <summary>
        /// A false return from HomeServer gives InternalServerError, while true gives
        /// RequestAccepted.
        /// </summary>
        public ErrorContract.ErrorDataContract SetAutomaticDaylightSavingTimeStatus(bool enabled)
        {
            ErrorContract.ErrorDataContract result = new ErrorContract.ErrorDataContract();
            try
            {
                if (((ISystemConfigurationService)m_DeviceEngine.HomeServer).SetAutomaticDaylightSavingTimeStatus(enabled))
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
                }
                else
                {
                    result = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.InternalServerError, "Unable to set automatic daylight saving time switching.");
                }
            }
            catch (Exception ex)
            {
                result = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return result;
        }
        
        /// <summary>
        /// HomeServer fills twelve out arguments directly into the contract's fields, in the order
        /// listed: standard name, UTC offset, then the standard and daylight transition rules.
        /// Because out writes go straight to the fields, a call that throws after some writes
        /// leaves those fields set.
        /// </summary>
        public TimeZoneInformationDataContract GetTimeZoneInformation()
        {
            TimeZoneInformationDataContract dataContract = new TimeZoneInformationDataContract();
            try
            {
                ((ISystemConfigurationService)m_DeviceEngine.HomeServer).GetTimeZoneInformation
                    (
                      out dataContract.StandardName,
                      out dataContract.UtcOffset,
                      out dataContract.StandardMonth,
                      out dataContract.StandardDayOfWeek,
                      out dataContract.StandardDayInMonth,
                      out dataContract.StandardTimeOfDay,
                      out dataContract.StandardLocalOffset,
                      out dataContract.DaylightMonth,
                      out dataContract.DaylightDayOfWeek,
                      out dataContract.DaylightDayInMonth,
                      out dataContract.DaylightTimeOfDay,
                      out dataContract.DaylightLocalOffset
                    );
                // Reached only after all twelve values were written, so RequestAccepted means the
                // whole time zone description is present.
                dataContract.Error = new ErrorContract.ErrorDataContract(ErrorContract.ErrorCode.RequestAccepted, "OK");
            }
            catch (Exception ex)
            {
                // No log entry is written here; the failure reaches the caller only through Error.
                dataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return dataContract;
        }
        #endregion
    }
}
