using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Network;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.ViewModels.Setters;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Views;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    /// <summary>
    /// Manage all network settings
    /// </summary>
    public class NetworkSettingsViewModel : BrarorenViewModelBase
    {
        #region attributes

        #region private members

        /// <summary>
        /// Stays false until a reload has copied the stored configuration in, so the property
        /// setters can fill the fields without marking them as pending changes.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Drives both Apply and Cancel; the setter raises CanExecuteChanged, while Validate clears
        /// the field directly and does not.
        /// </summary>
        private bool m_HasPendingChanges;
        private INetworkConfigurationWrapper m_NetworkConfiguration;

        private bool m_HasConfigurationError;

        private string m_Hostname;
        private string m_MacAddress;

        private bool m_IsDhcpEnabled;
        private string m_IpAddress;
        private string m_SubnetMask;
        private string m_GatewayAddress;
        private string m_PrimaryDnsServerAddress;
        private string m_SecondaryDnsServerAddress;

        private DelegateCommand<string> m_SetAddressCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_ApplyCommand;

        private readonly INetworkManagementService m_NetworkService;
        private readonly IPowerManagementService m_PowerService;

        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NetworkSettingsViewModel(
            INetworkManagementService networkService,
            IPowerManagementService powerService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(networkService, "networkService");
            ThrowHelper.TryIfNullThrowArgumentNullException(powerService, "powerService");

            m_NetworkService = networkService;
            m_PowerService = powerService;

            // by default, keep the view model alive while navigating in the settings scope
            KeepAlive = true;

            // initiate model with configuration
            Initialize();
        }

        #endregion

        #region properties

        #region relay commands

        /// <summary>
        /// Allowing the user to select address thru a list of taped buttons
        /// </summary>
        public DelegateCommand<string> SetAddressCommand
        {
            // Address fields covered by DHCP ("IpAddress", "SubnetMask", "GatewayAddress") are
            // disabled while DHCP is on; the DNS fields stay editable.
            get { return m_SetAddressCommand ?? (m_SetAddressCommand = new DelegateCommand<string>(SetAddress, CanSetAddress)); }
        }

        /// <summary>
        /// Reset the applicative configuration
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        /// <summary>
        /// Save current configuration
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Validate, CanValidate)); }
        }

        #endregion

        /// <summary>
        /// Determines if main application panel is visible
        /// </summary>
        public bool IsApplyPanelVisible { get { return (CanValidate() || CanCancel()); } }

        /// <summary>
        /// Determines if there are configuration errors
        /// </summary>
        public bool HasConfigurationError
        {
            get
            {
                return m_HasConfigurationError;
            }
            private set
            {
                if (m_HasConfigurationError == value)
                {
                    return;
                }

                m_HasConfigurationError = value;
                // Raised only on a real change, so repeated reloads with the same error state do
                // not refresh the view.
                this.RaisePropertyChanged(() => HasConfigurationError);
            }
        }

        /// <summary>
        /// Gets or sets the name of the host.
        /// </summary>
        /// <value>The name of the host.</value>
        public string Hostname
        {
            get { return m_Hostname; }
            set
            {
                // Equal values return early, so assigning the loaded value during a reload never
                // marks a pending change.
                if (m_Hostname == value)
                {
                    return;
                }

                m_Hostname = value;
                this.RaisePropertyChanged(() => Hostname);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the MAC address.
        /// </summary>
        /// <value>The MAC address.</value>
        public string MacAddress
        {
            get { return m_MacAddress; }
            private set
            {
                if (m_MacAddress == value)
                {
                    return;
                }

                m_MacAddress = value;
                this.RaisePropertyChanged(() => MacAddress);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is DHCP enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is DHCP enabled; otherwise, <c>false</c>.</value>
        public bool IsDhcpEnabled
        {
            get { return m_IsDhcpEnabled; }
            set
            {
                if (m_IsDhcpEnabled == value)
                {
                    return;
                }

                m_IsDhcpEnabled = value;
                this.RaisePropertyChanged(() => IsDhcpEnabled);
                SetAddressCommand.RaiseCanExecuteChanged();

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IpAddress
        {
            get { return m_IpAddress; }
            set
            {
                if (m_IpAddress == value)
                {
                    return;
                }

                m_IpAddress = value;
                this.RaisePropertyChanged(() => IpAddress);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        /// <value>The subnet mask.</value>
        public string SubnetMask
        {
            get { return m_SubnetMask; }
            set
            {
                if (m_SubnetMask == value)
                {
                    return;
                }

                m_SubnetMask = value;
                this.RaisePropertyChanged(() => SubnetMask);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the default gateway address.
        /// </summary>
        /// <value>The default gateway address.</value>
        public string GatewayAddress
        {
            get { return m_GatewayAddress; }
            set
            {
                if (m_GatewayAddress == value)
                {
                    return;
                }

                m_GatewayAddress = value;
                this.RaisePropertyChanged(() => GatewayAddress);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the primary DNS server address.
        /// </summary>
        /// <value>The primary DNS server address.</value>
        public string PrimaryDnsServerAddress
        {
            get { return m_PrimaryDnsServerAddress; }
            set
            {
                if (m_PrimaryDnsServerAddress == value)
                {
                    return;
                }

                m_PrimaryDnsServerAddress = value;
                this.RaisePropertyChanged(() => PrimaryDnsServerAddress);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the secondary DNS server address.
        /// </summary>
        /// <value>The secondary DNS server address.</value>
        public string SecondaryDnsServerAddress
        {
            get { return m_SecondaryDnsServerAddress; }
            set
            {
                if (m_SecondaryDnsServerAddress == value)
                {
                    return;
                }

                m_SecondaryDnsServerAddress = value;
                this.RaisePropertyChanged(() => SecondaryDnsServerAddress);

                // force validator and appy panel refresh
                SetNetworkConfigurationChanged();
            }
        }

        /// <summary>
        /// Determines if configuration has been changed since last applying
        /// </summary>
        public bool HasPendingChanges
        {
            get { return m_HasPendingChanges; }
            set
            {
                if (m_HasPendingChanges == value)
                {
                    return;
                }

                m_HasPendingChanges = value;
                this.RaisePropertyChanged(() => HasPendingChanges);

                // Raises network configuration state change event
                SetAddressCommand.RaiseCanExecuteChanged();
                // The commands are refreshed here and in OnIsBusyChanged because their CanExecute
                // depends on both flags.
                ApplyCommand.RaiseCanExecuteChanged();
                CancelCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region private methods

        #region relay commands

        /// <summary>
        /// While busy, nothing is editable. Unknown parameters, including the DNS keys, are
        /// allowed.
        /// </summary>
        private bool CanSetAddress(string parameter)
        {
            if (IsBusy)
            {
                return false;
            }

            switch (parameter)
            {
                case "IpAddress":
                case "SubnetMask":
                case "GatewayAddress":
                    return !IsDhcpEnabled;
            }

            return true;
        }

        /// <summary>
        /// The parameter names the field to edit; an unknown value opens no pad.
        /// </summary>
        private void SetAddress(string parameter)
        {
            switch (parameter)
            {
                case "IpAddress":
                    this.ShowEditPopup(SettingsResources.NetworkIpAddress, this.IpAddress, (newValue) => { IpAddress = newValue; });
                    break;

                case "SubnetMask":
                    this.ShowEditPopup(SettingsResources.NetworkIpSubnetMask, this.SubnetMask, (newValue) => { SubnetMask = newValue; });
                    break;

                case "GatewayAddress":
                    this.ShowEditPopup(SettingsResources.NetworkIpDefaultGateway, this.GatewayAddress, (newValue) => { GatewayAddress = newValue; });
                    break;

                case "PrimaryDns":
                    this.ShowEditPopup(SettingsResources.NetworkDnsPrimaryServer, this.PrimaryDnsServerAddress, (newValue) => { PrimaryDnsServerAddress = newValue; });
                    break;

                case "SecondaryDns":
                    this.ShowEditPopup(SettingsResources.NetworkDnsSecondaryServer, this.SecondaryDnsServerAddress, (newValue) => { SecondaryDnsServerAddress = newValue; });
                    break;
            }
        }

        private bool CanCancel()
        {
            return (!IsBusy && HasPendingChanges);
        }

        /// <summary>
        /// The flag is cleared before reloading, because the reload runs the setters only after
        /// m_IsInitialized has been reset.
        /// </summary>
        private void Cancel()
        {
            HasPendingChanges = false;
            this.RaisePropertyChanged(() => IsApplyPanelVisible);

            // restore saved configuration
            this.Initialize();
        }

        private bool CanValidate()
        {
            return (!IsBusy && HasPendingChanges);
        }

        /// <summary>
        /// The backing field is cleared directly, so the Apply and Cancel commands are refreshed by
        /// the IsBusy change rather than by HasPendingChanges.
        /// </summary>
        private void Validate()
        {
            // show busy frame
            IsBusy = true;
            BusyMessage = String.Empty;

            // Apply can run only when changes are pending; if not, IsBusy stays true and nothing
            // clears it here.
            if (m_HasPendingChanges)
            {
                m_HasPendingChanges = false;

                // update configuration instance thru request
                m_NetworkService.CurrentConfiguration.Hostname = this.Hostname;
                m_NetworkService.CurrentConfiguration.IsDhcpEnabled = this.IsDhcpEnabled;
                m_NetworkService.CurrentConfiguration.IpAddress = this.IpAddress;
                m_NetworkService.CurrentConfiguration.SubnetMask = this.SubnetMask;
                m_NetworkService.CurrentConfiguration.GatewayAddress = this.GatewayAddress;
                m_NetworkService.CurrentConfiguration.PrimaryDnsServer = this.PrimaryDnsServerAddress;
                m_NetworkService.CurrentConfiguration.SecondaryDnsServer = this.SecondaryDnsServerAddress;

                // ask for saving new configuration and refresh!
                m_NetworkService.Save(OnSaveNetworkConfigurationCompleted, true);
            }
        }

        #endregion

        /// <summary>
        /// The value is written back only when the pad was confirmed and the text passes
        /// NetworkValidatorHelper.IsAddressValid; an invalid entry is dropped without a message.
        /// </summary>
        private void ShowEditPopup(string addressTitle, string addressValue, Action<string> callback)
        {
            NumericPadViewModel addressViewModel = new NumericPadViewModel(addressValue);

            DialogBoxService.ShowDialog("NumericPadView", DialogType.StandardCustomDialog, addressTitle, addressViewModel, () =>
            {
                if (!addressViewModel.IsCanceled && NetworkValidatorHelper.IsAddressValid(addressViewModel.ValueString))
                {
                    callback(addressViewModel.ValueString);
                }
            });
        }

        /// <summary>
        /// Edits made before the first reload has finished are not counted as pending changes.
        /// </summary>
        private void SetNetworkConfigurationChanged()
        {
            if (m_IsInitialized)
            {
                HasPendingChanges = true;
                this.RaisePropertyChanged(() => IsApplyPanelVisible);
            }
        }

        /// <summary>
        /// Clearing m_IsInitialized first keeps the reloaded values from showing up as user edits;
        /// it is set again only after a non-null configuration has been copied.
        /// </summary>
        private void Initialize()
        {
            // show busy frame
            IsBusy = true;
            BusyMessage = String.Format(CultureInfo.CurrentCulture, "{0}...", SettingsResources.LoadingInProgress);

            m_IsInitialized = false;

            // ask for refreshing current network configuration
            m_NetworkService.Reload(OnReloadNetworkConfigurationCompleted);
        }

        /// <summary>
        /// Runs after a 500 ms delay. If the service has no configuration, the model stays
        /// uninitialized, so later edits never enable Apply.
        /// </summary>
        private void OnReloadNetworkConfigurationCompleted(GenericAsyncServiceResponse response)
        {
            // hide busy indicator (delayed!)
            ThreadingHelper.ExecuteDelayedAction(500, () =>
            {
                // hide busy indicator and show applicative frame!
                IsBusy = false;

                // extract template data
                m_NetworkConfiguration = m_NetworkService.CurrentConfiguration;
                if (m_NetworkConfiguration != null)
                {
                    // The copy order doesn't matter while m_IsInitialized is false, because no
                    // setter marks a change.
                    HasConfigurationError = m_NetworkConfiguration.HasConfigurationError;
                    Hostname = m_NetworkConfiguration.Hostname;
                    MacAddress = m_NetworkConfiguration.MacAddress;

                    IsDhcpEnabled = m_NetworkConfiguration.IsDhcpEnabled;
                    IpAddress = m_NetworkConfiguration.IpAddress;
                    SubnetMask = m_NetworkConfiguration.SubnetMask;
                    GatewayAddress = m_NetworkConfiguration.GatewayAddress;
                    PrimaryDnsServerAddress = m_NetworkConfiguration.PrimaryDnsServer;
                    SecondaryDnsServerAddress = m_NetworkConfiguration.SecondaryDnsServer;

                    // mark module as initialized
                    m_IsInitialized = true;
                }
            });
        }

        /// <summary>
        /// A failed save keeps the edits pending so that they can be applied again; a successful
        /// one clears them.
        /// </summary>
        private void OnSaveNetworkConfigurationCompleted(GenericAsyncServiceResponse response)
        {
            HasPendingChanges = response.IsFaulted;
            this.RaisePropertyChanged(() => IsApplyPanelVisible);

            // hide busy indicator and show applicative frame!
            IsBusy = false;

            // The new network settings take effect only after a restart. If the user declines, the
            // stored configuration is loaded again so the screen shows what was saved.
            if (!response.IsFaulted)
            {
                // ask for restart domovea ... because settings can't be applied on the fly!
                DialogBoxService.ShowYesNo(SettingsResources.NetworkChangedNotificationTitle, SettingsResources.NetworkChangedNotificationMessage, result =>
                {
                    if (result == CustomDialogResult.Yes)
                    {
                        m_PowerService.Restart();
                    }
                    else
                    {
                        // restore valid configuration for Domovea
                        Initialize();
                    }
                });
            }
        }

        #endregion

        #region BrarorenViewModelBase overrides

        /// <summary>
        /// Takes action when <c>IsBusy</c> indicator has changed.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            // update all commands
            SetAddressCommand.RaiseCanExecuteChanged();
            ApplyCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region ViewModelBase overrides

        /// <summary>
        /// Notification when window is activated!
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // immediately allow view model to be kept!
            KeepAlive = true;

            // notify new focused settings window
            this.EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);

            // apply right with current condition
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// Notification when windows deactivated
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // allow to destroy the view model while navigating outside the settings scope
            this.KeepAlive = false;
        }

        /// <summary>
        /// Confirm navigation for the view model
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">A continuation callback.</param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // check current access rights while attempting to change page
            bool result = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            // Navigation away goes ahead only when the rights check allows it.
            continuationCallback.Invoke(result);
        }

        #endregion
    }
}
