using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    /// <summary>
    /// Client proxy to the server servant
    /// </summary>
    public class ServerServantProxy : IServantProxy
    {
        #region Private fields

        /// <summary>
        /// Serializer instance
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();

        /// <summary>
        /// Instance of the ice proxy to the rcserverServant object
        /// </summary>
        private ServerServantPrx m_ServerServantPrx;
        /// <summary>
        /// The client session
        /// </summary>
        private readonly ClientSession m_Session;

        #endregion

        #region Constructor

        /// <summary>
        /// The session runs every remote call through ExecuteAction; the typed proxy is used for
        /// all requests until Clean clears it.
        /// </summary>
        public ServerServantProxy(ClientSession session, ServerServantPrx serverServantPrx)
        {
            m_Session = session;
            m_ServerServantPrx = serverServantPrx;
        }

        /// <summary>
        /// Narrows a generic Ice proxy with checkedCast, which asks the remote object whether it
        /// supports the server servant interface. If it does not, the stored proxy is null and
        /// later calls fail.
        /// </summary>
        public ServerServantProxy(ClientSession session, Ice.ObjectPrx serverServantPrx)
            : this(session, ServerServantPrxHelper.checkedCast(serverServantPrx))
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Connects or disconnects the media coupler.
        /// </summary>
        /// <param name="couplerState">True to connect, false to disconnect.</param>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ConnectMediaCoupler(bool couplerState)
        {
            // Every remote call runs inside the session's ExecuteAction wrapper. A non-zero error
            // code is turned into an exception.
            m_Session.ExecuteAction(() =>
            {
                ConnectMediaCouplerRequest request = new ConnectMediaCouplerRequest();
                request.Connect = couplerState;
                ResultContainer result = m_ServerServantPrx.ConnectMediaCoupler(request);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }

        /// <summary>
        /// Gets the controller status.
        /// </summary>
        /// <returns>The controller status</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public ControllerStatusData GetControllerStatus()
        {
            return m_Session.ExecuteAction(() =>
            {
                ControllerStatusResult result = m_ServerServantPrx.GetControllerStatus();
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    // Unreachable when ThrowMethodException throws, but required by the compiler
                    // because the lambda must return a value on every path.
                    return null;
                }

                return result.ControllerStatus;
            });
        }

        /// <summary>
        /// Gets the ephemeride info.
        /// </summary>
        /// <returns>The last firmware's EphemeridInfo</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public EphemerideInfoData GetEphemerideInfo()
        {
            return m_Session.ExecuteAction(() =>
            {
                EphemerideInfoResult result = m_ServerServantPrx.GetEphemerideInfo();
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    return null;
                }

                return result.EphemerideInfo;
            });
        }

        /// <summary>
        /// Gets the ephemeride info.
        /// </summary>
        /// <returns>The last firmware's EphemeridInfo</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public EphemerideInfoData GetEphemerides(DateTime date)
        {
            return m_Session.ExecuteAction(() =>
            {
                GetEphemeridesRequest request = new GetEphemeridesRequest();
                // The date is tagged as local time before serializing, so an unspecified or UTC
                // kind is sent as local wall-clock time without shifting the clock value.
                request.StartDate = SERIALIZER.Serialize(DateTime.SpecifyKind(date, DateTimeKind.Local));
                // Start and end are the same instant, so the request covers a single date.
                request.EndDate = SERIALIZER.Serialize(DateTime.SpecifyKind(date, DateTimeKind.Local));
                GetEphemeridesResult result = m_ServerServantPrx.GetEphemerides(request);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    return null;
                }

                // Only the first returned entry is used; an empty list yields null instead of an
                // exception.
                return result.EphemerideInfos.FirstOrDefault();
            });
        }

        /// <summary>
        /// Gets the ephemeride info.
        /// </summary>
        /// <returns>The last firmware's EphemeridInfo</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<EphemerideInfoData> GetEphemerides(DateTime beginDate, DateTime endDate)
        {
            return m_Session.ExecuteAction(() =>
            {
                GetEphemeridesRequest request = new GetEphemeridesRequest();
                // Both bounds are tagged as local time before serializing, without converting
                // their clock values.
                request.StartDate = SERIALIZER.Serialize(DateTime.SpecifyKind(beginDate, DateTimeKind.Local));
                request.EndDate = SERIALIZER.Serialize(DateTime.SpecifyKind(endDate, DateTimeKind.Local));

                GetEphemeridesResult result = m_ServerServantPrx.GetEphemerides(request);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    return null;
                }

                // The list from the result is returned as is.
                return result.EphemerideInfos;
            });
        }

        /// <summary>
        /// Gets the server info.
        /// </summary>
        /// <returns>The last firmware's ServerInfoData</returns>
        /// <exception cref="CommunicationException">If any method call exception occured.</exception>
        public ServerInfoDataV5 GetServerInfo()
        {
            return m_Session.ExecuteAction(() =>
            {
                ServerInfoDataResult result = m_ServerServantPrx.GetServerInfoData();
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    return null;
                }

                // The raw server info is converted to ServerInfoDataV5 before returning it to
                // callers.
                return Converter.ConvertServerInfoData(result.ServerInfo);
            });
        }

        /// <summary>
        /// Restarts the server.
        /// </summary>
        /// <exception cref="CommunicationException">If server couldn't be restarted</exception>
        public void RestartServer()
        {
            m_Session.ExecuteAction(() =>
            {
                ResultContainer result = m_ServerServantPrx.RestartServer();
                if (result.ErrorCode != 0)
                {
                    // Unlike the other methods, only the numeric error code is passed on, through
                    // ThrowCommunicationException.
                    ExceptionManager.ThrowCommunicationException(result.ErrorCode);
                }
            });
        }

        /// <summary>
        /// Retrieves all journal items.
        /// </summary>
        /// <returns>The list of all journal items</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetAllJournal()
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                // A null filter request asks for the whole journal.
                GetJournalResult result = m_ServerServantPrx.GetJournal(null);
                if (result.RequestResult.ErrorCode != 0)
                {
                    // Journal reads report errors from the full GetJournalResult instead of only
                    // its RequestResult.
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }
                return journalItems;
            });

        }

        /// <summary>
        /// Clears all journal items.
        /// </summary>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearAllJournal()
        {
            m_Session.ExecuteAction(() =>
            {
                // A null filter request clears the whole journal.
                ResultContainer result = m_ServerServantPrx.ClearJournal(null);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }
        /// <summary>
        /// Clears the journal items older than the date.
        /// </summary>
        /// <param name="endDate">The end date.</param>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearJournalOlderThan(DateTime endDate)
        {
            m_Session.ExecuteAction(() =>
            {
                // Journal filters are name and value pairs. The criteria name strings must match
                // what the server expects.
                JournalFiltersRequest request = new JournalFiltersRequest(new List<Criteria>());
                // The cutoff date is tagged as local time before serializing, like the other date
                // filters.
                request.Criterias.Add(new Criteria("DateOlder", SERIALIZER.Serialize(DateTime.SpecifyKind(endDate, DateTimeKind.Local))));
                ResultContainer result = m_ServerServantPrx.ClearJournal(request);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }

        /// <summary>
        /// Retrieves the journal items from the date.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <returns>The list of journal items</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetJournalNewerThan(DateTime startDate)
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                // Only entries matching the DateNewer criterion are returned, with the date tagged
                // as local time.
                jfr.Criterias.Add(new Criteria("DateNewer", SERIALIZER.Serialize(DateTime.SpecifyKind(startDate, DateTimeKind.Local))));
                GetJournalResult result = m_ServerServantPrx.GetJournal(jfr);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }

                return journalItems;
            });
        }

        /// <summary>
        /// Retrieves the journal items from the severity.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <returns>The list of journal items</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetJournalBySeverity(JournalItemSeverity severity)
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                // Enumeration filter values are serialized with the shared serializer before being
                // sent as the criterion value.
                jfr.Criterias.Add(new Criteria("Severity", SERIALIZER.Serialize(severity)));
                GetJournalResult result = m_ServerServantPrx.GetJournal(jfr);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }
                return journalItems;
            });
        }

        /// <summary>
        /// Clears the journal items by severity.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearJournalBySeverity(JournalItemSeverity severity)
        {
            m_Session.ExecuteAction(() =>
            {
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                jfr.Criterias.Add(new Criteria("Severity", SERIALIZER.Serialize(severity)));
                ResultContainer result = m_ServerServantPrx.ClearJournal(jfr);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }

        /// <summary>
        /// Retrieves the journal items.
        /// </summary>
        /// <returns>The list of journal items</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetJournalByCategory(JournalItemCategory category)
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                jfr.Criterias.Add(new Criteria("Category", SERIALIZER.Serialize(category)));
                GetJournalResult result = m_ServerServantPrx.GetJournal(jfr);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }

                return journalItems;
            });
        }

        /// <summary>
        /// Clears the journal items.
        /// </summary>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearJournalByCategory(JournalItemCategory category)
        {
            m_Session.ExecuteAction(() =>
            {
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                jfr.Criterias.Add(new Criteria("Category", SERIALIZER.Serialize(category)));
                ResultContainer result = m_ServerServantPrx.ClearJournal(jfr);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }

        /// <summary>
        /// Retrieves the journal by type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetJournalByType(JournalItemType type)
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                jfr.Criterias.Add(new Criteria("Type", SERIALIZER.Serialize(type)));
                GetJournalResult result = m_ServerServantPrx.GetJournal(jfr);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }
                return journalItems;
            });
        }

        /// <summary>
        /// Clears the journal by type.
        /// </summary>
        /// <param name="type">The type.</param>
        ///<exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearJournalByType(JournalItemType type)
        {
            m_Session.ExecuteAction(() =>
            {
                JournalFiltersRequest jfr = new JournalFiltersRequest(new List<Criteria>());
                jfr.Criterias.Add(new Criteria("Type", SERIALIZER.Serialize(type)));
                ResultContainer result = m_ServerServantPrx.ClearJournal(jfr);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });

        }

        /// <summary>
        /// Retrieves the journal.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The list of journal items</returns>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public List<JournalItem> GetJournal(List<Criteria> criteria)
        {
            return m_Session.ExecuteAction(() =>
            {
                List<JournalItem> journalItems = null;
                // The caller's criteria list is passed unchanged; the server decides how combined
                // criteria are applied.
                JournalFiltersRequest jfr = new JournalFiltersRequest(criteria);
                GetJournalResult result = m_ServerServantPrx.GetJournal(jfr);
                if (result.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowJournalItemsException(result);
                    return null;
                }
                else
                {
                    journalItems = result.JournalItems;
                }
                return journalItems;
            });
        }

        /// <summary>
        /// Clears the journal.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        /// <exception cref="CommunicationException">If any method call exception occured or request inconsistency</exception>
        public void ClearJournal(List<Criteria> criteria)
        {
            m_Session.ExecuteAction(() =>
            {
                // The caller's criteria list is passed unchanged and decides which entries are
                // removed.
                JournalFiltersRequest jfr = new JournalFiltersRequest(criteria);
                ResultContainer result = m_ServerServantPrx.ClearJournal(jfr);
                if (result.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result);
                }
            });
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when the RCServer returns a new ServerInfo
        /// </summary>
        public event EventHandler<ServerInfoEventArgs> ServerInfoDataChanged;
        /// <summary>
        /// Method used to invoke the ServerInfoDataChanged event
        /// </summary>
        /// <param name="serverInfoData">The server information data.</param>
        private void FireServerInfoDataChangedEvent(ServerInfoDataV5 serverInfoData)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (ServerInfoDataChanged != null)
            {
                ServerInfoDataChanged(this, new ServerInfoEventArgs(serverInfoData));
            }
        }

        /// <summary>
        /// Occurs when an ephemeride is changed.
        /// </summary>
        public event EventHandler<EphemerideInfoEventArgs> EphemerideChanged;
        /// <summary>
        /// Fires the ephemeride changed event.
        /// </summary>
        /// <param name="ephemerideInfoData">The ephemeride information data.</param>
        private void FireEphemerideChangedEvent(EphemerideInfoData ephemerideInfoData)
        {
            if (EphemerideChanged != null)
            {
                EphemerideChanged(this, new EphemerideInfoEventArgs(ephemerideInfoData));
            }
        }

        /// <summary>
        /// Occurs when media coupler state changed.
        /// </summary>
        public event EventHandler<FieldBusConnectionEventArgs> MediaCouplerStateChanged;
        /// <summary>
        /// Fires the media coupler state changed event.
        /// </summary>
        /// <param name="fieldBusConnectionState">The state.</param>
        private void FireMediaCouplerStateChangedEvent(FieldBusConnectionState fieldBusConnectionState)
        {
            if (MediaCouplerStateChanged != null)
            {
                MediaCouplerStateChanged(this, new FieldBusConnectionEventArgs(fieldBusConnectionState));
            }
        }

        #endregion

        #region IServantProxy

        /// <summary>
        /// Gets the servant identity.
        /// </summary>
        public string ServantIdentity
        {
            get
            {
                // This identity string selects which incoming server events are routed to this
                // proxy, so it must match the server side name.
                return "ServerServant";
            }
        }

        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            // Materialize the sequence once so the Count check and the foreach do not enumerate a
            // lazy source twice; a list or array passed in is used as is. A null argument throws
            // here.
            IEnumerable<ServerEvent> se = serverEvents as IList<ServerEvent> ?? serverEvents.ToList();
            // An empty batch does nothing. Events of types not matched below are skipped without
            // error.
            if (se.Count() > 0)
            {
                foreach (ServerEvent serverEvent in se)
                {
                    #region MediaCouplerStateChangedServerEvent

                    MediaCouplerStateChangedServerEvent mediaCouplerStateChangedServerEvent = serverEvent as MediaCouplerStateChangedServerEvent;
                    if (mediaCouplerStateChangedServerEvent != null)
                    {
                        // The server state value is cast directly to FieldBusConnectionState, so
                        // the numeric values of the two enumerations must stay aligned.
                        FireMediaCouplerStateChangedEvent((FieldBusConnectionState)mediaCouplerStateChangedServerEvent.State);
                        // Each event is dispatched to at most one handler; continue skips the
                        // remaining type checks once a match is found.
                        continue;
                    }

                    #endregion

                    #region EphemerideChangedServerEvent

                    EphemerideChangedServerEvent ephemerideserverEvent = serverEvent as EphemerideChangedServerEvent;
                    if (ephemerideserverEvent != null)
                    {
                        FireEphemerideChangedEvent(ephemerideserverEvent.EphemerideInfo);
                        continue;
                    }

                    #endregion

                    #region ServerInfoDataChangedServerEvent

                    ServerInfoDataChangedServerEvent serverInfoDataserverEvent = serverEvent as ServerInfoDataChangedServerEvent;
                    if (serverInfoDataserverEvent != null)
                    {
                        // Server info from a pushed event goes through the same conversion as
                        // GetServerInfo, so subscribers and callers see the same ServerInfoDataV5
                        // shape.
                        ServerInfoDataV5 serverInfoData = Converter.ConvertServerInfoData(serverInfoDataserverEvent.ServerInfo);
                        FireServerInfoDataChangedEvent(serverInfoData);
                        continue;
                    }

                    #endregion
                }
            }
        }


        /// <summary>
        /// Cleans this instance.
        /// </summary>
        public void Clean()
        {
            // Dropping the proxy releases the reference. Any remote call made after Clean
            // dereferences null inside ExecuteAction.
            m_ServerServantPrx = null;
        }

        #endregion
    }
}
