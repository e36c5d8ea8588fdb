/*
 * Registers the dashboard's view model and view with the Unity container when Prism loads the
 * module. The view model is registered as one shared instance per container. The view is
 * registered as an object under the name "DashboardView", so a navigation request for that name
 * builds a FixedDashboardView, and Unity passes the shared view model to its constructor.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Dashboard.ViewModels;
using Braroren.Domovea.Modules.Dashboard.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;

namespace Braroren.Domovea.Modules.Dashboard
{
    public class DashboardModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly ILoggerFacade _logger;

        public DashboardModule(IUnityContainer container,
                               ILoggerFacade logger)
        {
            if (logger == null)
                throw new ArgumentNullException("logger");
            if (container == null)
                throw new ArgumentNullException("container");

            _logger = logger;
            _container = container;
        }

        public void Initialize()
        {
            _logger.Log(string.Format(CultureInfo.InvariantCulture,
                                      OthersResources.InitializingModule,
                                      GetType().Name),
                        Category.Info,
                        Priority.Medium);

            _container.RegisterType<DashboardViewModel>(new ContainerControlledLifetimeManager());
            // The name string must match the navigation URI that requests this view.
            _container.RegisterType<object, FixedDashboardView>("DashboardView");
        }
    }
}
