using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using Braroren.Open.Common.Enumerations;
using Ice;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
	/// <summary>
	/// Represents a specialized Ice servant that manages sessions and events.
	/// </summary>
	internal class ICESessionServant : SessionServantV2Disp_, IServant
	{
		#region Private variables

		private const int CHECK_CONNECTIONS_PROCESS_INTERVAL = 3000;
		private const int LEASE_DURATION = 60;
		private const string CHECK_CONNECTIONS_THREAD_NAME = "Thread used to periodically check sessions state";
		private Thread m_CheckConnectionsThread;
		private volatile bool m_StopCheckConnectionsThread = false;
		private Communicator m_Communicator;
		private Dictionary<string, IServant> m_Servants;
		private const int MAX_SESSION = 30;
		private const string BATCH_EVENT_THREAD_NAME = "Thread used to periodically checks if there are pending events";
		private int m_BatchEventThreadDelay = 5000;
		private Thread m_BatchEventThread;
		private volatile bool m_StopBatchEventThread = false;
		private const string THREAD_NAME = "Thread used to fire server events";
		private Thread m_EventSendingThread;
		private AutoResetEvent m_EventAutoResetEvent = new AutoResetEvent(false);
		private bool m_StopEventSendingThread = false;
		private List<ServerEvent> m_ServerEventsBuffer = new List<ServerEvent>();
		private static readonly ILog logger = LogManager.GetLogger("Server.ICE.SessionServant");

		#endregion Private variables

		#region Properties
		private List<ICESession> m_SessionProxies = new List<ICESession>();
		public string VersionNumber
		{
			get { return "3.0.0.0"; }
		}

		public string IdentityString
		{
			get { return "SessionServant"; }
		}

		public Communicator Communicator
		{
			get { return m_Communicator; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="communicator"></param>
		/// <param name="servants"></param>
		public ICESessionServant(Communicator communicator, Dictionary<string, IServant> servants)
		{
			this.m_Communicator = communicator;
			this.m_Servants = servants;
			m_CheckConnectionsThread = new Thread(CheckConnectionsState);
			m_CheckConnectionsThread.IsBackground = true;
			m_CheckConnectionsThread.Name = CHECK_CONNECTIONS_THREAD_NAME;
			m_CheckConnectionsThread.Start();
			m_BatchEventThread = new Thread(this.CheckPendingEvents);
			m_BatchEventThread.IsBackground = true;
			m_BatchEventThread.Name = BATCH_EVENT_THREAD_NAME;
			m_BatchEventThread.Start();

		}

		internal ICESession GetSession(string servantIdentity, Identity proxyIdentity)
		{
			ICESession returnValue = null;
			if (!String.IsNullOrEmpty(servantIdentity) && proxyIdentity != null)
			{
				lock (((ICollection)m_SessionProxies).SyncRoot)
				{
					returnValue = m_SessionProxies.Find(s => s.ContainsProxy(servantIdentity, proxyIdentity));
				}
			}
			return returnValue;
		}
		/// <summary>
		/// Background loop, every 3000 ms, that closes and drops sessions that have expired or
		/// whose event sending failed. Any exception ends the loop for good, so expired sessions
		/// are no longer removed after that.
		/// </summary>
		private void CheckConnectionsState()
		{
			try
			{
				while (!m_StopCheckConnectionsThread)
				{
					lock (((ICollection)m_SessionProxies).SyncRoot)
					{
						// Removal is done in a second pass because removing from m_SessionProxies
						// inside its own ForEach would invalidate the enumeration.
						List<ICESession> sessionToRemoveList = new List<ICESession>();
						m_SessionProxies.ForEach(session =>
						{
							if (session.ExpirationDate <= ICESession.DateTimeNow || session.State == SessionState.OpenOnEventError)
							{
								sessionToRemoveList.Add(session);
								// The session is closed while the lock is held, so a slow Close
								// delays every other caller that needs the session list.
								session.Close();
							}
						});
						sessionToRemoveList.ForEach(sessionToRemove =>
							{
								if (logger.IsInfoEnabled)
								{
									logger.InfoFormat("A session has been deleted because it has expired or become invalid (Id: {0}).", sessionToRemove.SessionId);
								}
								m_SessionProxies.Remove(sessionToRemove);
							});
					}
					Thread.Sleep(CHECK_CONNECTIONS_PROCESS_INTERVAL);
				}
			}
			catch (System.Exception ex)
			{
				logger.Error("An error occured into the check connections state thread", ex);
			}
		}
		#endregion

		#region SessionServantV2Disp_ implementation

		/// <summary>
		/// Close the session specified in the context
		/// </summary>
		/// <param name="current__">Ice Current object containing informations about the communication.</param>
		public override void CloseSession(Current current__)
		{
		}

		public override SessionResult CreateSession(SessionRequest sessionRequest, Current current__)
		{
			return new SessionResult(null, new Result((int)ICEErrorCode.DeprecatedMethod, null));
		}

		public override SessionResult Ping(Current iceCurrent)
		{
			return new SessionResult(null, new Result((int)ICEErrorCode.DeprecatedMethod, null));
		}

		public void FireServerClosing()
		{
			lock (((ICollection)m_SessionProxies).SyncRoot)
			{ 
			//Be carefull, event though the connection may be valid at that time, 
			//the server may be shutting down and the audit event may failed because the server is not there anymore
			m_SessionProxies.ForEach(session =>
			{
				//we send an event to each connected client to let them know that we're about to close
				session.SendEvents(new List<ServerEvent>{new ServerClosingServerEvent("SessionServant", null)});
			});
			}
		}
		public override Result SubscribeToEvents(SubscribeToEventsRequest request, Current iceCurrent)
		{
			return new Result((int)ICEErrorCode.DeprecatedMethod, null);
		}

		public override Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Current iceCurrent)
		{
			return new Result((int)ICEErrorCode.DeprecatedMethod, null);
		}
		#endregion

		#region IServant implementation

		/// <summary>
		/// Clean the servant and stop the session servant.
		/// </summary>
		public void Clean()
		{
			// Only flags are set here; the two polling threads stop after their current sleep (up
			// to 3000 ms and 5000 ms), not at once.
			m_StopBatchEventThread = true;
			m_StopCheckConnectionsThread = true;
			try
			{
				//no need to wait for event to be process, exit immediately
				m_StopEventSendingThread = true;
				// Wakes the sending thread so it sees the stop flag instead of blocking forever in
				// WaitOne. It still sends one last batch of whatever is buffered before leaving
				// the loop.
				m_EventAutoResetEvent.Set();
			}
			catch (System.Exception ex)
			{
				logger.Error("Cannot clean Ice session servant: ", ex);
			}
		}
		public ObjectPrx GetProxy(Current iceContext)
		{
			ObjectPrx returnValue = null;
			if (iceContext != null)
			{
				returnValue = ICETools.GetServantPrx<Contracts.SessionServantPrx>(IdentityString, this, iceContext, Contracts.SessionServantPrxHelper.uncheckedCast);
			}
				
			return returnValue;
		}
		#endregion
		#region Events
		public void FireServerEvents(List<ServerEvent> serverEvents)
		{
			if (serverEvents != null && serverEvents.Count > 0)
			{
				try
				{

					// Join(0) returns immediately: true only if the previous sending thread has
					// ended, so at most one sending thread runs at a time and a new one is started
					// after an earlier one died or stopped.
					// Callers come from several threads: one starts the thread before another joins it
					// (Mono crashes joining a thread that is being started).
					lock (((ICollection)m_ServerEventsBuffer).SyncRoot)
					if (m_EventSendingThread == null || m_EventSendingThread.Join(0)) //we wait 0 ms 
					{
						//the thread does not even exist (not yet created) or has reach its end 
						//it allows start a new thread
						m_EventSendingThread = new Thread(this.SendServerEvents);
						m_EventSendingThread.IsBackground = true;
						m_EventSendingThread.Priority = ThreadPriority.Normal;
						//define the thread name (mostly use for debug)
						m_EventSendingThread.Name = THREAD_NAME;
						//start the thread
						m_EventSendingThread.Start();
					}
					lock (((ICollection)m_ServerEventsBuffer).SyncRoot)
					{
						m_ServerEventsBuffer.AddRange(serverEvents);
					}
					// An AutoResetEvent releases a single wait, so several calls before the thread
					// wakes merge into one pass; the whole buffer is taken then, so no events are
					// lost.
					m_EventAutoResetEvent.Set();
				}
				catch (System.Exception ex)
				{
					logger.Error("ICESessionServant FireServerEvents", ex);
				}
			}
		}

		public void SendServerEvents()
		{
			
			try
			{

				while (!m_StopEventSendingThread)
				{
					m_EventAutoResetEvent.WaitOne();
					List<ServerEvent> serverEvents = null;
					lock (((ICollection)m_ServerEventsBuffer).SyncRoot)
					{
						// The buffer is copied and cleared under the lock so producers are never
						// blocked while sessions are called.
						serverEvents = new List<ServerEvent>(m_ServerEventsBuffer);
						m_ServerEventsBuffer.Clear();
					}
					List<ICESession> sessionsCopy = null;
					lock (((ICollection)m_SessionProxies).SyncRoot)
					{
						// Sessions are called on a snapshot, outside the lock, so a slow client
						// does not hold up session creation or cleanup.
						sessionsCopy = new List<ICESession>(m_SessionProxies);
					}
					sessionsCopy.ForEach(session =>
					{				
						session.FireServerEvents(serverEvents);
					});
				}
				//Thread does not need to wait for AutoResetEvent anymore
			}
			catch (System.Exception ex)
			{
				logger.Error("ICESessionServant SendServerEvents", ex);
			}
		}
		/// <summary>
		/// Used to periodicaly check if there is pending events form s given session
		/// </summary>
		private void CheckPendingEvents()
		{
			// Unlike the other loops there is no catch here, so an exception from
			// CheckServerEvents is not handled in this method.
			while (!m_StopBatchEventThread)
			{
				List<ICESession> sessionsCopy = new List<ICESession>();
				lock (((ICollection)m_SessionProxies).SyncRoot)
				{
					sessionsCopy.AddRange(m_SessionProxies);
				}
				sessionsCopy.ForEach(session =>
				{
					session.CheckServerEvents();
				});
				Thread.Sleep(m_BatchEventThreadDelay);
			}
		}
		#endregion
		public override GetServantVersionsResult GetServantVersions(Current current__)
		{
			if (logger.IsInfoEnabled)
			{
				logger.Info("GetServantVersions called");
			}
			GetServantVersionsResult servantVersions = new GetServantVersionsResult();
			servantVersions.ServantVersions = new Dictionary<string, string>();
			servantVersions.CommunicationLayerVersion = "3.0.0.0";
			if (logger.IsInfoEnabled)
			{
				logger.InfoFormat("Servant {0} : {1}", IdentityString, VersionNumber);
			}

			lock (((ICollection)m_Servants).SyncRoot)
			{
				// Versions are keyed by IdentityString; two servants with the same identity make
				// Add throw.
				new List<IServant>(m_Servants.Values).ForEach(servant =>
					{
						if (logger.IsInfoEnabled)
						{
							logger.InfoFormat("Servant {0} : {1}", servant.IdentityString, servant.VersionNumber);
						}
						servantVersions.ServantVersions.Add(servant.IdentityString,servant.VersionNumber);
					});
			}
			servantVersions.RequestResult = new ResultContainer(0, null);
			return servantVersions;
		}

		public override CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, Current current__)
		{
			CreateSessionProxyResult result = null;
			if (request == null)
			{
				result = new CreateSessionProxyResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, null));
			}
			else if (m_SessionProxies.Count >= MAX_SESSION)
			{
				result = new CreateSessionProxyResult(null, new ResultContainer((int)ICEErrorCode.MaxNumberOfSessionsReached, null));
				logger.ErrorFormat("Unable to create a new session, the max number of sessions has been reached ({0})", MAX_SESSION);
			}
			else
			{
				if (logger.IsInfoEnabled)
				{
					logger.InfoFormat("Current number of sessions: {0}", m_SessionProxies.Count);
				}
				// The session is listed before its proxy identity is set; until then GetSession
				// cannot find it by proxy.
				ICESession session = new ICESession((Enumerations.ClientType)request.ClientType, request.FrameworkVersion, request.SoftwareVersion, request.EventsToSubscribe, (Enumerations.EventingMode)request.EventingMode, request.Count, request.Duration, current__, m_Servants);
				lock (((ICollection)m_SessionProxies).SyncRoot)
				{
					m_SessionProxies.Add(session);
				}
				Endpoint publishedEndpoint = null;
				// The local address of the connection the request arrived on; it picks the
				// published endpoint on the same interface so the client gets back an address it
				// can reach.
				string serverIpAddress = (current__.con.getInfo() as IPConnectionInfo).localAddress;
				foreach (var endpoint in current__.adapter.getPublishedEndpoints())
				{
					// Both casts assume IP connections and endpoints; any other kind makes the
					// "as" null and throws here.
					if ((endpoint.getInfo() as IPEndpointInfo).host == serverIpAddress)
					{
						publishedEndpoint = endpoint;
						break;
					}
				}
				var proxy = current__.adapter.addWithUUID(session);
				// With no matching endpoint, the proxy keeps the adapter's default published
				// endpoints.
				if (publishedEndpoint != null)
				{
					//set the published endpoint as the default endpoint
					proxy = proxy.ice_endpoints(new Endpoint[] { publishedEndpoint });
				}
				session.ProxyIdentity = proxy.ice_getIdentity();
				// uncheckedCast does no remote type check; the proxy is only assumed to be a
				// session.
				result = new CreateSessionProxyResult(ContractsV2.SessionPrxHelper.uncheckedCast(proxy), new ResultContainer(0, null));
			}
			return result;
		}

		public override GetSessionsDataResult GetSessionsData(Current current__)
		{
			List<SessionData> sessionsData = new List<SessionData>();
			lock (((ICollection)m_SessionProxies).SyncRoot)
			{
				m_SessionProxies.ForEach(session =>
					{
						sessionsData.Add(session.GetData());
					});
			}
			return new GetSessionsDataResult(sessionsData, new ResultContainer(0, null));
		}
	}
}
