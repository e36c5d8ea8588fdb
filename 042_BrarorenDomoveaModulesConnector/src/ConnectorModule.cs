/*
 * Sets up the connector module's services, view models and views in the Unity container when
 * Initialize is called on this module. The constructor stores the container and logger. Initialize
 * logs its start, resolves five wrapper services, and registers discovery and service-finder
 * singletons. It then registers the two server view models and two views under string names.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Communication.DeviceDiscovery;
using Braroren.Domovea.Communication.DomoveaServiceFinder;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Connector.ViewModels;
using Braroren.Domovea.Modules.Connector.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;

namespace Braroren.Domovea.Modules.Connector
{
    public class ConnectorModule : IModule
    {
        private readonly ILoggerFacade m_Logger;
        private readonly IUnityContainer m_Container;

        public ConnectorModule(IUnityContainer container, ILoggerFacade logger)
        {
            // Logger is checked before container, so when both are null the exception names
            // "logger".
            if (logger == null) throw new ArgumentNullException("logger");
            if (container == null) throw new ArgumentNullException("container");

            m_Logger = logger;
            m_Container = container;
        }

        #region IModule Members
        public void Initialize()
        {
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, OthersResources.InitializingModule, GetType().Name), Category.Info, Priority.Medium);

            // Les Wrappers ne doivent être résolu que dans le Module et non pas à l'intérieur d'une autre classe
            m_Container.Resolve<IHistoryWrapperService>();
            m_Container.Resolve<IAutomationWrapperService>();
            m_Container.Resolve<IDeviceWrapperService>();
            m_Container.Resolve<IServerWrapperService>();
            m_Container.Resolve<ITimeProgrammationWrapperService>();

            // ContainerControlledLifetimeManager makes every later resolve of the interface return
            // the same instance.
            m_Container.RegisterType<IDeviceDiscoveryService, DeviceDiscoveryService>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<IDomoveaServiceFinderService, DomoveaServiceFinderService>(new ContainerControlledLifetimeManager());

            m_Container.RegisterType<ServerSelectorViewModel>(new ContainerControlledLifetimeManager());
            // With no lifetime manager, each resolve builds a new ServerConnectorViewModel.
            m_Container.RegisterType<ServerConnectorViewModel>();

            // Registering against object with a name lets a view be fetched by string alone, e.g.
            // Resolve<object>("ServerSelectorView").
            m_Container.RegisterType<object, ServerSelectorView>("ServerSelectorView");
            m_Container.RegisterType<object, ServerConnexionView>("ServerConnexionView");
        }
        #endregion
    }
}
