/*
 * Adds the menu bar, the breadcrumb bar and two pop-ups to the shell when the module loader runs
 * it. The constructor checks and stores four injected services. Initialize then does the work in
 * one pass. It registers the view models with the Unity container. It attaches the two views to
 * their named regions. It registers the menu bar view under a name, so it can be resolved as a
 * navigation target. It also registers the pop-up views with the dialog service under the keys
 * that the view models later pass to ShowDialog.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.MenuBar.ViewModels;
using Braroren.Domovea.Modules.MenuBar.ViewModels.Menu;
using Braroren.Domovea.Modules.MenuBar.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Braroren.Domovea.Modules.MenuBar
{
	public class MenuBarModule : IModule
	{
		private readonly ILoggerFacade m_logger;

		private readonly IUnityContainer m_container;

		private readonly IRegionManager m_regionManager;

		private readonly IDialogBoxService m_dialogBoxService;

		public MenuBarModule(IUnityContainer container, ILoggerFacade logger, IRegionManager regionManager, IDialogBoxService dialogBoxService)
		{
			// Each dependency is checked before any field is set, so a half-built module is never
			// kept; the first null found decides the exception.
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
			m_logger = logger;
			m_container = container;
			m_regionManager = regionManager;
			m_dialogBoxService = dialogBoxService;
		}

		public void Initialize()
		{
			// The module's own type name is put into the localized log format with the invariant
			// culture, so the message does not depend on the user's locale.
			m_logger.Log(string.Format(CultureInfo.InvariantCulture, OthersResources.InitializingModule, new object[]
			{
				GetType().Name
			}), Category.Info, Priority.Medium);
			// These registrations have no lifetime manager, so each resolve builds a new instance.
			m_container.RegisterType<MenuBarViewModel>(new InjectionMember[0]);
			m_container.RegisterType<MenuItemViewModel>(new InjectionMember[0]);
			// The container-controlled lifetime keeps one breadcrumb view model for the whole
			// container, so every breadcrumb view shares one item list and one subscription to
			// navigation-tree events.
			m_container.RegisterType<BreadcrumbNavigationViewModel>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
			// Region registration creates the view when the region appears, so the view models
			// above must be registered first.
			m_regionManager.RegisterViewWithRegion("MenuBarRegion", typeof(MenuBarView));
			m_regionManager.RegisterViewWithRegion("BreadcrumbRegion", typeof(BreadcrumbNavigationView));
			// Registering under object with a name lets region navigation resolve the view from
			// the name in a navigation URI.
			m_container.RegisterType<object, MenuBarView>("MenuBarView", new InjectionMember[0]);
			// These keys must match the names passed to ShowDialog, for example
			// "CleanScreenPopupView" in GeneralMenuViewModel.CleanScreen.
			m_dialogBoxService.RegisterPopUp<GeneralMenuView>("GeneralMenuView");
			m_dialogBoxService.RegisterPopUp<CleanScreenPopupView>("CleanScreenPopupView");
		}
	}
}
