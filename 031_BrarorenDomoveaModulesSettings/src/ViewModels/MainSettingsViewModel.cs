using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
  /// <summary>
  /// Main settings access.
  /// </summary>
  public class MainSettingsViewModel : ModuleViewModelBase
  {
    #region Fields

    /// <summary>
    /// true if intialized ; otherwise false.
    /// </summary>
    private bool m_IsInitialized;

    /// <summary>
    /// Current profile.
    /// </summary>
    private ProfileExtended m_CurrentProfile;

    /// <summary>
    /// true if profile needs to be saved; otherwise false.
    /// </summary>
    private bool m_HasPendingChanges;

    /// <summary>
    /// Selected culture.
    /// </summary>
    private ProfileLanguageViewModel m_SelectedCulture;

    /// <summary>
    /// Automatic culture.
    /// </summary>
    private ProfileLanguageViewModel m_AutoCulture;

    /// <summary>
    /// Cultures collection.
    /// </summary>
    private ExtendedObservableCollection<ProfileLanguageViewModel> m_AvailableCultures;

    /// <summary>
    /// Themes.
    /// </summary>
    private List<GraphicalTheme> m_Themes;

    /// <summary>
    /// Group items.
    /// </summary>
    private ExtendedObservableCollection<GroupItem> m_Groups;

    /// <summary>
    /// Selected group.
    /// </summary>
    private GroupItem m_SelectedGroup;

    /// <summary>
    /// Temperature sensors.
    /// </summary>
    private ExtendedObservableCollection<DeviceItem> m_TemperatureSensors;

    /// <summary>
    /// Selected temperature sensor.
    /// </summary>
    private DeviceItem m_SelectedTemperatureSensor;

    /// <summary>
    /// Weather station sensors
    /// </summary>
    private ExtendedObservableCollection<DeviceItem> m_WeatherStationSensors;

    /// <summary>
    /// Selected weather station sensor.
    /// </summary>
    private DeviceItem m_SelectedWeatherStationSensor;

    /// <summary>
    /// true if confirmation is required; otherwise false.
    /// </summary>
    private bool m_IsConfirmationRequired;

    /// <summary>
    /// Selected theme.
    /// </summary>
    private GraphicalTheme m_SelectedTheme;

    /// <summary>
    /// Equipment service.
    /// </summary>
    private readonly IDeviceWrapperService m_EquipmentService;

    /// <summary>
    /// Profile service.
    /// </summary>
    private readonly IProfileWrapperService m_ProfileService;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of <see cref="MainSettingsViewModel"/>.
    /// </summary>
    public MainSettingsViewModel(IDeviceWrapperService equipmentService, IProfileWrapperService profileService)
    {
      if (profileService == null)
        throw new ArgumentNullException("profileService");
      if (equipmentService == null)
        throw new ArgumentNullException("equipmentService");

      // Kept alive so pending edits and subscriptions survive navigating away from and back to the
      // page.
      KeepAlive = true;

      m_ProfileService = profileService;
      m_EquipmentService = equipmentService;

      m_Themes = new List<GraphicalTheme> { GraphicalTheme.Blue, GraphicalTheme.Red };

      m_AvailableCultures = new ExtendedObservableCollection<ProfileLanguageViewModel>();
      CreateAvailableCultures();

      // The profile is loaded before subscribing, so the constructor's own setter calls run with
      // m_IsInitialized false and flag no change.
      m_CurrentProfile = m_ProfileService.CurrentProfile;
      InitializeProfile();

      // Cancel profile settings
      EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);
      // Apply profile settings
      EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);
      // Current user changed.
      EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent, ThreadOption.PublisherThread);
    }

    #endregion

    #region Properties

    #region SelectedCulture

    /// <summary>
    /// Gets / Sets the selected culture.
    /// </summary>
    public ProfileLanguageViewModel SelectedCulture
    {
      get { return m_SelectedCulture; }
      set
      {
        if (m_SelectedCulture == value)
          return;

        m_SelectedCulture = value;
        RaisePropertyChanged(() => SelectedCulture);

        NotifySettingsChanges();
      }
    }

    #endregion

    #region Themes

    /// <summary>
    /// Gets themes that can be applied on the application.
    /// </summary>
    public List<GraphicalTheme> Themes
    {
      get { return m_Themes; }
    }

    #endregion

    #region SelectedTheme

    /// <summary>
    /// Gets / Sets the selected theme.
    /// </summary>
    public GraphicalTheme SelectedTheme
    {
      get { return m_SelectedTheme; }
      set
      {
        // NoTheme is never kept: it is replaced by Blue, so a profile without a theme shows and
        // saves Blue.
        var theme = GraphicalTheme.Blue;
        if (value != GraphicalTheme.NoTheme)
        {
          theme = value;
        }

        if (m_SelectedTheme == theme)
          return;

        m_SelectedTheme = theme;
        RaisePropertyChanged(() => SelectedTheme);

        NotifySettingsChanges();
      }
    }

    #endregion

    #region Cultures

    /// <summary>
    /// Gets the available cultures.
    /// </summary>
    public ExtendedObservableCollection<ProfileLanguageViewModel> Cultures
    {
      get { return m_AvailableCultures; }
    }

    #endregion

    #region Groups

    /// <summary>
    /// Gets the groups.
    /// </summary>
    public ExtendedObservableCollection<GroupItem> Groups
    {
      get { return m_Groups ?? (m_Groups = new ExtendedObservableCollection<GroupItem>()); }
    }

    #endregion

    #region SelectedGroup

    /// <summary>
    /// Gets / Sets the selected group.
    /// </summary>
    public GroupItem SelectedGroup
    {
      get { return m_SelectedGroup; }
      set
      {
        if (m_SelectedGroup == value)
          return;

        m_SelectedGroup = value;
        RaisePropertyChanged(() => SelectedGroup);

        NotifySettingsChanges();
      }
    }

    #endregion

    #region TemperatureSensors

    /// <summary>
    /// Gets the temperature sensors.
    /// </summary>
    public ExtendedObservableCollection<DeviceItem> TemperatureSensors
    {
      get { return m_TemperatureSensors ?? (m_TemperatureSensors = new ExtendedObservableCollection<DeviceItem>()); }
    }

    #endregion

    #region WeatherStationSensors

    /// <summary>
    /// Gets the weather station sensors.
    /// </summary>
    public ExtendedObservableCollection<DeviceItem> WeatherStationSensors
    {
      get { return m_WeatherStationSensors ?? (m_WeatherStationSensors = new ExtendedObservableCollection<DeviceItem>()); }
    }

    #endregion

    #region SelectedTemperatureSensor

    /// <summary>
    /// Gets / Sets the selected temperature sensor.
    /// </summary>
    public DeviceItem SelectedTemperatureSensor
    {
      get { return m_SelectedTemperatureSensor; }
      set
      {
        if (m_SelectedTemperatureSensor == value)
          return;

        m_SelectedTemperatureSensor = value;
        RaisePropertyChanged(() => SelectedTemperatureSensor);

        NotifySettingsChanges();
      }
    }

    #endregion

    #region SelectedWeatherStationSensor

    /// <summary>
    /// Gets / Sets the weather station sensor.
    /// </summary>
    public DeviceItem SelectedWeatherStationSensor
    {
      get { return m_SelectedWeatherStationSensor; }
      set
      {
        if (m_SelectedWeatherStationSensor == value)
          return;

        m_SelectedWeatherStationSensor = value;
        RaisePropertyChanged(() => SelectedWeatherStationSensor);

        NotifySettingsChanges();
      }
    }

    #endregion

    #region IsConfirmationRequired

    /// <summary>
    /// Gets / Sets a value indicating whether confirmation is required.
    /// </summary>
    public bool IsConfirmationRequired
    {
      get { return m_IsConfirmationRequired; }
      set
      {
        if (m_IsConfirmationRequired == value)
          return;

        m_IsConfirmationRequired = value;
        RaisePropertyChanged(() => IsConfirmationRequired);

        NotifySettingsChanges();
      }
    }

    #endregion

    #endregion

    #region Methods

    #region Public Methods

    /// <summary>
    /// Detaches this view model: empties and drops the bound collections, then unsubscribes from
    /// the three events subscribed in the constructor so the aggregator no longer calls back into a
    /// discarded instance.
    /// </summary>
    public override void Cleanup()
    {
      base.Cleanup();
      m_Themes = null;

      if (m_AvailableCultures != null)
      {
        m_AvailableCultures.Clear();
        m_AvailableCultures = null;
      }

      m_SelectedCulture = null;
      m_AutoCulture = null;

      if (m_Groups != null)
      {
        m_Groups.Clear();
        m_Groups = null;
      }

      if (m_TemperatureSensors != null)
      {
        m_TemperatureSensors.Clear();
        m_TemperatureSensors = null;
      }

      if (m_WeatherStationSensors != null)
      {
        m_WeatherStationSensors.Clear();
        m_WeatherStationSensors = null;
      }

      // Cancel profile settings
      EventAggregator.GetEvent<CancelProfileSettingsRequestEvent>().Unsubscribe(OnCancelProfileSettingsRequestEvent);
      // Apply profile settings
      EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Unsubscribe(OnApplyProfileSettingsRequestEvent);
      // Current user changed.
      EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Initializes the profile.
    /// </summary>
    private void InitializeProfile()
    {
      // With no current profile nothing is loaded and m_IsInitialized stays false, so edits
      // publish no change notification and Save writes nothing.
      if (m_CurrentProfile != null)
      {
        Groups.Clear();
        // Sorts the service's own group list in place with an ordinal-style invariant comparison;
        // the collection shown is then ordered again by Name with the default comparer.
        m_EquipmentService.HouseConfiguration.Groups.Sort((x, y) => String.Compare(x.Name, y.Name, CultureInfo.InvariantCulture, CompareOptions.None));
        Groups.AddRange(m_EquipmentService.HouseConfiguration.Groups.OrderBy(g => g.Name));
        // Null when the profile's DefaultGroupId matches no group, leaving no group selected.
        SelectedGroup = Groups.FirstOrDefault(g => g.Id == m_CurrentProfile.DefaultGroupId);
        // The stored language is either "Auto" or a two-letter ISO code; "Auto" maps to the entry
        // with a null culture. An unknown code falls back to the automatic entry.
        SelectedCulture = (m_CurrentProfile.Language != "Auto") ? m_AvailableCultures.FirstOrDefault(c => c.Culture != null && c.Culture.TwoLetterISOLanguageName == m_CurrentProfile.Language) ?? m_AutoCulture : m_AutoCulture;
        SelectedTheme = m_CurrentProfile.Theme;

        TemperatureSensors.Clear();

        var none = new DeviceItem { Name = OthersResources.None };
        TemperatureSensors.Add(none);
        // A weather station type also appears here, so a weather station can serve as the indoor
        // temperature source; order is the service's order after the leading "None".
        TemperatureSensors.AddRange(m_EquipmentService.GetDevicesByTypes(new List<DeviceType> { DeviceType.DMC_TempSensor, DeviceType.DMV_TempSensor, DeviceType.Temperature, DeviceType.WLC_TempSensor, DeviceType.WeatherStation, DeviceType.WTH_TempSensor, DeviceType.xAP_TempSensor }));
        // The "None" entry is the fallback when the stored URN matches no listed device, for
        // example an empty identifier or a removed sensor. Its Urn is left unset, so saving it
        // writes whatever DeviceItem defaults to.
        SelectedTemperatureSensor = TemperatureSensors.FirstOrDefault(t => t.Urn == m_CurrentProfile.TemperatureDevicedId) ?? none;

        WeatherStationSensors.Clear();
        var noneWeather = new DeviceItem { Name = OthersResources.None };
        WeatherStationSensors.Add(noneWeather);
        WeatherStationSensors.AddRange(m_EquipmentService.GetDevicesByTypes(new List<DeviceType> { DeviceType.WeatherStation }));
        // Same fallback as for temperature: an unmatched stored identifier selects the "None"
        // entry.
        SelectedWeatherStationSensor = WeatherStationSensors.FirstOrDefault(t => t.Urn == m_CurrentProfile.WeatherStationId) ?? noneWeather;

        IsConfirmationRequired = m_CurrentProfile.IsConfirmationsEnabled;

        m_IsInitialized = true;
      }
    }

    /// <summary>
    /// Creates the available cultures collection.
    /// </summary>
    private void CreateAvailableCultures()
    {
      m_AvailableCultures.Clear();

      // The automatic entry is always first and is the only one with a null culture.
      m_AutoCulture = new ProfileLanguageViewModel(null);
      m_AvailableCultures.Add(m_AutoCulture);

      m_AvailableCultures.AddRange(LocalizationService.AvailableCultures.Select(culture => new ProfileLanguageViewModel(culture)));
    }

    /// <summary>
    /// Only flags and publishes once InitializeProfile has finished, so values loaded from the
    /// profile never count as user edits.
    /// </summary>
    private void NotifySettingsChanges()
    {
      // Notify settings changed
      if (m_IsInitialized)
      {
        m_HasPendingChanges = true;
        EventAggregator.GetEvent<ProfileSettingsModifiedEvent>().Publish(this);
      }
    }

    private void OnCancelProfileSettingsRequestEvent(object obj)
    {
      // Re-initialize profile.
      InitializeProfile();
      // Reset after InitializeProfile, because on an already initialized instance its setters set
      // the flag again while reloading the stored values.
      m_HasPendingChanges = false;
    }

    /// <summary>
    /// An apply request with no pending changes leaves the profile untouched.
    /// </summary>
    private void OnApplyProfileSettingsRequestEvent(object obj)
    {
      Save();
    }

    public void Save()
    {
      if (m_HasPendingChanges)
      {
        // Cleared before writing so a second apply request does nothing until another edit is
        // made.
        m_HasPendingChanges = false;

        // A null group is stored as 0; on reload, 0 selects a group only if one has that Id.
        m_ProfileService.CurrentProfile.DefaultGroupId = SelectedGroup != null ? SelectedGroup.Id : 0;

        // The "Auto" entry carries a null culture and is stored as the literal "Auto", matching
        // the check in InitializeProfile.
        m_ProfileService.CurrentProfile.Language = SelectedCulture.Culture != null ? SelectedCulture.Culture.TwoLetterISOLanguageName : "Auto";

        m_ProfileService.CurrentProfile.Theme = SelectedTheme;

        m_ProfileService.CurrentProfile.TemperatureDevicedId = SelectedTemperatureSensor != null ? SelectedTemperatureSensor.Urn : string.Empty;

        m_ProfileService.CurrentProfile.WeatherStationId = SelectedWeatherStationSensor != null ? SelectedWeatherStationSensor.Urn : string.Empty;

        m_ProfileService.CurrentProfile.IsConfirmationsEnabled = IsConfirmationRequired;

        // Apply culture.
        if (SelectedCulture.Culture != null)
        {
          LocalizationService.ChangeCulture(SelectedCulture.Culture);
          var appliedCulture = SelectedCulture.Culture;
          // Rebuilt after the culture change so the list entries, including the automatic one, are
          // recreated under the new culture. This replaces m_AutoCulture and the list items, so
          // the selection is taken again from the rebuilt list.
          CreateAvailableCultures();
          m_SelectedCulture = m_AvailableCultures.FirstOrDefault(c => c.Culture != null && c.Culture.TwoLetterISOLanguageName == appliedCulture.TwoLetterISOLanguageName);
          RaisePropertyChanged(() => SelectedCulture);
        }
      }
    }

    private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
    {
      m_CurrentProfile = profile;
      // Clearing the flag before re-initializing keeps the setters from flagging the new user's
      // own values as pending changes or publishing ProfileSettingsModifiedEvent;
      // InitializeProfile sets it back at the end.
      m_IsInitialized = false;
      InitializeProfile();
    }

    #region INavigationAware Members

    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
      // Announces the displayed panel before base navigation handling, then re-checks rights with
      // true for the second argument; its result is ignored here.
      EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);
      base.OnNavigatedTo(navigationContext);
      SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
    }

    #endregion

    #region IConfirmNavigationRequest Members

    public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
    {
      // The rights check decides whether navigation to this page may continue.
      var result = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);
      continuationCallback.Invoke(result);
    }

    #endregion
    #endregion

    #endregion
  }
}
