/*
 * Plugs the equipments feature into a Prism application backed by a Unity container. The
 * constructor only validates and stores the injected services and subscribes to the profile-change
 * event. All registration work happens later in Initialize, which Prism calls once the module is
 * loaded. Initialize registers view models (mostly as container-wide singletons), builds
 * EquipmentsViewModel eagerly, registers named views for navigation, attaches views to named
 * regions, and registers pop-ups by key with the dialog box service. When the user profile
 * changes, the handler resets the per-thread view registrations made in Initialize so that later
 * resolutions build fresh views.
 */
namespace Braroren.Domovea.Modules.Equipments
{
	using System.Linq;
	using System.Globalization;
	using Microsoft.Practices.Prism;
	using Microsoft.Practices.Prism.Logging;
    using Unity;
    using Unity.Lifetime;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Braroren.Domovea.Modules.Equipments.Helpers;
    using Braroren.Domovea.Helpers.Exceptions;
	using Braroren.Domovea.Modules.Equipments.ViewModels;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
	using Braroren.Domovea.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
    using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
    using Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
    using Braroren.Domovea.Modules.Equipments.Views;
    using Braroren.Domovea.Modules.Equipments.Views.Notifications;
    using Braroren.Domovea.Modules.Equipments.Views.PopUps;
    using Braroren.Domovea.Modules.Equipments.Views.PopUps.Cameras;
    using Braroren.Domovea.Modules.Equipments.Views.PopUps.Notifications;
    using Braroren.Domovea.Modules.Equipments.Views.Sequences;
    using Braroren.Domovea.Infrastructure.Views;
    using Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy;

	/// <summary>
	/// Equipments module.
	/// </summary>
	public class EquipmentsModule : IModule
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EquipmentsModule"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="logger">The logger.</param>
		/// <param name="dialogBoxService">The dialog box service.</param>
        /// <param name="regionManager">The Prism region manager</param>
		public EquipmentsModule(IUnityContainer container,
								ILoggerFacade logger,
                                IDialogBoxService dialogBoxService,
                                IRegionManager regionManager,
                                INotificationWrapperService notificationWrapperService,
                                IProfileWrapperService profileWrapperService)
		{
			// Every dependency is checked before any field is assigned, so a null argument is
			// reported here, with its parameter name, instead of surfacing later as a null
			// reference inside Initialize or the profile handler.
			ThrowHelper.TryIfNullThrowArgumentNullException(logger, "logger");
			ThrowHelper.TryIfNullThrowArgumentNullException(container, "container");
			ThrowHelper.TryIfNullThrowArgumentNullException(dialogBoxService, "dialogBoxService");
            ThrowHelper.TryIfNullThrowArgumentNullException(regionManager, "regionManager");
            ThrowHelper.TryIfNullThrowArgumentNullException(notificationWrapperService, "notificationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");


			// These readonly fields are set only here, and Initialize and
			// OnCurrentUserProfileChanged rely on them being set.
			this.m_Logger = logger;
			this.m_Container = container;
			this.m_DialogBoxService = dialogBoxService;
            m_RegionManager = regionManager;
            this.m_ProfileWrapperService = profileWrapperService;

            //To manage the case where a profile switch is performed while a thread is running, hence the resolution of the lifemanager per thread is performed with the old profile.
            //In that case, we recreate the lifecycle for each concerned types, so that the per thread are recreated in the context of the new profile
            if (this.m_ProfileWrapperService != null)
            {
                // The handler runs on whichever thread raises the event. If a profile change comes
                // before Initialize, no per-thread registrations exist yet and the handler changes
                // nothing.
                m_ProfileWrapperService.CurrentUserProfileChangedEvent += OnCurrentUserProfileChanged;
            }
		}

        /// <summary>
        /// Called when [current user profile changed].
        /// </summary>
        private void OnCurrentUserProfileChanged()
        {
            // The filter matches only registrations mapped from object with a per-thread lifetime.
            // Among this module's registrations those are the EquipmentsView and
            // EquipmentDetailsView navigation targets, so transient views and the singleton view
            // models are left as they are.
            if (m_Container != null)
            {
                //Parcours les enregistrements et cherche les enrgistrements d'objets anonymes enregistrés via RegisterInstance, avec un cycle de vie Thread
                var registrations = m_Container.Registrations.Where(p => p.RegisteredType == typeof(object) && p.LifetimeManager is PerThreadLifetimeManager);

                // Each match is registered again under the same type, mapping and name with a
                // brand-new per-thread manager. This replaces the old registration, so instances
                // cached under the previous profile, on any thread, are no longer handed out.
                foreach (var containerRegistration in registrations)
                {
                    // Asks the outgoing manager to drop its cached value before the registration
                    // is replaced.
                    containerRegistration.LifetimeManager.RemoveValue();
                    // Passing the same Name keeps the navigation key unchanged, and MappedToType
                    // keeps the same view class. For example, an EquipmentDetailsView cached on
                    // the UI thread under profile A is not reused after the switch: the new
                    // manager starts empty, so the next resolution of "EquipmentDetailsView"
                    // builds a new view under profile B.
                    m_Container.RegisterType(containerRegistration.RegisteredType, containerRegistration.MappedToType, containerRegistration.Name, new PerThreadLifetimeManager());
                }
            }
        }
		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public void Initialize()
		{
			// Log the initialization of the EquipmentsModule.
			m_Logger.Log(string.Format(CultureInfo.InvariantCulture, Localization.OthersResources.InitializingModule, GetType().Name), Category.Info, Priority.Medium);
         
            #region Register Types
            // With no lifetime manager these registrations are transient, so each resolve of
            // IndicatorViewModelBase or ActionViewModelBase builds a new instance.
            m_Container.RegisterType<IndicatorViewModelBase>();
            m_Container.RegisterType<ActionViewModelBase>();
            // ContainerControlledLifetimeManager keeps one instance per container, so every
            // consumer resolving EquipmentsViewModel shares the same object and state. This
            // registration must come before the eager Resolve below. Otherwise that Resolve would
            // build an unregistered, throwaway instance, and later resolutions would get a
            // different singleton.
            m_Container.RegisterType<EquipmentsViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<HouseStatusViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<CameraArchiveManagerViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<NotificationListViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<GlobalCameraViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<NextSequenceOccurencesViewModel>(new ContainerControlledLifetimeManager());
            // The resource builder factory is shared as a single instance like the view models, so
            // every resolve returns the same factory.
            m_Container.RegisterType<EquipmentResourceBuilderFactory>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<DashboardEnergyViewModel>(new ContainerControlledLifetimeManager());
            // Resolved now so that it builds the room tree when a connection loads the house
            // configuration.
            m_Container.Resolve<EquipmentsViewModel>();
            #endregion

            #region Register Views For Navigation
            // Register Views for navigation
            m_Container.RegisterType<object, EquipmentsView>("EquipmentsView", new PerThreadLifetimeManager());
            // Registering against object with a name lets Prism navigation resolve the view from
            // the navigation target string, so each name must match what callers navigate to.
            // EquipmentsView and this view use a per-thread lifetime: repeated navigations on one
            // thread reuse the same instance, and these two registrations are the ones
            // OnCurrentUserProfileChanged replaces.
            m_Container.RegisterType<object, EquipmentDetailsView>("EquipmentDetailsView", new PerThreadLifetimeManager());
            // From here on the navigation views have no lifetime manager, so every navigation that
            // resolves one of these names gets a new view instance.
            m_Container.RegisterType<object, GroupNavigationContextView>("GroupNavigationContextView");
            m_Container.RegisterType<object, DashboardNavigationContextView>("DashboardNavigationContextView");
            m_Container.RegisterType<object, DashboardEnergyNavigationContextView>("DashboardEnergyNavigationContextView");
            m_Container.RegisterType<object, DashboardEnergyView>("DashboardEnergyView");
            m_Container.RegisterType<object, SequenceNavigationContextView>("SequenceNavigationContextView");
            m_Container.RegisterType<object, FavoriteNavigationContextView>("FavoriteNavigationContextView");
            m_Container.RegisterType<object, SecurityNavigationContextView>("SecurityNavigationContextView");
            m_Container.RegisterType<object, CameraListView>("CameraListView");
            m_Container.RegisterType<object, CameraArchiveListView>("CameraArchiveListView");
            m_Container.RegisterType<object, CameraArchiveDetailsView>("CameraArchiveDetailsView");
            m_Container.RegisterType<object, CameraNavigationContextView>("CameraNavigationContextView");
            m_Container.RegisterType<object, CameraArchivesNavigationContextView>("CameraArchivesNavigationContextView");
            m_Container.RegisterType<object, NotificationsView>("NotificationsView");
            m_Container.RegisterType<object, NotificationsNavigationContextView>("NotificationsNavigationContextView");
            // GlobalVideoView is also attached to DashboardVideoRegion further down. The named
            // navigation registration and the region attachment are resolved independently of each
            // other.
            m_Container.RegisterType<object, GlobalVideoView>("GlobalVideoView");
            m_Container.RegisterType<object, EmptyView>("EmptyView");

            // RegisterViewWithRegion uses view discovery: the view type is instantiated and added
            // when a region with that exact name is created, so these calls do not need to wait
            // for the regions to exist. DashboardDeviceCommandsRegion receives three views in
            // total, from this line and the next two registrations that name it.
            m_RegionManager.RegisterViewWithRegion("DashboardDeviceCommandsRegion", typeof(GlobalSecurityCommandsView));
            m_RegionManager.RegisterViewWithRegion("DashboardDeviceCommandsRegion", typeof(GlobalDeviceCommandsView));
            m_RegionManager.RegisterViewWithRegion("DashboardHouseStatusRegion", typeof(HouseStatusCommandsView));
            m_RegionManager.RegisterViewWithRegion("DashboardDeviceCommandsRegion", typeof(NextSequenceOccurencesView));
            // The same temperature sensor view type is attached both to the normal region and to
            // its fullscreen counterpart, so it is shown in both.
            m_RegionManager.RegisterViewWithRegion("ProfileTemperatureSensorRegion", typeof(ProfileTemperatureSensorView));
            m_RegionManager.RegisterViewWithRegion("FullscreenProfileTemperatureSensorRegion", typeof(ProfileTemperatureSensorView));
            m_RegionManager.RegisterViewWithRegion("SecurityStateIndicatorRegion", typeof(SecurityStateIndicatorView));
            // Region names are matched as exact strings, and this one has no "Region" suffix, so
            // the region it targets must be created under this same name.
            m_RegionManager.RegisterViewWithRegion("SecurityAlertIndicator", typeof(SecurityAlertIndicatorView));
            m_RegionManager.RegisterViewWithRegion("DashboardVideoRegion", typeof(GlobalVideoView));
            m_RegionManager.RegisterViewWithRegion("DashboardWeatherStationRegion", typeof(GlobalWeatherStationIndicatorView));
            m_RegionManager.RegisterViewWithRegion("DashboardNotificationsRegion", typeof(GlobalNotificationIndicatorView));
            m_RegionManager.RegisterViewWithRegion("RefreshStateRegion", typeof(RefreshStateIndicatorView));
            // One background view type serves three regions: the dashboard, settings and energy
            // dashboard backgrounds.
            m_RegionManager.RegisterViewWithRegion("DashboardBackgroundRegion", typeof(DefaultProfileBackgroundView));
            m_RegionManager.RegisterViewWithRegion("SettingsBackgroundRegion", typeof(DefaultProfileBackgroundView));
            m_RegionManager.RegisterViewWithRegion("DashboardEnergyBackgroundRegion", typeof(DefaultProfileBackgroundView));
            #endregion

			#region Register Pop Ups
			// Register pop ups for dialog box service
			m_DialogBoxService.RegisterPopUp<EquipmentDisplayPopUpView>("ChooseDisplayMode");
            // Callers open a pop-up by passing its key string to the dialog box service, not the
            // view type. Most keys equal the type name, but "ChooseDisplayMode" above and a few
            // registrations below differ, so the key must be copied exactly as registered.
            m_DialogBoxService.RegisterPopUp<GroupGroupedActionsView>("GroupGroupedActions");
            m_DialogBoxService.RegisterPopUp<EquipmentSettingsBarView>("EquipmentSettingsBarView");
            m_DialogBoxService.RegisterPopUp<FastGroupNavigationView>("FastGroupNavigationView");
            m_DialogBoxService.RegisterPopUp<AlarmZoneSwitchStateView>("AlarmZoneSwitchStateView");
            m_DialogBoxService.RegisterPopUp<CategoryFilterPopUpView>("CategoryFilterPopUpView");
            m_DialogBoxService.RegisterPopUp<DurationSetterView>("DurationSetterView");
            m_DialogBoxService.RegisterPopUp<DateView>("DateView");
            m_DialogBoxService.RegisterPopUp<DateSetterView>("DateSetterView");
            m_DialogBoxService.RegisterPopUp<MonthDateSetterView>("MonthDateSetterView");
            m_DialogBoxService.RegisterPopUp<SlidingPeriodSetterView>("SlidingPeriodSetterView");
            m_DialogBoxService.RegisterPopUp<TariffCostSetterView>("TariffCostSetterView");
            m_DialogBoxService.RegisterPopUp<NumericPadView>("NumericPadView");
            m_DialogBoxService.RegisterPopUp<TextInputView>("TextInputView");
            m_DialogBoxService.RegisterPopUp<ChoosePeriodViewModePopUpView>("ChoosePeriodViewModePopUpView");
            m_DialogBoxService.RegisterPopUp<ChooseEnergyConsumptionViewModePopUpView>("ChooseEnergyConsumptionViewModePopUpView");
            m_DialogBoxService.RegisterPopUp<ChooseSeriesViewModePopUpView>("ChooseSeriesViewModePopUpView");
            m_DialogBoxService.RegisterPopUp<ChooseTariffFiltersPopUpView>("ChooseTariffFiltersPopUpView");
            m_DialogBoxService.RegisterPopUp<ChooseTemperaturePopUpView>("ChooseTemperaturePopUpView");
            // The key differs from the type name here: callers must use
            // "ChooseHouseStatusPopUpView" to show HouseStatusSelectorView.
            m_DialogBoxService.RegisterPopUp<HouseStatusSelectorView>("ChooseHouseStatusPopUpView");
            m_DialogBoxService.RegisterPopUp<SequenceDayDetailsPopUpView>("SequenceDayDetailsPopUpView");
            m_DialogBoxService.RegisterPopUp<OccurrenceSettingsView>("OccurrenceSettingsView");
            m_DialogBoxService.RegisterPopUp<ShiftOccurrenceView>("ShiftOccurrenceView");
            m_DialogBoxService.RegisterPopUp<ChooseRecursivityTypeView>("ChooseRecursivityTypeView");
            m_DialogBoxService.RegisterPopUp<ChooseTriggerView>("ChooseTriggerView");
            // The key "CustomRecursivitySettingsView" opens CustomRecursivityPopUpView, so callers
            // using the type name would not find it.
            m_DialogBoxService.RegisterPopUp<CustomRecursivityPopUpView>("CustomRecursivitySettingsView");
            m_DialogBoxService.RegisterPopUp<SequencePeriodFilterPopUpView>("SequencePeriodFilterPopUpView");
            m_DialogBoxService.RegisterPopUp<RecursivityStepView>("RecursivityStepView");
            m_DialogBoxService.RegisterPopUp<TriggerStartTimePopUpSetterView>("TriggerStartTimePopUpSetterView");
            m_DialogBoxService.RegisterPopUp<TriggerEndDateSetterView>("TriggerEndDateSetterView");
            m_DialogBoxService.RegisterPopUp<PasswordChooserView>("PasswordChooserView");
            // The key is spelled "EquipementDetailsPopUpView" and differs from the type name, so
            // callers must pass this exact string.
            m_DialogBoxService.RegisterPopUp<EquipmentDetailsPopUpView>("EquipementDetailsPopUpView");
            m_DialogBoxService.RegisterPopUp<EnergySynthesisGroupedPopUpView>("EnergySynthesisGroupedPopUpView");
            m_DialogBoxService.RegisterPopUp<UpdateColorPresetPopUpView>("UpdateColorPresetPopUpView");
            m_DialogBoxService.RegisterPopUp<FullTimeSetterView>("FullTimeSetterView");
            m_DialogBoxService.RegisterPopUp<ChooseFrontsView>("ChooseFrontsView");
            m_DialogBoxService.RegisterPopUp<SetPointSetterView>("SetPointSetterView");
            // The camera pop-ups come as a settings bar and a filter for archives, plus fullscreen
            // views for both live cameras and archives, each registered under its own type name.
            m_DialogBoxService.RegisterPopUp<CameraArchiveSettingsBarView>("CameraArchiveSettingsBarView");
            m_DialogBoxService.RegisterPopUp<CameraArchiveFilterPopUpView>("CameraArchiveFilterPopUpView");
            m_DialogBoxService.RegisterPopUp<CameraFullscreenPopupView>("CameraFullscreenPopupView");
            m_DialogBoxService.RegisterPopUp<CameraArchiveFullscreenPopupView>("CameraArchiveFullscreenPopupView");
            // The notification pop-ups follow the same pattern as the camera ones, a settings bar
            // and a filter, and the registrations that come next add the archive and doorphone
            // variants.
            m_DialogBoxService.RegisterPopUp<NotificationSettingsBarView>("NotificationSettingsBarView");
            m_DialogBoxService.RegisterPopUp<NotificationFilterPopUpView>("NotificationFilterPopUpView");
            m_DialogBoxService.RegisterPopUp<NotificationWithArchiveView>("NotificationWithArchiveView");
            m_DialogBoxService.RegisterPopUp<DoorphoneNotificationView>("DoorphoneNotificationView");
            m_DialogBoxService.RegisterPopUp<DoorphoneAlertView>("DoorphoneAlertView");
            m_DialogBoxService.RegisterPopUp<AutomationContextualMenuView>("AutomationContextualMenuView");

			#endregion
		}
		#endregion
		#region Fields
		/// <summary>
		/// Container.
		/// </summary>
		private readonly IUnityContainer m_Container;

		/// <summary>
		/// Dialog box service.
		/// </summary>
		private readonly IDialogBoxService m_DialogBoxService;

		/// <summary>
		/// Logger.
		/// </summary>
        private readonly ILoggerFacade m_Logger;

        /// <summary>
        /// View Manager
        /// </summary>
        private readonly IRegionManager m_RegionManager;

        /// <summary>
        /// Wrapper of the profile service
        /// </summary>
        private readonly IProfileWrapperService m_ProfileWrapperService;

		#endregion
	}
}
