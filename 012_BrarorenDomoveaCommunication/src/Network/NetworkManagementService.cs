/*
 * Creates and initializes a NetworkManager, then runs its refresh, reload and save operations on a
 * low-priority background task through ExecuteAction. After each successful operation the cached
 * NetworkConfigurationWrapper is rebuilt around the manager's current configuration, so
 * CurrentConfiguration shows the state after the call. The outcome, including any exception, goes
 * to the caller's callback, either on the worker thread or on the UI thread. The service also
 * reacts to network availability changes by disconnecting or redirecting through the application
 * context service. It drops its event subscriptions when a clean-resources request with close set
 * arrives.
 */
using System;
using System.Net.NetworkInformation;
using Braroren.Domovea.Communication.Network.Configuration;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Common.Network;

namespace Braroren.Domovea.Communication.Network
{
    public class NetworkManagementService : BrarorenServiceBase, INetworkManagementService
    {
        #region CTR

        public NetworkManagementService(IApplicationContextService applicationContextService)
        {
            AssertArgumentNotNull(applicationContextService, "applicationContextService", "NetworkManagementService.ctor");

            m_ApplicationContextService = applicationContextService;
            m_NetworkManager = new NetworkManager();
            // Init runs before any subscription is made, so the manager is set up before Refresh,
            // Reload, Save or CurrentConfiguration can reach it.
            m_NetworkManager.Init();
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(OnCleanResourcesRequested);
            // Both subscriptions made here are removed again in CleanupService.
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
        }

        #endregion

        #region Implementation of INetworkManagementService

        /// <summary>
        /// Gets the current configuration
        /// </summary>
        public INetworkConfigurationWrapper CurrentConfiguration
        {
            // Built lazily on first read; later operations replace the instance, so a caller
            // holding an earlier wrapper keeps one whose subscription has been removed.
            get { return m_Configuration ?? (m_Configuration = new NetworkConfigurationWrapper(m_NetworkManager.CurrentConfiguration)); }
        }

        /// <summary>
        /// Refresh network configuration
        /// </summary>
        public void Refresh(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteAction(() => m_NetworkManager.Refresh(), callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Reload configuration from database
        /// </summary>
        public void Reload(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteAction(() => m_NetworkManager.ReloadConfiguration(), callback, synchronizeToUiThread);
        }

        /// <summary>
        /// Save configuration into database
        /// </summary>
        public void Save(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteAction(() => m_NetworkManager.SaveConfiguration(), callback, synchronizeToUiThread);
        }

        #endregion

        #region Private

        #region Helpers

        /// <summary>
        /// The action, the wrapper swap and the callback run in that order on the background task;
        /// the method itself returns before any of them completes.
        /// </summary>
        private void ExecuteAction(Action action, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ThreadingHelper.ExecuteAsyncAction(() =>
                {
                    var response = new GenericAsyncServiceResponse();
                    try
                    {
                        // A null action yields an unfaulted response and leaves the cached wrapper
                        // untouched.
                        if (action != null)
                        {
                            // The old wrapper is detached before the action runs, so it does not
                            // forward notifications raised while the manager changes its
                            // configuration.
                            if (m_Configuration != null)
                                m_Configuration.Cleanup();

                            action();
                            // This runs only if the action did not throw; on failure the old,
                            // already detached wrapper stays cached and no longer forwards change
                            // notifications.
                            m_Configuration = new NetworkConfigurationWrapper(m_NetworkManager.CurrentConfiguration);
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions are captured into the response instead of escaping the
                        // background task, so callers learn of failure only through IsFaulted and
                        // Error.
                        response.IsFaulted = true;
                        response.Error = e;
                    }

                    // Without a callback the work still runs and the response is discarded.
                    if (null == callback)
                        return;

                    if (synchronizeToUiThread)
                    {
                        ThreadingHelper.ExecuteOnUiThread(() => callback(response), true);
                    }
                    else callback(response);
                }, null, AsyncTaskPriority.Low);
        }

        private void CleanupService()
        {
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Unsubscribe(OnCleanResourcesRequested);
        }

        #endregion

        #region Events Handlers and Notifications

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (null == m_ApplicationContextService)
                return;

            // When the network becomes available, a redirect to the server selector happens only
            // if the application is not connected; losing the network always disconnects.
            if (e.IsAvailable)
            {
                if (m_ApplicationContextService.IsConnected == false)
                {
                    m_ApplicationContextService.RedirectToServerSelector(true, true);
                }
            }
            else
            {
                m_ApplicationContextService.Disconnect(false, false);
            }
        }

        private void OnCleanResourcesRequested(bool close)
        {
            // A request with close set to false leaves both subscriptions in place.
            if (close)
                CleanupService();
        }

        #endregion

        #endregion

        #region Members
        
        private readonly NetworkManager m_NetworkManager;
        private readonly IApplicationContextService m_ApplicationContextService;
        /// <summary>
        /// Not readonly because ExecuteAction replaces it after every successful operation.
        /// </summary>
        private NetworkConfigurationWrapper m_Configuration;

        #endregion


    }
}
