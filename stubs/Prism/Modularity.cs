// Stand-in for Prism 4's Microsoft.Practices.Prism.Modularity and UnityExtensions: modules found
// in a folder, and a bootstrapper that builds the Unity container, the shell and the modules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        IEnumerable<Type> Modules { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        protected readonly List<Type> ModuleTypes = new List<Type>();

        public virtual IEnumerable<Type> Modules
        {
            get { return ModuleTypes; }
        }
    }

    /// <summary>The modules of the assemblies found in a folder.</summary>
    public class DirectoryModuleCatalog : ModuleCatalog
    {
        public string ModulePath { get; set; }

        public override IEnumerable<Type> Modules
        {
            get
            {
                List<Type> modules = ModuleTypes.ToList();
                // A missing or unset folder just gives the listed types here, where Prism's
                // DirectoryModuleCatalog throws for an empty path or a folder that does not exist.
                // The folder is also scanned again on every read of Modules, with each assembly
                // loaded into the running domain.
                if (Directory.Exists(ModulePath))
                {
                    foreach (string file in Directory.GetFiles(ModulePath, "*.dll"))
                    {
                        Type[] types;
                        try
                        {
                            types = Assembly.LoadFrom(file).GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types;
                        }

                        modules.AddRange(types.Where(IsModule));
                    }
                }

                return modules;
            }
        }

        /// <summary>Where WPF is missing (Mono), the views cannot load; the module classes can.</summary>
        private static bool IsModule(Type type)
        {
            try
            {
                return type != null && typeof(IModule).IsAssignableFrom(type) && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }
    }
}

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer m_Container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            m_Container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return m_Container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return m_Container.ResolveAll(serviceType);
        }
    }

    public abstract class UnityBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected IUnityContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Logger = CreateLogger();
            ModuleCatalog = CreateModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(Container));
            ConfigureRegionAdapterMappings();
            ConfigureDefaultRegionBehaviors();
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }

            // Each module type is resolved and initialized at once, in catalog order. Unlike
            // Prism's bootstrapper and module manager, this stub has no module dependencies, no
            // on-demand modules and no overridable InitializeModules step.
            foreach (Type moduleType in ModuleCatalog.Modules)
            {
                ((IModule)Container.Resolve(moduleType)).Initialize();
            }
        }

        protected abstract ILoggerFacade CreateLogger();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(Logger);
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionBehaviorFactory, RegionBehaviorFactory>(new ContainerControlledLifetimeManager());
            Container.RegisterType<RegionAdapterMappings>(new ContainerControlledLifetimeManager());
        }

        /// <summary>As Prism's defaults: a ContentControl or an ItemsControl hosts a region.</summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = Container.Resolve<RegionAdapterMappings>();
            mappings.RegisterMapping(typeof(ContentControl), Container.Resolve<ContentControlRegionAdapter>());
            mappings.RegisterMapping(typeof(ItemsControl), Container.Resolve<ItemsControlRegionAdapter>());
            return mappings;
        }

        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            return Container.Resolve<IRegionBehaviorFactory>();
        }

        protected abstract DependencyObject CreateShell();

        /// <summary>Maps fromType to toType unless fromType is already registered (as a singleton when asked).</summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (Container.IsRegistered(fromType))
            {
                return;
            }

            if (registerAsSingleton)
            {
                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
            }
            else
            {
                Container.RegisterType(fromType, toType);
            }
        }

        protected virtual void InitializeShell()
        {
        }
    }
}
