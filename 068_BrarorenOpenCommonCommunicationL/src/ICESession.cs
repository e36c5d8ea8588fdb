namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
    using Braroren.Framework.Serialization.GenericSerialization;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Ice;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class ICESession.
    /// </summary>
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionDisp_"/>
    internal class ICESession : SessionDisp_
    {
        /// <summary>
        /// Class member to store an instance of a <see cref="ILog"/>.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE");

        /// <summary>
        /// The server events buffer maximum size.
        /// </summary>
        private const int SERVER_EVENTS_BUFFER_SIZE = 10000;

        /// <summary>
        /// The number of server events to remove when the buffer size is reached.
        /// </summary>
        private const int SERVER_EVENTS_TO_REMOVE = 100;

        /// <summary>
        /// The lease duration.
        /// </summary>
        private const int LEASE_DURATION = 60;

        /// <summary>
        /// Class member to store the <see cref="InvariantCultureStringSerializer"/> instance.
        /// </summary>
        private InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

        /// <summary>
        /// Member to store the unique identifier of the session.
        /// </summary>
        private Guid m_SessionId;

        /// <summary>
        /// Member to store the <see cref="SessionState"/> value.
        /// </summary>
        private SessionState m_State;

        /// <summary>
        /// Member to store the date of creation.
        /// </summary>
        private DateTime m_CreationDate;

        /// <summary>
        /// Member to store the last ping date.
        /// </summary>
        private DateTime m_LastPingDate = DateTime.MinValue;

        /// <summary>
        /// Member to store the expiration date.
        /// </summary>
        private DateTime m_ExpirationDate;

        /// <summary>
        /// Member to store the last batch event sent date.
        /// </summary>
        private DateTime m_LastSendEventsDate;

        /// <summary>
        /// Member to store the session <see cref="Ice.Identity"/>.
        /// </summary>
        private Ice.Identity m_ProxyIdentity;

        /// <summary>
        /// Member to store the servant proxies.
        /// </summary>
        private Dictionary<string, ObjectPrx> m_ProxyIdentities = new Dictionary<string, ObjectPrx>();

        /// <summary>
        /// Member to store the oneway proxy callback.
        /// </summary>
        private SessionCallbackPrx m_OneWayProxyCallback;

        /// <summary>
        /// Member to store the two ways proxy callback.
        /// </summary>
        private SessionCallbackPrx m_TwoWaysProxyCallback;

        /// <summary>
        /// Member to store an instance of the <see cref="Current"/> class.
        /// </summary>
        /// <remarks>
        /// Note: This member is set to null when the session is lost.
        /// </remarks>
        private Current m_IceCurrent;

        /// <summary>
        /// Class member to store the servants provided by devices.
        /// </summary>
        private Dictionary<string, IServant> m_Servants;

        /// <summary>
        /// Class member to store the <see cref="ClientType"/> value.
        /// </summary>
        private ClientType m_ClientType;

        /// <summary>
        /// Class member to store the client framework version.
        /// </summary>
        private string m_FrameworkVersion;

        /// <summary>
        /// Class member to store the software version.
        /// </summary>
        private string m_SoftwareVersion;

        /// <summary>
        /// Member to store value of <see cref="EventingMode"/>.
        /// </summary>
        private EventingMode m_EventingMode;

        /// <summary>
        /// Member to store number of events that can stand into sendEventsMessages.
        /// </summary>
        private int m_NumberOfEvents;

        /// <summary>
        /// Member to store duration of messages exchange.
        /// </summary>
        private TimeSpan m_Duration;

        /// <summary>
        /// Class member to store the list of subscribed events.
        /// </summary>
        private List<string> m_EventsToFire;

        /// <summary>
        /// Class member to store all events received which will be sent to the session.
        /// </summary>
        private List<ServerEvent> m_ServerEvents = new List<ServerEvent>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ICESession"/> class.
        /// </summary>
        /// <param name="clientType">Type of the client <see cref="ClientType"/>.</param>
        /// <param name="frameworkVersion">The client framework version.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="eventsToSubscribe">The list of events to subscribe.</param>
        /// <param name="eventingMode">The event sending mode <see cref="EventingMode"/>.</param>
        /// <param name="numberOfEvents">The number of events to sending.</param>
        /// <param name="duration">Duration value.</param>
        /// <param name="current">The <see cref="Current"/> context.</param>
        /// <param name="servants">The dictionary of servant to host.</param>
#pragma warning disable S3427
        // Method overloads with default parameter values
        public ICESession(ClientType clientType, string frameworkVersion, string softwareVersion, List<string> eventsToSubscribe, EventingMode eventingMode, int numberOfEvents, string duration, Current current, Dictionary<string, IServant> servants)
        {
            this.m_SessionId = Guid.NewGuid();
            this.m_IceCurrent = current;
            this.m_State = SessionState.Connected;
            // Starting the batch timer at creation means the first time-based flush waits one full
            // duration.
            this.m_LastSendEventsDate = this.m_CreationDate = DateTime.Now;
            // The first lease starts at creation and lasts LEASE_DURATION seconds, so a session
            // that never pings expires one minute after it is opened.
            this.m_ExpirationDate = this.m_CreationDate.AddSeconds(ICESession.LEASE_DURATION);
            this.m_Servants = servants;
            this.m_ClientType = clientType;
            this.m_FrameworkVersion = frameworkVersion;
            this.m_SoftwareVersion = softwareVersion;
            this.m_EventingMode = eventingMode;
            this.m_NumberOfEvents = numberOfEvents;
            // The duration arrives as text and is parsed with the invariant culture. The
            // time-based flush in CheckServerEvents depends on this value.
            this.m_Duration = m_Serializer.Deserialize<TimeSpan>(duration);
            this.m_EventsToFire = eventsToSubscribe;

            // Create the callback proxy
            ObjectPrx objPrx = current.con.createProxy(new Identity("SessionProxyCallback", ""));
            // If no proxy can be created, both callbacks stay null; any later send then throws and
            // is caught in SendEvents, which marks the session Disconnected.
            if (objPrx != null)
            {
                m_TwoWaysProxyCallback = SessionCallbackPrxHelper.uncheckedCast(objPrx);
                // The oneway variant is used for event pushes so that sending does not wait for
                // the client to reply.
                m_OneWayProxyCallback = SessionCallbackPrxHelper.uncheckedCast(objPrx.ice_oneway());
            }
        }

#pragma warning restore S3427
        /// <summary>
        /// Gets the unique identifier of the session.
        /// </summary>
        public Guid SessionId
        {
            get
            {
                return this.m_SessionId;
            }
        }

        /// <summary>
        /// Gets the expiration date.
        /// </summary>
        public DateTime ExpirationDate
        {
            get
            {
                return this.m_ExpirationDate;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SessionState"/> value.
        /// </summary>
        public SessionState State
        {
            get
            {
                return this.m_State;
            }
            set
            {
                this.m_State = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Ice.Identity" />.
        /// </summary>
        public Ice.Identity ProxyIdentity
        {
            get
            {
                return this.m_ProxyIdentity;
            }
            set
            {
                this.m_ProxyIdentity = value;
            }
        }

        /// <summary>
        /// Gets the type of the client <see cref="ClientType"/>.
        /// </summary>
        public ClientType ClientType
        {
            get
            {
                return this.m_ClientType;
            }
        }

        /// <summary>
        /// Gets the oneway proxy callback.
        /// </summary>
        public SessionCallbackPrx OneWayProxyCallback
        {
            get
            {
                return this.m_OneWayProxyCallback;
            }
        }

        /// <summary>
        /// Gets the two ways proxy callback.
        /// </summary>
        public SessionCallbackPrx TwoWaysProxyCallback
        {
            get
            {
                return this.m_TwoWaysProxyCallback;
            }
        }

        /// <summary>
        /// Gets the server datetime.
        /// </summary>
        public static DateTime DateTimeNow
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Pings this session ensuring that the session is still alive.
        /// </summary>
        /// <param name="iceCurrent">The ice current.</param>
        /// <returns>The result of the ping request, containing the session details and the server datetime.</returns>
        public override PingResult Ping(Current iceCurrent)
        {
            SessionDetails sessionDetails = null;
            ResultContainer resultContainer = null;
            // A call that arrives through a different identity than the one registered for this
            // session is refused with ClientSessionExpiredCode. In that case the lease is not
            // extended and the state is left unchanged. Once Close has cleared m_IceCurrent, the
            // identity check is skipped and every ping succeeds again.
            if (this.m_IceCurrent != null && this.m_IceCurrent.con != null && iceCurrent.id != this.ProxyIdentity)
            {
                //
                // The session has changed, it's not our first instance anymore (dispose old instance)
                //
                sessionDetails = new SessionDetails(this.m_SessionId.ToString(), this.m_Serializer.Serialize(DateTimeNow));
                resultContainer = new ResultContainer()
                {
                    ErrorCode = (int)ICEErrorCode.InvalidSessionId
                };
            }
            else
            {
                sessionDetails = new SessionDetails(this.m_SessionId.ToString(), this.m_Serializer.Serialize(DateTimeNow));
                resultContainer = new ResultContainer()
                {
                    ErrorCode = (int)ICEErrorCode.NoError
                };
                // A successful ping pushes the expiration LEASE_DURATION seconds past now. For
                // example, a ping at 10:00:00 gives an expiration of 10:01:00. It also restores
                // Connected, which undoes a Disconnected state set after a failed send.
                this.m_LastPingDate = DateTimeNow;
                this.m_ExpirationDate = this.m_LastPingDate.AddSeconds(LEASE_DURATION);
                this.m_State = SessionState.Connected;
                if (logger.IsInfoEnabled) logger.InfoFormat("The session has been refreshed (Id: {0}).", this.m_SessionId);
            }

            return new PingResult(sessionDetails, resultContainer);
        }

        /// <summary>
        /// Determines whether this instance contains the specified servant identifier and proxy identity.
        /// </summary>
        /// <param name="servantIdentifier">The servant identifier.</param>
        /// <param name="proxyIdentity">The proxy identity.</param>
        /// <returns>True if is Contains proxy, false otherwise.</returns>
        internal bool ContainsProxy(string servantIdentifier, Ice.Identity proxyIdentity)
        {
            bool isContainsProxy = false;
            Ice.ObjectPrx proxy = null;
            if (this.m_ProxyIdentities.TryGetValue(servantIdentifier, out proxy))
            {
                //
                // Check the identity
                //
                if (proxy.ice_getIdentity() == proxyIdentity)
                {
                    isContainsProxy = true;
                }
            }
            return isContainsProxy;
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        internal void Close()
        {
            // Close does its work only once: m_IceCurrent is set to null at the end, so later
            // calls do nothing. The expired event is sent before the proxies are removed, while
            // the state is still whatever it was; CloseSession sets Disconnected only after this
            // returns.
            if (this.m_IceCurrent != null && this.m_IceCurrent.adapter != null)
            {
                this.FireSessionExpired();

                //
                // Remove session proxies
                //
                foreach (string proxyIdentifier in this.m_ProxyIdentities.Keys)
                {
                    this.m_IceCurrent.adapter.remove(this.m_ProxyIdentities[proxyIdentifier].ice_getIdentity());
                }

                // Buffered events are discarded so that GetPendingEvents on a closed session
                // returns nothing.
                lock (((System.Collections.ICollection)this.m_ServerEvents).SyncRoot)
                {
                    this.m_ServerEvents.Clear();
                }

                // The session's own servant is removed last, after the device proxies registered
                // for it have gone.
                this.m_IceCurrent.adapter.remove(this.ProxyIdentity);
                this.m_IceCurrent = null;
            }
        }

        /// <summary>
        /// Fires the session expired event.
        /// </summary>
        internal void FireSessionExpired()
        {
            if (logger.IsInfoEnabled) logger.InfoFormat("Firing SessionExpired event (session Id: '{0}')", this.m_SessionId);
            // This goes through SendEvents directly, which skips the subscription filter and
            // batching, so every connected client receives it.
            this.SendEvents(new List<ServerEvent>() { new SessionExpiredServerEvent("SessionServant", null) });
        }

        /// <summary>
        /// Gets a proxy to a servant object which is then used by the client to call the server object's methods
        /// </summary>
        /// <param name="request">The get servant proxy request.</param>
        /// <param name="iceContext"></param>
        /// <returns> Returns the servant's proxy object.</returns>
        public override GetServantProxyResult GetServantProxy(GetServantProxyRequest request, Current iceContext)
        {
            if (logger.IsInfoEnabled) logger.Info("GetServantProxy called");

            GetServantProxyResult getServantProxyResult = new GetServantProxyResult();
            getServantProxyResult.RequestResult = new ResultContainer()
            {
                ErrorCode = (int)ICEErrorCode.NoError,
                ResultSet = new List<ResultContent>()
            };

            if (this.m_IceCurrent != null && this.m_IceCurrent.con != null && iceContext.id != this.ProxyIdentity)
            {
                //
                // The session has changed, it's not our first instance anymore (dispose old instance)
                //

                if (logger.IsErrorEnabled) logger.ErrorFormat("GetServantProxy The session id is invalid", string.Empty);
                getServantProxyResult.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidSessionId;
                getServantProxyResult.RequestResult.ResultSet.Add(new ResultContent()
                {
                    ErrorCode = (int)ICEErrorCode.InvalidSessionId,
                    Source = "SessionServant",
                    SourceType = 50, // the client reads it as ErrorSourceType.Other
                    InnerSource = string.Format("The session id is invalid", string.Empty)
                });
            }
            else if (request != null)
            {
                if (logger.IsInfoEnabled) logger.InfoFormat( "Request proxy : {0}", request.ProxyName );
                ObjectPrx proxy = this.GetServantProxy(request.ProxyName, iceContext);

                // Return the proxy
                if(proxy != null)
                {
                    getServantProxyResult.Proxy = proxy;
                }
                else
                {
                    if (logger.IsErrorEnabled) logger.ErrorFormat("GetServantProxy The requested servant do not exist: {0}", request.ProxyName);
                    getServantProxyResult.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidArgument;
                    getServantProxyResult.RequestResult.ResultSet.Add(new ResultContent()
                    {
                        ErrorCode = (int)ICEErrorCode.InvalidArgument,
                        Source = "SessionServant",
                        SourceType = 50, // the client reads it as ErrorSourceType.Other
                        InnerSource = string.Format("GetServantProxy The servant name is unknown {0}", request.ProxyName)
                    });
                }
            }
            else
            {
                if (logger.IsErrorEnabled) logger.Error("GetServantProxy The request is null");
                getServantProxyResult.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidArgument;
                getServantProxyResult.RequestResult.ResultSet.Add(new ResultContent()
                {
                    ErrorCode = (int)ICEErrorCode.InvalidArgument,
                    Source = "SessionServant",
                    SourceType = 50, // the client reads it as ErrorSourceType.Other
                    InnerSource = "GetServantProxy The request is null"
                });
            }

            return getServantProxyResult;
        }

        /// <summary>
        /// Gets proxies to servants objects corresponding to the provided proxy names provided in argument.
        /// The proxies are then used by the client to call the server objects' methods
        /// </summary>
        /// <param name="request">The get servant proxies request</param>
        /// <param name="iceContext"></param>
        /// <returns>Returns a servants' proxies dictionary</returns>
        public override GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, Current iceContext)
        {
            GetServantProxiesResult result = new GetServantProxiesResult();
            result.Proxies = new Dictionary<string, ObjectPrx>();
            result.RequestResult = new ResultContainer()
            {
                ErrorCode = (int)ICEErrorCode.NoError,
                ResultSet = new List<ResultContent>()
            };

            if (this.m_IceCurrent != null && this.m_IceCurrent.con != null && iceContext.id != this.ProxyIdentity)
            {
                //
                // The session has changed, it's not our first instance anymore (dispose old instance)
                //
                if (logger.IsErrorEnabled) logger.ErrorFormat("GetServantProxy The session id is invalid", string.Empty);
                result.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidSessionId;
                result.RequestResult.ResultSet.Add(new ResultContent()
                {
                    ErrorCode = (int)ICEErrorCode.InvalidSessionId,
                    Source = "SessionServant",
                    SourceType = 50, // the client reads it as ErrorSourceType.Other
                    InnerSource = string.Format("The session id is invalid", string.Empty)
                });
            }
            else if (request != null)
            {
                List<string> proxyNameList = null;
                // A null or empty name list means every hosted servant is returned. The keys are
                // copied under the lock so the loop does not iterate a dictionary that another
                // thread may change.
                if (request.ProxyNames == null || request.ProxyNames.Count == 0)
                {
                    lock (((System.Collections.ICollection)this.m_Servants).SyncRoot)
                    {
                        proxyNameList = new List<string>(this.m_Servants.Keys);
                    }
                }
                else
                {
                    proxyNameList = request.ProxyNames;
                }

                proxyNameList.ForEach(servantName =>
                {
                    ObjectPrx proxy = this.GetServantProxy(servantName, iceContext);

                    // Return the proxy
                    if (proxy != null)
                    {
                        // A duplicate name in the request makes Add throw on its second
                        // occurrence.
                        result.Proxies.Add(servantName, proxy);
                    }
                    else
                    {
                        if (logger.IsErrorEnabled) logger.ErrorFormat("GetServantProxies The requested servant do not exist: {0}", servantName);
                        // A single unknown name marks the whole result as ServantNameNotFoundCode,
                        // while the names that were found are still returned in Proxies.
                        result.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidArgument;
                        result.RequestResult.ResultSet.Add(new ResultContent()
                        {
                            ErrorCode = (int)ICEErrorCode.InvalidArgument,
                            Source = "SessionServant",
                            SourceType = 50, // the client reads it as ErrorSourceType.Other
                            InnerSource = string.Format("GetServantProxy The servant name is unknown {0}", servantName)
                        });
                    }
                });
            }
            else
            {
                if (logger.IsErrorEnabled) logger.ErrorFormat("GetServantProxies The request is null", string.Empty);
                result.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidArgument;
                result.RequestResult.ResultSet.Add(new ResultContent()
                {
                    ErrorCode = (int)ICEErrorCode.InvalidArgument,
                    Source = "SessionServant",
                    SourceType = 50, // the client reads it as ErrorSourceType.Other
                    InnerSource = "GetServantProxies The request is null"
                });
            }

            return result;
        }

        /// <summary>
        /// Gets the servant proxy.
        /// </summary>
        /// <param name="servantName">Name of the servant.</param>
        /// <param name="iceContext">The ice context.</param>
        /// <returns>ObjectPrx.</returns>
        private ObjectPrx GetServantProxy(string servantName, Current iceContext)
        {
            ObjectPrx proxy = null;

            if (iceContext != null)
            {
                // Each servant's proxy is created once per session and then reused, so repeated
                // requests return the same identity. That identity is what ContainsProxy compares
                // against and what Close removes from the adapter.
                if (!this.m_ProxyIdentities.TryGetValue(servantName, out proxy))
                {
                    IServant servant = null;
                    lock (((System.Collections.ICollection)this.m_Servants).SyncRoot)
                    {
                        this.m_Servants.TryGetValue(servantName, out servant);
                    }
                    if (servant != null)
                    {
                        // A servant that returns a null proxy is not cached, so the next request
                        // asks the servant again.
                        proxy = servant.GetProxy(iceContext);

                        if (proxy != null)
                        {
                            lock (((System.Collections.ICollection)this.m_ProxyIdentities).SyncRoot)
                            {
                                this.m_ProxyIdentities.Add(servantName, proxy);
                            }
                        }
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.InfoFormat("Servant proxy already exists get it from dictionary session id = {0}, proxyIndentifier = {1}", this.m_SessionId, servantName);
                }
            }
            return proxy;
        }

        /// <summary>
        /// Checks the server events.
        /// </summary>
        internal void CheckServerEvents()
        {
            // Time-based flush: once more than m_Duration has passed since the last send,
            // everything buffered goes out together. SendEvents resets m_LastSendEventsDate even
            // when the batch is empty, so an idle session restarts its window at each check
            // instead of firing on every call. With a zero duration, any check after the clock has
            // moved flushes the buffer.
            if (DateTime.Now - this.m_LastSendEventsDate > this.m_Duration)
            {
                List<ServerEvent> serverEvents = new List<ServerEvent>();

                lock (((System.Collections.ICollection)this.m_ServerEvents).SyncRoot)
                {
                    serverEvents.AddRange(this.m_ServerEvents);
                    this.m_ServerEvents.Clear();
                }

                this.SendEvents(serverEvents);
            }
        }

        /// <summary>
        /// Fires the server events.
        /// </summary>
        /// <param name="serverEvents">The server events.</param>
        internal void FireServerEvents(List<ServerEvent> serverEvents)
        {
            // Events are accepted only while the session is Connected. Events arriving while it is
            // Disconnected are discarded rather than buffered.
            if (serverEvents != null && serverEvents.Count > 0 && this.State == SessionState.Connected)
            {
                // Filter server events
                List<ServerEvent> eventsToFire = serverEvents.Where(evt => this.m_EventsToFire.Contains(evt.EventKind)).ToList();

                if (this.m_EventingMode == EventingMode.Immediate)
                {
                    this.SendEvents(eventsToFire);
                }
                else
                {
                    List<ServerEvent> serverEventsToSend = new List<ServerEvent>();
                    lock (((System.Collections.ICollection)this.m_ServerEvents).SyncRoot)
                    {
                        this.m_ServerEvents.AddRange(eventsToFire);
                        // Count-based flush: when the buffer reaches m_NumberOfEvents, the whole
                        // buffer is taken, not just that many events. For example, with
                        // m_NumberOfEvents = 50, holding 45 and receiving 10 sends all 55. A value
                        // of zero or less flushes on every call, which makes the batched mode
                        // behave like the immediate one.
                        if(this.m_ServerEvents.Count >= this.m_NumberOfEvents)
                        {
                            serverEventsToSend.AddRange(this.m_ServerEvents);
                            this.m_ServerEvents.Clear();
                        }

                        // This check only matters when the count-based flush above did not fire,
                        // for example when m_NumberOfEvents is larger than the cap. In that case
                        // the oldest SERVER_EVENTS_TO_REMOVE events are dropped once the buffer
                        // exceeds SERVER_EVENTS_BUFFER_SIZE, so 10001 events become 9901. Events
                        // dropped here are lost; they are neither sent nor returned by
                        // GetPendingEvents.
                        if (this.m_ServerEvents.Count > SERVER_EVENTS_BUFFER_SIZE)
                        {
                            this.m_ServerEvents.RemoveRange(0, SERVER_EVENTS_TO_REMOVE);
                        }
                    }
                    // Sending happens outside the lock so a slow callback cannot block other
                    // threads that are filling the buffer. An empty list is allowed here;
                    // SendEvents only updates the last-send time for it.
                    this.SendEvents(serverEventsToSend);
                }
            }
        }

        /// <summary>
        /// Sends the events.
        /// </summary>
        /// <param name="serverEvents">The server events.</param>
        internal void SendEvents(List<ServerEvent> serverEvents)
        {
            // Send
            if (serverEvents.Count > 0)
            {
                try
                {
                    if (logger.IsInfoEnabled) logger.InfoFormat("Send events to client session id = {0}, number of events = {1}", this.m_SessionId, serverEvents.Count);

                    // Events are only pushed to the client while it is Connected. The callback is
                    // oneway, so delivery is not confirmed; an Ice failure reaches only the
                    // completion handler and does not change the state.
                    if (this.m_State == SessionState.Connected)
                    {
                        this.OneWayProxyCallback.begin_ServerEventRaised(serverEvents).whenCompleted((Ice.Exception result)=> {
                            if(logger.IsInfoEnabled) logger.InfoFormat("Error while SendEvents on session = {0}", this.m_SessionId);
                        });
                    }
                }
                catch(System.Exception e)
                {
                    // Only a synchronous exception when starting the call marks the session
                    // Disconnected. From then on FireServerEvents ignores new events until a ping
                    // reconnects the session.
                    this.State = SessionState.Disconnected;
                    if (logger.IsInfoEnabled) logger.Info( string.Format("Unable to reach the session while calling SendEvents. Setting connection state to 'disconnected' (Id: {0}). ", this.SessionId), e);
                }
            }

            // This is updated even for empty or unsent batches, because CheckServerEvents measures
            // its interval from here.
            this.m_LastSendEventsDate = DateTime.Now;
        }

        /// <summary>
        ///  Gets all the messages of server which were not already received by the client
        /// </summary>
        public override GetPendingEventsResult GetPendingEvents(Current current__)
        {
            GetPendingEventsResult pendingEventsResult = null;
            List<ServerEvent> serverEvents = null;

            // The count in this log line is read outside the lock and may already be out of date
            // by the time the buffer is copied.
            if (logger.IsInfoEnabled) logger.InfoFormat("GetPendingEvents for session = {0}, nb of pending events = {1}", m_SessionId, m_ServerEvents.Count);

            lock (((System.Collections.ICollection)this.m_ServerEvents).SyncRoot)
            {
                // The buffer is copied and cleared under the same lock, so each buffered event is
                // delivered once, either here or through a batch flush, never both.
                serverEvents = new List<ServerEvent>(this.m_ServerEvents);
                this.m_ServerEvents.Clear();
            }

            pendingEventsResult = new GetPendingEventsResult(serverEvents, new ResultContainer()
            {
                ErrorCode = (int)ICEErrorCode.NoError
            });

            return pendingEventsResult;
        }

        /// <summary>
        /// Gets the session data.
        /// </summary>
        /// <returns>SessionData.</returns>
        internal SessionData GetData()
        {
            // The dates are marked Local because they come from DateTime.Now. If no ping has
            // happened yet, the last ping date is DateTime.MinValue.
            return new SessionData(this.m_SessionId.ToString(), m_Serializer.Serialize(DateTime.SpecifyKind(this.m_CreationDate, DateTimeKind.Local)),
                    m_Serializer.Serialize(DateTime.SpecifyKind(this.m_LastPingDate, DateTimeKind.Local)), (int)this.m_ClientType, this.m_FrameworkVersion, this.m_SoftwareVersion, this.m_EventsToFire, (int)this.m_EventingMode, this.m_NumberOfEvents, m_Serializer.Serialize(m_Duration));
        }

        /// <summary>
        /// Gets the session data.
        /// </summary>
        /// <param name="current__"></param>
        /// <returns>The session data.</returns>
        public override GetSessionDataResult GetSessionData(Current current__)
        {
            GetSessionDataResult getSessionDataResult = new GetSessionDataResult(GetData(), new ResultContainer()
            {
                ErrorCode = (int)ICEErrorCode.NoError
            });

            return getSessionDataResult;
        }

        /// <summary>
        /// Closes the session.
        /// </summary>
        /// <param name="current__"></param>
        /// <returns>ResultContainer.</returns>
        public override ResultContainer CloseSession(Current current__)
        {
            this.Close();
            // Close leaves the state unchanged, so it is set here after the session has been torn
            // down.
            this.State = SessionState.Disconnected;

            ResultContainer resultContainer = new ResultContainer()
            {
                ErrorCode = (int)ICEErrorCode.NoError
            };

            return resultContainer;
        }
    }
}
