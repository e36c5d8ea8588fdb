/*
 * Bootstraps the Prism application on a Unity container. Prism's bootstrapper calls these
 * overrides in a fixed order: the logger and module catalog first, then container registrations,
 * region adapters and behaviors, and finally the shell and its window. The logger and settings
 * service are created with the bootstrapper, before any container exists. Those same two instances
 * are later registered in the container. The configured theme is applied just before the shell is
 * resolved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Communication.Application;
using Braroren.Domovea.Communication.Automation;
using Braroren.Domovea.Communication.Caching;
using Braroren.Domovea.Communication.Camera;
using Braroren.Domovea.Communication.Clock;
using Braroren.Domovea.Communication.Device;
using Braroren.Domovea.Communication.ExternalDevice;
using Braroren.Domovea.Communication.History;
using Braroren.Domovea.Communication.HistoryCache;
using Braroren.Domovea.Communication.Keyboard;
using Braroren.Domovea.Communication.Localization;
using Braroren.Domovea.Communication.Navigation;
using Braroren.Domovea.Communication.Notification;
using Braroren.Domovea.Communication.Plateform;
using Braroren.Domovea.Communication.Profiles;
using Braroren.Domovea.Communication.Resource;
using Braroren.Domovea.Communication.Server;
using Braroren.Domovea.Communication.Session;
using Braroren.Domovea.Communication.Sip;
using Braroren.Domovea.Communication.SipRingTone;
using Braroren.Domovea.Communication.Sizing;
using Braroren.Domovea.Communication.TimeProgrammation;
using Braroren.Domovea.Communication.Update;
using Braroren.Domovea.Infrastructure.Adapters;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Services;
using Braroren.Domovea.Services.LogServices;
using Braroren.Domovea.Themes;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;

namespace Braroren.Domovea
{
    public class UnityDomoveaBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Created at construction so it exists before Prism asks for a logger; CreateLogger
        /// returns this instance and ConfigureContainer registers it, so Prism and injected
        /// services log through one object.
        /// </summary>
        private ILoggerService m_Logger = new Log4NetLogger();
        /// <summary>
        /// Created at construction and never replaced, so the instance used for the theme is the
        /// one later registered in the container.
        /// </summary>
        private readonly ISettingsService m_Settings = new SettingsService();

        /// <summary>
        /// Read only in CreateShell, so it must be set before the bootstrapper runs; any value
        /// other than WebConfigurator or EasyTool gives the default Shell.
        /// </summary>
        public DomoveaShellMode ShellMode { get; set; }

        /// <summary>
        /// Access to the logger before the container is configured.
        /// Once <see cref="ConfigureContainer"/> has been called, the logger is
        /// also available in the container.
        /// </summary>
        public ILoggerService LoggerService
        {
            get
            {
                return m_Logger;
            }
        }

        /// <summary>
        /// Access to the settings service before the container is configured.
        /// </summary>
        public ISettingsService SettingsService
        {
            get
            {
                return m_Settings;
            }
        }

        /// <summary>
        /// Applies the theme configured in the settings.
        /// </summary>
        private void ApplyConfiguredTheme()
        {
            // The setting defaults to Dark when absent, and the name ApplyTheme returns, not the
            // raw setting, is what gets written back below.
            String theme = ThemeManager.ApplyTheme(m_Settings.GetValue("Theme", "Dark", true));

            // ensures the value set in the settings applies to an existing theme.
            m_Settings.SetValue("Theme", theme, true);
        }

        protected override DependencyObject CreateShell()
        {
            // Runs before any shell is resolved, so the theme is in place when the shell is
            // constructed.
            ApplyConfiguredTheme();

            switch (ShellMode)
            {
                case DomoveaShellMode.WebConfigurator:
                    return Container.Resolve<WebConfiguratorShell>();
                case DomoveaShellMode.EasyTool:
                    return Container.Resolve<EasyToolShell>();
                default:
                    return Container.Resolve<Shell>();
            }
        }

        /// <summary>
        /// Makes the shell the application's main window and shows it (Prism 4's bootstrapper leaves this to the
        /// application).
        /// </summary>
        protected override void InitializeShell()
        {
            // The cast requires every shell type resolved in CreateShell to be a Window; any other
            // shell would throw InvalidCastException here.
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.MainWindow.Show();
        }

        protected override ILoggerFacade CreateLogger()
        {
            // Hands Prism the logger created with the bootstrapper, building a new one only if the
            // field is null.
            return m_Logger ?? (m_Logger = new Log4NetLogger());
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings ram = base.ConfigureRegionAdapterMappings();
            // The adapter is resolved from the container, which Prism has configured by this
            // point, so it receives its dependencies; Grid elements can then host regions
            // alongside the base mappings.
            ram.RegisterMapping(typeof(Grid), Container.Resolve<GridRegionAdapter>());
            return ram;
        }

        protected override IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            IRegionBehaviorFactory instance = base.ConfigureDefaultRegionBehaviors();
            // AddIfMissing leaves any behavior already registered under this key untouched, so the
            // clear-child-views behavior is added only when the key is free.
            instance.AddIfMissing("ClearChildViews", typeof(ClearChildViewsRegionBehavior));
            return instance;
        }

        protected override void ConfigureContainer()
        {
            // The base call must come first because it registers Prism's own services, and
            // RegisterTypeIfMissing below skips any interface that already has a registration.
            base.ConfigureContainer();

            // Registered as a prebuilt instance rather than through RegisterTypeIfMissing so its
            // two constructor strings can be supplied; Unity keeps it for the container's
            // lifetime.
            Container.RegisterInstance<ICachingService>(new CachingService("braroren", "domovea"));
            RegisterTypeIfMissing(typeof(ICachedResourceService), typeof(CachedResourceService), true);
            RegisterTypeIfMissing(typeof(IHistoryCacheService), typeof(HistoryCacheService), true);
            RegisterTypeIfMissing(typeof(IDialogBoxService), typeof(DialogBoxService), true);
            RegisterTypeIfMissing(typeof(ILocalizationService), typeof(LocalizationService), true);
            RegisterTypeIfMissing(typeof(INavigationService), typeof(NavigationService), true);
            RegisterTypeIfMissing(typeof(IApplicationContextService), typeof(ApplicationContextService), true);
            // The generic type is inferred from the field, so this registers under
            // ISettingsService and resolves to the same object the SettingsService property
            // returns.
            Container.RegisterInstance(m_Settings, new ContainerControlledLifetimeManager());
            RegisterTypeIfMissing(typeof(IClockService), typeof(ClockService), true);
            RegisterTypeIfMissing(typeof(IPlateformService), typeof(PlateformService), true);

            //Services wrappers
            RegisterTypeIfMissing(typeof(IExternalDeviceService), typeof(ExternalDeviceService), true);
            RegisterTypeIfMissing(typeof(ISessionWrapperService), typeof(SessionWrapperService), true);
            RegisterTypeIfMissing(typeof(IServerWrapperService), typeof(ServerWrapperService), true);
            RegisterTypeIfMissing(typeof(IDeviceWrapperService), typeof(DeviceWrapperService), true);
            RegisterTypeIfMissing(typeof(IGroupPeriodWrapperService), typeof(GroupPeriodWrapperService), true);
            RegisterTypeIfMissing(typeof(IHistoryWrapperService), typeof(HistoryWrapperService), true);
            RegisterTypeIfMissing(typeof(IProfileWrapperService), typeof(ProfileWrapperService), true);
            RegisterTypeIfMissing(typeof(IAutomationWrapperService), typeof(AutomationWrapperService), true);
            RegisterTypeIfMissing(typeof(INotificationWrapperService), typeof(NotificationWrapperService), true);
            RegisterTypeIfMissing(typeof(INotificationDialogService), typeof(NotificationDialogService), true);
            RegisterTypeIfMissing(typeof(ITimeProgrammationWrapperService), typeof(TimeProgrammationWrapperService), true);
            RegisterTypeIfMissing(typeof(ISizeService), typeof(SizeService), true);
            RegisterTypeIfMissing(typeof(IApplicationDisplayOptionsService), typeof(ApplicationDisplayOptionsService), true);
            RegisterTypeIfMissing(typeof(IKeyboardService), typeof(KeyboardService), true);
            // Registered under the field's declared type ILoggerService, so injected loggers are
            // the instance Prism received from CreateLogger.
            Container.RegisterInstance(m_Logger);
            RegisterTypeIfMissing(typeof(ICameraWrapperService), typeof(CameraWrapperService), true);
            RegisterTypeIfMissing(typeof(IUpdateService), typeof(UpdateService), true);
            RegisterTypeIfMissing(typeof(ISipUserService), typeof(SipUserService), true);
            RegisterTypeIfMissing(typeof(IRingToneService), typeof(RingToneService), true); 
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            // Modules are on a different directory to allow dynamic loading. 
            // Otherwise, Unity will try to load all dll's available on the directory
            return new DirectoryModuleCatalog() { ModulePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules") };
        }
    }
}
