using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Braroren.Domovea.Helpers.Network;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Domovea.Communication.Session
{
    /// <summary>
    /// The CommunicationManager client service
    /// </summary>
    public class SessionWrapperService : BrarorenServiceBase, ISessionWrapperService
    {
        #region Fields

        private readonly SessionLoggerWrapper m_SessionLogger;

        private CommunicationManager m_ComManager;
        private ClientSession m_Session;
        private IPAddress m_IpAddress;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        public SessionWrapperService()
        {
            m_SessionLogger = new SessionLoggerWrapper(Logger);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// this is internal structure with an internal if not already instantiate
        /// CommunicationManager and client session
        /// </summary>
        public CommunicationManager ComManager
        {
            // Created lazily; Stop sets the field to null, so the next Start builds a new manager.
            get { return m_ComManager ?? (m_ComManager = new CommunicationManager(m_SessionLogger)); }
        }

        /// <summary>
        /// the user wants to stay connected
        /// </summary>
        public bool IsConnected { get; set; }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// the communication session established with the Server
        /// </summary>
        public ClientSession Session
        {
            get
            {
                return m_Session;
            }
        }

        /// <summary>
        /// the server servant proxy with its related services
        /// </summary>
        public ServerServantProxy ServerProxy
        {
            get
            {
                // Throws NullReferenceException when no session exists, unlike ServerServantProxy
                // in ServerWrapperService.
                return m_Session.ServerServant;
            }
        }

        /// <summary>
        /// the server ip end point that as be successfully used to start the communication session
        /// </summary>
        public IPAddress ServerIpAddress
        {
            get
            {
                return m_IpAddress;
            }
        }

        #endregion

        #region SessionWrapperService Methods

        /// <summary>
        /// Start the communication with the Server
        /// </summary>
        /// <param name="serverAddress">the server address</param>
        /// <param name="serverPort">the server port</param>
        /// <returns>true if the communication has started</returns>
        public bool Start(string serverAddress, Int32 serverPort)
        {
            try
            {
                m_IpAddress = GetIpAddress(serverAddress);
                // Both checks are needed: a name may not resolve, and a resolved server may not
                // answer.
                if (m_IpAddress != null && ComManager.IsServerAvailable(m_IpAddress.ToString()))
                {
                    m_Session = ComManager.CreateSession(m_IpAddress.ToString(), Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode.RealTime, false);
                    // Sets IsConnected to true and publishes the connected event; any exception
                    // before this leaves it false.
                    OnCommunicationConnected();
                }
                else
                {
                    IsConnected = false;
                }
            }
            catch
            {
                IsConnected = false;
            }
            // Returns the flag rather than a local result, so a session event arriving meanwhile
            // can change the answer.
            return IsConnected;
        }

        /// <summary>
        /// Start the communication with the Server
        /// </summary>
        /// <param name="serverAddress">the server address</param>
        /// <param name="serverPort">the server port</param>
        /// <param name="callback">the method to call back after the async execution</param>
        /// <param name="synchronizeToUiThread">whether the execution of the requested action and the response callback should run in the UI thread</param>
        public void StartAsync(string serverAddress, Int32 serverPort, Action<GenericAsyncServiceResult<bool>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => { return Start(serverAddress, serverPort); }, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Stop the communication service with the Server
        /// </summary>
        public void Stop()
        {
            // Cleared first so that any handler running during the close already sees the
            // disconnected state.
            IsConnected = false;

            if (m_ComManager != null && m_Session != null)
            {
                try
                {
                    try
                    {
                        m_ComManager.CloseSession(m_Session);
                    }
                    catch (Exception exception)
                    {
                        Logger.Warn("Exception on Stop when closing the session: " + exception.Message, LoggerType.Communication);
                    }
                }
                finally
                {
                    // Cleared in finally so that a failed close still drops the manager and
                    // session and forces fresh ones next Start.
                    m_ComManager = null;
                    m_Session = null;
                    // Calls the closed handler directly, so cleanup and disconnect events run even
                    // when the session raises no event.
                    OnSessionClosed(null, null);
                }
            }
            else
            {
                // Without a session, the disconnect and clean-resources events are still
                // published.
                OnSessionClosed(null, null);
            }
        }

        /// <summary>
        /// Stop the communication with the Server
        /// </summary>
        /// <param name="callback">the method to call back after the async execution</param>
        /// <param name="synchronizeToUiThread">whether the execution of the requested action and the response callback should run in the UI thread</param>
        public void StopAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(Stop, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Returns the server Ip address from the server adresse
        /// </summary>
        /// <param name="serverAddress">The server address</param>
        /// <returns>The IP address</returns>
        public IPAddress GetIpAddress(String serverAddress)
        {
            IPAddress ip = null;

            if (!String.IsNullOrEmpty(serverAddress))
            {
                if (NetworkValidatorHelper.IsAddressValid(serverAddress))
                {
                    // Literal addresses are parsed directly and skip DNS.
                    ip = IPAddress.Parse(serverAddress);
                }
                else if (Dns.GetHostName().ToLower() == serverAddress.ToLower())
                {
                    // The local machine's own host name maps to loopback, compared
                    // case-insensitively.
                    ip = IPAddress.Loopback;
                }
                else
                {
                    // Can throw on unknown hosts; Start catches this and reports not connected.
                    IPHostEntry host = Dns.Resolve(serverAddress);

                    if (host != null)
                    {
                        // Only IPv4 addresses are accepted; a host with only IPv6 addresses gives
                        // null.
                        ip = host.AddressList.FirstOrDefault(addr => addr.AddressFamily == AddressFamily.InterNetwork);
                    }
                }
            }

            return ip;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cleanup the subscriptions and ask for the clean of static resources
        /// </summary>
        private void CleanupService()
        {
            IsConnected = false;

            // After Stop the session is already null, so no unsubscribing happens on that path.
            if (m_Session != null)
            {
                m_Session.SessionClosed -= OnSessionClosed;
                m_Session.ServerClosing -= OnServerClosing;
                m_Session.ServerEventRaised -= OnServerEventRaised;
                m_Session.SessionStateChanged -= OnSessionStateChanged;
            }

            // Published on every cleanup, so listeners may get it more than once for one
            // disconnection.
            EventAggregator.GetEvent<SessionCommunicationDisconnectedEvent>().Publish(null);
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Publish(false);
        }

        private void OnServerEventRaised(object sender, ServerEventsEventArgs e)
        {

        }

        /// <summary>
        /// Method called in case of server closing
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the associated event arguments, not generated, therefore must be null</param>
        private void OnServerClosing(object sender, EventArgs e)
        {
            CleanupService();
        }

        /// <summary>
        /// Method called in case of session closed
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the associated event arguments, not generated, therefore must be null</param>
        private void OnSessionClosed(Object sender, EventArgs e)
        {
            CleanupService();
        }

        /// <summary>
        /// Method called in case of session state changed
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the associated event arguments</param>
        private void OnSessionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Any state other than Running counts as disconnected.
            IsConnected = e.Data == ConnectionState.Connected;
        }

        /// <summary>
        /// Method called when the communication is connected
        /// </summary>
        private void OnCommunicationConnected()
        {
            // Set before subscribing and publishing, so listeners of the connected event see
            // IsConnected as true.
            IsConnected = true;

            if (m_Session != null)
            {
                // Subscriptions to closing and connection loss events coming from the communication manager
                m_Session.SessionClosed += OnSessionClosed;
                m_Session.ServerClosing += OnServerClosing;
                m_Session.ServerEventRaised += OnServerEventRaised;
                m_Session.SessionStateChanged += OnSessionStateChanged;
            }

            EventAggregator.GetEvent<SessionCommunicationConnectedEvent>().Publish(null);
        }

        #endregion
    }
}
