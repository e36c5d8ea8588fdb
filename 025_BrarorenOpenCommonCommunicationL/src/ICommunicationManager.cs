using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
    /// <summary>
    /// Opens, finds and closes the client sessions with H.O.M.E servers.
    /// </summary>
    public interface ICommunicationManager
    {
        /// <summary>
        /// Gets the open sessions by Ice connection.
        /// </summary>
        Dictionary<Connection, ClientSession> Sessions { get; }

        /// <summary>
        /// Gets or sets the logger of the application using the manager.
        /// </summary>
        Ice.Logger Logger { get; set; }

        ClientSession CreateSession(string serverAddress, EventingMode eventingMode, bool autoReconnect);

        ClientSession CreateSession(string serverAddress, EventingMode eventingMode, bool autoReconnect, Dictionary<string, string> parameters);

        ClientSession GetSession(string ipAddress);

        bool IsServerAvailable(string serverAddress);

        void CloseSession(ClientSession session);

        void Close();
    }
}
