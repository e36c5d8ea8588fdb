/*
 * Sets up the settings feature of a Prism application in one pass. It registers the communication
 * services and view models in the Unity container, mostly as container-wide singletons. It then
 * registers views under string names so they can be resolved by name, and attaches tab views to
 * named regions through factory lambdas. Two popups go to the dialog box service. Everything
 * happens inside Initialize, and the only instance created there is the network management
 * service, resolved at the end. The other objects are built later, when a region, navigation
 * request or view model lookup asks the container for them.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Braroren.Domovea.Communication.Audio;
using Braroren.Domovea.Communication.Network;
using Braroren.Domovea.Communication.Power;
using Braroren.Domovea.Communication.Sip;
using Braroren.Domovea.Communication.SipRingTone;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.Views;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.ViewModels;
using Braroren.Domovea.Modules.Settings.ViewModels.Context;
using Braroren.Domovea.Modules.Settings.ViewModels.Sip;
using Braroren.Domovea.Modules.Settings.Views;
using Braroren.Domovea.Modules.Settings.Views.About;
using Braroren.Domovea.Modules.Settings.Views.Network;
using Braroren.Domovea.Modules.Settings.Views.Profile;
using Braroren.Domovea.Modules.Settings.Views.Screen;
using Braroren.Domovea.Modules.Settings.Views.Sip;
using Braroren.Domovea.Modules.Settings.Views.SystemState;
using ScreenConfigurationSettingsView = Braroren.Domovea.Modules.Settings.Views.ScreenConfigurationSettingsView;

namespace Braroren.Domovea.Modules.Settings
{
    /// <summary>
    /// Prism builds this module through the container, which supplies the four constructor
    /// dependencies. It then calls Initialize when the module loads.
    /// </summary>
    public class SettingsModule : IModule
    {
        #region Private fields

        /// <summary>
        /// Used only for the single initialization log entry.
        /// </summary>
        private readonly ILoggerFacade m_Logger;
        /// <summary>
        /// Target of every type registration, and also captured by the region factory lambdas,
        /// which resolve views from it long after Initialize returns.
        /// </summary>
        private readonly IUnityContainer m_Container;
        /// <summary>
        /// Receives view-discovery registrations that pair region names with view factories.
        /// </summary>
        private readonly IRegionManager m_RegionManager;
        /// <summary>
        /// Registers the popups opened later by name.
        /// </summary>
        private readonly IDialogBoxService m_DialogBoxService;

        #endregion

        #region Constructor

        /// <summary>
        /// Each dependency is checked before any field is assigned, so a null argument throws
        /// ArgumentNullException naming that parameter. When several are null, logger is reported
        /// first, then container, regionManager and dialogBoxService.
        /// </summary>
        public SettingsModule(IUnityContainer container, ILoggerFacade logger, IRegionManager regionManager, IDialogBoxService dialogBoxService)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            if (regionManager == null)
            {
                throw new ArgumentNullException("regionManager");
            }
            if (dialogBoxService == null)
            {
                throw new ArgumentNullException("dialogBoxService");
            }

            m_Logger = logger;
            m_Container = container;
            m_RegionManager = regionManager;
            m_DialogBoxService = dialogBoxService;
        }

        #endregion

        #region IModule members

        /// <summary>
        /// Registration order inside each region block matters, because view discovery adds views
        /// to a region in the order they were registered. The final resolve must come after the
        /// service registrations it depends on.
        /// </summary>
        public void Initialize()
        {
            // Formats the localized message with the invariant culture, inserting the runtime type
            // name, which here is SettingsModule.
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, OthersResources.InitializingModule, GetType().Name), Category.Info, Priority.Medium);

            /* Registration services */
            // power management
            m_Container.RegisterType<IPowerManagementService, PowerManagementService>(new ContainerControlledLifetimeManager());
            // audio settings
            m_Container.RegisterType<IAudioManagementService, AudioManagementService>(new ContainerControlledLifetimeManager());
            // network management
            m_Container.RegisterType<INetworkManagementService, NetworkManagementService>(new ContainerControlledLifetimeManager());
            // sip
            m_Container.RegisterType<ISipUserService, SipUserService>(new ContainerControlledLifetimeManager());
            // sip RingTone
            m_Container.RegisterType<IRingToneService, RingToneService>(new ContainerControlledLifetimeManager());

            /* Registration ViewModels */
            m_Container.RegisterType<SipSettingsViewModel>(new ContainerControlledLifetimeManager());
            // With ContainerControlledLifetimeManager each of these view models is created once
            // and then shared. Every view that resolves SettingsViewModel, for example, gets the
            // same instance and sees the same state.
            m_Container.RegisterType<SettingsViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<LanguageViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<SettingsNavigationContextViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<GeneralDisplaySettingsViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<MainSettingsViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<MenuDisplaySettingsModel>(new ContainerControlledLifetimeManager());
            // No lifetime manager is given, so Unity builds a new ProfileSettingsViewModel on
            // every resolve, and nothing carries over between instances.
            m_Container.RegisterType<ProfileSettingsViewModel>();
            m_Container.RegisterType<ProtectionSettingsViewModel>(new ContainerControlledLifetimeManager());
            // Transient as well, so each screen settings view gets a fresh view model.
            m_Container.RegisterType<ScreenSettingsViewModel>();
            m_Container.RegisterType<ScreenBrigthnessViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<ScreenLightIndicatorViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<ScreenCalibrationViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<ScreenDetectionViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<ScreenEnergySupplyViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<ScreenWakeUpViewModel>(new ContainerControlledLifetimeManager());
            // Transient, so each TimeSetter popup gets a fresh view model.
            m_Container.RegisterType<TimeSetterViewModel>();
            m_Container.RegisterType<AboutViewModel>(new ContainerControlledLifetimeManager());

            /* Registration Views */
            m_Container.RegisterType<SettingsNavigationContextView>();
            // Registering as object under a string name lets Prism region navigation resolve the
            // view from that string. The navigation target name must match this key exactly.
            m_Container.RegisterType<object, SipSettingsView>("SipSettingsView");
            m_Container.RegisterType<object, SettingsPanelView>("SettingsPanelView");

            #region Profile

            // View
            m_Container.RegisterType<object, ProfileSettingsView>("ProfileSettingsView");
            // user tab
            m_Container.RegisterType<object, GeneralDisplaySettingsView>("GeneralDisplaySettingsView");
            // These tab views get named registrations for navigation, separate from the region
            // factories below.
            m_Container.RegisterType<object, MainSettingsView>("MainSettingsView");
            m_Container.RegisterType<object, MenuDisplaySettingsView>("MenuDisplaySettingsView");
            m_Container.RegisterType<object, ProtectionSettingsView>("ProtectionSettingsView");
            // The factory runs only when the region is created, resolving the concrete type
            // without a name. That resolve does not use the named registration above and builds a
            // new view each time it runs. The tabs appear as Main, Protection, GeneralDisplay,
            // then MenuDisplay, which is the order of these calls, not the order of the
            // registrations above.
            m_RegionManager.RegisterViewWithRegion("ProfileSettingsRegion", () => m_Container.Resolve<MainSettingsView>());
            m_RegionManager.RegisterViewWithRegion("ProfileSettingsRegion", () => m_Container.Resolve<ProtectionSettingsView>());
            m_RegionManager.RegisterViewWithRegion("ProfileSettingsRegion", () => m_Container.Resolve<GeneralDisplaySettingsView>());
            m_RegionManager.RegisterViewWithRegion("ProfileSettingsRegion", () => m_Container.Resolve<MenuDisplaySettingsView>());

            #endregion

            #region Screen

            // View
            m_Container.RegisterType<object, ScreenSettingsView>("ScreenSettingsView");
            // screen tab
            m_Container.RegisterType<object, ScreenBrigthnessView>("ScreenBrigthnessView");
            m_Container.RegisterType<object, ScreenLightIndicatorView>("ScreenLightIndicatorView");
            m_Container.RegisterType<object, ScreenCalibrationView>("ScreenCalibrationView");
            // Screen tab order follows these calls: Brightness, LightIndicator, Calibration.
            m_RegionManager.RegisterViewWithRegion("ScreenSettingsTabRegion", () => m_Container.Resolve<ScreenBrigthnessView>());
            m_RegionManager.RegisterViewWithRegion("ScreenSettingsTabRegion", () => m_Container.Resolve<ScreenLightIndicatorView>());
            m_RegionManager.RegisterViewWithRegion("ScreenSettingsTabRegion", () => m_Container.Resolve<ScreenCalibrationView>());
            // screens tab
            m_Container.RegisterType<object, ScreenConfigurationSettingsView>("ScreenConfigurationSettingsView");
            m_Container.RegisterType<object, ScreenDetectionView>("ScreenDetectionView");
            m_Container.RegisterType<object, ScreenEnergySupplyView>("ScreenEnergySupplyView");
            m_Container.RegisterType<object, ScreenWakeUpView>("ScreenWakeUpView");
            // The order here is EnergySupply, Detection, WakeUp, which differs from the named
            // registration order above. The region follows these calls.
            m_RegionManager.RegisterViewWithRegion("ScreenConfigurationSettingsTabRegion", () => m_Container.Resolve<ScreenEnergySupplyView>());
            m_RegionManager.RegisterViewWithRegion("ScreenConfigurationSettingsTabRegion", () => m_Container.Resolve<ScreenDetectionView>());
            m_RegionManager.RegisterViewWithRegion("ScreenConfigurationSettingsTabRegion", () => m_Container.Resolve<ScreenWakeUpView>());

            #endregion

            #region Audio

            // View
            m_Container.RegisterType<object, AudioSettingsView>("AudioSettingsView");
            // audio tab
            m_Container.RegisterType<object, MicroAndSpeakerSettingsView>("MicroAndSpeakerSettingsView");
            m_Container.RegisterType<object, LineAudioSettingsView>("LineAudioSettingsView");
            // Audio tabs are added as MicroAndSpeaker, then LineAudio.
            m_RegionManager.RegisterViewWithRegion("AudioConfigurationSettingsTabRegion", () => m_Container.Resolve<MicroAndSpeakerSettingsView>());
            m_RegionManager.RegisterViewWithRegion("AudioConfigurationSettingsTabRegion", () => m_Container.Resolve<LineAudioSettingsView>());

            #endregion

            #region About

            // View
            m_Container.RegisterType<object, AboutInformationView>("AboutInformationView");
            // About tab
            m_Container.RegisterType<object, AboutClientInformationsView>("AboutClientInformationsView");
            m_Container.RegisterType<object, AboutServerInformationsView>("AboutServerInformationsView");
            // About tabs are added as client information, then server information.
            m_RegionManager.RegisterViewWithRegion("AboutSettingsTabRegion", () => m_Container.Resolve<AboutClientInformationsView>());
            m_RegionManager.RegisterViewWithRegion("AboutSettingsTabRegion", () => m_Container.Resolve<AboutServerInformationsView>());

            #endregion

            #region System state

            // System state
            m_Container.RegisterType<object, SystemsStateChooserView>("SystemStateChooserView");
            // These views are only named registrations and have no region factory, so they appear
            // only when resolved by name.
            m_Container.RegisterType<object, EnumView>("EnumView");
            m_Container.RegisterType<object, EventsSettingsView>("EventsSettingsView");
            
            #endregion

            #region Network

            // View
            m_Container.RegisterType<object, NetworkSettingsView>("NetworkSettingsView");
            // network tab
            m_Container.RegisterType<object, IPSettingsView>("IPSettingsView");
            m_Container.RegisterType<object, DNSSettingsView>("DNSSettingsView");
            // Network tabs are added as IP, then DNS.
            m_RegionManager.RegisterViewWithRegion("NetworkSettingsTabRegion", () => m_Container.Resolve<IPSettingsView>());
            m_RegionManager.RegisterViewWithRegion("NetworkSettingsTabRegion", () => m_Container.Resolve<DNSSettingsView>());

            #endregion

            #region Popup

            // TimeSetter popup
            m_DialogBoxService.RegisterPopUp<TimeSetterView>("TimeSetterView");
            // settings popup
            m_Container.RegisterType<object, SettingsNavigationContextView>("SettingsNavigationContextView");
            // system state popup
            m_DialogBoxService.RegisterPopUp<SystemsStateChooserView>("SystemStateChooserView");
            // This resolve builds the singleton NetworkManagementService now, during module
            // initialization, rather than on first use. The returned reference is discarded, but
            // the container keeps the instance because of its container-controlled lifetime, so
            // later resolves return this same object.
            m_Container.Resolve<INetworkManagementService>();

            #endregion
        }

        #endregion
    }
}
