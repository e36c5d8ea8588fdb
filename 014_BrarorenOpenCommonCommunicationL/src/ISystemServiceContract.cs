using System.ServiceModel;
using System;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /*! \addtogroup ComServerInterface
	 * @{
	 */
    /*! \addtogroup ConfigurationContract
     * @{
     */
    /// <summary>This interface describe the COM3 service's related to system.</summary>
    [ServiceContract]
    public interface ISystemServiceContract
    {
        /// <summary>This service set a specific front LED to a specific state.</summary>
        /// <param name="ledNumber">The LED number.</param>
        /// <param name="state">The state number.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetFrontLEDState(int ledNumber, int state);

        /// <summary>This service retrieve a specific front LED.</summary>
        /// <param name="ledNumber">The LED number.</param>
        /// <returns>A fully initialized LEDStateDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        LEDStateDataContract GetFrontLEDState(int ledNumber);

        /// <summary>This service retrieve the front switch state.</summary>
        /// <returns>A fully initialized FrontSwitchStateDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        FrontSwitchStateDataContract GetFrontSwitchState();

        /// <summary>This service retrieve the server serial number.</summary>
        /// <returns>A fully initialized SerialNumberDataContract.<returns>  
        [OperationContract]
        SerialNumberDataContract GetSerialNumber();

        /// <summary>This service change the configuration of the server with a fixed IP adress.</summary>
        /// <param name="ipAddress">IP address in string format</param>
        /// <param name="subnetMask">Mask for the subnet in string format</param>
        /// <param name="gatewayIp">IP address of the gateway in string format</param>
        /// <param name="primaryDnsIp">IP address of the primary DNS in string format</param>
        /// <param name="secondaryDnsIp">IP address of the secondary DNS in string format</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp, string primaryDnsIp, string secondaryDnsIp);

        /// <summary>This service change the configuration of the server with a dynamic ip.</summary>
        /// <param name="primaryDnsIp">IP address of the primary DNS in string format</param>
        /// <param name="secondaryDnsIp">IP address of the secondary DNS in string format</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetDynamicIPConfiguration(string primaryDnsIp, string secondaryDnsIp);

        /// <summary>This service retrieve the network ip configuration.</summary>
        /// <returns>A fully initialized IPConfigurationDataContract.<returns> 
        [OperationContract]
        IPConfigurationDataContract GetIPConfiguration();

        /// <summary>This service retrieve the current datetime of the server.</summary>
        /// <returns>A fully initialized DateTimeDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        DateTimeDataContract GetCurrentSystemDateTime();

        /// <summary>This service set the datetime of the server.</summary>
        /// <param name="newDateTime">A specified date time in ServerDateTimeFormat to set.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetCurrentSystemDateTime(DateTime newDateTime);

        /// <summary>This service retrieve the automatic daylight saving time configuration.</summary>
        /// <returns>A fully initialized AutoDSTStatusDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        AutoDSTStatusDataContract GetAutomaticDaylightSavingTimeStatus();

        /// <summary>This service set the automatic daylight saving time.</summary>
        /// <param name="enabled">true to enable automatic daylight saving time. false to disable it.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetAutomaticDaylightSavingTimeStatus(bool enabled);

        /// <summary>This service retrieve the time zone information of the server.</summary>
        /// <returns>A fully initialized TimeZoneInformationDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        TimeZoneInformationDataContract GetTimeZoneInformation();

        /// <summary>This service set the time zone information of the server.</summary>
        /// <param name="standardName">The display name for standard time. This parameter is limited to 32 characters or less.</param>
        /// <param name="utcOffset">The difference between UTC standard time and the local time zone.</param>
        /// <param name="standardMonth">The month the daylight-savings time ends. This member is an ordinal that indicates the position of the month in the calendar month.</param>
        /// <param name="standardDayOfWeek">The day of week, number from 0(sunday) to 6(saturday).</param>
        /// <param name="standardDayInMonth">The number that specifies which occurrence of the day in the month is required. Set this member to 1 to specify the first occurrence into the specified month. Set this member to 2 to specify the second. Set this member to 5 to specify the last occurrence.</param>
        /// <param name="standardTimeOfDay">The hour of the day when the next standard time occurs.</param>
        /// <param name="standardLocalOffset">The ofset(minutes) between the local time of east of greenwich.</param> 
        /// <param name="daylightMonth">The month the daylight savings time ends. This member is an ordinal that indicates the position of the month in the calendar month.</param>
        /// <param name="daylightDayOfWeek">The day of week, number from 0(sunday) to 6(saturday).</param>
        /// <param name="daylightDayInMonth">The number that specifies which occurrence of the day in the month is required. Set this member to 1 to specify the first occurrence into the specified month. Set this member to 2 to specify the second. Set this member to 5 to specify the last occurrence.</param>
        /// <param name="daylightTimeOfDay">The hour of the day when the next standard time occurs.</param>
        /// <param name="daylightLocalOffset">The ofset(minutes) between the local time of east of greenwich.</param> 
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        ErrorDataContract SetTimeZoneInformation(string standardName, int utcOffset, UInt16 standardMonth, UInt16 standardDayOfWeek,
            UInt16 standardDayInMonth, DateTime standardTimeOfDay, int standardLocalOffset, UInt16 daylightMonth, UInt16 daylightDayOfWeek,
            UInt16 daylightDayInMonth, DateTime daylightTimeOfDay, int daylightLocalOffset);

        /// <summary>This service set the SNTP server address to get the date synchronization.</summary>
        /// <param name="server">Server url to connect.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetSNTPServer(string server);

        /// <summary>This service retrieve the SNTP Server address.</summary>
        /// <returns>A fully initialized SNTPDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        SNTPDataContract GetSNTPServer();

        /// <summary>This service force the synchronization with the SNTP Server, and set it to the device.</summary>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SynchronizeDateTimeNow();

        /// <summary>This service retrieve the telnet server state.</summary>
        /// <returns>A fully initialized TelnetServerStateDataContract.<returns>
        [OperationContract]
        TelnetServerStateDataContract GetTelnetServerState();

        /// <summary>This service active or not the telnet server.</summary>
        /// <param name="active">Telnet server is active.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>
        /// <remarks>WARNING !!! The state of the telnet server is not saved in the device memory and the service will be deactivated on the next server boot.</remarks>
        [OperationContract]
        ErrorDataContract SetTelnetServerState(bool active);

        /// <summary>This service get the ApplicationHost.config file of the device.</summary> 
        /// <returns>A fully initialized ApplicationConfigurationFileDataContract containing file content.</returns>
        [OperationContract]
        ApplicationConfigurationFileDataContract GetServerApplicationConfigurationFile();

        /// <summary>This service set the ApplicationHost.config file of the device.</summary> 
        /// <param name="fileContent">File content to set in the device in a byte array.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception> 
        [OperationContract]
        ErrorDataContract SetServerApplicationConfigurationFile(byte[] fileContent);

        /// <summary>This service retrieve the configuration of the USB port 1.</summary>
        /// <returns>A fully initialized USBModeDataContract.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        USBModeDataContract GetUSBPort1Mode();

        /// <summary>This service set the configuration of the USB port 1 of the server.</summary>
        /// <param name="isDeviceOnly">If the USB port 1 is in device only mode.</param>
        /// <param name="isHostOnly">If the USB port 1 is in host only mode.</param>
        /// <param name="isJumperDriven">If the USB port 1 is driven by jumper.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        ErrorDataContract SetUSBPort1Mode(bool isDeviceOnly, bool isHostOnly, bool isJumperDriven);        
    }

    /// <summary>This interface provide recent services to the system service contract.</summary>
    [ServiceContract]
    public interface ISystemServiceContractV3 : IExtendedSystemServiceContract
    {
        /// <summary>This service used to change the host name of the device.</summary> 
        /// <param name="newHostName">The new host name.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>        
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract SetHostName(string newHostName);

        /// <summary>This service used to restore the host name of the device.</summary>         
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>        
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract RestoreHostName();

        /// <summary>This service used to get the host name of the device.</summary> 
        /// <returns>A fully initialized HostNameDataContract. Verify it before use.<returns>  
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>        
        [OperationContract]
        HostNameDataContract GetHostName();
    }
    /*! @} */
    /*! @} */
}
