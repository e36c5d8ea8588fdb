using System;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels
{
	/// <summary>
	/// Backs the general menu pop-up. Each action is a lazily created DelegateCommand, and its
	/// CanExecute method reads a matching Has* flag. Most flags are constants. The settings flag
	/// depends on the current profile. Services are resolved from the service locator on first use
	/// and then cached. Each action does its work and then closes this menu through the dialog
	/// service by its UniqueId. Toggling full screen closes the menu first.
	/// </summary>
	public class GeneralMenuViewModel : BrarorenViewModelBase
	{
		private DelegateCommand m_ScreenOffCommand;

		private DelegateCommand m_CleanScreenCommand;

		private DelegateCommand m_ShowSettingsCommand;

		private DelegateCommand m_SetPowerCommand;

		private DelegateCommand m_ToggleFullScreenCommand;

		private DelegateCommand m_ShutDownCommand;

		private IPowerManagementService m_PowerManagementServiceWrapper;

		private IServerWrapperService m_ServerWrapperService;

		private IProfileWrapperService m_ProfileWrapperService;

		private ISizeService m_SizeService;

		private DelegateCommand m_RunGarbageCollectorCommand;

		public bool HasScreenOffCommand
		{
			get
			{
				return true;
			}
		}

		public bool HasCleanScreenCommand
		{
			get
			{
				return true;
			}
		}

		public bool HasToggleFullScreenCommand
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Settings are offered only when a profile is loaded and that profile allows settings to
		/// be shown; with no profile the result is false rather than an exception.
		/// </summary>
		public bool HasShowSettingsCommand
		{
			get
			{
				return ProfileWrapperService.CurrentProfile != null && ProfileWrapperService.CurrentProfile.IsSettingsDisplayed;
			}
		}

		public bool HasSetPowerCommand
		{
			get
			{
				return true;
			}
		}

		public bool HasShutDownCommand
		{
			get
			{
				return false;
			}
		}

		public bool HasStartConfUfCommand
		{
			get
			{
				return false;
			}
		}

		public bool HasStartEasyToolCommand
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Each service property resolves once on first access and keeps the instance, so later
		/// calls skip the locator.
		/// </summary>
		public IPowerManagementService PowerManagementServiceWrapper
		{
			get
			{
				return m_PowerManagementServiceWrapper ?? (m_PowerManagementServiceWrapper = ServiceLocator.Current.GetInstance<IPowerManagementService>());
			}
		}

		public IServerWrapperService ServerWrapperService
		{
			get
			{
				return m_ServerWrapperService ?? (m_ServerWrapperService = ServiceLocator.Current.GetInstance<IServerWrapperService>());
			}
		}

		public IProfileWrapperService ProfileWrapperService
		{
			get
			{
				return m_ProfileWrapperService ?? (m_ProfileWrapperService = ServiceLocator.Current.GetInstance<IProfileWrapperService>());
			}
		}

		public ISizeService SizeService
		{
			get
			{
				return m_SizeService ?? (m_SizeService = ServiceLocator.Current.GetInstance<ISizeService>());
			}
		}

		public DelegateCommand ShutDownCommand
		{
			get
			{
				// Commands are built on first access and reused, so RaiseCanExecuteChanged on a
				// stored command reaches the same instance the view is bound to.
				return m_ShutDownCommand ?? (m_ShutDownCommand = new DelegateCommand(ShutDown, CanShutDown));
			}
		}

		public DelegateCommand ToggleFullScreenCommand
		{
			get
			{
				return m_ToggleFullScreenCommand ?? (m_ToggleFullScreenCommand = new DelegateCommand(ToggleFullScreen, CanToggleFullScreen));
			}
		}

		public DelegateCommand ScreenOffCommand
		{
			get
			{
				return m_ScreenOffCommand ?? (m_ScreenOffCommand = new DelegateCommand(ScreenOff, CanScreenOff));
			}
		}

		public DelegateCommand CleanScreenCommand
		{
			get
			{
				return m_CleanScreenCommand ?? (m_CleanScreenCommand = new DelegateCommand(CleanScreen, CanCleanScreen));
			}
		}

		public DelegateCommand ShowSettingsCommand
		{
			get
			{
				return m_ShowSettingsCommand ?? (m_ShowSettingsCommand = new DelegateCommand(ShowSettings, CanShowSettings));
			}
		}

		public DelegateCommand SetPowerCommand
		{
			get
			{
				return m_SetPowerCommand ?? (m_SetPowerCommand = new DelegateCommand(SetPower, CanSetPower));
			}
		}

		public DelegateCommand RunGarbageCollectorCommand
		{
			get
			{
				// The CanExecute lambda always returns false, so a bound control for this command
				// stays disabled.
				return m_RunGarbageCollectorCommand ?? (m_RunGarbageCollectorCommand = new DelegateCommand(RunGarbageCollector, () => false));
			}
		}

		private bool CanScreenOff()
		{
			return HasScreenOffCommand;
		}

		private void ScreenOff()
		{
			PowerManagementServiceWrapper.DisplayOff();
			CloseMenu();
		}

		private bool CanCleanScreen()
		{
			return HasCleanScreenCommand;
		}

		private void CleanScreen()
		{
			// The key must match the pop-up registered in MenuBarModule. A new countdown view
			// model is passed, so each opening starts at 30 seconds.
			base.DialogBoxService.ShowDialog("CleanScreenPopupView", DialogType.Custom, string.Empty, new CleanScreenPopupViewModel(), null);
			CloseMenu();
		}

		private bool CanShowSettings()
		{
			return HasShowSettingsCommand;
		}

		private void ShowSettings()
		{
			// The flag is checked again because the profile may have changed since the button was
			// enabled; raising CanExecuteChanged then makes the view ask again and disable the
			// button.
			if (!HasShowSettingsCommand)
			{
				ShowSettingsCommand.RaiseCanExecuteChanged();
				return;
			}
			base.NavigationService.SendNavigationRequest("MainRegion", new Uri("SettingsPanelView", UriKind.Relative), false);
			CloseMenu();
		}

		private bool CanShutDown()
		{
			return HasShutDownCommand;
		}

		private void ShutDown()
		{
			// Exit is called before the menu is closed, so closing the menu depends on Exit
			// returning.
			base.ApplicationContext.Exit(0);
			CloseMenu();
		}

		private bool CanToggleFullScreen()
		{
			return HasToggleFullScreenCommand;
		}

		private void ToggleFullScreen()
		{
			// Here the menu is closed before the window size changes, which is the reverse of the
			// other actions.
			CloseMenu();
			SizeService.ToggleFullScreen();
		}

		private bool CanSetPower()
		{
			return HasSetPowerCommand;
		}

		private void SetPower()
		{
			// This uses a warning dialog titled with the localized energy action text, and it
			// passes no view model.
			base.DialogBoxService.ShowDialog("SystemStateChooserView", DialogType.Warning, SettingsResources.EnergySystemAction, null, null);
			CloseMenu();
		}

		private void CloseMenu()
		{
			// The close is matched on this view model's UniqueId, so the menu must have been
			// opened with this instance.
			base.DialogBoxService.CloseDialogByModuleViewModelId(base.UniqueId, false, CustomDialogResult.None);
		}

		private void RunGarbageCollector()
		{
			// The second collection frees objects whose finalizers ran during the wait, which the
			// first collection could not free.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
	}
}
