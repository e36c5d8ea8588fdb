using System;
using System.Globalization;
using System.Reflection;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Communication.Application
{
    /// <summary>
    /// State of the application: the shell mode and the connection to a server. Connection
    /// changes are published as <see cref="UserConnexionInProgressChangedEvent"/> and
    /// <see cref="UserConnexionStateChangedEvent"/>.
    /// </summary>
    public class ApplicationContextService : BrarorenServiceBase, IApplicationContextService
    {
        private readonly ISessionWrapperService m_SessionService;
        private bool m_IsConnectionInProgress;

        public ApplicationContextService(ISessionWrapperService sessionService)
        {
            m_SessionService = sessionService;
        }

        public bool IsConnected { get; private set; }

        public bool IsConnectionInProgress
        {
            get
            {
                return m_IsConnectionInProgress;
            }
            set
            {
                if (m_IsConnectionInProgress == value)
                {
                    return;
                }

                m_IsConnectionInProgress = value;
                EventAggregator.GetEvent<UserConnexionInProgressChangedEvent>().Publish(value);
            }
        }

        /// <summary>
        /// The version of the client application.
        /// </summary>
        public string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// The client's hardware version: no source knows it on a PC, so it is empty.
        /// </summary>
        public string HardwareVersion
        {
            get { return string.Empty; }
        }

        public DomoveaShellMode ShellMode { get; private set; }

        /// <summary>
        /// Closes the session, tells every listener the user is disconnected and goes back to the
        /// server selection.
        /// </summary>
        public void Disconnect(bool isAutoconnectMode, bool needDelayedRetry)
        {
            m_SessionService.StopAsync(null, false);
            IsConnected = false;
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Publish(false);
            RedirectToServerSelector(isAutoconnectMode, needDelayedRetry);
        }

        /// <summary>
        /// Ends the connection process: the user is connected to hostName.
        /// </summary>
        public void RegisterConnected(string hostName)
        {
            Logger.Info("Connected to " + hostName, LoggerType.Application);
            IsConnected = true;
            IsConnectionInProgress = false;
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Publish(true);
        }

        /// <summary>
        /// Opens the server selection in the main region, in the current shell mode.
        /// </summary>
        public void RedirectToServerSelector(bool isAutoconnectMode, bool needDelayedRetry)
        {
            string targetView = String.Format(CultureInfo.CurrentCulture, "ServerSelectorView?autoconnectMode={0}&needDelayedRetry={1}&connexionMode={2}", isAutoconnectMode, needDelayedRetry, ShellMode);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(targetView, UriKind.Relative), true);
        }

        public void Exit(Int32 returnCode = 0)
        {
            System.Windows.Application.Current.Shutdown(returnCode);
        }

        public void SetShellMode(DomoveaShellMode mode)
        {
            ShellMode = mode;
        }
    }
}
