/*
 * Drives the server chooser screen. It gathers servers reported by the device discovery service,
 * picks a host name to show, and sends the main region to the connection view with that host name
 * and the shell mode as query parameters. Navigating in parses the mode, subscribes to discovery
 * events on the UI thread and starts or refreshes a search. Leaving the screen stops any retry
 * timer, unsubscribes and stops discovery. Each discovery event updates Servers and then
 * recomputes the displayed name through SetBestServerName. Auto-connect runs either as one
 * asynchronous attempt or as a dispatcher timer that keeps retrying every 15 seconds.
 */
namespace Braroren.Domovea.Modules.Connector.ViewModels
{
    using System;
    using System.Globalization;
    using System.Windows.Threading;

    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.Navigation;
    using Braroren.Domovea.Business.UPnP;
    using Braroren.Domovea.Controls;
    using Braroren.Domovea.Infrastructure.Events.DeviceDiscovery;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Localization;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;

    using System.Collections.Generic;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Helpers.Threading;
    using System.Linq;

    public class ServerSelectorViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Created lazily by Servers. The discovery handlers and LookForLocalServer add and remove
        /// entries, and SetBestServerName reads it.
        /// </summary>
        private SortedObservableCollection<GenericServer> m_Servers;
        private GenericServer m_SelectedServer;
        private string m_ServerHostName = string.Empty;

        /// <summary>
        /// Preferred host name: the command-line server if one is set, otherwise the stored
        /// "LastServerId" setting. SetBestServerName reloads it on every call.
        /// </summary>
        private string m_LastServerHostName = string.Empty;
        /// <summary>
        /// Guards only the lazy creation of m_Servers, not later changes to the collection.
        /// </summary>
        private readonly object m_Locker = new object();
        /// <summary>
        /// While true, SetBestServerName leaves ServerHostName untouched, so a name the user is
        /// typing is not overwritten by discovery results.
        /// </summary>
        private bool m_IsManualMode;
        private int m_ServerHostNameLength;
        private DomoveaShellMode m_ShellMode;
        /// <summary>
        /// Exists only after an auto-connect request that asked for a delayed retry, and is set
        /// back to null in OnNavigatedFrom. While it is non-null, SetBestServerName keeps the last
        /// host name even when no discovered server matches it.
        /// </summary>
        private DispatcherTimer m_DelayedTimer;
        private DelegateCommand m_RefreshServerCommand;
        private DelegateCommand m_ShowSystemActionsCommand;
        private DelegateCommand m_SetManualMode;
        private DelegateCommand m_ConnectCommand;
        private readonly ISettingsService m_SettingsService;
        private readonly IDeviceDiscoveryService m_DeviceDiscoveryService;
        private readonly IDomoveaServiceFinderService m_DomoveaServiceFinderService;
        /// <summary>
        /// Static, so it is shared by every instance of the class, and each constructor call
        /// replaces it.
        /// </summary>
        private static IKeyboardService m_KeyboardService;
        private const int DelayedTimerSeconds = 15;
        #endregion //Fields

        #region Constructor

        /// <summary>
        /// Passes each dependency to ThrowHelper, stores it, and seeds m_LastServerHostName by the
        /// same rule that SetBestServerName reapplies later.
        /// </summary>
        public ServerSelectorViewModel(ISettingsService settingsService, IDeviceDiscoveryService deviceDiscoveryService, IDomoveaServiceFinderService domoveaServiceFinderService, IKeyboardService keyboardService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(settingsService, "settingsService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceDiscoveryService, "deviceDiscoveryService");
            ThrowHelper.TryIfNullThrowArgumentNullException(domoveaServiceFinderService, "domoveaServiceFinderService");
            ThrowHelper.TryIfNullThrowArgumentNullException(keyboardService, "keyboardService");

            m_SettingsService = settingsService;
            m_DeviceDiscoveryService = deviceDiscoveryService;
            m_DomoveaServiceFinderService = domoveaServiceFinderService;
            m_KeyboardService = keyboardService;

            // The command-line server wins over the stored setting. If neither is set, the
            // string.Empty default given to GetValue is used.
            m_LastServerHostName = !string.IsNullOrEmpty(m_SettingsService.CommandLineServer) ?
                m_SettingsService.CommandLineServer :
                m_SettingsService.GetValue<string>("LastServerId", string.Empty, true);
        }
        #endregion Constructor

        #region Properties

        public DomoveaShellMode ShellMode
        {
            get { return m_ShellMode; }
            set
            {
                if (m_ShellMode == value)
                {
                    return;
                }

                m_ShellMode = value;
                RaisePropertyChanged(() => ShellMode);
                RaisePropertyChanged(() => CopyRight);
            }
        }

        public string CopyRight
        {
            // Returns one of two fixed notices, depending only on whether the mode is Connect.
            get { return ShellMode == DomoveaShellMode.Connect ? "© 2015 Braroren" : "© 2014 Braroren"; }
        }

        /// <summary>
        /// The discovery service does not raise change notifications for these two values, so
        /// RefreshSearchState raises them by hand.
        /// </summary>
        public bool IsSearching
        {
            get { return !m_DeviceDiscoveryService.IsServerSearchCompleted; }
        }

        public bool HasFoundAServer
        {
            get { return Servers.Count > 0; }
        }

        /// <summary>
        /// Holds the collection of servers
        /// </summary>
        public SortedObservableCollection<GenericServer> Servers
        {
            get
            {
                lock (m_Locker)
                {
                    // Builds the collection on first read, so callers never see null.
                    return m_Servers ?? (m_Servers = new SortedObservableCollection<GenericServer>());
                }
            }
        }

        /// <summary>
        ///     Gets or sets the selected DomoveaServer to connect to
        /// </summary>
        public GenericServer SelectedServer
        {
            get
            {
                return m_SelectedServer;
            }
            // Picking a non-null server copies its SimplifiedName into ServerHostName and
            // navigates straight away. Clearing the selection sets ServerHostName to null, which
            // ServerHostNameHint then shows as the NoServerFound text.
            set
            {
                if (m_SelectedServer == value)
                {
                    return;
                }

                m_SelectedServer = value;
                RaisePropertyChanged(() => SelectedServer);

                if (m_SelectedServer != null)
                {
                    if (m_SelectedServer != null)
                    {
                        ServerHostName = m_SelectedServer.SimplifiedName;

                        // Example: a server with SimplifiedName "srv1" in Connect mode gives
                        // "ServerConnexionView?hostName=srv1&connexionMode=Connect", because the
                        // enum is formatted as its name.
                        var url = string.Format(CultureInfo.InvariantCulture,
                                                "ServerConnexionView?hostName={0}&connexionMode={1}",
                                                ServerHostName,
                                                ShellMode);
                        NavigationService.SendNavigationRequest("MainRegion", new Uri(url, UriKind.Relative), false);
                    }
                }
                else
                {
                    ServerHostName = null;
                }
            }
        }

        public string ServerHostNameHint
        {
            get
            {
                return string.IsNullOrEmpty(ServerHostName) ? OthersResources.NoServerFound : ServerHostName;
            }
        }

        public string ServerHostName
        {
            get
            {
                return m_ServerHostName;
            }
            // Besides its own change, the setter raises the hint and re-evaluates ConnectCommand,
            // whose CanExecute depends on this name. The length notice is raised only while the
            // keyboard service reports that its keyboard is disabled.
            set
            {
                if (m_ServerHostName == value)
                {
                    return;
                }

                m_ServerHostName = value;

                RaisePropertyChanged(() => ServerHostName);
                if (!m_KeyboardService.IsKeyboardEnabled)
                {
                    RaisePropertyChanged(() => ServerHostNameLength);
                }
                RaisePropertyChanged(() => ServerHostNameHint);

                ConnectCommand.RaiseCanExecuteChanged();
            }
        }

        public int ServerHostNameLength
        {
            get
            {
                // The getter ignores any value stored through the setter and recomputes the length
                // from ServerHostName, giving 0 for null.
                m_ServerHostNameLength = 0;
                if (ServerHostName != null)
                {
                    m_ServerHostNameLength = ServerHostName.Length;
                }
                return m_ServerHostNameLength;
            }
            set
            {
                if (m_ServerHostNameLength == value)
                {
                    return;
                }

                m_ServerHostNameLength = value;
                RaisePropertyChanged(() => ServerHostNameLength);
            }
        }

        public bool IsManualMode
        {
            get
            {
                return m_IsManualMode;
            }
            // Re-evaluates SetManualModeCommand, whose CanExecute is simply !IsManualMode.
            set
            {
                if (m_IsManualMode == value)
                {
                    return;
                }

                m_IsManualMode = value;
                RaisePropertyChanged(() => IsManualMode);

                SetManualModeCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The one-shot auto-connect in OnNavigatedTo goes ahead only while this is Guid.Empty.
        /// </summary>
        public Guid ServerPopUpId { get; set; }

        #endregion Properties

        #region Commands

        /// <summary>
        /// Each command is created on first access and cached, so RaiseCanExecuteChanged always
        /// reaches the instance the view is bound to.
        /// </summary>
        public DelegateCommand ShowSystemActionsCommand
        {
            get
            {
                return m_ShowSystemActionsCommand ?? (m_ShowSystemActionsCommand = new DelegateCommand(ShowSystemActions, CanShowSystemActions));
            }
        }

        public DelegateCommand RefreshServerCommand
        {
            get
            {
                return m_RefreshServerCommand ?? (m_RefreshServerCommand = new DelegateCommand(RefreshServer, CanRefreshServer));
            }
        }

        public DelegateCommand SetManualModeCommand
        {
            get
            {
                return m_SetManualMode ?? (m_SetManualMode = new DelegateCommand(SetManualMode, CanSetManualMode));
            }
        }

        public DelegateCommand ConnectCommand
        {
            get
            {
                return m_ConnectCommand ?? (m_ConnectCommand = new DelegateCommand(StartManualServerConnexion, CanStartManualServerConnexion));
            }
        }
        #endregion Commands

        #region Overrides

        public override void Cleanup()
        {
            // Runs the base cleanup first, then removes the three discovery event subscriptions.
            base.Cleanup();

            UnregisterServices();
        }

        #endregion Overrides

        #region Operators

        private void ShowSystemActions()
        {
            DialogBoxService.ShowDialog("SystemStateChooserView", DialogType.Normal, SettingsResources.EnergySystemAction, null, null);
        }

        private bool CanShowSystemActions()
        {
            return true;
        }

        /// <summary>
        /// Evaluating this also raises IsSearching and HasFoundAServer and recomputes the best
        /// server name, so every CanExecute query refreshes the displayed state. Refresh is allowed
        /// only when not busy and at least one server is listed.
        /// </summary>
        private bool CanRefreshServer()
        {
            RefreshSearchState();
            return !IsBusy && HasFoundAServer;
        }

        private void RefreshSearchState()
        {
            RaisePropertyChanged(() => IsSearching);
            RaisePropertyChanged(() => HasFoundAServer);

            SetBestServerName();
        }

        private void RefreshServer()
        {

            // The guard is checked again so a direct call does nothing while busy or with an empty
            // list.
            if (CanRefreshServer())
            {
                // Busy is set before the CanExecute notice so the refresh button disables at once.
                // OnSearchCompleted clears it again.
                IsBusy = true;

                RefreshServerCommand.RaiseCanExecuteChanged();
                Servers.Clear();
                RefreshTargetedServer();
                RefreshSearchState();
            }
        }

        private void RefreshTargetedServer()
        {
            // Connect mode refreshes EasyTool servers. Every other mode, including values not
            // listed here, refreshes Domovea servers.
            switch (ShellMode)
            {
                case DomoveaShellMode.Connect:
                    m_DeviceDiscoveryService.RefreshEasyToolServer();
                    break;
                case DomoveaShellMode.Discover:
                case DomoveaShellMode.Normal:
                default:
                    m_DeviceDiscoveryService.RefreshDomoveaServer();
                    break;
            }
        }


        private void ResearchTargetedServer()
        {
            // Uses the same mode mapping as RefreshTargetedServer, but starts a new search instead
            // of refreshing a completed one.
            switch (ShellMode)
            {
                case DomoveaShellMode.Connect:
                    m_DeviceDiscoveryService.StartEasyToolServer();
                    break;
                case DomoveaShellMode.Discover:
                case DomoveaShellMode.Normal:
                default:
                    m_DeviceDiscoveryService.StartDomoveaServer();
                    break;
            }
        }

        /// <summary>
        /// Navigates to the connexion view for the entered server name, or starts a new server discovery when no name is available
        /// </summary>
        private void StartManualServerConnexion()
        {
            // With a usable host name, this leaves manual mode and queues the navigation through
            // ThreadingHelper.ExecuteDelayedAction with 650. Otherwise it starts discovery again.
            if (CanStartManualServerConnexion())
            {
                IsManualMode = false;
                var url = string.Format(CultureInfo.CurrentCulture,
                                        "ServerConnexionView?hostName={0}&connexionMode={1}",
                                        ServerHostName,
                                        ShellMode);
                ThreadingHelper.ExecuteDelayedAction(650, () => NavigationService.SendNavigationRequest("MainRegion", new Uri(url, UriKind.Relative), false));
            }
            else
            {
                DiscoverAvailableServers();
            }
        }

        private bool CanStartManualServerConnexion()
        {            
            // Rejects the NoServerFound placeholder that SetBestServerName writes into
            // ServerHostName when no name is known.
            return !string.IsNullOrEmpty(ServerHostName) && ServerHostName != OthersResources.NoServerFound;
        }

        private void SetManualMode()
        {
            IsManualMode = true;
        }
        
        private bool CanSetManualMode()
        {
            return !IsManualMode;
        }

        #endregion Operators

        #region Methods

        /// <summary>
        /// Marks the view busy and empties the list. It then refreshes if the previous search has
        /// finished, or starts a new one if not. Results come back through the subscribed discovery
        /// events.
        /// </summary>
        public void DiscoverAvailableServers()
        {
            IsBusy = true;

            RefreshServerCommand.RaiseCanExecuteChanged();

            Servers.Clear();

            if (m_DeviceDiscoveryService.IsServerSearchCompleted)
            {
                RefreshTargetedServer();
            }
            else
            {
                ResearchTargetedServer();
            }

            RefreshSearchState();
        }

        private void RegisterServices()
        {
            // Called on every OnNavigatedTo, and undone by UnregisterServices in OnNavigatedFrom
            // and Cleanup. ThreadOption.UIThread marshals each handler to the UI thread, so the
            // handlers can change Servers directly.
            EventAggregator.GetEvent<DeviceDiscoveredEvent>().Subscribe(OnDeviceDiscovered, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<DeviceRemovedEvent>().Subscribe(OnDeviceRemoved, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<DeviceSearchCompletedEvent>().Subscribe(OnSearchCompleted, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        private void UnregisterServices()
        {
            EventAggregator.GetEvent<DeviceDiscoveredEvent>().Unsubscribe(OnDeviceDiscovered);
            EventAggregator.GetEvent<DeviceRemovedEvent>().Unsubscribe(OnDeviceRemoved);
            EventAggregator.GetEvent<DeviceSearchCompletedEvent>().Unsubscribe(OnSearchCompleted);
        }
        #endregion Methods

        #region Navigation

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext == null)
            {
                return;
            }

            // Both parameters are only read here. They matter only if a host name is chosen and
            // autoconnectMode parses as a bool.
            var autoconnectMode = navigationContext.Parameters["autoconnectMode"];
            var needDelayedRetry = navigationContext.Parameters["needDelayedRetry"];

            DomoveaShellMode mode;
            // The parse is case-sensitive, and any value it cannot parse falls back to Normal. The
            // mode must be set before RegisterServices and SetBestServerName, because discovery
            // targets and navigation URLs depend on it.
            ShellMode = Enum.TryParse(navigationContext.Parameters["connexionMode"], false, out mode) ? mode : DomoveaShellMode.Normal;
            // Clears any earlier selection, which also nulls ServerHostName, so SetBestServerName
            // chooses the name afresh.
            SelectedServer = null;
            RegisterServices();

            SetBestServerName();

            bool isAutoConnect;
            // Example: autoconnectMode "true" with needDelayedRetry "true" starts the retry timer.
            // With "true" and any other needDelayedRetry value, one asynchronous attempt is
            // scheduled. With "false", no automatic connection is made.
            if (!string.IsNullOrEmpty(m_ServerHostName) && bool.TryParse(autoconnectMode, out isAutoConnect))
            {
                if (isAutoConnect)
                {
                    bool needDelayed;

                    if (bool.TryParse(needDelayedRetry, out needDelayed) && needDelayed)
                    {
                        // A timer left over from an earlier navigation is reused. Otherwise one is
                        // created with its handler attached once.
                        if (m_DelayedTimer == null)
                        {
                            m_DelayedTimer = new DispatcherTimer
                            {
                                Interval = TimeSpan.FromSeconds(DelayedTimerSeconds)
                            };
                            m_DelayedTimer.Tick += OnDelayedConnexionTimerTick;
                        }
                        m_DelayedTimer.Start();
                    }
                    else
                    {
                        ThreadingHelper.ExecuteAsyncAction(() =>
                        {
                            // The attempt connects only if the chosen name is still the preferred
                            // last server, no server popup is open, and the keyboard service
                            // reports its keyboard disabled.
                            if (m_ServerHostName == m_LastServerHostName && ServerPopUpId == Guid.Empty && !m_KeyboardService.IsKeyboardEnabled)
                            {
                                StartManualServerConnexion();
                            }
                        });
                    }
                }
            }

            // Discovery always starts here, even when an auto-connect is pending.
            DiscoverAvailableServers();
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaching and dropping the timer stops the retries. It also ends SetBestServerName's
            // preference for the last host name until a new delayed retry is requested.
            if (m_DelayedTimer != null)
            {
                m_DelayedTimer.Tick -= OnDelayedConnexionTimerTick;
                m_DelayedTimer.Stop();
                m_DelayedTimer = null;
            }

            UnregisterServices();
            m_DeviceDiscoveryService.Stop();
        }

        #endregion Navigation

        #region EventHanlers

        /// <summary>
        ///     Raised when Domovea search is completed
        /// </summary>
        private void OnSearchCompleted(object sender)
        {
            // Clears the busy flag. Outside Connect mode, it also adds the local Domovea server if
            // the finder service returns one. It then recomputes the name and re-enables refresh.
            IsBusy = false;
            switch (ShellMode)
            {
                case DomoveaShellMode.Connect:
                    break;
                case DomoveaShellMode.Normal:
                case DomoveaShellMode.Discover:
                default:
                    LookForLocalServer();
                    break;
            }
            SetBestServerName();

            RefreshServerCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Order of choice: with an empty list, use the last name, or NoServerFound if there is
        /// none. Otherwise use the last name if a server has that SimplifiedName, or if the retry
        /// timer exists. Failing both, use the first listed server. Example: last "A", servers "B"
        /// then "C", no timer gives "B"; with the timer running it gives "A".
        /// </summary>
        private void SetBestServerName()
        {
            m_LastServerHostName = !string.IsNullOrEmpty(m_SettingsService.CommandLineServer) ?
                m_SettingsService.CommandLineServer :
                m_SettingsService.GetValue<string>("LastServerId", string.Empty, true);

            // m_LastServerHostName is reloaded before this early return, so manual mode still sees
            // the current setting.
            if (IsManualMode)
            {
                return;
            }

            if (Servers.Count == 0)
            {
                ServerHostName = string.IsNullOrEmpty(m_LastServerHostName) ? OthersResources.NoServerFound : m_LastServerHostName;
            }
            else
            {
                if (Servers.FirstOrDefault(server => server.SimplifiedName == m_LastServerHostName) != null)
                {
                    ServerHostName = m_LastServerHostName;
                }
                else
                {
                    if (m_DelayedTimer != null)
                    {
                        ServerHostName = m_LastServerHostName;
                    }
                    else
                    {
                        var firstOrDefaultServer = Servers.FirstOrDefault();

                        if (firstOrDefaultServer != null)
                        {
                            ServerHostName = firstOrDefaultServer.SimplifiedName;
                        }
                    }
                }
            }
        }

        private void LookForLocalServer()
        {
            var localServer = m_DomoveaServiceFinderService.FindLocalDomoveaService();
            // Names are compared after ToLower, so the local server is not added twice under
            // different casing.
            if (localServer != null && Servers.Any(server => server.SimplifiedName.ToLower() == localServer.SimplifiedName.ToLower()))
            {
                return;
            }
            
            if (localServer != null)
            {
                // The add is routed through ThreadingHelper.ExecuteOnUiThread so the bound
                // collection changes on the UI thread.
                ThreadingHelper.ExecuteOnUiThread(() => Servers.Add(localServer));
            }
        }


        /// <summary>
        ///     Raised when a discoverer tells a device has ended its task
        /// </summary>
        private void OnDeviceRemoved(string serverId)
        {
            // Servers are matched by Id here. Ids that are not in the list are ignored and raise
            // no notifications.
            var device = Servers.FirstOrDefault(s => s.Id == serverId);
            if (device != null)
            {
                Servers.Remove(device);
                RefreshSearchState();
                RefreshServerCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        ///     Raised when a discoverer reports a new device
        /// </summary>
        private void OnDeviceDiscovered(GenericServer device)
        {
            if (device != null)
            {
                // New entries are checked by FriendlyName, so a second server with the same
                // friendly name is dropped. Search state and the refresh command are updated
                // either way.
                if (Servers.FirstOrDefault(s => s.FriendlyName == device.FriendlyName) == null)
                {
                    Servers.Add(device);
                }
                RefreshSearchState();
                RefreshServerCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Runs on every timer tick and navigates again each time, as long as ServerHostName holds
        /// a real name rather than being empty or the NoServerFound placeholder.
        /// </summary>
        private void OnDelayedConnexionTimerTick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ServerHostName) || ServerHostName == OthersResources.NoServerFound)
            {
                return;
            }

            var url = string.Format(CultureInfo.CurrentCulture,
                                    "ServerConnexionView?hostName={0}&connexionMode={1}",
                                    ServerHostName,
                                    ShellMode);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(url, UriKind.Relative), false);
        }

        #endregion EventHandlers
    }
}
