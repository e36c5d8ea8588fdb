/*
 * Exposes home-server operations to remote ICE clients and pushes home-server changes back to them
 * as server events. Every overridden remote operation first asks the session servant for a session
 * keyed by this servant's identity and the caller's ICE identity. It then casts the one
 * home-server object to the service interface it needs, converts the device data contracts into
 * ICE contracts, and wraps the outcome in a ResultContainer: code 0 on success, an ICEErrorCode
 * value otherwise. The constructor subscribes to two home-server events and Clean detaches them.
 * Outgoing and incoming dates pass through one invariant-culture string serializer.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using log4net;
using System;
using System.Collections.Generic;
using Ice;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using ADataContract = Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using AServicesInterfaces = Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using EphemerideInfoData = Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Action = System.Action;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    /// <summary>
    /// ICE dispatch servant for the server object, also registered as an IServant so the host can
    /// build proxies to it and call Clean on it.
    /// </summary>
    class ICEServerServant : ServerServantDisp_, IServant
    {
        /// <summary>
        /// One object serves every operation, reached through casts to
        /// IKnxDevicesConfigurationService, ISettingsConfigurationService, ISchedulingService and
        /// IConfigurationService. An explicit cast throws InvalidCastException when the object
        /// lacks that interface; inside the try blocks below this becomes an UnknownError result.
        /// </summary>
        private IHomeServerDevice m_HomeServer;
        /// <summary>
        /// Used both to validate the caller's session on each request and to broadcast server
        /// events to clients.
        /// </summary>
        private ICESessionServant m_SessionServant;
        /// <summary>
        /// Shared by request parsing (GetEphemerides) and every outgoing date, so dates read and
        /// written by this servant use the same culture-independent text format.
        /// </summary>
        private readonly InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE.ServantServant");
        /// <summary>
        /// Set once in the constructor; it is only read back through the Communicator property.
        /// </summary>
        private Communicator m_Communicator;


        /// <summary>
        /// Fixed version string reported by this servant; nothing in this class derives it.
        /// </summary>
        public string VersionNumber
        {
            get { return "3.4.0.0"; }
        }

        /// <summary>
        /// Used three ways: as the ICE object identity when building the proxy, as the servant key
        /// for session lookup, and as the source recorded in fired server events.
        /// </summary>
        public string IdentityString
        {
            get { return "ServerServant"; }
        }


        public Ice.Communicator Communicator
        {
            get
            {
                return m_Communicator;
            }
        }
        /// <summary>
        /// Subscribing here means the home server holds a reference to this servant until Clean
        /// runs, so every constructed instance needs a matching Clean call to stop receiving
        /// events.
        /// </summary>
        public ICEServerServant(IHomeServerDevice homeServer, ICESessionServant iceSessionServant, Communicator communicator)
        {
            m_SessionServant = iceSessionServant;
            m_HomeServer = homeServer;
            m_HomeServer.ServerPropertiesChanged += OnServerPropertiesChanged;
            m_HomeServer.FieldBusConnectionStateChange += OnFieldBusConnectionStateChanged;

            m_Communicator = communicator;
        }

        /// <summary>
        /// Forwards only the numeric status of the field-bus connection, as a media-coupler state
        /// event with no second argument.
        /// </summary>
        private void OnFieldBusConnectionStateChanged(ADataContract.FieldBusConnectionData fieldBusConnectionState)
        {
            m_SessionServant.FireServerEvents(new List<ServerEvent> { new MediaCouplerStateChangedServerEvent(IdentityString, null, (int)fieldBusConnectionState.Status) });
        }

        /// <summary>
        /// Both events are built from one ServerPropertiesData and fired in a single list,
        /// ephemeride first, so clients receive the two updates together from one change
        /// notification.
        /// </summary>
        private void OnServerPropertiesChanged(ADataContract.ServerPropertiesData serverContent)
        {
            EphemerideChangedServerEvent ephemeride = new EphemerideChangedServerEvent(IdentityString, null, ConvertEphemerideInfoData(serverContent.EphemerideInformation));

            ServerInfoDataChangedServerEvent @event = new ServerInfoDataChangedServerEvent(IdentityString, null, ConvertServerInfoData(serverContent.ServerInformationData));

            // The guard skips the logging call entirely when Info level is off.
            if (logger.IsInfoEnabled)
            {
                logger.Info("ICEServerServant.OnServerPropertiesChanged");
            }
            m_SessionServant.FireServerEvents(new List<ServerEvent> { ephemeride, @event });
        }

        /// <summary>
        /// Detaches exactly the two handlers attached in the constructor; calling it before the
        /// constructor's subscriptions would have nothing to remove.
        /// </summary>
        public void Clean()
        {
            m_HomeServer.ServerPropertiesChanged -= OnServerPropertiesChanged;
            m_HomeServer.FieldBusConnectionStateChange -= OnFieldBusConnectionStateChanged;
        }

        /// <summary>
        /// Returns null when no ICE dispatch context is supplied; otherwise ICETools builds an
        /// unchecked proxy named by IdentityString.
        /// </summary>
        public ObjectPrx GetProxy(Current iceContext)
        {
            ObjectPrx proxy = null;

            if (iceContext != null)
            {
                proxy = ICETools.GetServantPrx<ServerServantPrx>(IdentityString, this, iceContext, ServerServantPrxHelper.uncheckedCast);
            }
            return proxy;
        }

        /// <summary>
        /// Reports the KNX controller status. A missing session gives InvalidSessionId with no
        /// details, and any exception from the home server gives UnknownError carrying the
        /// exception message.
        /// </summary>
        public override ControllerStatusResult GetControllerStatus(Current current__)
        {
            ControllerStatusResult ret = null;
            ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
            if (session != null)
            {
                try
                {
                    // The status enum is sent as its int value, since the ICE contract carries
                    // plain integers.
                    ADataContract.ControllerStatusData status = ((AServicesInterfaces.IKnxDevicesConfigurationService)m_HomeServer).KnxGetControllerStatus();
                    ret = new ControllerStatusResult(new ControllerStatusData(status.PhysicalAddress, status.PortName, (int)status.Status, status.Version), new ResultContainer(0, null));
                }
                catch (System.Exception ex)
                {
                    // Error results carry a null payload plus one ResultContent holding the
                    // exception text, so clients read the reason from the container rather than
                    // the data.
                    int error_code = (int)ICEErrorCode.UnknownError;
                    List<ResultContent> result_contents = new List<ResultContent>();
                    result_contents.Add(new ResultContent((int)ICEErrorCode.UnknownError, "ICEServerServant", 0, ex.Message));
                    ret = new ControllerStatusResult(null, new ResultContainer(error_code, result_contents));
                }
            }
            else
            {

                logger.Error("No session has been found when calling GetControllerStatus");
                // The session failure path sends a null content list, unlike GetEphemerides which
                // sends a list.
                ret = new ControllerStatusResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }
            return ret;
        }

        /// <summary>
        /// Returns the ephemeride for the server's current local date and time, taken at call time.
        /// </summary>
        public override EphemerideInfoResult GetEphemerideInfo(Current current__)
        {
            EphemerideInfoResult ret = null;
            ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
            if (session != null)
            {
                try
                {
                    DateTime today = DateTime.Now;
                    Braroren.Open.Server.Devices.AbstractDevices.ADataContract.EphemerideInfoData eid = ((AServicesInterfaces.ISettingsConfigurationService)m_HomeServer).GetEphemeride(today);

                    ret = new EphemerideInfoResult(ConvertEphemerideInfoData(eid), new ResultContainer(0, null));
                }
                catch (System.Exception ex)
                {
                    int error_code = (int)ICEErrorCode.UnknownError;
                    List<ResultContent> result_contents = new List<ResultContent>();
                    result_contents.Add(new ResultContent((int)ICEErrorCode.UnknownError, "ICEServerServant", 0, ex.Message));
                    ret = new EphemerideInfoResult(null, new ResultContainer(error_code, result_contents));
                }
            }
            else
            {
                logger.Error("No session has been found when calling GetEphemerideInfo");
                ret = new EphemerideInfoResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }
            return ret;
        }

        /// <summary>
        /// The result starts as a success with an empty content list. Each failure branch replaces
        /// only RequestResult, so EphemerideInfos stays null whenever an error is reported.
        /// </summary>
        public override GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, Current iceCurrent)
        {
            GetEphemeridesResult result = new GetEphemeridesResult(null, new ResultContainer(0, new List<ResultContent>()));

            // A null request is rejected before any session lookup, so it reports InvalidParameter
            // even for a caller with no session.
            if (request == null)
            {
                result.RequestResult = new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>());
            }
            else
            {
                ICESession session = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
                if (session != null)
                {
                    try
                    {
                        // Both bounds arrive as strings; a string the serializer cannot parse
                        // throws here and ends up as UnknownError below.
                        DateTime startDate = m_Serializer.Deserialize<DateTime>(request.StartDate);
                        DateTime endDate = m_Serializer.Deserialize<DateTime>(request.EndDate);

                        // Compares calendar days only. For example, start 08:00 and end 20:00 on
                        // the same day take the single-day call and return a list of one item;
                        // bounds on different days take the range call.
                        if (startDate.Date == endDate.Date)
                        {
                            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.EphemerideData sensorData = ((ISchedulingService)m_HomeServer).GetEphemerides(startDate.Date);
                            result.EphemerideInfos = new List<EphemerideInfoData> { ConvertEphemerideData(sensorData) };
                        }
                        else
                        {
                            // Times of day are dropped from both bounds before the range query, so
                            // only whole days are requested.
                            List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.EphemerideData> sensorDataList = ((ISchedulingService)m_HomeServer).GetEphemerides(startDate.Date, endDate.Date);
                            result.EphemerideInfos = sensorDataList.ConvertAll(ConvertEphemerideData);
                        }

                    }
                    catch (System.Exception ex)
                    {
                        logger.Error("Error while calling GetEphemerides on HomeServer", ex);
                        // Unlike the other operations, this error path logs the exception and
                        // records IdentityString as the content source.
                        result.RequestResult = new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent> { new ResultContent((int)ICEErrorCode.UnknownError, IdentityString, 0, ex.Message) });
                    }
                }
                else
                {
                    logger.Error("No session has been found when calling GetEphemerides");
                    result.RequestResult = new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent> { new ResultContent((int)ICEErrorCode.InvalidSessionId, IdentityString, 0, "") });
                }
            }
            return result;
        }

        /// <summary>
        /// Same session and error pattern as GetControllerStatus, returning the converted server
        /// information.
        /// </summary>
        public override ServerInfoDataResult GetServerInfoData(Current current__)
        {
            ServerInfoDataResult ret = null;
            ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
            if (session != null)
            {
                try
                {
                    ADataContract.ServerInfoData serverInfo = ((AServicesInterfaces.ISettingsConfigurationService)m_HomeServer).GetServerInformation();
                    ret = new ServerInfoDataResult(ConvertServerInfoData(serverInfo), new ResultContainer(0, null));
                }
                catch (System.Exception ex)
                {
                    int error_code = (int)ICEErrorCode.UnknownError;
                    List<ResultContent> result_contents = new List<ResultContent>();
                    result_contents.Add(new ResultContent((int)ICEErrorCode.UnknownError, "ICEServerServant", 0, ex.Message));
                    ret = new ServerInfoDataResult(null, new ResultContainer(error_code, result_contents));
                }
            }
            else
            {
                logger.Error("No session has been found when calling GetServerInfoData");
                ret = new ServerInfoDataResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }
            return ret;
        }

        /// <summary>
        /// Reports success as soon as Restart returns; this method does not catch an exception
        /// thrown by Restart, so it leaves the method. An invalid session returns InvalidSessionId
        /// with an empty content list.
        /// </summary>
        public override ResultContainer RestartServer(Current iceCurrent)
        {
            ResultContainer restartResult = new ResultContainer(0, null);

            ICESession session = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
            if (session != null)
            {
                ((AServicesInterfaces.ISettingsConfigurationService)m_HomeServer).Restart();
            }
            else
            {
                logger.Error("No session has been found when calling RestartServer");
                restartResult = new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>());
            }
            return restartResult;
        }

        /// <summary>
        /// Converts the filters, queries the home server and converts the reply. A null request
        /// becomes a null device filter, and a null reply from the home server makes this method
        /// return null.
        /// </summary>
        public override GetJournalResult GetJournal(JournalFiltersRequest request, Current current__)
        {
            GetJournalResult ret = null;
            ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
            if (session != null)
            {
                ADataContract.JournalFiltersRequest journalFilterRequest = ConvertFromJournalFiltersRequest(request);
                ret = ConvertToGetJournalResult(m_HomeServer.GetJournal(journalFilterRequest));
            }
            else
            {
                logger.Error("No session has been found when calling GetJournal");
                ret = new GetJournalResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>()));
            }

            return ret;
        }

        public override ResultContainer ClearJournal(JournalFiltersRequest request, Current current__)
        {
            ResultContainer ret = null;
            ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
            if (session != null)
            {
                ADataContract.JournalFiltersRequest journalFilterRequest = ConvertFromJournalFiltersRequest(request);

                // The home server's result is turned into the ICE contract by ObjectConverter and
                // then cast, so a conversion yielding another type would throw here.
                ret = (ResultContainer)ObjectConverter.ConvertTo(m_HomeServer.ClearJournal(journalFilterRequest));
            }
            else
            {
                logger.Error("No session has been found when calling ClearJournal");
                ret = new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>());
            }

            return ret;
        }

        /// <summary>
        /// Always targets the KNX field bus; request.Connect chooses between connecting and
        /// disconnecting. Success is reported as soon as the call returns.
        /// </summary>
        public override ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, Current iceCurrent)
        {
            ResultContainer connectResult = new ResultContainer(0, null);
            ICESession session = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
            if (session != null)
            {
                ((IConfigurationService)m_HomeServer).ConnectMediaCoupler(FieldBusType.KNX, request.Connect);
            }
            else
            {
                logger.Error("No session has been found when calling ConnectServer");
                connectResult = new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>());
            }
            return connectResult;
        }

        #region Converters

        /// <summary>
        /// Returns null for a null request. Otherwise each criterion's name and value are copied
        /// one to one, and a null criteria list gives a filter with no criteria added.
        /// </summary>
        private static Braroren.Open.Server.Devices.AbstractDevices.ADataContract.JournalFiltersRequest ConvertFromJournalFiltersRequest(JournalFiltersRequest iceJournalFiltersRequest)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.JournalFiltersRequest targetObj = null;
            if (iceJournalFiltersRequest != null)
            {
                targetObj = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.JournalFiltersRequest();
                if (iceJournalFiltersRequest.Criterias != null)
                {
                    iceJournalFiltersRequest.Criterias.ForEach(criteria => targetObj.Criteria.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Criterion(criteria.Name, criteria.Value)));
                }
            }
            return targetObj;
        }

        /// <summary>
        /// Returns null for a null input. RequestResult is always converted, while JournalItems is
        /// left unset when the input list is null.
        /// </summary>
        private GetJournalResult ConvertToGetJournalResult(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetJournalResult input)
        {
            GetJournalResult output = null;
            if (input != null)
            {
                output = new GetJournalResult
                {
                    RequestResult = (ResultContainer)ObjectConverter.ConvertTo(input.RequestResult),
                };
                if (input.JournalItems != null)
                {
                    output.JournalItems = input.JournalItems.ConvertAll(delegate (MessageItemBO entry)
                    {
                        // Each entry's date is marked Local before serialization, and the type,
                        // category, severity and text-id enums are sent as ints.
                        return new JournalItem(entry.MessageID, (int)entry.MessageType, m_Serializer.Serialize(DateTime.SpecifyKind(entry.MessageDate, DateTimeKind.Local)),
                        (int)entry.MessageCategory, (int)entry.MessageSeverity, entry.MessageSource, entry.MesageInfoCameraArchiveID, (int)entry.MessageInfoTextID, entry.MessageInfoTextValue);
                    });
                }
            }
            return output;
        }

        /// <summary>
        /// SpecifyKind only relabels each DateTime as Local without shifting its clock value, so
        /// the serializer writes the five times as local times whatever kind they carried.
        /// </summary>
        private EphemerideInfoData ConvertEphemerideInfoData(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.EphemerideInfoData ephemerideData)
        {
            return new EphemerideInfoData(
            m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.Date, DateTimeKind.Local)),
            m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.MidnightTime, DateTimeKind.Local)),
            m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.NoonTime, DateTimeKind.Local)),
            m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.SunriseTime, DateTimeKind.Local)),
            m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.SunsetTime, DateTimeKind.Local)));
        }

        /// <summary>
        /// Maps the same five fields as ConvertEphemerideInfoData, but takes the EphemerideData
        /// type that the scheduling service returns.
        /// </summary>
        private EphemerideInfoData ConvertEphemerideData(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.EphemerideData ephemerideData)
        {
            return new EphemerideInfoData(
                                m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.Date, DateTimeKind.Local)),
                                m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.MidnightTime, DateTimeKind.Local)),
                                m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.NoonTime, DateTimeKind.Local)),
                                m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.SunriseTime, DateTimeKind.Local)),
                                m_Serializer.Serialize(DateTime.SpecifyKind(ephemerideData.SunsetTime, DateTimeKind.Local)));
        }

        /// <summary>
        /// Returns a ServerInfoDataV4 through the ServerInfoData return type. LastStartTime is its
        /// only date field and gets the same Local relabeling; the platform enum is sent as an int.
        /// </summary>
        private ServerInfoData ConvertServerInfoData(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ServerInfoData serverInfo)
        {
            return new ServerInfoDataV4(serverInfo.CurrencySymbol,
            serverInfo.DataBaseVersion,
            m_Serializer.Serialize(DateTime.SpecifyKind(serverInfo.LastStartTime, DateTimeKind.Local)),
            serverInfo.MaxMeasures,
            serverInfo.OSVersion,
            (int)serverInfo.PlatformIdentifier,
            serverInfo.ServerName,
            serverInfo.ServerUrn,
            serverInfo.Version,
            serverInfo.BaseUrl,
            serverInfo.Latitude,
            serverInfo.Longitude,
            serverInfo.UtcOffset,
            serverInfo.TimeZoneInformation);

        }

        #endregion
    }
}
