/*
 * Backs the settings page that shows client and server version details. It offers commands to
 * disconnect, copy the client log folder to a plugged external drive, check for a local update and
 * launch a server update. Server details are fetched asynchronously when the page is navigated to
 * and cached in ServerInfos, whose setter re-announces every display property. Leaving the page
 * clears that cache and stops the external-drive watcher started on arrival. The IsBusy flag gates
 * all four commands, and their CanExecute is re-queried whenever it changes and when a
 * drive-detection event arrives through the event aggregator.
 */
using System;
using System.Globalization;
using System.IO;
using Braroren.Domovea.Business.Update;
using Microsoft.Practices.Prism.Regions;

using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Events.ExternalDrive;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Framework.System;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Communication.Server;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.Common;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class AboutViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Source of the log copy: a fixed folder under the current user's local application data,
        /// copied as a whole directory onto the drive.
        /// </summary>
        private readonly string m_LogsLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"braroren\domovea\Client\Logs");
        private ServerInfoDataV3 m_ServerInfos;
        private DelegateCommand m_DisconnectCommand;
        private DelegateCommand m_GetClientJournalCommand;
        private DelegateCommand m_CheckLocalUpdateCommand;
        private DelegateCommand m_LaunchServerUpdateCommand;

        private readonly IUpdateService m_UpdateService;
        private readonly IExternalDeviceService m_ExternalDeviceService;

        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly IServerWrapperService m_ServerWrapperService;
        private readonly IApplicationContextService m_ApplicationContextService;

        #endregion

        #region Constructor

        /// <summary>
        /// All five services are mandatory. The drive-detection subscription made here is removed
        /// only in Cleanup, not on navigating away, so detection events keep reaching this instance
        /// between visits.
        /// </summary>
        public AboutViewModel(ISessionWrapperService sessionWrapperService,
                              IServerWrapperService serverWrapperService,
                              IApplicationContextService applicationContextService,
                              IExternalDeviceService externalDeviceService,
                              IUpdateService updateService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(sessionWrapperService, "sessionWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(applicationContextService, "applicationContextService");
            ThrowHelper.TryIfNullThrowArgumentNullException(externalDeviceService, "externalDeviceService");
            ThrowHelper.TryIfNullThrowArgumentNullException(updateService, "updateService");

            m_SessionWrapperService = sessionWrapperService;
            m_ServerWrapperService = serverWrapperService;
            m_ApplicationContextService = applicationContextService;
            m_ExternalDeviceService = externalDeviceService;
            m_UpdateService = updateService;


            // Events
            EventAggregator.GetEvent<ExternalDriveDetectedEvent>().Subscribe(OnExternalDriveDetectedEvent);
        }

        #endregion

        #region Properties
        public bool IsPcVersion
        {
            // Hard-coded false, so anything bound to it always takes the non-PC branch.
            get { return false; }
        }

        public string ClientHardwareVersion
        {
            get
            {
                return m_ApplicationContextService.HardwareVersion;
            }
        }

        public String ServerName
        {
            get
            {
                // The server properties fall back to an empty string until ServerInfos is loaded,
                // so bindings show blanks rather than reading through a null.
                if (ServerInfos == null)
                    return string.Empty;
                else
                    return ServerInfos.ServerName;
            }
        }

        public String ClientSoftwareVersion
        {
            get
            {
                return m_ApplicationContextService.Version;
            }
        }

        public string ServerSoftwareVersion
        {
            get
            {
                if (ServerInfos == null)
                    return string.Empty;
                else
                    return ServerInfos.Version;
            }
        }

        /// <summary>
        /// The OS label is not read directly; ServerVersionHelper derives it from the platform
        /// identifier combined with the OS version.
        /// </summary>
        public string ServerOsVersion
        {
            get
            {
                if (ServerInfos == null)
                    return string.Empty;
                else
                    return ServerVersionHelper.IdentifyServerOs(ServerInfos.PlatformIdentifier, ServerInfos.OSVersion);
            }
        }

        public string LastConnexionDataString
        {
            get
            {
                string data = string.Empty;

                if (ServerInfos != null)
                {
                    // Get raw data in UTC Time string
                    GenericSerializer serializer = new GenericSerializer();
                    // LastStartTime holds a serialized value, so it is deserialized to a DateTime
                    // and formatted with the localized complete date-time pattern in the current
                    // UI culture. The text is rebuilt on every read.
                    data = serializer.Deserialize<DateTime>(ServerInfos.LastStartTime).ToString(OthersResources.FormatCompleteDateTime, CultureInfo.CurrentUICulture);
                }

                return data;
            }
        }

        public ServerInfoDataV3 ServerInfos
        {
            get { return m_ServerInfos; }
            set
            {
                // Assigning a value equal under != does nothing. Otherwise the six display
                // properties are re-announced as well, including the two client versions that do
                // not read ServerInfos, so one assignment refreshes the whole page.
                if (m_ServerInfos != value)
                {
                    m_ServerInfos = value;

                    RaisePropertyChanged(() => ServerInfos);
                    RaisePropertyChanged(() => LastConnexionDataString);
                    RaisePropertyChanged(() => ClientHardwareVersion);
                    RaisePropertyChanged(() => ClientSoftwareVersion);
                    RaisePropertyChanged(() => ServerOsVersion);
                    RaisePropertyChanged(() => ServerName);
                    RaisePropertyChanged(() => ServerSoftwareVersion);
                }
            }
        }
        public IUpdateService UpdateService
        {
            get
            {
                return m_UpdateService;
            }
        }
        #endregion

        #region Commands

        public DelegateCommand DisconnectCommand
        {
            // Each command is created lazily on first access and then reused. OnIsBusyChanged
            // calling RaiseCanExecuteChanged will create the command if the view has not bound it
            // yet.
            get { return m_DisconnectCommand ?? (m_DisconnectCommand = new DelegateCommand(DisconnectUser, CanDisconnectUser)); }
        }

        public DelegateCommand GetClientJournalCommand
        {
            get { return m_GetClientJournalCommand ?? (m_GetClientJournalCommand = new DelegateCommand(GetClientJournal, CanGetClientJournal)); }
        }

        public DelegateCommand CheckLocalUpdateCommand
        {
            get { return m_CheckLocalUpdateCommand ?? (m_CheckLocalUpdateCommand = new DelegateCommand(CheckLocalUpdate, CanCheckLocalUpdate)); }
        }

        public DelegateCommand LaunchServerUpdateCommand
        {
            get { return m_LaunchServerUpdateCommand ?? (m_LaunchServerUpdateCommand = new DelegateCommand(LaunchServerUpdate, CanLaunchServerUpdate)); }
        }
        #endregion

        #region Methods

        public override void Cleanup()
        {
            base.Cleanup();

            // Unsubscribe events
            EventAggregator.GetEvent<ExternalDriveDetectedEvent>().Unsubscribe(OnExternalDriveDetectedEvent);
        }

        private bool CanDisconnectUser()
        {
            // Disconnecting needs an active session and no operation in progress.
            return m_SessionWrapperService.IsConnected && !IsBusy;
        }

        private void DisconnectUser()
        {
            ApplicationContext.Disconnect(false, false);
        }

        private bool CanGetClientJournal()
        {
            // The journal copy needs a session, no busy operation and a plugged external drive.
            // The drive state is re-queried when OnExternalDriveDetectedEvent raises
            // CanExecuteChanged.
            return m_SessionWrapperService.IsConnected && !IsBusy && m_ExternalDeviceService.IsExternalDrivePlugged;
        }

        private void GetClientJournal()
        {
            // IsBusy is set before the copy starts, so every command, this one included, stays
            // disabled until the finally block in CopyLogFilesToUsbStick resets it.
            IsBusy = true;
            GetClientJournalCommand.RaiseCanExecuteChanged();

            CopyLogFilesToUsbStickAsync();
        }

        public void CopyLogFilesToUsbStickAsync()
        {
            // This method is public and can be called directly. In that case IsBusy is not raised
            // beforehand, but the copy still sets it to false when it ends.
            ThreadingHelper.ExecuteAsyncAction(CopyLogFilesToUsbStick, null);
        }

        private void CopyLogFilesToUsbStick()
        {
            try
            {
                // Get external device path
                string externalDevicePath = m_ExternalDeviceService.ExternalDrivePath;

                // The drive path is read when the copy runs, not when the command was enabled. If
                // the service reports an empty path by then, only a warning is logged.
                if (!string.IsNullOrEmpty(externalDevicePath))
                {
                    // Create Client Folder
                    string clientFolderName = string.Format("DomoveaLogs_{0}", DateTime.Now.ToString("MM-dd-yyyy_HHmmss"));
                    // Each copy goes into a new folder stamped with local time down to the second
                    // (month-day-year, then hours, minutes and seconds without separators), so
                    // repeated copies to one drive land in separate folders.
                    string downloadPath = Path.Combine(externalDevicePath, clientFolderName);

                    // Copy all Client's logs files
                    FileSystem.CopyDirectory(m_LogsLocation, downloadPath);
                }
                else
                {
                    Logger.Warn("Could not find any USB key connected!", LoggerType.Technical);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed. The finally block still clears IsBusy, so
                // the commands become usable again after an error.
                Logger.Error("An error occurred while copying the log files to the USB stick.", ex, LoggerType.Technical);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool CanCheckLocalUpdate()
        {
            // Unlike the other three commands, the local update check does not require a server
            // session.
            return !IsBusy && m_UpdateService.IsLocalUpdateAvailable;
        }

        private void CheckLocalUpdate()
        {
            m_UpdateService.CheckUpdateAsync(UpdateType.Local, false, false, OnCheckLocalUpdateCompleted, false);
        }

        private bool CanLaunchServerUpdate()
        {
            // A server update needs a session, no busy operation and the update service reporting
            // a server update as available.
            return m_SessionWrapperService.IsConnected && !IsBusy && m_UpdateService.IsServerUpdateAvailable;
        }

        private void LaunchServerUpdate()
        {
            m_UpdateService.LaunchServerUpdateAsync(OnLaunchServerUpdateCompleted, false);
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // Every CanExecute reads IsBusy, so all four commands are re-evaluated together.
            CheckLocalUpdateCommand.RaiseCanExecuteChanged();
            DisconnectCommand.RaiseCanExecuteChanged();
            GetClientJournalCommand.RaiseCanExecuteChanged();
            LaunchServerUpdateCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Navigation

        /// <summary>
        /// Server info is requested only when nothing is cached, nothing is already loading and a
        /// session exists. Otherwise the cached values stay. IsBusy is raised before the request
        /// and cleared in OnGetServerSettingsAsyncCompleted, which also prevents a second request
        /// on a quick re-entry.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Set to Keep Alive, because this VM is part of another view
            KeepAlive = true;

            //Mise à jour du titre du Settings Panel
            EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);

            if (ServerInfos == null)
            {
                if (!IsBusy)
                {
                    //Chargement des données
                    if (m_SessionWrapperService.IsConnected)
                    {
                        IsBusy = true;
                        m_ServerWrapperService.GetServerSettingsAsync(OnGetServerSettingsAsyncCompleted, true);
                    }
                }
            }

            // External Device Watcher
            m_ExternalDeviceService.Start();


            // The return value of this rights check is not used here, unlike in
            // ConfirmNavigationRequest.
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// Leaving stops the drive watcher and sets ServerInfos to null, which blanks the server
        /// fields through the setter, so the next visit fetches fresh data.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // External Device Watcher
            m_ExternalDeviceService.Stop();

            // Ne pas retenir en mémoire le dernier résultat en cache
            ServerInfos = null;
            KeepAlive = false;
        }

        #endregion

        #region Event handlers

        private void OnExternalDriveDetectedEvent(string drivePath)
        {
            // The local-update command is re-queried only for a non-empty drive path. The journal
            // command is re-queried for every event, so an empty path also refreshes its enabled
            // state.
            if (!string.IsNullOrEmpty(drivePath))
                CheckLocalUpdateCommand.RaiseCanExecuteChanged();

            GetClientJournalCommand.RaiseCanExecuteChanged();
        }

        private void OnCheckLocalUpdateCompleted(GenericAsyncServiceResponse response)
        {

        }

        private void OnLaunchServerUpdateCompleted(GenericAsyncServiceResponse response)
        {
        }

        private void OnGetServerSettingsAsyncCompleted(GenericAsyncServiceResult<ServerInfoDataV3> response)
        {
            // IsBusy is cleared before branching, so the commands are re-enabled whether the fetch
            // failed or succeeded.
            IsBusy = false;

            // On a failed fetch the main region navigates back instead of showing empty details.
            if (response.IsFaulted)
            {
                NavigationService.NavigateBackRequest("MainRegion");
            }
            else
            {
                ServerInfos = response.Result;
            }


        }
        #endregion

        public override void ConfirmNavigationRequest(NavigationContext navigationContext,
                                                             Action<bool> continuationCallback)
        {
            string uri = navigationContext.Uri.ToString();

            // The rights check decides the navigation outcome: the callback's true lets Prism
            // proceed, and false cancels the request.
            bool continuationResult = SettingsViewModel.CheckRightToNavigate(uri, false);

            continuationCallback.Invoke(continuationResult);
        }
    }
}
