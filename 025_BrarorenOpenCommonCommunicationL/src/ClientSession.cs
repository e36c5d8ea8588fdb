using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Linq;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
    /// <summary>
    /// This class represents a client session with H.O.M.E server.
    /// </summary>
    public class ClientSession : IServantProxy
    {
        #region Fields

        private readonly Ice.Logger m_Logger;
        private ConnectionState m_SessionState;
        private EventingMode m_EventingMode;
        private readonly DateTime m_ConnectionDate;
        private string m_ServerAddress;
        private readonly Dictionary<string, string> m_SessionParameters;
        private SessionPrx m_IceSessionPrx;
        private readonly Connection m_IceConnection;
        private HouseConfigurationVersionsV3 m_CurrentHouseConfigurationVersions;
        private XElement m_CurrentHouseConfiguration;
        private SessionServantProxy m_SessionServantProxy;
        private readonly Dictionary<string, IServantProxy> m_ServantProxies;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new instance of the ClientSession class with the specified session dispatcher servant.
        /// </summary>
        /// <param name="sessionServantProxy">An instance of the server side session dispatcher servant.</param>
        /// <param name="clientSessionPrx">A proxy to the server ClientSession object returned by the server side session servant after it creation.</param>
        /// <param name="connection">Information about the connection to the H.O.M.E server.</param>
        /// <param name="parameters">Session parameters.</param>
        /// <param name="logger">A reference to a Logger object returned by Ice.Communicator.getLogger()</param>
        /// <exception cref="System.ArgumentNullException"><list type="bullet">
        /// <item><description><c>sessionServantProxy</c> is <see langword="null" />.</description></item>
        /// <item><description><c>clientSessionPrx</c> is <see langword="null" />.</description></item>
        /// <item><description><c>parameters</c> is <see langword="null" />.</description></item>
        /// <item><description><c>logger</c> is <see langword="null" />.</description></item>
        /// </list></exception>
        /// <exception cref="System.ArgumentException">An error occur during the instantiation of a <see cref="ClientSession"/>.</exception>
        public ClientSession(SessionServantProxy sessionServantProxy, SessionPrx clientSessionPrx, Connection connection, Dictionary<string, string> parameters, Ice.Logger logger)
        {
            if (sessionServantProxy == null)
            {
                throw new ArgumentNullException("sessionServantProxy");
            }
            if (clientSessionPrx == null)
            {
                throw new ArgumentNullException("clientSessionPrx");
            }
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            m_Logger = logger;
            m_SessionServantProxy = sessionServantProxy;
            m_ServantProxies = new Dictionary<string, IServantProxy>();
            m_IceSessionPrx = clientSessionPrx;
            // The connection is not checked for null. CloseSession skips closing it when it is
            // null.
            m_IceConnection = connection;
            m_SessionParameters = parameters;
            // Local time at construction, not the server's time.
            m_ConnectionDate = DateTime.Now;
            // Parameters are validated before any server call, so invalid settings fail without
            // contacting the server.
            ReadSessionParameters(parameters);
            // This makes a remote call inside the constructor. Its communication exceptions leave
            // the constructor, and in that case no instance is returned.
            CreateServantsFromSession();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads session parameters.
        /// </summary>
        /// <param name="parameters">Session parameters.</param>
        /// <exception cref="System.ArgumentException">The parameters not contains the 'Client.Session.Events.Mode' key.
        /// <para>
        /// -or-
        /// </para>
        /// The value for the 'Client.Session.Events.Mode' key is not valid.
        /// <para>
        /// -or-
        /// </para>
        /// The parameters not contains the 'Client.Session.Server.Address' key.</exception>
        private void ReadSessionParameters(Dictionary<string, string> parameters)
        {
            string value;

            if (!parameters.TryGetValue("Client.Session.Events.Mode", out value))
            {
                throw new ArgumentException("The parameters not contains the 'Client.Session.Events.Mode' key");
            }
            // Enum.TryParse is case-sensitive here and also accepts numeric strings, including
            // numbers that no EventingMode member defines.
            if (!Enum.TryParse(value, out m_EventingMode))
            {
                throw new ArgumentException("The value for the 'Client.Session.Events.Mode' key is not valid");
            }

            string address;
            if (!parameters.TryGetValue("Client.Session.Server.Address", out address))
            {
                throw new ArgumentException("The parameters not contains the 'Client.Session.Server.Address' key");
            }
            // The address is stored as given; any non-null string is accepted.
            m_ServerAddress = address;
        }

        /// <summary>
        /// Gets the session data.
        /// </summary>
        /// <returns>The current session data.</returns>
        public SessionData GetSessionDatas()
        {
            return
                ExecuteAction(
                    () =>
                        {
                            var response = m_IceSessionPrx.GetSessionData();
                            // Server-side failures arrive as error codes in the result rather than
                            // as Ice exceptions, and they are turned into exceptions here.
                            if (response.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                            {
                                ExceptionManager.ThrowCommunicationException(response.RequestResult.ErrorCode);
                                // This line is reached only if ThrowCommunicationException
                                // returns, and then null is returned.
                                return null;
                            }
                            return response.SessionDataResponse;
                        });
        }


        /// <summary>
        /// Changes the state of the connection with the server.
        /// </summary>
        /// <param name="state">The new state of the connection.</param>
        private void ChangeConnectionState(ConnectionState state)
        {
            // SessionStateChanged is raised only on real transitions. Repeated Disconnected
            // results from several failed calls produce a single notification.
            if (m_SessionState != state)
            {
                m_SessionState = state;
                FireSessionStateChangedEvent(state);
            }
        }

        /// <summary>
        /// Creates the servants proxies and their corresponding needed objects from the session proxy received from the server.
        /// </summary>
        private void CreateServantsFromSession()
        {
            GetServantProxiesResult response =
                m_IceSessionPrx.GetServantProxies(new GetServantProxiesRequest());
            // A non-zero error code becomes an exception, and no proxies are created. If
            // ThrowCommunicationException does not throw, the method returns without setting
            // Connected.
            if (response.RequestResult.ErrorCode != (int) ErrorCode.NoError)
            {
                ExceptionManager.ThrowCommunicationException(response.RequestResult.ErrorCode);
                return;
            }

            if (response.Proxies != null)
            {
                foreach (KeyValuePair<string, ObjectPrx> pair in response.Proxies)
                {
                    // Keys that match no case are ignored. Dictionary.Add throws if the same key
                    // is added twice.
                    switch (pair.Key)
                    {
                        case "AutomationServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new AutomationServantProxy(this, pair.Value));
                            break;
                        case "DataAccessServant":
                            var dataAccessServantProxy = new DataAccessServantProxy(this,
                                                                                    pair.Value);
                            // The handler is attached before the proxy is stored. CloseSession
                            // detaches it through the DataAccessServant property.
                            dataAccessServantProxy.HouseConfigurationChanged +=
                                OnHouseConfigurationChanged;
                            m_ServantProxies.Add(pair.Key, dataAccessServantProxy);
                            break;
                        case "DeviceServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new DeviceServantProxy(this, pair.Value));
                            break;
                        case "ResourceTransferServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new ResourceTransferServantProxy(this,
                                                                                  pair.Value));
                            break;
                        case "ServerServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new ServerServantProxy(this, pair.Value));
                            break;
                        case "ProfileServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new ProfileServantProxy(this, pair.Value));
                            break;
                        case "HistoryServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new HistoryServantProxy(this, pair.Value));
                            break;
                        case "TimeProgramServant":
                            m_ServantProxies.Add(pair.Key,
                                                 new TimeProgramServantProxy(this, pair.Value));
                            break;
                    }
                }
            }

            // The state becomes Connected only after the proxy map is built, so handlers of
            // SessionStateChanged can already reach every servant. Before this point the state is
            // the default value of ConnectionState.
            ChangeConnectionState(ConnectionState.Connected);
        }

        /// <summary>
        /// Called by <see cref="DataAccessServantProxy"/> object when the <see cref="DataAccessServantProxy.HouseConfigurationChanged"/> is raised
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>This function try to refresh the current house configuration.
        /// <para>
        /// If the exception <see cref="CommunicationException"/> or the exception <see cref="MethodException"/> is catched, the function closes the session.
        /// </para>
        /// <para>
        /// the event <see cref="HouseConfigurationChanged"/> is raised when the house configuration version has changed
        /// </para></remarks>
        private void OnHouseConfigurationChanged(object sender, HouseConfigurationVersionsEventArgs e)
        {
            // An empty oldVersion means no configuration was known before. The check in the
            // finally block relies on this to suppress the event.
            string oldVersion = string.Empty;
            try
            {
                if (m_CurrentHouseConfigurationVersions != null)
                {
                    oldVersion = m_CurrentHouseConfigurationVersions.HouseConfigurationVersion;
                }
                // A null e makes RefreshHouseConfiguration fail on e.Data, and that exception is
                // not among the ones caught here.
                RefreshHouseConfiguration(e.Data);
            }
            catch (CommunicationException)
            {
                CloseSession();
            }
            catch (MethodException)
            {
                CloseSession();
            }
            finally
            {
                // This runs in the finally block, so it also runs after a refresh failure has
                // closed the session. It fires only when a previous version existed, so the first
                // load never raises HouseConfigurationChanged, and only when the incoming version
                // differs from that previous one. The configuration passed is whatever
                // m_CurrentHouseConfiguration holds at that moment.
                if (!string.IsNullOrEmpty(oldVersion) && e != null && e.Data != null &&
                    oldVersion != e.Data.HouseConfigurationVersion)
                {
                    FireHouseConfigurationChangedEvent(m_CurrentHouseConfiguration);
                }
            }
        }

        /// <summary>
        /// Refresh the house configuration...
        /// </summary>
        /// <param name="newConfigurationVersions">The new house configuration versions.</param>
        private void RefreshHouseConfiguration(HouseConfigurationVersionsV3 newConfigurationVersions)
        {
            // The full configuration is fetched again only when the version string changes, or
            // when no version is known yet. The same version arriving again costs no server call.
            if (m_CurrentHouseConfigurationVersions == null || m_CurrentHouseConfigurationVersions.HouseConfigurationVersion != newConfigurationVersions.HouseConfigurationVersion)
            {
                // The versions are recorded before the configuration is fetched. If
                // GetHouseConfiguration throws, the new version is kept, and a later notification
                // with that same version will not fetch again.
                m_CurrentHouseConfigurationVersions = newConfigurationVersions;

                //Get the whole house configuration
                if (DataAccessServant != null)
                {
                    m_CurrentHouseConfiguration = DataAccessServant.GetHouseConfiguration();
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// <value>Gets or sets a value indicating whether the connection must be re-established automatically.</value>
        /// </summary>
        public bool AutoReconnection { get; set; }
        /// <summary>
        /// Gets information about the connection to the H.O.M.E Server.
        /// <value><see cref="Ice.Connection"/> instance.</value>
        /// </summary>
        public Connection IceConnection
        {
            get { return m_IceConnection; }
        }
        /// <summary>
        /// Gets the state of the session.
        /// <value><see cref="ConnectionState"/></value>
        /// </summary>
        public ConnectionState SessionState
        {
            get { return m_SessionState; }
        }
        /// <summary>
        /// Gets the eventing mode with the server.
        /// <value><see cref="EventingMode"/></value>
        /// </summary>
        public EventingMode EventingMode
        {
            get { return m_EventingMode; }
        }
        /// <summary>
        /// Gets the date of the connection.
        /// <value>The connection date.</value>
        /// </summary>
        public DateTime ConnectionDate
        {
            get { return m_ConnectionDate; }
        }
        /// <summary>
        /// Gets the ip address or the HostName of the server.
        /// <value>The server address.</value>
        /// </summary>
        public string ServerAddress
        {
            get { return m_ServerAddress; }
        }
        /// <summary>
        /// Gets the <see cref="ResourceTransferServantProxy"/> linked with the session.
        /// </summary>
        public ResourceTransferServantProxy ResourceTransferServant
        {
            // Every servant getter returns null when the server did not provide that servant.
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("ResourceTransferServant", out proxy);
                return proxy as ResourceTransferServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="ServerServantProxy"/> linked with the session.
        /// </summary>
        public ServerServantProxy ServerServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("ServerServant", out proxy);
                return proxy as ServerServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="DeviceServantProxy"/> linked with the session.
        /// </summary>
        public DeviceServantProxy DeviceServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("DeviceServant", out proxy);
                return proxy as DeviceServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="HistoryServantProxy"/> linked with the session.
        /// </summary>
        public HistoryServantProxy HistoryServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("HistoryServant", out proxy);
                return proxy as HistoryServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="DataAccessServantProxy"/> linked with the session.
        /// </summary>
        protected DataAccessServantProxy DataAccessServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("DataAccessServant", out proxy);
                return proxy as DataAccessServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="AutomationServantProxy"/> linked with the session.
        /// </summary>
        public AutomationServantProxy AutomationServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("AutomationServant", out proxy);
                return proxy as AutomationServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="ProfileServantProxy"/> linked with the session.
        /// </summary>
        public ProfileServantProxy ProfileServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("ProfileServant", out proxy);
                return proxy as ProfileServantProxy;
            }
        }
        /// <summary>
        /// Gets the <see cref="TimeProgramServantProxy"/> linked with the session.
        /// </summary>
        public TimeProgramServantProxy TimeProgramServant
        {
            get
            {
                IServantProxy proxy;
                m_ServantProxies.TryGetValue("TimeProgramServant", out proxy);
                return proxy as TimeProgramServantProxy;
            }
        }

        /// <summary>
        /// The parameters used during the session creation
        /// </summary>
        public Dictionary<string, string> SessionParameters { get { return m_SessionParameters; } }
        #endregion

        /// <summary>
        /// Closes the client session with the H.O.M.E server.
        /// </summary>
        public void CloseSession()
        {
            try
            {
                // Only a Connected session asks the server to close. The state is set directly
                // here rather than through ChangeConnectionState, so this transition raises no
                // SessionStateChanged event.
                if (m_SessionState == ConnectionState.Connected)
                {
                    m_IceSessionPrx.CloseSession();
                    m_SessionState = ConnectionState.Disconnected;
                }
                if (m_IceConnection != null)
                {
                    // With Ice, close(false) is a graceful close rather than a forced one. It runs
                    // even when the session was not Connected, so the socket is released in every
                    // state.
                    m_IceConnection.close(false);
                }
            }
            catch (LocalException ex)
            {
                m_Logger.warning("CloseSession error: " + ex.Message);
            }
            finally
            {
                // The handler is detached and SessionClosed is raised even when closing failed.
                // This stops later configuration notifications from reaching a closed session.
                if (DataAccessServant != null)
                {
                    DataAccessServant.HouseConfigurationChanged -=
                        OnHouseConfigurationChanged;
                }

                FireSessionClosedEvent();
            }
        }

        /// <summary>
        /// Gets the house configuration.
        /// </summary>
        /// <returns><see cref="XElement"/> representing the house configuration</returns>
        public XElement GetCurrentHouseConfiguration()
        {
            // A cached configuration is returned without asking the server for a newer version.
            // Only RefreshHouseConfiguration updates it.
            if (m_CurrentHouseConfiguration == null)
            {
                // Both values stay null when no DataAccessServant was provided by the server. In
                // that case every call retries them.
                m_CurrentHouseConfigurationVersions = GetHouseConfigurationVersions();
                m_CurrentHouseConfiguration = GetHouseConfiguration();
            }

            return m_CurrentHouseConfiguration;
        }

        /// <summary>
        /// Gets the house configuration.
        /// </summary>
        /// <returns><see cref="XElement"/> representing the house configuration</returns>
        public XElement GetHouseConfiguration()
        {
            XElement houseConfiguration = null;
            // This returns null rather than throwing when the server offered no DataAccessServant.
            if (DataAccessServant != null)
            {
                houseConfiguration = DataAccessServant.GetHouseConfiguration();
            }
            return houseConfiguration;
        }

        /// <summary>
        /// Gets a part of the house configuration.
        /// </summary>
        /// <param name="configurationPart">The part to retrieve.</param>
        /// <returns><see cref="XElement"/> representing the requested house configuration part</returns>
        public XElement GetHouseConfiguration(ElementType configurationPart)
        {
            XElement houseConfiguration = null;
            if (DataAccessServant != null)
            {
                houseConfiguration = DataAccessServant.GetHouseConfiguration(configurationPart);
            }
            return houseConfiguration;
        }

        /// <summary>
        /// Get the current house configuration versions
        /// </summary>
        /// <returns>The current <see cref="HouseConfigurationVersionsV3"/></returns>
        public HouseConfigurationVersionsV3 GetCurrentHouseConfigurationVersions()
        {
            // The versions are fetched once and cached. A null result is not cached, so the next
            // call asks again.
            return m_CurrentHouseConfigurationVersions ?? (m_CurrentHouseConfigurationVersions = GetHouseConfigurationVersions());
        }

        /// <summary>
        /// Gets the house configuration versions.
        /// </summary>
        /// <returns><see cref="HouseConfigurationVersionsV3"/> instance.</returns>
        public HouseConfigurationVersionsV3 GetHouseConfigurationVersions()
        {
            HouseConfigurationVersionsV3 versions = null;
            if (DataAccessServant != null)
            {
                versions = DataAccessServant.GetHouseConfigurationVersions();
            }
            return versions;
        }

        /// <summary>
        /// Gets the pending events on the server associated with this session.
        /// </summary>
        /// <returns>A list of <see cref="ServerEvent"/>.</returns>
        public List<ServerEvent> GetPendingEvents()
        {
            // A disconnected session returns null without any network call. Callers cannot tell
            // this apart from a failed call.
            if (m_SessionState == ConnectionState.Disconnected)
            {
                return null;
            }

            return ExecuteAction(
                () =>
                    {
                        var response = m_IceSessionPrx.GetPendingEvents();
                        if (response.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                        {
                            ExceptionManager.ThrowCommunicationException(response.RequestResult.ErrorCode);
                            return null;
                        }

                        return response.Events;
                    });
        }

        /// <summary>
        /// Get some session informations.
        /// </summary>
        /// <returns><see cref="SessionDetails"/>.</returns>
        public SessionDetails Ping()
        {
            // A disconnected session still pings, so that a successful ping can reconnect it.
            if (m_IceSessionPrx == null)
            {
                return null;
            }

            return ExecuteAction(
                () =>
                    {
                        SessionDetails response = null;
                        var pingResult = m_IceSessionPrx.Ping();
                        if (pingResult.RequestResult.ErrorCode != (int) ErrorCode.NoError)
                        {
                            ExceptionManager.ThrowCommunicationException(pingResult.RequestResult.ErrorCode);
                        }
                        else
                        {
                            response = pingResult.SessionDetailsResponse;
                            // PingCompleted is raised before the state returns to Connected. A
                            // successful ping is what brings a session back from Disconnected.
                            FirePingCompletedEvent(response);
                            ChangeConnectionState(ConnectionState.Connected);
                        }
                        return response;
                    });
        }

        /// <summary>
        /// Processes the server events (for the session only).
        /// </summary>
        /// <param name="serverEvents">The server events.</param>
        private void InternalProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            foreach (ServerEvent serverEvent in serverEvents)
            {
                // A closing server raises ServerClosing first and then marks the session
                // Disconnected. An expired session only changes state.
                if (serverEvent is ServerClosingServerEvent)
                {
                    FireServerClosingEvent();
                    ChangeConnectionState(ConnectionState.Disconnected);
                }
                else if (serverEvent is SessionExpiredServerEvent)
                {
                    ChangeConnectionState(ConnectionState.Disconnected);
                }
            }
        }

        /// <summary>
        /// Executes the method in parameter on the server. Catch all needed communication exceptions.
        /// </summary>
        /// <typeparam name="T">Type of the returned value.</typeparam>
        /// <param name="method">The method to try to execute.</param>
        /// <returns>The returned value of the method.</returns>
        /// <exception cref="System.ArgumentNullException"><c>method</c> is <see langword="null" />.</exception>
        public T ExecuteAction<T>(Func<T> method) where T : class
        {
            // Connection failures do not throw to the caller. The action returns default(T), which
            // is null for this reference-type constraint, and the state becomes Disconnected. All
            // other exceptions, including the ones thrown by ExceptionManager, propagate.
            if (method == null)
                throw new ArgumentNullException("method");

            var result = default(T);
            try
            {
                // Try to call the method
                result = method();
            }
            catch (ObjectNotExistException)
            {
                ChangeConnectionState(ConnectionState.Disconnected);
            }
            catch (ConnectionLostException)
            {
                ChangeConnectionState(ConnectionState.Disconnected);
            }
            catch (ConnectionRefusedException)
            {
                // A refused connection is treated as the server going away. ServerClosing is
                // raised before the state changes, so its handlers still see the previous state.
                FireServerClosingEvent();
                ChangeConnectionState(ConnectionState.Disconnected);
            }
            return result;
        }
        /// <summary>
        /// Executes the method in parameter on the server. Catch all needed communication exceptions.
        /// </summary>
        /// <param name="method">The method to try to execute.</param>
        /// <exception cref="System.ArgumentNullException"><c>method</c> is <see langword="null" />.</exception>
        public void ExecuteAction(Action method)
        {
            // Same failure handling as the generic overload, for actions without a result.
            if (method == null)
                throw new ArgumentNullException("method");

            try
            {
                // Try to call the method
                method();
            }
            catch (ObjectNotExistException)
            {
                ChangeConnectionState(ConnectionState.Disconnected);
            }
            catch (ConnectionLostException)
            {
                ChangeConnectionState(ConnectionState.Disconnected);
            }
            catch (ConnectionRefusedException)
            {
                FireServerClosingEvent();
                ChangeConnectionState(ConnectionState.Disconnected);
            }
        }

        #region Notifications
        /// <summary>
        /// Raised when the server is closing.
        /// </summary>
        public event EventHandler ServerClosing;

        /// <summary>
        /// Raises the <see cref="ServerClosing"/> event.
        /// </summary>
        private void FireServerClosingEvent()
        {
            if (ServerClosing != null)
            {
                ServerClosing(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raised when the session is closed.
        /// </summary>
        public event EventHandler SessionClosed;
        /// <summary>
        /// Raises the <see cref="SessionClosed"/> event.
        /// </summary>
        private void FireSessionClosedEvent()
        {
            if (SessionClosed != null)
            {
                SessionClosed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when a ping of the session has completed.
        /// </summary>
        public event EventHandler<PingCompletedEventArgs> PingCompleted;
        /// <summary>
        /// Raises the <see cref="PingCompleted"/> event.
        /// </summary>
        private void FirePingCompletedEvent(SessionDetails details)
        {
            if (PingCompleted != null)
            {
                PingCompleted(this, new PingCompletedEventArgs(details));
            }
        }

        /// <summary>
        /// Raised when the house configuration has changed.
        /// </summary>
        public event EventHandler<HouseConfigurationEventArgs> HouseConfigurationChanged;
        /// <summary>
        /// Raises the <see cref="HouseConfigurationChanged"/> event.
        /// </summary>
        /// <param name="houseConfiguration">The new house configuration.</param>
        private void FireHouseConfigurationChangedEvent(XElement houseConfiguration)
        {
            if (HouseConfigurationChanged != null)
            {
                HouseConfigurationChanged(this, new HouseConfigurationEventArgs(houseConfiguration));
            }
        }

        /// <summary>
        /// Raised by <see cref="ClientSession"/> object when new server events arrived
        /// </summary>
        public event EventHandler<ServerEventsEventArgs> ServerEventRaised;
        /// <summary>
        /// Raises the <see cref="ServerEventRaised"/> event.
        /// </summary>
        /// <param name="serverEvents">The server events.</param>
        private void FireServerEventRaisedEvent(List<ServerEvent> serverEvents)
        {
            if (ServerEventRaised != null)
            {
                ServerEventRaised(this, new ServerEventsEventArgs(serverEvents));
            }
        }

        /// <summary>
        /// Raised when the state of the session has changed.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> SessionStateChanged;
        /// <summary>
        /// Raises the <see cref="SessionStateChanged"/> event.
        /// </summary>
        private void FireSessionStateChangedEvent(ConnectionState state)
        {
            if (SessionStateChanged != null)
            {
                SessionStateChanged(this, new ConnectionStateEventArgs(state));
            }
        }

        #endregion
        #region IServantProxy Members

        /// <summary>
        /// Gets the identity of the servant.
        /// </summary>
        /// <value>The servant identity.</value>
        public string ServantIdentity
        {
            // This identity is not a key in m_ServantProxies. Events for the session itself are
            // selected by "SessionServant" instead.
            get { return "ClientSession"; }
        }
        /// <summary>
        /// Processes the server events.
        /// </summary>
        /// <param name="serverEvents">The server events.</param>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            // The sequence is materialized once because it is enumerated many times: once per
            // subscriber, once for the session filter and once per servant proxy. A List argument
            // is reused as it is, without copying.
            var listEvents = serverEvents as List<ServerEvent> ?? serverEvents.ToList();
            FireServerEventRaisedEvent(listEvents);
            // Only events whose EventKind is "SessionServant" go to the session's own handling.
            // Every subscriber to ServerEventRaised has already seen the full list one line above,
            // so it is notified before the session state changes.
            InternalProcessServerEvents(listEvents.Where(serverEvent => serverEvent.EventKind == "SessionServant"));
            // Call servant proxies with the specific list of events
            new List<IServantProxy>(m_ServantProxies.Values).ForEach(prx => prx.ProcessServerEvents(listEvents.Where(serverEvent => serverEvent.EventKind == prx.ServantIdentity)));
        }
        /// <summary>
        /// Cleans this instance. Release all resources used by the servant.
        /// </summary>
        public void Clean()
        {
            // Clean drops the session proxy without closing it on the server. Close the session
            // first when the server should be told.
            m_IceSessionPrx = null;
            if (m_SessionServantProxy != null)
            {
                m_SessionServantProxy.Clean();
                m_SessionServantProxy = null;
            }
            // The servants are copied to a list before cleaning them
            var servants = new List<IServantProxy>(m_ServantProxies.Values);
            foreach (var servantProxy in servants)
            {
                servantProxy.Clean();
            }
            m_ServantProxies.Clear();
        }

        #endregion
    }
}
