using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Timers;

using Braroren.Open.Common.CommunicationLayer.Clients.Callback;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Logger;
using Braroren.Open.Common.CommunicationLayer.Clients.Properties;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.Clients.Settings;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
	/// <summary>
	/// Communication manager class contains lists of servants.
	/// Servants own each one a session.
	/// </summary>
	public class CommunicationManager : ICommunicationManager, IDisposable
	{
		/// <summary>
		/// Server port.
		/// </summary>
		private const int SERVER_PORT = 4505;

		/// <summary>
		/// Period of time in milliseconds elapsed between two ping tentatives.
		/// </summary>
		private const int TIMER_DELAY = 30000;

		/// <summary>
		/// Time allocated to servants to respond.
		/// </summary>
		private const string ICE_TIMEOUT = "30000";

		/// <summary>
		/// "servants" name.
		/// </summary>
		private static readonly List<string> SERVANT_IDENTIFIERS =
			new List<string>
			{
				"AutomationServant",
				"DataAccessServant",
				"DeviceServant",
				"ResourceTransferServant",
				"ServerServant",
				"ProfileServant",
				"HistoryServant",
				"TimeProgramServant"
			};

		/// <summary>
		/// Active sessiono dictionary.
		/// Key: connection
		/// Value: active session
		/// </summary>
		private readonly Dictionary<Connection, ClientSession> m_Sessions;

		/// <summary>
		/// Communicator.
		/// </summary>
		private readonly Communicator m_Communicator;

		/// <summary>
		/// Timer that generates ping process.
		/// </summary>
		private readonly System.Timers.Timer m_PingTimer;

		/// <summary>
		/// Session callback.
		/// </summary>
		private readonly Callback.SessionCallback m_SessionCallback;

		/// <summary>
		/// Callback identity.
		/// </summary>
		private static readonly Identity CALLBACK_IDENTITY =
			new Identity("SessionProxyCallback", string.Empty);

		/// <summary>
		/// Ice object adapter.
		/// </summary>
		private readonly ObjectAdapter m_Adapter;

		/// <summary>
		/// Logger component of the application using communication manager.
		/// </summary>
		private Ice.Logger m_Logger;

		/// <summary>
		/// ClientManager class consructor.
		/// </summary>
		public CommunicationManager()
			: this(null)
		{ }

		/// <summary>
		/// CommunicationManager class constructor.
		/// </summary>
		/// <param name="logger">Logger provided by application.</param>
		public CommunicationManager(Ice.Logger logger)
			: this(null, logger)
		{ }

		/// <summary>
		/// CommunicationManager class constructor.
		/// </summary>
		/// <param name="logger">Logger provided by application.</param>
		/// <param name="settings">Setting.File</param>
		public CommunicationManager(Dictionary<string, string> settings, Ice.Logger logger = null)
		{
			// A null logger falls back to GenericLogger, so Logger is non-null after construction
			// unless it is later set to null.
			m_Logger = logger ?? new GenericLogger();
			m_Sessions = new Dictionary<Connection, ClientSession>();
			// The communicator must exist before the adapter. Null settings mean the
			// SettingsProvider defaults are used.
			m_Communicator = CreateCommunicator(settings);
			// An empty adapter name gives an adapter with no configured endpoints. It hosts the
			// session callback.
			m_Adapter = m_Communicator.createObjectAdapter(string.Empty);
			m_Adapter.activate();
			m_SessionCallback = new Callback.SessionCallback();
			// Subscribe before the servant is added to the already active adapter, so no early
			// callback is missed.
			m_SessionCallback.ServerEventsRaised += OnSessionCallbackServerEventsRaised;
			// All sessions share this one callback object under a fixed identity. Events are
			// routed to sessions by connection in OnSessionCallbackServerEventsRaised.
			m_Adapter.add(m_SessionCallback, CALLBACK_IDENTITY);
			// Pings every 30000 ms (30 s). System.Timers.Timer raises Elapsed on a thread pool
			// thread, so the handler runs at the same time as callers.
			m_PingTimer = new System.Timers.Timer(TIMER_DELAY);
			m_PingTimer.Elapsed += OnPingTimerElapsed;
			// The timer starts even with no sessions. Each tick then finds an empty list.
			m_PingTimer.Start();
		}

		/// <summary>
		/// Property to access to session list.
		/// </summary>
		public Dictionary<Connection, ClientSession> Sessions
		{
			// This is the live dictionary, not a copy. Code iterating it should lock its
			// ICollection.SyncRoot, as this class does.
			get { return m_Sessions; }
		}

		/// <summary>
		/// Property to access to the app component logger.
		/// </summary>
		public Ice.Logger Logger
		{
			get { return m_Logger; }
			set { m_Logger = value; }
		}

		/// <summary>
		/// Handles ping timer elapsed events.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnPingTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// Copying the values lets CloseSession change m_Sessions while the loop runs.
			var sessions = new List<ClientSession>(m_Sessions.Values);
			sessions.ForEach(
				(ClientSession session) =>
				{
					try
					{
						// Disconnected sessions are skipped rather than closed here.
						// OnSessionStateChange closes them when they reach that state.
						if (session.SessionState != ConnectionState.Disconnected)
						{
							session.Ping();
							Logger.print(string.Format(CultureInfo.InvariantCulture,
								Properties.Messages.PingMessage, session.ServerAddress));
						}
					}
					catch (Ice.TimeoutException)
					{
						Logger.error(string.Format(CultureInfo.InvariantCulture,
							Properties.Messages.PingTimeOutMessage, session.ServerAddress));
						// A ping timeout closes the session. Removal from m_Sessions happens only
						// in RemoveSession, through the SessionClosed event.
						CloseSession(session);
					}
					catch (CommunicationException ex)
					{
						Logger.error(string.Format(
							CultureInfo.InvariantCulture,
							Properties.Messages.PingErrorMessage,
							session.ServerAddress,
							ex.ErrorCode));
						CloseSession(session);
					}
					catch (System.Exception)
					{
						// Any other failure also closes the session. Each session's exception is
						// caught, so one failing server does not stop pings to the others.
						Logger.error(string.Format(CultureInfo.InvariantCulture, Properties.Messages.PingGenericErrorMessage, session.ServerAddress));
						CloseSession(session);
					}
				});
		}

		/// <summary>
		/// Handles session raised event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnSessionCallbackServerEventsRaised(object sender, SessionCallbackEventArgs e)
		{
			ClientSession session;
			// Uses the same lock as the adds and removes, because this runs on an Ice callback
			// thread.
			lock (((ICollection)m_Sessions).SyncRoot)
			{
				// Events from a connection with no registered session, such as one already
				// removed, are dropped.
				m_Sessions.TryGetValue(e.CurrentContext.con, out session);
			}
			if (session != null)
			{
				// Processing runs outside the lock, so a slow handler does not block session
				// creation or removal.
				session.ProcessServerEvents(e.ServerEvents);
			}
		}

		/// <summary>
		/// Creates the communicator.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <returns></returns>
		private static Communicator CreateCommunicator(Dictionary<string, string> settings)
		{
			var initData = new InitializationData();
			initData.properties = CreateInitializationProperties(settings);
			// Set after the user settings, so it overrides any Ice.Override.Timeout given there.
			// The value is in milliseconds (30000 = 30 s).
			initData.properties.setProperty("Ice.Override.Timeout", ICE_TIMEOUT);
			return Util.initialize(initData);
		}

		/// <summary>
		/// Creates the initialization properties.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <returns></returns>
		private static Ice.Properties CreateInitializationProperties(Dictionary<string, string> settings)
		{
			// Null settings mean the SettingsProvider defaults. An empty dictionary means no
			// properties are set at all.
			var parameters = settings ?? SettingsProvider.DefaultSettings;
			var initProperties = Util.createProperties();
			string value;
			var keys = parameters.Keys;
			foreach (var key in keys)
			{
				if (parameters.TryGetValue(key, out value))
				{
					initProperties.setProperty(key, value);
				}
			}
			return initProperties;
		}

		/// <summary>
		/// Closes the manager.
		/// Closes all the open sessions.
		/// </summary>
		public void Close()
		{
			if (m_Sessions.Count > 0)
			{
				List<ClientSession> sessions;
				// The copy is taken under the lock because closing a session may change
				// m_Sessions.
				lock (((ICollection)m_Sessions).SyncRoot)
				{
					sessions = m_Sessions.Values.ToList();
				}
				sessions.ForEach(CloseSession);
			}
			// Empties the table even for sessions whose close did not remove them.
			m_Sessions.Clear();
		}

		/// <summary>
		/// Clean and close this ressource properly
		/// </summary>
		private void Clean()
		{
			// Detach the handler first so that no server event reaches the manager during
			// teardown.
			m_SessionCallback.ServerEventsRaised -= OnSessionCallbackServerEventsRaised;
			m_Adapter.remove(CALLBACK_IDENTITY);
			// Stop the pings before the communicator they use is destroyed.
			m_PingTimer.Stop();
			m_Adapter.destroy();
			// The communicator is destroyed last, after the adapter it created.
			m_Communicator.destroy();
		}

		/// <summary>
		/// Closes the session.
		/// </summary>
		/// <param name="session">The session.</param>
		public void CloseSession(ClientSession session)
		{
			lock (((ICollection)m_Sessions).SyncRoot)
			{
				// Null and sessions not owned by this manager are ignored. The check and the close
				// share the lock used by RemoveSession.
				if (session != null && m_Sessions.ContainsValue(session))
				{
					// This closes the session but does not remove it. Removal waits for its
					// SessionClosed event.
					session.CloseSession();
				}
			}
		}

		/// <summary>
		/// Creates a session with submitted parameters.
		/// The session is opened with default parameters.
		/// </summary>
		/// <param name="serverAddress">Address of the server.</param>
		/// <param name="eventingMode">Eventing mode.</param>
		/// <param name="autoReconnect">Auto reconnect mode.</param>
		/// <returns>
		/// Open session.
		/// </returns>
		public ClientSession CreateSession(string serverAddress, EventingMode eventingMode, bool autoReconnect)
		{
			return CreateSession(serverAddress, eventingMode, autoReconnect, null);
		}

		/// <summary>
		/// Creates a session with submitted parameters.
		/// </summary>
		/// <param name="serverAddress">Remote server.</param>
		/// <param name="eventingMode">Eventing mode.</param>
		/// <param name="autoReconnect">Auto reconnect mode.</param>
		/// <param name="parameters">Parameters.</param>
		/// <returns>Open session.</returns>
		public ClientSession CreateSession(string serverAddress, EventingMode eventingMode, bool autoReconnect,
			Dictionary<string, string> parameters)
		{
			// The proxy and its Ice connection are obtained first. That connection later becomes
			// the session's key in m_Sessions.
			var servantProxy = new SessionServantProxy(m_Communicator, m_Adapter, serverAddress, SERVER_PORT);
			var iceConnection = servantProxy.IceConnection;

			// A null dictionary is replaced with defaults. A dictionary from the caller is
			// modified in place below and handed to the session.
			if (parameters == null)
			{
				parameters = ClientSessionProperties.CreateSessionDefaultProperties();
			}
			// Address and eventing mode always overwrite any values the caller put under these
			// keys.
			parameters[ClientSessionProperties.SESSION_SERVER_ADDRESS] = serverAddress;
			parameters[ClientSessionProperties.SESSION_EVENTING_MODE] = eventingMode.ToString();

			var sessionProxyRequest = CreateSessionProxyRequest(eventingMode, parameters);

			var createResult = servantProxy.CreateSessionProxy(sessionProxyRequest);

			// Any code other than Success ends creation before a session is built or registered.
			if (createResult.RequestResult.ErrorCode != ((int)ErrorCode.NoError))
			{
				ExceptionManager.ThrowCommunicationException(createResult.RequestResult.ErrorCode);
				return null;
			}

			// AutoReconnection is set through the initializer, after the constructor has run.
			var session = new ClientSession(servantProxy, createResult.SessionProxy, iceConnection, parameters, m_Logger)
			{
				AutoReconnection = autoReconnect
			};
			// Handlers are attached before registration. RemoveSession detaches them again.
			session.SessionStateChanged += OnSessionStateChange;
			session.SessionClosed += OnSessionClosed;
			lock (((ICollection)m_Sessions).SyncRoot)
			{
				// Add throws if the connection is already a key, so two sessions cannot share one
				// Ice connection.
				m_Sessions.Add(iceConnection, session);
			}
			return session;

		}

		/// <summary>
		/// Remove session from sessions list and clean resources.
		/// </summary>
		/// <param name="session">Session.</param>
		private void RemoveSession(ClientSession session)
		{
			lock (((ICollection)m_Sessions).SyncRoot)
			{
				if (session != null && m_Sessions.ContainsValue(session))
				{
					session.Clean();
					session.SessionStateChanged -= OnSessionStateChange;
					session.SessionClosed -= OnSessionClosed;
					// Removal uses the session's own IceConnection, the same key CreateSession
					// registered.
					m_Sessions.Remove(session.IceConnection);
				}
			}
		}

		/// <summary>
		/// Creates the session proxy request.
		/// </summary>
		/// <param name="eventingMode">The eventing mode.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		private static SessionProxyRequest CreateSessionProxyRequest(EventingMode eventingMode, Dictionary<string, string> parameters)
		{
			// Starts from defaults: empty credentials, ClientType.Client, the runtime version, and
			// the default events duration and count. The parameters below override them.
			var sessionProxyRequest =
				new SessionProxyRequest((int)ClientType.Client,
					System.Environment.Version.ToString(), ClientSessionProperties.DEFAULT_CLIENT_VERSION
					, new AuthenticationCredentials(), (int)eventingMode, ClientSessionProperties.DEFAULT_SESSION_EVENTS_DURATION, ClientSessionProperties.DEFAULT_SESSION_EVENTS_COUNT, SERVANT_IDENTIFIERS);

			string value;
			int iValue;

			if (parameters.TryGetValue(ClientSessionProperties.CLIENT_TYPE, out value))
			{
				// Only integer strings are applied. A name such as the one written by
				// CreateSessionDefaultProperties leaves ClientType unchanged.
				if (int.TryParse(value, out iValue))
				{
					sessionProxyRequest.ClientType = iValue;
				}
			}

			if (parameters.TryGetValue(ClientSessionProperties.CLIENT_VERSION, out value))
			{
				sessionProxyRequest.SoftwareVersion = value;
			}

			string login, password;
			var hasLogin = parameters.TryGetValue(ClientSessionProperties.AUTHENTICATION_LOGIN, out login);
			var hasPassword = parameters.TryGetValue(ClientSessionProperties.AUTHENTICATION_PASSWORD, out password);
			// Credentials are sent only when both the login and password keys exist. With either
			// missing, the default empty credentials are kept.
			if (hasLogin && hasPassword)
			{
				sessionProxyRequest.CredentialsInformation =
					new AuthenticationCredentials(true, login, password);
			}

			if (parameters.TryGetValue(ClientSessionProperties.SESSION_EVENTS_DURATION, out value))
			{
				// The duration string is passed on unchecked. The default is an ISO 8601 interval
				// built from 10 seconds.
				sessionProxyRequest.Duration = value;
			}

			if (parameters.TryGetValue(ClientSessionProperties.SESSION_EVENTS_COUNT, out value))
			{
				// A count that is not an integer is ignored, and the default of 3000 stays.
				if (int.TryParse(value, out iValue))
				{
					sessionProxyRequest.Count = iValue;
				}
			}
			return sessionProxyRequest;
		}

		/// <summary>
		/// Closes the session on session close.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnSessionClosed(object sender, EventArgs e)
		{
			// The cast yields null for a sender that is not a ClientSession, and RemoveSession
			// ignores null.
			RemoveSession(sender as ClientSession);
		}

		/// <summary>
		/// Removes session / closes it when it becomes disconnected.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Braroren.Open.Common.CommunicationLayer.Clients.Events.ConnectionStateEventArgs"/> instance containing the event data.</param>
		private void OnSessionStateChange(object sender, ConnectionStateEventArgs e)
		{
			// Only the change to Disconnected triggers a close. Other states are ignored.
			if (e.Data == ConnectionState.Disconnected)
			{
				CloseSession(sender as ClientSession);
			}
		}

		/// <summary>
		/// Gets the session attached to submitted ip address.
		/// </summary>
		/// <param name="ipAddress">Ip address of a server.</param>
		/// <returns>Session.</returns>
		public ClientSession GetSession(string ipAddress)
		{
			ClientSession session;
			lock (((ICollection)m_Sessions).SyncRoot)
			{
				// Uses exact, case-sensitive string matching and returns null when nothing
				// matches. If several sessions share an address, the one returned depends on
				// dictionary order.
				session = m_Sessions.Values.FirstOrDefault(candidate => candidate.ServerAddress == ipAddress);
			}
			return session;
		}

		/// <summary>
		/// Determines whether the server at the specified address answers.
		/// </summary>
		/// <param name="serverAddress">The server address identifying the remote server.</param>
		/// <returns>
		///   <c>true</c> if available; otherwise, <c>false</c>.
		/// </returns>
		public bool IsServerAvailable(string serverAddress)
		{
			bool result;
			try
			{
				// A separate proxy is used only for this probe. It is never added to m_Sessions.
				var sessionServantProxy = new SessionServantProxy(m_Communicator, m_Adapter, serverAddress, SERVER_PORT);
				var servantVersions = sessionServantProxy.GetServantVersions();
				// Only an error code of 0 counts as available.
				result = servantVersions.RequestResult.ErrorCode == 0;
				// close(false) closes gracefully, letting pending requests finish.
				sessionServantProxy.IceConnection.close(false);
				sessionServantProxy.Clean();
			}
			catch (System.Exception ex)
			{
				// Any failure, such as a refused connection or a timeout, is traced and reported
				// as false.
				Logger.trace("DEBUG", "Exception on IsServerAvailable: " + ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Dispose all resources like communicator.
		/// </summary>
		public void Dispose()
		{
			// Call the private Dispose(bool) helper and indicate 
			// that we are explicitly disposing
			Dispose(true);

			// Tell the garbage collector that the object doesn't require any
			// cleanup when collected since Dispose was called explicitly.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose all resources.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Sessions are closed while the communicator still exists. Clean destroys it
			// afterwards.
			Close();
			Clean();
		}
	}
}
