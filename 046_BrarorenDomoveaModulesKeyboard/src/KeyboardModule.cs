/*
 * Prism module that, on initialization, logs its start, registers the keyboard view model as a
 * singleton in the Unity container, and attaches a factory to "KeyboardRegion" that resolves the
 * keyboard view from that container. The view takes the view model in its constructor, so every
 * view resolved this way shares one view model. The constructor rejects any null dependency.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Keyboard.ViewModels;
using Braroren.Domovea.Modules.Keyboard.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Braroren.Domovea.Modules.Keyboard
{
    public class KeyboardModule : IModule
    {
        private readonly ILoggerFacade _logger;
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public KeyboardModule(IUnityContainer container, ILoggerFacade logger, IRegionManager regionManager)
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
            _logger = logger;
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _logger.Log(string.Format(CultureInfo.InvariantCulture, OthersResources.InitializingModule, GetType().Name), Category.Info, Priority.Medium);
            // A container-controlled lifetime keeps one view model, and with it one keyboard
            // service reference, for the life of the container.
            _container.RegisterType<KeyboardViewModel>(new ContainerControlledLifetimeManager());
            // The lambda defers resolving the view until the region manager asks for it, after the
            // registration above.
            _regionManager.RegisterViewWithRegion("KeyboardRegion", () => _container.Resolve<KeyboardView>());
        }
    }
}
