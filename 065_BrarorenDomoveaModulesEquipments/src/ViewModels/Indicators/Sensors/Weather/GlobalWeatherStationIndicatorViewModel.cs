/*
 * Shows the weather station named in the current user profile as a widget and lets the user open
 * that station's detail view. The constructor checks and stores two services, subscribes to three
 * events and loads the data once. InitializeData is guarded by m_ConfigLoaded: house configuration
 * and profile change events clear the flag to force a reload, and a disconnection calls Cleanup,
 * which unsubscribes. ShowWidget drives whether the details command can run, and running it builds
 * a relative navigation address from the weather device id and its first group.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather {
    using System.Collections.Generic;
    using System.Globalization;
    using System;
    using System.Linq.Expressions;

    using CommonServiceLocator;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    
    using Domovea.Business.Profiles.Model;
    using Domovea.Business.HouseConfig.Models;
    using Domovea.Infrastructure.Events.Connexion;
    using Domovea.Infrastructure.Events.Device;
    using Domovea.Infrastructure.Events.Profile;
    using Domovea.Infrastructure.Interfaces;
    using Domovea.Infrastructure.ViewModels;
    using Domovea.Modules.Equipments.ViewModels.Devices.Sensors;
    using Domovea.Helpers.Exceptions;
    using Domovea.Modules.Equipments.ViewModels;

    /// <summary>
    /// View model describing a global weather station indicator
    /// </summary>
    public class GlobalWeatherStationIndicatorViewModel : BrarorenViewModelBase {

        #region Fields

        /// <summary>
        /// Weather station indicator to display its details
        /// </summary>
        private WeatherStationIndicatorViewModel m_WeatherStationIndicator;

        /// <summary>
        /// Weather device
        /// </summary>
        private WeatherDeviceViewModel m_WeatherDevice;

        /// <summary>
        /// Current EquipmentsViewModel
        /// </summary>
        private EquipmentsViewModel m_CurrentEquipmentsViewModel;

        /// <summary>
        /// Flag for property <see cref="ShowWidget"/>
        /// </summary>
        private bool m_ShowWidget;

        /// <summary>
        /// Flag for property <see cref="m_ConfigLoaded"/>, is equal to true if the configuration is already loaded
        /// </summary>
        private bool m_ConfigLoaded;

        /// <summary>
        /// Command call when user request to see weather station details
        /// </summary>
        private DelegateCommand m_ShowSourceDetailsCommand;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather.GlobalWeatherStationIndicatorViewModel class.
        /// </summary>
        public GlobalWeatherStationIndicatorViewModel(IDeviceWrapperService deviceWrapperService, IProfileWrapperService profileWrapperService) {

            // Both services are used later without null checks, the profile service in
            // InitializeData and the device service in ShowWeatherStationDetails, so they are
            // validated here.
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
            this.m_DeviceService = deviceWrapperService;
            this.m_ProfileService = profileWrapperService;

            // Handlers run on the UI thread because they set properties bound to the view and
            // raise command state changes.
            this.EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(this.OnHouseConfigurationLoaded, ThreadOption.UIThread);
            this.EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(this.OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(this.OnCurrentUserProfileChangedEvent, ThreadOption.UIThread);
            // The services are assigned before this call because InitializeData reads the current
            // profile; m_ConfigLoaded is still false here, so the load always runs.
            this.InitializeData();
        }

        #endregion


        #region Commands

        /// <summary>
        /// Command call when user request to see weather station details
        /// </summary>
        public DelegateCommand ShowSourceDetailsCommand {
            get {
                // The command is created on first access. A command created later reads ShowWidget
                // fresh through CanShowWeatherStationDetails, which is why the ShowWidget setter
                // notifies only an existing command.
                return this.m_ShowSourceDetailsCommand ?? (this.m_ShowSourceDetailsCommand = new DelegateCommand(this.ShowWeatherStationDetails, this.CanShowWeatherStationDetails));
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Reference to the current <see cref="EquipmentsViewModel"/> instance.
        /// </summary>
        private EquipmentsViewModel CurrentEquipmentsViewModel {
            get {
                if (this.m_CurrentEquipmentsViewModel == null) {
                    // Resolved on first use and cached; if the locator yields null, the next
                    // access tries again.
                    this.m_CurrentEquipmentsViewModel = ServiceLocator.Current.GetInstance<EquipmentsViewModel>();
                }
                return this.m_CurrentEquipmentsViewModel;
            }
        }

        /// <summary>
        /// Gets or sets ShowWidget property value
        /// </summary>
        public bool ShowWidget {
            get {
                return this.m_ShowWidget;
            }
            set {
                if (this.m_ShowWidget == value) {
                    return;
                }
                this.m_ShowWidget = value;
                this.RaisePropertyChanged(() => this.ShowWidget);
                // Refreshes the command's enabled state, since CanShowWeatherStationDetails
                // returns ShowWidget.
                if (this.m_ShowSourceDetailsCommand != null) {
                    this.m_ShowSourceDetailsCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets weather station indicator to display its details
        /// </summary>
        public WeatherStationIndicatorViewModel WeatherStationIndicator {
            get {
                return this.m_WeatherStationIndicator;
            }
            set {
                // While the field is null, any assignment is stored and notified, even null over
                // null; once set, a value replaces it only when Equals reports a difference.
                if (this.m_WeatherStationIndicator == null || !this.m_WeatherStationIndicator.Equals(value)) {
                    this.m_WeatherStationIndicator = value;
                    this.RaisePropertyChanged(() => this.WeatherStationIndicator);
                }
            }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Initialize data of the view model
        /// </summary>
        private void InitializeData() {

            // After a successful or failed load the flag stays set, so repeated calls do nothing
            // until an event handler clears it.
            if (this.m_ConfigLoaded) {
                return;
            }

            // The widget is hidden first, so any failed step below leaves it hidden.
            // m_WeatherDevice and WeatherStationIndicator keep their earlier values when a step
            // fails; only ShowWidget reflects the result.
            this.ShowWidget = false;

            if (this.m_ProfileService.CurrentProfile != null && !string.IsNullOrEmpty(this.m_ProfileService.CurrentProfile.WeatherStationId)) {
                var weatherDeviceId = this.m_ProfileService.CurrentProfile.WeatherStationId;
                // ItemsMap is a static map keyed by device id; the "as" cast yields null when the
                // item there is not a WeatherDeviceViewModel, which the next check covers.
                if (EquipmentsViewModel.ItemsMap.ContainsKey(weatherDeviceId)) {
                    this.m_WeatherDevice = EquipmentsViewModel.ItemsMap[weatherDeviceId] as WeatherDeviceViewModel;

                    if (this.m_WeatherDevice != null) {
                        this.WeatherStationIndicator = this.m_WeatherDevice.WeatherStationIndicatorViewModel;
                        if (this.WeatherStationIndicator != null) {
                            this.ShowWidget = true;
                        }
                    }
                }
            }

            // Set even when no station was found, ending this load attempt.
            this.m_ConfigLoaded = true;
        }

        /// <summary>
        /// Allows to display weather station details
        /// </summary>
        private void ShowWeatherStationDetails() {
            // Checked again because Execute can be called without CanExecute being consulted
            // first, for example before any load has run.
            if (this.m_ConfigLoaded && this.CanShowWeatherStationDetails()) {
                var currentEquipmentsViewModel = this.CurrentEquipmentsViewModel;
                if (currentEquipmentsViewModel == null || currentEquipmentsViewModel.CurrentGroup == null)
                    return;

                // Only the first group of the device is used; a device in no group leads to no
                // navigation.
                List<GroupItem> devicesGroups = this.m_DeviceService.GetGroupFromDevice(this.m_WeatherDevice.Id);
                if (devicesGroups != null && devicesGroups.Count > 0) {
                    // With device id "abc" and first group id 5, the query reads
                    // equipmentId=abc&groupId=5, with the view mode of the equipments view model
                    // placed first.
                    var request = String.Format("EquipmentDetailsView?equipmentViewMode={0}&equipmentId={1}&groupId={2}", currentEquipmentsViewModel.ViewMode,
                                                                                                                          this.m_WeatherDevice.Id,
                                                                                                                          devicesGroups[0].Id.ToString(CultureInfo.CurrentUICulture));
                    this.NavigationService.SendNavigationRequest("MainRegion", new Uri(request, UriKind.Relative), false);
                }
            }
        }

        /// <summary>
        /// Tell if the sources can be show its details
        /// </summary>
        private bool CanShowWeatherStationDetails() {
            return this.ShowWidget;
        }


        /// <summary>
        /// Reset the content of this view model.
        /// </summary>
        public override void Cleanup() {
            // Removes the three subscriptions made in the constructor, so after a disconnection no
            // further event reloads this instance.
            this.EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Unsubscribe(this.OnHouseConfigurationLoaded);
            this.EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(this.OnUserConnexionStateChangedEvent);
            this.EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(this.OnCurrentUserProfileChangedEvent);
            // Cleared so that a later InitializeData call would load again instead of returning
            // early.
            this.m_ConfigLoaded = false;
            base.Cleanup();
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Handle event <see cref="HouseConfigurationLoadedEvent"/>
        /// </summary>
        private void OnHouseConfigurationLoaded(object sender) {
            // Clearing the flag first is required, otherwise InitializeData would return at its
            // guard without reading the new configuration.
            this.m_ConfigLoaded = false;
            this.InitializeData();
        }

        /// <summary>
        /// Handle event <see cref="CurrentUserProfileChangedEvent"/>
        /// </summary>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile) {
            // The new profile may name a different station, so the flag is cleared and the lookup
            // is redone.
            this.m_ConfigLoaded = false;
            this.InitializeData();
        }

        /// <summary>
        /// Handle event <see cref="UserConnexionStateChangedEvent"/>
        /// </summary>
        private void OnUserConnexionStateChangedEvent(bool connected) {
            // Only a disconnection acts; Cleanup also unsubscribes this handler, so a later
            // connection is not seen here.
            if (!connected) {
                this.Cleanup();
            }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Assigned only in the constructor after null checks.
        /// </summary>
        readonly IProfileWrapperService m_ProfileService;
        readonly IDeviceWrapperService m_DeviceService;

        #endregion Member Variables
    }
}
