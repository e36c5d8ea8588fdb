/*
 * Runs the application's top menu bar. It builds a fixed list of main menu items, shows or hides
 * each one from the logged-in profile (and, for the security entry, from the devices present), and
 * keeps the page title, connection indicator, current language and back/settings/language commands
 * up to date. It works mostly through Prism events: the constructor subscribes to session,
 * profile, house configuration, culture and menu request events on the UI thread, and Cleanup
 * removes every one of them along with the main region's Navigated handler. The IsBusy flag orders
 * the work: it is set when a user connects or a configuration reloads, and while it is set a menu
 * reset recomputes visibility but does not navigate. OnHouseConfigurationLoadedEvent,
 * OnNavigationToFirstMenuItemVisibleRequestEvent or OnNavigatedTo clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.MainMenu;
using Braroren.Domovea.Infrastructure.Events.Navigation;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Events.Server;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.ViewModels.Dialog;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.MenuBar.Views;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
  public class MenuBarViewModel : BrarorenViewModelBase
  {
    /// <summary>
    /// Filled once by InitializeMainNavigation; handlers only toggle IsVisible and IsSelected on
    /// these items and never add or remove them.
    /// </summary>
    private List<MenuItemViewModel> m_MenuItems;
    private bool m_IsNavigationAllowed;
    /// <summary>
    /// Written only by OnControllerStatusChangedEvent; IsControllerStatusConnected is derived from
    /// it, so that handler must raise the derived property's change.
    /// </summary>
    private FieldBusConnectionState m_FieldBusConnectionState;
    /// <summary>
    /// Set while the configuration changed popup is open, so repeated notifications do not stack
    /// popups; its close callback resets it.
    /// </summary>
    private bool m_IsConfigurationChangedPopupShown;
    private HouseConfiguration m_HouseConfiguration;
    /// <summary>
    /// Key of the language picker dialog, kept so the picker can be closed when a connection
    /// attempt starts; null when no picker was opened or after it was closed that way.
    /// </summary>
    private Guid? m_LanguagePopUpKey;
    private readonly IProfileWrapperService m_ProfileService;
    private readonly ISettingsService m_SettingsService;
    private readonly IClockService m_ClockService;
    private readonly IDeviceWrapperService m_DeviceWrapperService;
    private readonly IApplicationContextService m_ApplicationContextService;
    private readonly ISizeService m_SizeService;
    /// <summary>
    /// The MainRegion navigation service whose Navigated event drives OnNavigationServiceNavigated;
    /// null if the region did not exist at construction.
    /// </summary>
    private IRegionNavigationService m_MainRegionNavigationService;
    private bool m_IsInSettingsPanel;
    private string m_CurrentPageTitle = string.Empty;
    private bool m_informUser;

    public bool IsControllerStatusConnected { get { return (m_FieldBusConnectionState == FieldBusConnectionState.Connected); } }

    public bool IsNavigationAllowed
    {
      get { return m_IsNavigationAllowed; }
      // Changing this also recomputes IsLanguageChooserAvailable, which is true only while the
      // application is disconnected and outside the settings pages.
      set
      {
        if (m_IsNavigationAllowed == value) return;
        m_IsNavigationAllowed = value;
        RaisePropertyChanged(() => IsNavigationAllowed);
        // Reads ApplicationContext from the base class, not the injected
        // m_ApplicationContextService, and only runs when IsNavigationAllowed actually changes
        // value.
        IsLanguageChooserAvailable = !ApplicationContext.IsConnected && !IsInSettingsPanel;
      }
    }

    public string CurrentPageTitle
    {
      get { return m_CurrentPageTitle; }
      private set
      {
        if (m_CurrentPageTitle == value) return;
        m_CurrentPageTitle = value;
        RaisePropertyChanged(() => CurrentPageTitle);
      }
    }

    public bool IsInSettingsPanel
    {
      get { return m_IsInSettingsPanel; }
      // Entering or leaving any settings page also sets IsNavigationAllowed to the same value;
      // callers then override it with the connected/settings rule.
      private set
      {
        if (m_IsInSettingsPanel == value) return;
        m_IsInSettingsPanel = value;
        RaisePropertyChanged(() => IsInSettingsPanel);
        IsNavigationAllowed = value;
      }
    }

    private bool m_IsLanguageChooserAvailable = true;
    public bool IsLanguageChooserAvailable
    {
      get { return m_IsLanguageChooserAvailable; }
      set
      {
        if (m_IsLanguageChooserAvailable == value) return;
        m_IsLanguageChooserAvailable = value;
        RaisePropertyChanged(() => IsLanguageChooserAvailable);
      }
    }

    /// <summary>
    /// Two-letter ISO name of the UI culture in upper case, for example fr-FR gives FR;
    /// OnCultureInfoChangedEvent raises its change.
    /// </summary>
    public string CurrentCulture
    {
      get { return LocalizationService.CurrentCulture.TwoLetterISOLanguageName.ToUpper(); }
    }

    public IClockService ClockService { get { return m_ClockService; } }

    public ISizeService SizeService { get { return m_SizeService; } }

    public List<MenuItemViewModel> MenuItems
    {
      get { return m_MenuItems; }
      set { m_MenuItems = value; }
    }

    /// <summary>
    /// Commands are created lazily on first read; Prism DelegateCommand only re-queries CanExecute
    /// when RaiseCanExecuteChanged is called, which the handlers below do when connection state
    /// changes.
    /// </summary>
    private DelegateCommand m_ChangeCultureCommand;
    public DelegateCommand ChangeCultureCommand
    {
      get
      {
        return m_ChangeCultureCommand
         ?? (m_ChangeCultureCommand = new DelegateCommand(ChooseLanguage, CanChooseLanguage));
      }
    }

    private DelegateCommand m_ShowSideMenuCommand;
    /// <summary>
    /// Has no CanExecute predicate, so the side menu can always be opened.
    /// </summary>
    public DelegateCommand ShowSideMenuCommand
    {
      get
      {
        return m_ShowSideMenuCommand
         ?? (m_ShowSideMenuCommand = new DelegateCommand(ShowSideMenu));
      }
    }

    private DelegateCommand m_ShowSettingsCommand;
    public DelegateCommand ShowSettingsCommand
    {
      get
      {
        return m_ShowSettingsCommand
         ?? (m_ShowSettingsCommand = new DelegateCommand(ShowSettingsPanel, CanShowSettingsPanel));
      }
    }

    private DelegateCommand m_NavigateBackCommand;
    public DelegateCommand NavigateBackCommand
    {
      get
      {
        return m_NavigateBackCommand
               ?? (m_NavigateBackCommand = new DelegateCommand(NavigateBack, CanNavigateBack));
      }
    }

    public MenuBarViewModel(ISettingsService settingsService, IProfileWrapperService profileService, IClockService clockService, IDeviceWrapperService deviceWrapperService, IApplicationContextService applicationContextService, ISizeService sizeService)
    {
      ThrowHelper.TryIfNullThrowArgumentNullException(settingsService, "settingsService");
      ThrowHelper.TryIfNullThrowArgumentNullException(profileService, "profileService");
      ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
      ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
      ThrowHelper.TryIfNullThrowArgumentNullException(applicationContextService, "applicationContextService");
      ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");

      m_SettingsService = settingsService;
      m_ProfileService = profileService;
      m_ClockService = clockService;
      m_DeviceWrapperService = deviceWrapperService;
      m_ApplicationContextService = applicationContextService;
      m_SizeService = sizeService;

      m_MenuItems = new List<MenuItemViewModel>();
      // Busy until the first OnNavigatedTo or another handler clears it.
      IsBusy = true;

      // Builds the menu items only if MainRegion already exists; otherwise MenuItems stays empty.
      InitializeNavigationService();

      // Both a clean disconnect and a lost session run the same handler that empties the
      // contextual navigation region.
      EventAggregator.GetEvent<SessionCommunicationDisconnectedEvent>().Subscribe(OnSessionCommunicationEndEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<SessionCommunicationLostEvent>().Subscribe(OnSessionCommunicationEndEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(OnHouseConfigurationLoadedEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<ClearMainNavigationJournalRequestEvent>().Subscribe(OnClearMainNavigationJournalRequestEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<NavigationToFirstMenuItemVisibleRequestEvent>().Subscribe(OnNavigationToFirstMenuItemVisibleRequestEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<AddMainMenuItemRequestEvent>().Subscribe(OnAddMainMenuItemRequestEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<RemoveMainMenuItemRequestEvent>().Subscribe(OnRemoveMainMenuItemRequestEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<ResetMainMenuRequestEvent>().Subscribe(OnResetMainMenuRequestEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<NavigationTitleChangedEvent>().Subscribe(OnNavigationTitleChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Subscribe(OnSettingsPanelDisplayedChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<FieldBusConnectionStateChangedEvent>().Subscribe(OnControllerStatusChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<NotifyConfigurationChangedEvent>().Subscribe(OnNotifyConfigurationChangedEvent, ThreadOption.UIThread);

      EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<UserConnexionInProgressChangedEvent>().Subscribe(OnUserConnexionInProgressChangedEvent, ThreadOption.UIThread);

      // Published after every subscription is in place, carrying the field's current (default)
      // state as the payload.
      EventAggregator.GetEvent<FieldBusConnectionStateRequestEvent>().Publish(m_FieldBusConnectionState);
    }

    #region BrarorenViewModelBase
    /// <summary>
    /// Mirrors each subscription made in the constructor; after this the instance no longer reacts
    /// to any event, and nothing shown resubscribes it.
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();

      EventAggregator.GetEvent<SessionCommunicationDisconnectedEvent>().Unsubscribe(OnSessionCommunicationEndEvent);
      EventAggregator.GetEvent<SessionCommunicationLostEvent>().Unsubscribe(OnSessionCommunicationEndEvent);

      EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
      EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Unsubscribe(OnHouseConfigurationLoadedEvent);

      EventAggregator.GetEvent<ClearMainNavigationJournalRequestEvent>().Unsubscribe(OnClearMainNavigationJournalRequestEvent);
      EventAggregator.GetEvent<NavigationToFirstMenuItemVisibleRequestEvent>().Unsubscribe(OnNavigationToFirstMenuItemVisibleRequestEvent);

      EventAggregator.GetEvent<AddMainMenuItemRequestEvent>().Unsubscribe(OnAddMainMenuItemRequestEvent);
      EventAggregator.GetEvent<RemoveMainMenuItemRequestEvent>().Unsubscribe(OnRemoveMainMenuItemRequestEvent);

      EventAggregator.GetEvent<ResetMainMenuRequestEvent>().Unsubscribe(OnResetMainMenuRequestEvent);

      EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
      EventAggregator.GetEvent<NavigationTitleChangedEvent>().Unsubscribe(OnNavigationTitleChangedEvent);
      EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Unsubscribe(OnSettingsPanelDisplayedChangedEvent);
      EventAggregator.GetEvent<FieldBusConnectionStateChangedEvent>().Unsubscribe(OnControllerStatusChangedEvent);

      EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Unsubscribe(OnHouseConfigurationChangedEvent);
      EventAggregator.GetEvent<NotifyConfigurationChangedEvent>().Unsubscribe(OnNotifyConfigurationChangedEvent);
      EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
      EventAggregator.GetEvent<UserConnexionInProgressChangedEvent>().Unsubscribe(OnUserConnexionInProgressChangedEvent);
      // Null check needed because the service is only assigned when MainRegion existed at
      // construction.
      if (m_MainRegionNavigationService != null) m_MainRegionNavigationService.Navigated -= OnNavigationServiceNavigated;
    }
    #endregion

    #region Commands
    /// <summary>
    /// Settings are reachable only in the Domovea shell, with no connection attempt running and no
    /// user connected.
    /// </summary>
    private bool CanShowSettingsPanel()
    {
      return (!m_ApplicationContextService.IsConnectionInProgress)
        && (m_ApplicationContextService.ShellMode == DomoveaShellMode.Domovea)
        && (!m_ApplicationContextService.IsConnected);
    }

    private void ShowSettingsPanel()
    {
      // Sends a navigation request for the MainRegion; OnNavigationServiceNavigated then marks the
      // page as a settings page.
      NavigationService.SendNavigationRequest("MainRegion", new Uri("SettingsPanelView", UriKind.Relative), false);
    }

    private void ShowSideMenu()
    {
      // A new GeneralMenuViewModel is created for every opening, so no side menu state carries
      // over between openings.
      DialogBoxService.ShowDialog("GeneralMenuView", DialogType.Information, String.Empty, new GeneralMenuViewModel());
    }

    /// <summary>
    /// Blocked during a connection attempt; OnUserConnexionInProgressChangedEvent re-queries this
    /// and also closes any picker already open.
    /// </summary>
    private bool CanChooseLanguage()
    {
      return !m_ApplicationContextService.IsConnectionInProgress;
    }

    /// <summary>
    /// The EasyTool shell offers its own culture list; every other shell mode uses the general
    /// list.
    /// </summary>
    private void ChooseLanguage()
    {
      List<ListPickerItem<CultureInfo>> itemList;

      switch (m_ApplicationContextService.ShellMode)
      {
        case DomoveaShellMode.EasyTool:
          // Each entry is titled with its parent culture's native name in title case, for example
          // fr-FR shows the native name of fr with a capital first letter.
          itemList = LocalizationService.AvailableCulturesEasyTool.Select(c => new ListPickerItem<CultureInfo>(c) { Title = c.TextInfo.ToTitleCase(c.Parent.NativeName) }).ToList();
          break;

        default:
          itemList = LocalizationService.AvailableCultures.Select(c => new ListPickerItem<CultureInfo>(c) { Title = c.TextInfo.ToTitleCase(c.Parent.NativeName) }).ToList();
          break;
      }

      // The current culture is passed as the preselected entry; choosing an entry changes the
      // culture, which in turn raises CultureInfoChangedEvent handled by
      // OnCultureInfoChangedEvent.
      m_LanguagePopUpKey = DialogBoxService.ShowListPickerDialog(SettingsResources.ChooseLanguage, itemList, LocalizationService.CurrentCulture, result => { LocalizationService.ChangeCulture(result); });
    }

    /// <summary>
    /// Only called from the constructor; relies on RegionManager being available at that point.
    /// </summary>
    private void InitializeNavigationService()
    {
      if (RegionManager != null && RegionManager.Regions.ContainsRegionWithName("MainRegion"))
      {
        var mainRegion = RegionManager.Regions["MainRegion"];
        if (mainRegion != null)
        {
          // Detaches any earlier handler before attaching the new one so a second call would not
          // register OnNavigationServiceNavigated twice.
          if (m_MainRegionNavigationService != null) m_MainRegionNavigationService.Navigated -= OnNavigationServiceNavigated;
          m_MainRegionNavigationService = mainRegion.NavigationService;
          if (m_MainRegionNavigationService != null) m_MainRegionNavigationService.Navigated += OnNavigationServiceNavigated;

          // Menu items are built only when the MainRegion exists.
          InitializeMainNavigation();
        }
      }
    }

    private bool CanNavigateBack()
    {
      return NavigationService.CanGoBack("MainRegion");
    }

    private void NavigateBack()
    {
      // Rechecked here because Execute can be called directly without consulting CanExecute.
      if (!CanNavigateBack()) return;
      NavigationService.NavigateBackRequest("MainRegion");
    }

    /// <summary>
    /// Clears and rebuilds seven items in display order; NavigateToFirstVisibleItem picks the first
    /// visible one, so this order decides the default page.
    /// </summary>
    private void InitializeMainNavigation()
    {
      MenuItems.Clear();
      MenuItems.Add(new MenuItemViewModel(MainMenuItemType.Dashboard, new Uri("DashboardView", UriKind.Relative)));
      MenuItems.Add(new EquipmentMenuItemViewModel());
      // Resolved through the service locator rather than created directly, unlike the other items.
      MenuItems.Add(ServiceLocator.Current.GetInstance<AutomationMenuItemViewModel>());
      MenuItems.Add(new CameraMenuItemViewModel());
      MenuItems.Add(new FavoriteMenuItemViewModel());
      MenuItems.Add(new SecurityMenuItemViewModel());
      MenuItems.Add(new EnergyMenuItemViewModel());
    }
    #endregion

    #region WhenComputeItemsVisibility
    /// <summary>
    /// Resets every item's selection and recomputes visibility from the current profile; with no
    /// profile every item handled below becomes hidden.
    /// </summary>
    private void ComputeItemsVisibility()
    {
      var loggedUserProfile = m_ProfileService.CurrentProfile;

      MenuItems.ForEach(m =>
        {
          // Selection is cleared first; only RefreshState on visible items can set it again, which
          // OnNavigationToFirstMenuItemVisibleRequestEvent then checks.
          m.IsSelected = false;

          // Items whose ItemType matches no case keep whatever IsVisible they had, including any
          // value set by the add/remove menu item requests.
          switch (m.ItemType)
          {
            case MainMenuItemType.Dashboard:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsDashboardDisplayed));
              break;

            case MainMenuItemType.Equipments:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsDevicesDisplayed));
              break;

            case MainMenuItemType.Sequences:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsSequencesDisplayed));
              break;

            case MainMenuItemType.Camera:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsCamerasDisplayed));
              break;

            case MainMenuItemType.QuickControl:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.DisplayFavoritesButtonsMode != DisplayFavoritesButtonsMode.Nothing));
              break;

            // The security entry also needs at least one security button, button cover or
            // technical contact device; a failing device query counts as having none.
            case MainMenuItemType.Security:
              {
                IEnumerable<DeviceItem> securityDevices = null;
                try
                {
                  securityDevices = m_DeviceWrapperService.GetDevicesByTypes(new List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType>() { Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SWITCHBOARD_RADIO_BOUTON_SECURITY, Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SECURITY_BUTTON_COVER, Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SECURITY_TECHNICAL_CONTACT }).ToList();
                }
                catch (Exception)
                {
                  securityDevices = null;
                }
                finally
                {
                  // Runs in finally so visibility is always assigned: a null profile, a disabled
                  // security flag, an exception or an empty device list all hide the item.
                  m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsSecurityDisplayed) && (securityDevices != null) && (securityDevices.Count() > 0));
                }
              }
              break;

            case MainMenuItemType.Energy:
              m.IsVisible = ((loggedUserProfile != null) && (loggedUserProfile.IsEnergyDisplayed));
              break;
          }

          // Only visible items refresh their state, so hidden items keep IsSelected false.
          if (m.IsVisible) m.RefreshState();
        });
    }

    /// <summary>
    /// Shows the first visible item's section, or the EmptyView page when the profile hides every
    /// item.
    /// </summary>
    private void NavigateToFirstVisibleItem()
    {
      var firstVisibleMenuItem = MenuItems.FirstOrDefault(m => m.IsVisible);

      if (firstVisibleMenuItem != null)
      {
        firstVisibleMenuItem.ShowSection(true);
      }
      else
      {
        NavigationService.SendNavigationRequest("MainRegion", new Uri("EmptyView", UriKind.Relative), true);
      }
    }
    #endregion

    /// <summary>
    /// Matches the URI's original string exactly against nine settings view names; any other view,
    /// or an empty string, counts as outside settings.
    /// </summary>
    private void CheckIfCurrentPageInSettings(Uri uri)
    {
      var viewName = uri.OriginalString;
      if ((!String.IsNullOrEmpty(viewName))
       && (viewName.Equals("SettingsPanelView")
        || viewName.Equals("ScreenConfigurationSettingsView")
        || viewName.Equals("ScreenSettingsView")
        || viewName.Equals("SipSettingsView")
        || viewName.Equals("AudioSettingsView")
        || viewName.Equals("ProfileSettingsView")
        || viewName.Equals("EventsSettingsView")
        || viewName.Equals("NetworkSettingsView")
        || viewName.Equals("AboutInformationView")))
      {
        IsInSettingsPanel = true;
      }
      else
      {
        IsInSettingsPanel = false;
      }
    }

    #region Navigation LifeCycle
    /// <summary>
    /// Cleanup runs before the base call, so leaving the menu bar view removes all its event
    /// subscriptions.
    /// </summary>
    public override void OnNavigatedFrom(NavigationContext navigationContext)
    {
      Cleanup();
      base.OnNavigatedFrom(navigationContext);
    }

    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
      // Connection state may have changed while the view was away, so every command re-queries its
      // CanExecute.
      NavigateBackCommand.RaiseCanExecuteChanged();
      ShowSettingsCommand.RaiseCanExecuteChanged();
      ShowSideMenuCommand.RaiseCanExecuteChanged();
      ChangeCultureCommand.RaiseCanExecuteChanged();
      ComputeItemsVisibility();

      // Disconnected users may navigate only inside settings; connected users always may. For
      // example, disconnected on SettingsPanelView gives true, disconnected on DashboardView gives
      // false.
      if ((!ApplicationContext.IsConnected) && (IsInSettingsPanel))
      {
        IsNavigationAllowed = true;
      }
      else
      {
        IsNavigationAllowed = ApplicationContext.IsConnected;
      }

      // Clearing busy here lets later menu reset requests navigate again.
      IsBusy = false;
    }
    #endregion

    #region HandleEvents
    /// <summary>
    /// On connect, IsBusy blocks OnResetMainMenuRequestEvent from navigating until the house
    /// configuration is loaded and OnHouseConfigurationLoadedEvent picks the first visible item.
    /// </summary>
    private void OnUserConnexionStateChangedEvent(Boolean isConnected)
    {
      if (isConnected)
      {
        IsBusy = true;
        ComputeItemsVisibility();
      }

      // Raised for both connect and disconnect, because CanShowSettingsPanel depends on
      // IsConnected.
      ShowSettingsCommand.RaiseCanExecuteChanged();
    }

    private void OnCurrentUserProfileChangedEvent(object obj)
    {
      // A profile change is handled exactly like a menu reset request.
      this.OnResetMainMenuRequestEvent(null);
    }

    /// <summary>
    /// Runs after every MainRegion navigation: updates the settings flag, lets each item refresh
    /// its state, then applies the same navigation rule as OnNavigatedTo.
    /// </summary>
    private void OnNavigationServiceNavigated(object sender, RegionNavigationEventArgs e)
    {
      CheckIfCurrentPageInSettings(e.Uri);

      MenuItems.ForEach(m => { m.RefreshState(); });

      if ((!ApplicationContext.IsConnected) && (IsInSettingsPanel))
      {
        IsNavigationAllowed = true;
      }
      else
      {
        IsNavigationAllowed = ApplicationContext.IsConnected;
      }

      // The journal may have gained or lost back entries, so the back button's CanExecute is
      // re-queried.
      NavigateBackCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// No-op when the MainRegion was missing at construction.
    /// </summary>
    public void OnClearMainNavigationJournalRequestEvent(object sender)
    {
      if (m_MainRegionNavigationService != null)
      {
        m_MainRegionNavigationService.Journal.Clear();
      }
    }

    /// <summary>
    /// Items are recomputed, then the first visible one refreshes its state; if it reports itself
    /// selected, the current MainRegion page is reloaded in place instead of navigating away.
    /// </summary>
    public void OnNavigationToFirstMenuItemVisibleRequestEvent(bool themeChanged)
    {
      IsBusy = false;
      ComputeItemsVisibility();

      var selectedMenuItem = MenuItems.FirstOrDefault(m => m.IsVisible);
      if (selectedMenuItem != null)
      {
        selectedMenuItem.RefreshState();
      }

      if ((selectedMenuItem != null) && (selectedMenuItem.IsSelected))
      {
        var journal = NavigationService.GetCurrentEntry("MainRegion");
        if (journal != null)
        {
          // Rebuilds a relative URI from the current journal entry so the same view is shown
          // again.
          NavigationService.RefreshRegion("MainRegion", new Uri(journal.Uri.OriginalString, UriKind.Relative), null);
        }
      }
      else
      {
        NavigateToFirstVisibleItem();
      }

      // A theme change also reloads the menu bar view itself.
      if (themeChanged)
      {
        NavigationService.RefreshRegion("MenuBarRegion", new Uri("MenuBarView", UriKind.Relative), null);
      }
    }

    public void OnNavigationTitleChangedEvent(String title)
    {
      CurrentPageTitle = title;
    }

    private void OnSessionCommunicationEndEvent(object obj)
    {
      ThreadingHelper.ExecuteOnUiThread(() =>
        {
          // Clears the contextual region's journal first, then removes its views, so no back entry
          // points to a removed view.
          NavigationService.ClearNavigationJournal("ContextualNavigationRegion");

          NavigationService.ClearRegionViews("ContextualNavigationRegion");
        }, true);
    }

    /// <summary>
    /// Hides only the first item of that type and does nothing when none exists; the next
    /// ComputeItemsVisibility recomputes it for handled types.
    /// </summary>
    private void OnRemoveMainMenuItemRequestEvent(MainMenuItemType mainMenuItemType)
    {
      var menu = MenuItems.FirstOrDefault(m => m.ItemType == mainMenuItemType);

      if (menu != null)
      {
        menu.IsVisible = false;
      }
    }

    /// <summary>
    /// Shows the first item of that type regardless of the profile flags, until the next
    /// ComputeItemsVisibility.
    /// </summary>
    private void OnAddMainMenuItemRequestEvent(MainMenuItemType mainMenuItemType)
    {
      var menu = MenuItems.FirstOrDefault(m => m.ItemType == mainMenuItemType);

      if (menu != null)
      {
        menu.IsVisible = true;
      }
    }

    /// <summary>
    /// Visibility is always recomputed, but navigation to the first visible item happens only when
    /// not busy and a user is connected.
    /// </summary>
    private void OnResetMainMenuRequestEvent(object obj)
    {
      ComputeItemsVisibility();
      if (IsBusy) return;
      if (ApplicationContext.IsConnected)
      {
        this.NavigateToFirstVisibleItem();
      }
    }

    /// <summary>
    /// When the destination is a settings page, makes sure the contextual region shows
    /// SettingsNavigationContextView, navigating only if the current entry is some other view.
    /// </summary>
    public void OnSettingsPanelDisplayedChangedEvent(Uri destination)
    {
      CheckIfCurrentPageInSettings(destination);

      if (!IsInSettingsPanel)
        return;

      var panelInLastStack = this.NavigationService.GetCurrentEntry("ContextualNavigationRegion");

      // With no current contextual entry nothing is navigated.
      if (panelInLastStack != null)
      {
        var targetName = panelInLastStack.Uri.OriginalString;

        if (!String.IsNullOrEmpty("SettingsNavigationContextView") &&
            targetName != "SettingsNavigationContextView")
        {
          this.NavigationService.SendNavigationRequest("ContextualNavigationRegion", new Uri("SettingsNavigationContextView", UriKind.Relative), false);
        }
      }
    }

    private void OnControllerStatusChangedEvent(FieldBusConnectionState fieldBusConnectionState)
    {
      // Stores the state and raises the derived property so the connection indicator refreshes.
      m_FieldBusConnectionState = fieldBusConnectionState;
      RaisePropertyChanged(() => IsControllerStatusConnected);
    }

    /// <summary>
    /// The parameter is not read; the name of LocalizationService.CurrentCulture, for example
    /// fr-FR, is stored under Language and saved right away.
    /// </summary>
    public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
    {
      RaisePropertyChanged(() => CurrentCulture);

      m_SettingsService.SetValue("Language", LocalizationService.CurrentCulture.Name, true);
      m_SettingsService.Save();
    }

    /// <summary>
    /// Ignored unless a reload is needed; otherwise the screen goes busy and the current profile is
    /// re-read from the new configuration.
    /// </summary>
    private void OnHouseConfigurationChangedEvent(HouseConfigurationChangesInfo houseConfigInfo)
    {
      if (!houseConfigInfo.NeedsToReload)
      {
        return;
      }

      IsBusy = true;

      m_HouseConfiguration = houseConfigInfo.HouseConfiguration;

      // Set when a reload is applied; OnNotifyConfigurationChangedEvent sets it back to false when
      // its popup opens.
      m_informUser = true;

      if (m_HouseConfiguration != null)
      {
        // The current profile is matched by Id in the new configuration; if it is no longer there
        // the current profile is left unchanged.
        if (m_HouseConfiguration.Profiles != null && m_ProfileService.CurrentProfile != null)
        {
          var refProfile = m_HouseConfiguration.Profiles.FirstOrDefault(p => p.Id == m_ProfileService.CurrentProfile.Id);

          if (refProfile != null)
          {
            var profile = m_ProfileService.GetProfileById(refProfile.Id);
            m_ProfileService.SetCurrentProfile(profile, false);
          }
        }

        // Visibility is recomputed only when the change carries a configuration; IsBusy stays set
        // either way.
        ComputeItemsVisibility();
      }
    }

    /// <summary>
    /// Shows at most one popup at a time; the change is applied only when the popup closes, by
    /// republishing it to OnHouseConfigurationChangedEvent.
    /// </summary>
    private void OnNotifyConfigurationChangedEvent(HouseConfigurationChangesInfo houseConfigInfo)
    {
      if (!m_IsConfigurationChangedPopupShown)
      {
        // All open dialogs, including a language picker, are closed before the notification is
        // shown.
        DialogBoxService.CloseAll();
        m_informUser = false;
        m_IsConfigurationChangedPopupShown = true;

        DialogBoxService.ShowInformation(
            OthersResources.ServerContentChangedNotificationTitle,
            OthersResources.HouseConfigurationChangedMessage,
            10,
            ret =>
              {
                m_IsConfigurationChangedPopupShown = false;
                EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Publish(houseConfigInfo);
              });
      }
    }

    private void OnUserConnexionInProgressChangedEvent(Boolean isConnectionInProgress)
    {
      // Both commands depend on IsConnectionInProgress, so their CanExecute is re-queried on each
      // change.
      ShowSettingsCommand.RaiseCanExecuteChanged();
      ChangeCultureCommand.RaiseCanExecuteChanged();

      if (m_LanguagePopUpKey != null)
      {
        // Close Popup of Language if it's open
        DialogBoxService.CloseDialogById((Guid)m_LanguagePopUpKey, false);
        m_LanguagePopUpKey = null;
      }
    }

    /// <summary>
    /// Ends the busy phase started on connect, then recomputes visibility and opens the first
    /// visible section or EmptyView.
    /// </summary>
    private void OnHouseConfigurationLoadedEvent(object obj)
    {
      IsBusy = false;
      this.ComputeItemsVisibility();
      this.NavigateToFirstVisibleItem();
    }
    #endregion
  }
}
