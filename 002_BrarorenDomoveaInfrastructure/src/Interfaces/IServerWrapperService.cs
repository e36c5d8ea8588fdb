using System;
using System.Collections.Generic;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Information about the server and launching its web tools.
    /// </summary>
    public interface IServerWrapperService
    {
        /// <summary>
        /// Gets the server information.
        /// </summary>
        ServerInfoDataV4 ServerProperties { get; }
        
        /// <summary>
        /// Gets the server GPS latitude.
        /// </summary>
        double Latitude { get; }

        /// <summary>
        /// Gets the server GPS Longitude.
        /// </summary>
        double Longitude { get; }
        
        /// <summary>
        /// Daylight information keyed by an integer.
        /// </summary>
        Dictionary<int, DaylightInformation> TimeZoneInformation { get; }

        /// <summary>
        /// Get ephemeride information.
        /// </summary>
        /// <param name="date">Date.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">synchronize callback with UI thread.</param>
        void GetEphemerideInfoAsync(DateTime date, Action<GenericAsyncServiceResult<EphemerideInfoData>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Get ephemeride information.
        /// </summary>
        /// <param name="date">Date.</param>
        /// <returns></returns>
        EphemerideInfoData GetEphemerideInfo(DateTime date);
        
        /// <summary>
        /// Get server settings.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">synchronize callback with UI thread.</param>
        void GetServerSettingsAsync(Action<GenericAsyncServiceResult<ServerInfoDataV3>> callback,bool synchronizeToUiThread = false);

        /// <summary>
        /// Get server settings.
        /// </summary>
        /// <returns>Server settings.</returns>
        ServerInfoDataV3 GetServerSettings();

        /// <summary>
        /// Gets controller status.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">synchronize callback with UI thread.</param>
        void GetControllerStatusAsync(Action<GenericAsyncServiceResult<ControllerStatusData>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Gets controller status.
        /// </summary>
        /// <returns>Controller status object.</returns>
        ControllerStatusData GetControllerStatus();

        /// <summary>
        /// Launches the web configurator.
        /// </summary>
        void LaunchWebConfigurator();

        /// <summary>
        /// Determines whether this instance can display web configurator.
        /// </summary>
        /// <returns>Boolean result of authorizations.</returns>
        bool CanDisplayWebConfigurator();

        /// <summary>
        /// Gets the web configurator URL.
        /// </summary>
        /// <returns>URL as string</returns>
        string GetWebConfiguratorUrl();

        /// <summary>
        /// Launches the easy tool.
        /// </summary>
        /// <param name="serverAddress">Server address.</param>
        void LaunchEasyTool(string serverAddress);

        /// <summary>
        /// Determines whether this instance can display easy tool.
        /// </summary>
        /// <param name="serverAddress">Server address.</param>
        /// <returns>Boolean result of authorizations.</returns>
        bool CanDisplayEasyTool(string serverAddress);

        /// <summary>
        /// Gets the easy tool URL.
        /// </summary>
        /// <param name="serverAddress">Server address.</param>
        /// <returns>URL as string</returns>
        string GetEasyToolUrl(string serverAddress);
    }
}
