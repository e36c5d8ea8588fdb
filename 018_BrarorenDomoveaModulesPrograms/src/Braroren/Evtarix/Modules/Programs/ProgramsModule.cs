/*
 * Prism module that wires up the programs feature. The constructor rejects null dependencies and
 * stores the container, logger, dialog box service and region manager. Prism's module loader calls
 * Initialize after construction, and it does all registration there. It makes the calendar, day
 * timeline and next-step view models single container instances and registers the timeline and
 * calendar views and their navigation context views under string names. It also registers two
 * popups with the dialog box service and attaches the next-step occurrences view to the dashboard
 * region.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Braroren.Evtarix.Modules.Programs.ViewModels.Calendar;
using Braroren.Domovea.Modules.Programs.ViewModels.Dashboard;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Braroren.Domovea.Modules.Programs.Views;
using Braroren.Domovea.Modules.Programs.Views.PopUps;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Programs.ViewModels.Calendar;

namespace Braroren.Evtarix.Modules.Programs
{
    /// <summary>
    /// Programs module class
    /// </summary>
    public class ProgramsModule : IModule
    {
        #region Fields

        /// <summary>
        /// DI container member
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// Logging system member
        /// </summary>
        private readonly ILoggerFacade m_Logger;
        // Message box service used to send users notifications
        private readonly IDialogBoxService m_DialogBoxService;

        /// <summary>
        /// Regions manager member
        /// </summary>
        private readonly IRegionManager m_RegionManager;

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramsModule(
            IUnityContainer container, 
            ILoggerFacade logger,
            IDialogBoxService dialogBoxService, 
            IRegionManager regionManager, 
            INotificationWrapperService notificationWrapperService)
        {
            // Check for null arguments
            logger.TryIfNullThrowArgumentNullException("logger");
            // Every argument is checked before any field is assigned, so a missing dependency
            // fails the module's construction instead of failing later inside Initialize.
            container.TryIfNullThrowArgumentNullException("container");
            dialogBoxService.TryIfNullThrowArgumentNullException("dialogBoxService");
            regionManager.TryIfNullThrowArgumentNullException("regionManager");
            notificationWrapperService.TryIfNullThrowArgumentNullException("notificationWrapperService");

            // Store dependencies
            m_Logger = logger;
            m_DialogBoxService = dialogBoxService;
            m_RegionManager = regionManager;
            m_Container = container;
        }

        #region Methods

        /// <summary>
        /// Initialize the module (to implement IModule)
        /// </summary>
        public void Initialize()
        {
            // The module name comes from GetType().Name at runtime and is formatted with the
            // invariant culture, so the log line does not vary with the user's locale.
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, OthersResources.InitializingModule, GetType().Name), Category.Info, Priority.Medium);

            // ContainerControlledLifetimeManager makes the container hand back the same instance
            // on every resolve, so everything resolving these view models shares their state.
            m_Container.RegisterType<ProgrammationMonthCalendarViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<DayTimelineViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<NextStepOccurencesViewModel>(new ContainerControlledLifetimeManager());

            // Views are registered as object under a string name, which is how Prism region
            // navigation resolves a view from a navigation name. Renaming either side breaks
            // navigation to that view.
            m_Container.RegisterType<object, DayTimelineView>("DayTimelineView");
            m_Container.RegisterType<object, ProgramsCalendarView>("ProgramsCalendarView");
            
            // The navigation context views follow the same named-object pattern, so their names
            // must stay in step with the navigation requests that use them.
            m_Container.RegisterType<object, ProgramsDayTimelineNavigationContextView>("ProgramsDayTimelineNavigationContextView");
            m_Container.RegisterType<object, ProgramsCalendarNavigationContextView>("ProgramsCalendarNavigationContextView");

            // Register popups
            m_DialogBoxService.RegisterPopUp<DayTimeLineContextualMenuView>("DayTimeLineContextualMenuView");
            // Each popup type is registered with the dialog box service under a key equal to its
            // type name.
            m_DialogBoxService.RegisterPopUp<WeekModelSetterView>("WeekModelSetterView");

            // With view discovery, Prism creates the view and adds it to the named region when
            // that region is created, or at once if the region already exists.
            m_RegionManager.RegisterViewWithRegion("DashboardDeviceCommandsRegion", typeof(NextStepOccurencesView));
        }
        #endregion
    }
}
