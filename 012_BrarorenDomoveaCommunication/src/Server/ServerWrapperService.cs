using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml;
using Braroren.Domovea.Communication.Clock;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Network;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Server;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Win32;

namespace Braroren.Domovea.Communication.Server
{
    /// <summary>
    /// The ServerWrapper client service
    /// </summary>
    public class ServerWrapperService : CommunicationServiceBase, IServerWrapperService
    {
        #region Fields

        /// <summary>
        /// temps en secondes minimum écoulé entre deux synchronisation spontanées
        /// </summary>
        private const int INTERVAL_FOR_LAUNCHING_SYNCHRONISATION_TIME = 2;
        /// <summary>
        /// Fallback executable used only when starting the URL through the default browser throws a
        /// Win32Exception.
        /// </summary>
        private const string InternetExplorerProcessName = "iexplore.exe";
        private ServerInfoDataV4 m_ServerProperties;
        private FieldBusConnectionState m_FieldBusConnectionState;
        /// <summary>
        /// Cache for TimeZoneInformation; it is reset only when ServerProperties receives new data
        /// that carries time-zone XML.
        /// </summary>
        public Dictionary<int, DaylightInformation> m_TimeZoneInformation;
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly IClockService m_ClockService;
        /// <summary>
        /// Last server date seen; OnServerPinged compares each ping against it to decide whether to
        /// resynchronise.
        /// </summary>
        private DateTime m_PreviousDateTime = DateTime.MinValue;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first system time change always triggers a
        /// resynchronisation.
        /// </summary>
        private DateTime m_LastSynchronizeTime;

        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public ServerWrapperService(ISessionWrapperService sessionWrapperService, IClockService clockService)
        {
            // Both dependencies are required; the ServerServant property and SynchronizeTime
            // dereference the session service without null checks.
            sessionWrapperService.TryIfNullThrowArgumentNullException("sessionWrapperService");
            clockService.TryIfNullThrowArgumentNullException("clockService");

            m_ClockService = clockService;
            m_SessionWrapperService = sessionWrapperService;

            EventAggregator.GetEvent<FieldBusConnectionStateRequestEvent>().Subscribe(OnFieldBusConnectionStateRequest);
            // Static SystemEvents handler; it is never removed, so this instance stays referenced
            // for the life of the process.
            Microsoft.Win32.SystemEvents.TimeChanged += DoOnTimeChanged;
        }

        /// <summary>
        /// this is the only raw datastructure that contains all the known raw data of the server
        /// </summary>
        public ServerInfoDataV4 ServerProperties
        {
            get
            {
                return m_ServerProperties;
            }
            private set
            {
                // Reference comparison; assigning the same object again raises no notifications
                // and does not reparse the XML.
                if (m_ServerProperties == value)
                {
                    return;
                }

                m_ServerProperties = value;

                // When set to null or to data without time-zone XML, the previous dictionary is
                // kept rather than cleared.
                if (m_ServerProperties != null && m_ServerProperties.TimeZoneInformation != null)
                {
                    m_TimeZoneInformation = ConvertXmlToDaylightInformations(m_ServerProperties.TimeZoneInformation);
                }

                // Latitude, Longitude and TimeZoneInformation are derived from ServerProperties,
                // so they are re-notified together with it.
                RaisePropertyChanged(() => ServerProperties);
                RaisePropertyChanged(() => Latitude);
                RaisePropertyChanged(() => Longitude);
                RaisePropertyChanged(() => TimeZoneInformation);
            }
        }

        /// <summary>
        /// Gets the center daylight saving time.
        /// </summary>
        /// <value>The center daylight saving time.</value>
        public Dictionary<int, DaylightInformation> TimeZoneInformation
        {
            get
            {
                // Parses lazily on first read; this throws if ServerProperties is still null when
                // nothing has been cached yet.
                return m_TimeZoneInformation ?? (m_TimeZoneInformation = ConvertXmlToDaylightInformations(m_ServerProperties.TimeZoneInformation));
            }
        }

        /// <summary>
        /// Converts the daylight saving time from xml to a daylight saving time object.
        /// </summary>
        /// <param name="timezoneInformationString">The timezone information string.</param>
        /// <returns>A list of daylight saving time information per year.</returns>
        private Dictionary<int, DaylightInformation> ConvertXmlToDaylightInformations(string timezoneInformationString)
        {
            var timeZoneInformationXml = new XmlDocument();
            // Throws XmlException on malformed input; callers do not catch it, so a bad payload
            // fails the whole setter.
            timeZoneInformationXml.LoadXml(timezoneInformationString);

            var centerDaylightSavingTimes = new Dictionary<int, DaylightInformation>();

            int year;
            int delta;
            DateTime beginDayLight;
            DateTime endDayLight;
            DaylightInformation daylightInformation;

            // Reads the children of the first node only, one per year, each carrying year, delta,
            // start and end attributes.
            foreach (XmlNode xmlNode in timeZoneInformationXml.FirstChild.ChildNodes)
            {
                if (xmlNode != null && xmlNode.Attributes != null)
                {
                    // Parse failures are ignored and leave year or delta at 0, so several bad
                    // entries all map to key 0.
                    int.TryParse(xmlNode.Attributes["year"].InnerText, out year);
                    int.TryParse(xmlNode.Attributes["delta"].InnerText, out delta);

                    // A missing attribute makes the indexer return null, which throws here.
                    beginDayLight = Serializer.Deserialize<DateTime>(xmlNode.Attributes["start"].InnerText);
                    endDayLight = Serializer.Deserialize<DateTime>(xmlNode.Attributes["end"].InnerText);

                    daylightInformation = new DaylightInformation(year, beginDayLight, endDayLight, delta);

                    // Add throws ArgumentException on a duplicate year, so each year may appear
                    // only once.
                    centerDaylightSavingTimes.Add(year, daylightInformation);
                }
            }
            return centerDaylightSavingTimes;
        }

        /// <summary>
        /// Latitude de l'installation
        /// </summary>
        public double Latitude
        {
            get
            {
                if (m_ServerProperties == null)
                {
                    // NaN signals that no server data is loaded yet, for example before
                    // GetServerSettings or after a cleanup.
                    return Double.NaN;
                }
                return m_ServerProperties.Latitude;
            }
        }

        /// <summary>
        /// Longitude de l'installation
        /// </summary>
        public double Longitude
        {
            get
            {
                if (m_ServerProperties == null)
                {
                    return Double.NaN;
                }
                return m_ServerProperties.Longitude;
            }
        }

        /// <summary>
        /// the connection state of the field bus
        /// </summary>
        public FieldBusConnectionState FieldBusConnectionState
        {
            get
            {
                return m_FieldBusConnectionState;
            }
            private set
            {
                // Only real transitions notify, so subscribers are not flooded by repeated status
                // reports.
                if (m_FieldBusConnectionState == value)
                {
                    return;
                }

                m_FieldBusConnectionState = value;

                RaisePropertyChanged(() => FieldBusConnectionState);
                // The new state is both raised as a property change and published on the
                // aggregator for listeners outside binding.
                EventAggregator.GetEvent<FieldBusConnectionStateChangedEvent>().Publish(m_FieldBusConnectionState);
            }
        }

        /// <summary>
        /// The Server servant from the CommunicationManager wrapper service
        /// </summary>
        private ServerServantProxy ServerServant
        {
            get
            {
                // Null whenever there is no session; callers that use it without a check throw
                // NullReferenceException when disconnected.
                if (m_SessionWrapperService != null && m_SessionWrapperService.Session != null)
                {
                    return m_SessionWrapperService.Session.ServerServant;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets Ephemeride information based on a date
        /// </summary>
        /// <param name="date">the date for the ephemeride</param>
        /// <param name="callback">the method to call when the requested info is available</param>
        /// <param name="synchronizeToUiThread">whether the exection of the requested action and the response callback should run in the UI thread</param>
        public void GetEphemerideInfoAsync(DateTime date, Action<GenericAsyncServiceResult<EphemerideInfoData>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => { return GetEphemerideInfo(date); }, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Gets Ephemeride information based on a date - synchronousversion
        /// </summary>
        /// <param name="date">the date for the ephemeride</param>
        public EphemerideInfoData GetEphemerideInfo(DateTime date)
        {
            var data = ServerServant.GetEphemerides(date);
            return data;
        }

        /// <summary>
        /// Gets the server settings
        /// </summary>
        /// <param name="callback">the method to call back after the async execution</param>
        /// <param name="synchronizeToUiThread">whether the execution of the requested action and the response callback should run in the UI thread</param>
        public void GetServerSettingsAsync(Action<GenericAsyncServiceResult<ServerInfoDataV3>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(GetServerSettings, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Gets the server settings - synchronous version
        /// </summary>
        /// <returns>the informations related to the Server</returns>
        public ServerInfoDataV3 GetServerSettings()
        {
            // Goes through the setter, so properties are notified and time-zone data is reparsed
            // as a side effect of the query.
            ServerProperties = ServerServant.GetServerInfo();
            return ServerProperties;
        }

        /// <summary>
        /// Gets the controller status
        /// </summary>
        /// <param name="callback">the method to call back after the async execution</param>
        /// <param name="synchronizeToUiThread">whether the execution of the requested action and the response callback should run in the UI thread</param>
        public void GetControllerStatusAsync(Action<GenericAsyncServiceResult<ControllerStatusData>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(GetControllerStatus, callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Gets the controller status
        /// </summary>
        /// <returns>the informations related to the da controller status</returns>
        public ControllerStatusData GetControllerStatus()
        {
            var data = ServerServant.GetControllerStatus();
            // Casts the raw status number straight to the enum; values outside the enum are stored
            // as they are.
            FieldBusConnectionState = (FieldBusConnectionState)data.Status;
            return data;
        }

        /// <summary>
        /// Synchronizes the time with the MVP
        /// </summary>
        public void SynchronizeTime()
        {
            // Runs off the calling thread, so callers return before the clock is updated;
            // exceptions are only logged.
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                try
                {
                    // IsConnected reflects the user's intent and session state, not a live check,
                    // so the servant call can still fail and be logged.
                    if (m_SessionWrapperService.IsConnected)
                    {
                        var data = ServerServant.GetEphemerideInfo();

                        if (m_ClockService != null)
                        {
                            // Updated before the clock is set, so the next ping compares against
                            // this freshly synchronised date.
                            m_PreviousDateTime = Serializer.Deserialize<DateTime>(data.Date);
                            m_ClockService.InitServerDateTime(m_PreviousDateTime);
                            m_ClockService.SetSunriseTime(Serializer.Deserialize<DateTime>(data.SunriseTime));
                            m_ClockService.SetSunsetTime(Serializer.Deserialize<DateTime>(data.SunsetTime));

                            if (ServerProperties != null)
                            {
                                // The offset is applied only once ServerProperties is known;
                                // otherwise the clock keeps its previous offset.
                                m_ClockService.UtcOffset = ServerProperties.UtcOffset;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("error during SynchronizeTime", ex, LoggerType.Communication);
                }
            });
        }

        /// <summary>
        /// Cleanup just in the case that the user suddenly lost the server in the middle of an action
        /// </summary>
        private void CleanupService()
        {
            // Unsubscribe before clearing state so late server events cannot repopulate properties
            // after cleanup.
            if (ServerServant != null)
            {
                ServerServant.ServerInfoDataChanged -= OnServerInfoDataChanged;
                ServerServant.MediaCouplerStateChanged -= OnMediaCouplerStateChanged;
            }

            // Reset through the setters so listeners are told the bus state and server data are
            // gone.
            FieldBusConnectionState = FieldBusConnectionState.Unknown;
            ServerProperties = null;
        }

        /// <summary>
        /// Launch the web configurator in the default browser
        /// </summary>
        public void LaunchWebConfigurator()
        {
            if (CanDisplayWebConfigurator() == false)
            {
                return;
            }

            string url = GetWebConfiguratorUrl();

            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                // Starting a URL opens it with the shell's default handler; a Win32Exception here
                // means no usable handler was found.
                Process.Start(url);
            }
            catch (Win32Exception win32Exception)
            {
                Logger.Warn("Exception when trying to start web configuration tool on default web browser: error " + win32Exception.NativeErrorCode + " - " + win32Exception.Message, LoggerType.Application);

                try
                {
                    var procStartInfoIE = new ProcessStartInfo(InternetExplorerProcessName, url);
                    Process.Start(procStartInfoIE);
                }
                catch (Exception ex)
                {
                    Logger.Error("Unable to start web configuration tool on internet explorer", ex, LoggerType.Application);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to start web configuration tool on default web browser", ex, LoggerType.Application);
            }
        }

        /// <summary>
        /// Indicates if the web configurator can be displayed in comparison with the remote server capabilities. 
        /// </summary>
        /// <returns>True if the configurator can be displayed, otherwise false</returns>
        public bool CanDisplayWebConfigurator()
        {
            return false;
        }

        /// <summary>
        /// Returns the url of the web configurator
        /// </summary>
        /// <returns>Web configurator url, <see cref="string.Empty" />if no server properties available</returns>
        public string GetWebConfiguratorUrl()
        {
            if (ServerProperties == null)
            {
                return string.Empty;
            }

            // BaseUrl is expected to end with a separator, because the relative page path is
            // appended directly.
            return string.Format("{0}{1}", ServerProperties.BaseUrl, "conf/index.htm");
        }

        /// <summary>
        /// Launch the easy tool in the default browser
        /// </summary>
        public void LaunchEasyTool(string serverAddress)
        {
            if (CanDisplayEasyTool(serverAddress) == false)
            {
                return;
            }

            string url = GetEasyToolUrl(serverAddress);

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            try
            {
                Process.Start(url);
            }
            catch (Win32Exception win32Exception)
            {
                Logger.Warn("Exception when trying to start easy tool on default web browser: error " + win32Exception.NativeErrorCode + " - " + win32Exception.Message, LoggerType.Application);

                try
                {
                    var procStartInfoIE = new ProcessStartInfo(InternetExplorerProcessName, url);
                    Process.Start(procStartInfoIE);
                }
                catch (Exception ex)
                {
                    Logger.Error("Unable to start easy tool on internet explorer", ex, LoggerType.Application);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to start easy tool on default web browser", ex, LoggerType.Application);
            }
        }

        /// <summary>
        /// Indicates if the easy tool can be displayed in comparison with the remote server capabilities.
        /// </summary>
        /// <param name="serverAddress">the current server address</param>
        /// <returns>True if the easy tool can be displayed, otherwise false</returns>
        public bool CanDisplayEasyTool(string serverAddress)
        {
            return false;
        }

        /// <summary>
        /// Returns the url of the easy tool
        /// </summary>
        /// <param name="serverAddress">the server ipadress</param>
        /// <returns>Easy tool url, <see cref="string.Empty" />if no server address available</returns>
        public string GetEasyToolUrl(string serverAddress)
        {
            if (serverAddress == null)
            {
                return string.Empty;
            }

            // The address is used as given; an empty string still produces a URL with no host.
            return string.Format("http://{0}/{1}", serverAddress, "rootapp/index.html");
        }

        private void DoOnTimeChanged(object sender, EventArgs eventArgs)
        {
            if (m_ClockService != null)
            {
                var now = DateTime.Now;
                TimeSpan delta;

                // Absolute difference, so the clock being set backwards also counts.
                if (now > m_LastSynchronizeTime)
                {
                    delta = now - m_LastSynchronizeTime;
                }
                else
                {
                    delta = m_LastSynchronizeTime - now;
                }

                // Example: with the last sync at 10:00:00, a change seen at 10:00:01 is ignored,
                // while one seen at 10:00:05 triggers a resync.
                if (delta.TotalSeconds > INTERVAL_FOR_LAUNCHING_SYNCHRONISATION_TIME)
                {
                    //Si l'heure de la machine diffère de plus de 2s de l'heure du dernier appel on synchonise l'heure 
                    //(si on synchronise systematiquement quand l'heure de la machine change, cela peut entrainer des conflits avec les tâches de synchronisation)
                    //cf story T14844

                    Logger.Warn("The client has his system time changed.");
                    SynchronizeTime();
                    // Records the time after starting the asynchronous sync, so changes made by
                    // that sync itself fall inside the 2-second window.
                    m_LastSynchronizeTime = DateTime.Now;
                }

            }
        }

        /// <summary>
        /// Method called when the Communication got connected
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        protected override void OnCommunicationConnected(object sender)
        {
            if (ServerServant != null)
            {
                ServerServant.ServerInfoDataChanged += OnServerInfoDataChanged;
                ServerServant.MediaCouplerStateChanged += OnMediaCouplerStateChanged;

                // Fetches the initial bus state, because the change event only reports later
                // transitions.
                GetControllerStatus();
            }

            if (m_SessionWrapperService.IsConnected && m_SessionWrapperService.Session != null)
            {
                // Subscribed on every connection and never removed here, so reconnecting on the
                // same session adds the handler again.
                m_SessionWrapperService.Session.PingCompleted += OnServerPinged;

                //Synchronize time once at start
                SynchronizeTime();
            }
        }

        /// <summary>
        /// Resynchronises only when the server clock jumps, not on every ping.
        /// </summary>
        private void OnServerPinged(object sender, PingCompletedEventArgs e)
        {
            if (e == null || e.Data == null)
            {
                return;
            }

            try
            {
                DateTime serverTime = Serializer.Deserialize<DateTime>(e.Data.ServerTime);

                // Vérifie que le pas de temps entre deux pings n'est pas trop important. sauf au passage
                // à l'heure d'hiver ou au printemps car le "recale" est fait par le serveur sur les champs de type "Heures (jour)" ou "Heures et minutes (jour)".
                if (m_PreviousDateTime.DayOfYear != serverTime.DayOfYear
                    || serverTime < m_PreviousDateTime 
                    || (serverTime - m_PreviousDateTime > ClockService.TimeDelta))
                {
                    // Stored before the asynchronous sync so that pings arriving meanwhile do not
                    // trigger it again.
                    m_PreviousDateTime = serverTime;
                    SynchronizeTime();
                }
            }
            catch (Exception ex)
            {
                Logger.Warn("Error during server ping : " + ex.Message, LoggerType.Communication);
            }
        }

        /// <summary>
        /// Method called when the communication server need to close
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        protected override void OnServerClosing(object sender)
        {
            CleanupService();
        }

        /// <summary>
        /// Method called when the Communication is lost
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        protected override void OnCommunicationLost(object sender)
        {
            CleanupService();
        }

        /// <summary>
        /// Method called when the Communication is disconnected
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        protected override void OnCommunicationDisconnected(object sender)
        {
            CleanupService();
        }

        /// <summary>
        /// Only disconnection needs action; reconnection is handled by OnCommunicationConnected.
        /// </summary>
        protected override void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            if (!isConnected)
            {
                CleanupService();
            }
        }

        /// <summary>
        /// Method called when the media coupler state changed
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the associated event arguments</param>
        private void OnMediaCouplerStateChanged(object sender, FieldBusConnectionEventArgs e)
        {
            FieldBusConnectionState = e.Data;
        }

        /// <summary>
        /// Method called when the Server infos changed
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the associated event arguments</param>
        private void OnServerInfoDataChanged(Object sender, ServerInfoEventArgs e)
        {
            // Data of another version becomes null through the cast, which clears
            // ServerProperties.
            ServerProperties = e.Data as ServerInfoDataV4;
            SynchronizeTime();
        }

        private void OnFieldBusConnectionStateRequest(FieldBusConnectionState currentFieldBusconnectionState)
        {
            // Republishes the real state only when the requester's view is stale; otherwise
            // nothing is sent.
            if (currentFieldBusconnectionState != m_FieldBusConnectionState)
            {
                EventAggregator.GetEvent<FieldBusConnectionStateChangedEvent>().Publish(m_FieldBusConnectionState);
            }
        }
    }
}
