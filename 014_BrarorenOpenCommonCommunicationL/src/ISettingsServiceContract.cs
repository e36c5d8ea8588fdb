using System;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.IO;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /*! \addtogroup ComServerInterface
	 * @{
	 */
    /*! \addtogroup ConfigurationContract
     *  @{
     */
    /// <summary>This interface describe the COM3 service's related to settings.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ISettingsServiceContract
    {
        /// <summary>This service apply the ephemeride settings to the server.</summary>
        /// <param name="longitude">Longitude of the location.</param>
        /// <param name="latitude">Latitude of the location.</param>
        /// <param name="cityName">Localisation city.</param>
        /// <returns>A fully initialized ErrorDataContract containing information of the last error. Verify it before use.<returns>  
        [OperationContract]
        ErrorDataContract SetEphemerideSettings(double longitude, double latitude, string cityName);

        /// <summary>This service retrieve the ephemeride settings.</summary>   
        /// <returns>A fully initialized EphemerideSettingsDataContract.</returns>
        [OperationContract]
        EphemerideSettingsDataContract GetEphemerideSettings();

        /// <summary>This service retrieve the ephemeride of the day.</summary> 
        /// <param name="date">The date to retrieve the ephemeride</param> 
        /// <returns>A fully initialized EphemerideInfoDataContract.</returns>
        [OperationContract]
        EphemerideInfoDataContract GetEphemeride(DateTime date);

        /// <summary>This service get the number total of images recorded by all video camera devices.</summary>        
        /// <returns>A fully initialized MaxCameraArchivesDataContract.
        [OperationContract]
        MaxCameraArchivesDataContract GetMaxCameraArchives();

        /// <summary>This service set the number of images recorded by all video camera devices.</summary>
        /// <returns>A fully initialized ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract SetMaxCameraArchives(int maxCam);

        /// <summary>This service retrieve all server informations.</summary>
        /// <returns>A fully initialized ServerInfoDataContract.<returns>  
        [OperationContract]
        ServerInfoDataContract GetServerInformation();

        /// <summary>This service used to change the server name.</summary>
        /// <param name="name">New server name.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract SetServerName(string name);

        /// <summary>This service restart the server</summary>
        [OperationContract, OperationDetails(ResultTimeoutInMilliseconds = 3000)]
        void Restart();

        /// <summary>This service retrieve the list of available com ports of the device.</summary>
        /// <returns>A fully initialized ComPortListDataContract.<returns>
        [OperationContract]
        ComPortListDataContract GetAvailableComPorts();

        /// <summary>This service set the clients' restriction of the server.</summary>
        /// <param name="password">The global access password.</param> 
        /// <param name="clientRestricted">Server clients restriction mode.</param> 
        /// <param name="clientSettingsRestricted">Server clients settings restriction mode.</param>  
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>      
        [OperationContract]
        ErrorDataContract SetClientRestrictions(string password, bool clientRestricted, bool clientSettingsRestricted);

        /// <summary>This service retrieve the clients' restriction of the server.</summary>
        /// <returns>A fully initialized ClientRestrictionsDataContract.<returns> 
        [OperationContract]
        ClientRestrictionsDataContract GetClientRestrictions();

        /// <summary>This service set the automatic publication of the server.</summary>
        /// <param name="isPublicationAutomatic">Automatic publication setting.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract SetAutomaticPublication(bool isPublicationAutomatic);

        /// <summary>This service retrieve the automatic publication setting of the server.</summary>
        /// <returns>A fully initialized AutomaticPublicationDataContract.<returns> 
        [OperationContract]
        AutomaticPublicationDataContract GetAutomaticPublication();

        /// <summary>This service retreive the current server log file.</summary>
        /// <returns>A log file.<returns>
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        Stream GetServerLogFile();

        /// <summary> This service is getting server's database size</summary>
        /// <returns>Value of database size.</returns>
        /// <exception cref="System.Security.SecurityException">Username is required and/or password is incorrect</exception>
        [OperationContract]
        DatabaseSizeDataContract GetDatabaseSize();

        /// <summary>This service activate the server and enable (or not) remote services.</summary>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <param name="activationCode">The associated activation code of the device</param>
        /// <returns>A fully initialized ErrorDataContract.<returns>
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        ErrorDataContract SetActivationParameters(string serialNumber, string activationCode);

        /// <summary>This service retrieve the activation state of the server.</summary>
        /// <returns>A fully initialized ActivationInfoDataContract.<returns>
         [OperationContract]
        ActivationInfoDataContract GetActivationParameters();

        /// <summary>This service retrieve the remote acces state of the server.</summary>
        /// <returns>A fully initialized ActivationInfoDataContract.<returns>
        [OperationContract]
        VPNStateDataContract GetVPNConnectionState();

        /// <summary>This service reset the server remote parameters.</summary>
        /// <param name="deleteCertificate">If the certificate need to be deleted.<returns>
        /// <returns>A fully initialized ErrorDataContract.<returns>
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        ErrorDataContract ResetActivationParameters(bool deleteCertificate);

        /// <summary>This service set the remote access mode of the gateway.</summary>
        /// <param name="isRemoteAccessActivated">Set if the remote acces have to be set active.<returns>
        /// <returns>A fully initialized ErrorDataContract.<returns>
        [OperationContract]
        ErrorDataContract SetRemoteAccessMode(bool isRemoteAccessActivated);

        /// <summary>This service retrieve the remote access mode of the gateway.</summary>
        /// <returns>A fully initialized RemoteAccessModeDataContract.<returns>
        [OperationContract]
        RemoteAccessModeDataContract GetRemoteAccessMode();

    }

    /// <summary>This interface provide recent services to the settings service contract.</summary>
    [ServiceContract(SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface ISettingsServiceContractV2 : ISettingsServiceContract
    {
        /// <summary>This service retrieve all server informations.</summary>
        /// <returns>A fully initialized ServerInfoDataContract.<returns>  
        [OperationContract]
        ServerInfoDataContractV2 GetServerInformationV2();

        /// <summary>This service used to change the server currency symbol.</summary>
        /// <param name="currencySymbol">New server currency symbol.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        [OperationContract]
        ErrorDataContract SetServerCurrencySymbol(string currencySymbol);
    }

    /// <summary>This interface provide recent services to the settings service contract.</summary>
    [ServiceContract(SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface ISettingsServiceContractV3 : ISettingsServiceContractV2
    {
        /// <summary>This service retrieve all server informations.</summary>
        /// <returns>A fully initialized ServerInfoDataContractV3.<returns>  
        [OperationContract]
        ServerInfoDataContractV3 GetServerInformationV3();

        /// <summary>This service used to change the security global code of the server.</summary>
        /// <param name="securityGlobalCode">New server security global code.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        [OperationContract]
        ErrorDataContract SetServerSecurityGlobalCode(string securityGlobalCode);
    }

    /// <summary>This interface provide recent services to the settings service contract.</summary>
    [ServiceContract(SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface ISettingsServiceContractV4 : 
        ISettingsServiceContractV3
    {
        /// <summary>This service retrieve all server informations.</summary>
        /// <returns>A fully initialized ServerInfoDataContractV4.<returns>  
        [OperationContract]
        ServerInfoDataContractV4 GetServerInformationV4();
    }

    /// <summary>This interface provide recent services to the settings service contract.</summary>
    [ServiceContract(SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface ISettingsServiceContractV5 : ISettingsServiceContractV4
    {
        /// <summary>This service retrieve all server informations.</summary>
        /// <returns>A fully initialized ServerInfoDataContract.<returns>  
        [OperationContract]
        ServerInfoDataContractV5 GetServerInformationV5();

        /// <summary>This service used to set the gas coefficient of the server.</summary>
        /// <param name="gasCoefficient">New gas coefficient of the server.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.<returns>  
        [OperationContract]
        ErrorDataContract SetServerGasCoefficient(double gasCoefficient);
    }

    /*! @} */
    /*! @} */
}
