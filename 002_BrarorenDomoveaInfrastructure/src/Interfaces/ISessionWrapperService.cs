using System;
using System.Net;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Holds the communication session with the server and its connection state.
    /// </summary>
    public interface ISessionWrapperService
    {
        /// <summary>
        /// Gets the communication manager.
        /// </summary>
        CommunicationManager ComManager { get; }

        /// <summary>
        /// Gets the current session.
        /// </summary>
        ClientSession Session { get; }

        /// <summary>
        /// Gets the server proxy.
        /// </summary>
        ServerServantProxy ServerProxy { get; }

        /// <summary>
        /// Gets the server IP address.
        /// </summary>
        IPAddress ServerIpAddress { get; }

        /// <summary>
        /// Gets or sets a value indicating the session status.
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// Starts the communication.
        /// </summary>
        /// <param name="serverAddress">Server address.</param>
        /// <param name="serverPort">Server port.</param>
        /// <returns>Callback indicating if connection is established.</returns>
        bool Start(string serverAddress, int serverPort);

        /// <summary>
        /// Starts the communication asynchronously.
        /// </summary>
        /// <param name="serverAddress">Server address.</param>
        /// <param name="serverPort">Server port.</param>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">synchronize callback with UI thread.</param>
        void StartAsync(string serverAddress, int serverPort, Action<GenericAsyncServiceResult<bool>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Stops the communication.
        /// </summary>
        void Stop();

        /// <summary>
        /// Stops the communication asynchronously.
        /// </summary>
        /// <param name="callback">Callback.</param>
        /// <param name="synchronizeToUiThread">if set to <c>true</c> synchronize callback with ui thread</param>
        void StopAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Gets the IP address associated with the hostname.
        /// </summary>
        /// <param name="serverAddress">Server address (hostname or IP).</param>
        /// <returns>IP Address.</returns>
        IPAddress GetIpAddress(String serverAddress);
    }
}
