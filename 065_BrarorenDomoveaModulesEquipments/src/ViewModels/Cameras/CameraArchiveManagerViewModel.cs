/*
 * Keeps a list of camera archives in memory and pages through it for a list view and a details
 * view. All archives are fetched once through the camera service into a reference list.
 * Selected-camera and period filters copy the matching items into a filtered list, newest first.
 * SelectedIndex and ItemsCountByPage mark which filtered items are active. The camera selection,
 * period mode and index are written into the main-region navigation URI and read back from it on
 * navigation. Events from the aggregator add, remove or clear archives, or rebuild everything when
 * the house's cameras change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Camera;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Practices.ObjectBuilder2;
using Braroren.Evtarix.Infrastructure.Names;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
  public class CameraArchiveManagerViewModel : BrarorenViewModelBase
  {
    public CameraArchiveManagerViewModel(ICameraWrapperService cameraWrapperService, ISessionWrapperService sessionWrapperService,
      IDeviceWrapperService deviceWrapperService,
      IClockService clockService,
      ICachedResourceService cachedResourceService,
      ISizeService sizeService
    )
    {
      // Each dependency is checked before anything is stored, so a missing service fails here
      // rather than later inside an async callback.
      cameraWrapperService.TryIfNullThrowArgumentNullException("cameraWrapperService");
      sessionWrapperService.TryIfNullThrowArgumentNullException("sessionWrapperService");
      deviceWrapperService.TryIfNullThrowArgumentNullException("deviceWrapperService");
      clockService.TryIfNullThrowArgumentNullException("clockService");
      cachedResourceService.TryIfNullThrowArgumentNullException("cachedResourceService");
      sizeService.TryIfNullThrowArgumentNullException("sizeService");

      m_CameraWrapperService = cameraWrapperService;
      m_SessionWrapperService = sessionWrapperService;
      m_DeviceWrapperService = deviceWrapperService;
      m_ClockService = clockService;
      m_CachedResourceService = cachedResourceService;
      m_SizeService = sizeService;

      // The collections must exist before InitializeCameras runs, because it fills
      // m_CameraFilters.
      m_PeriodFilters = new CameraArchiveFilterManagerViewModel();
      m_ReferenceArchives = new ExtendedObservableCollection<CameraArchiveItemViewModel>();
      m_FilteredArchives = new ExtendedObservableCollection<CameraArchiveItemViewModel>();
      m_CameraFilters = new ExtendedObservableCollection<CameraFilterItemViewModel>();

      InitializeCameras();

      // Every handler is marshalled to the UI thread, because each one changes observable
      // collections or raises property notifications.
      EventAggregator.GetEvent<CameraArchiveDeletedEvent>().Subscribe(OnCameraArchiveDeletedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<CameraArchiveAddedEvent>().Subscribe(OnCameraArchiveAddedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<CameraArchiveClearedEvent>().Subscribe(OnCameraArchiveClearedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<CurrentTimeChangedEvent>().Subscribe(OnCurrentTimeChangedEvent, ThreadOption.UIThread);
      EventAggregator.GetEvent<Infrastructure.Events.Device.HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChangedEvent, ThreadOption.UIThread);
    }

    public ExtendedObservableCollection<CameraArchiveItemViewModel> FilteredArchives
    {
      get
      {
        // Reading the list starts the archive load lazily. LoadCameraArchives skips the call once
        // the list is loaded or while a request is running, so repeated binding reads send a
        // single request.
        LoadCameraArchives();
        return m_FilteredArchives;
      }
    }

    public ExtendedObservableCollection<CameraFilterItemViewModel> CameraFilters
    {
      get { return m_CameraFilters; }
    }

    public int SelectedIndex
    {
      get { return m_SelectedIndex; }
      set
      {
        // An equal value returns early, so the URL is not rewritten and active items are not
        // recomputed. OnCameraArchiveDeletedEvent depends on this early return.
        if (m_SelectedIndex == value)
          return;

        m_SelectedIndex = value;
        RaisePropertyChanged(() => SelectedIndex);   
        UpdateCurrentUrlEntry();   
        UpdateActiveItems();
      }
    }

    public int ItemsCountByPage
    {
      get { return m_ItemsCountByPage; }
      set
      {
        if (m_ItemsCountByPage == value)
          return;

        m_ItemsCountByPage = value;
        this.RaisePropertyChanged(() => ItemsCountByPage);
        UpdateActiveItems();
      }
    }

    public bool HasItems
    {
      // Also true while busy, so a list that is still loading or being deleted is not reported as
      // empty.
      get { return m_FilteredArchives.Count > 0 || IsBusy; }
    }

    public string NoItemString
    {
      get { return DevicesResources.EmptyArchives; }
    }


    public bool IsDisplayingParameters
    {
      get { return m_IsDisplayingParameters; }
      set
      {
        if (m_IsDisplayingParameters == value)
          return;

        m_IsDisplayingParameters = value;
        RaisePropertyChanged(() => IsDisplayingParameters);

        // Opening stores the dialog key so that setting false later can close that dialog. The
        // dialog's close callback writes the backing field directly instead of the setter, so it
        // doesn't try to close an already closed dialog.
        if (value)
        {
          m_DisplaySettingsPopUpKey = DialogBoxService.ShowDialog("CameraArchiveSettingsBarView", DialogType.SettingsPanel, string.Empty, this, () =>
                                {
                                  m_DisplaySettingsPopUpKey = null;
                                  m_IsDisplayingParameters = false;
                                  RaisePropertyChanged(() => IsDisplayingParameters);
                                });

        }
        else if (m_DisplaySettingsPopUpKey != null)
        {
          DialogBoxService.CloseDialogById((Guid)m_DisplaySettingsPopUpKey, false);
          m_DisplaySettingsPopUpKey = null;
        }
      }
    }

    public CameraArchiveFilterManagerViewModel PeriodFilters
    {
      get { return m_PeriodFilters; }
    }

    public ISizeService SizeService
    {
      get { return m_SizeService; }
    }

    public DelegateCommand DeleteAllCommand
    {
      get { return m_DeleteAllCommand ?? (m_DeleteAllCommand = new DelegateCommand(DeleteAll, CanDeleteAll)); }
    }

    public DelegateCommand DeleteSelectionCommand
    {
      get { return m_DeleteSelectionCommand ?? (m_DeleteSelectionCommand = new DelegateCommand(DeleteSelection, CanDeleteSelection)); }
    }

    public DelegateCommand ValidateFiltersCommand
    {
      get { return m_ValidateFiltersCommand ?? (m_ValidateFiltersCommand = new DelegateCommand(ValidateFilters)); }
    }

    public DelegateCommand ShowArchiveFiltersCommand
    {
      get { return m_ShowArchiveFiltersCommand ?? (m_ShowArchiveFiltersCommand = new DelegateCommand(ShowArchiveFilters, CanShowArchiveFilters)); }
    }

    public DelegateCommand ShowCameraDirectCommand
    {
      get { return m_ShowCameraDirectCommand ?? (m_ShowCameraDirectCommand = new DelegateCommand(ShowCameraDirect)); }
    }

    /// <summary>
    /// Releases every item view model and empties the lists before the base cleanup.
    /// OnNavigatedFrom, by contrast, releases the items but keeps them in their lists.
    /// </summary>
    public override void Cleanup()
    {
      if (m_PeriodFilters != null)
      {
        m_PeriodFilters.Cleanup();
      }

      if (m_ReferenceArchives != null)
      {
        m_ReferenceArchives.ForEach(a => a.Cleanup());
        m_ReferenceArchives.Clear();
      }

      if (m_FilteredArchives != null)
      {
        m_FilteredArchives.ForEach(a => a.Cleanup());
        m_FilteredArchives.Clear();
      }

      if (m_CameraFilters != null)
      {
        m_CameraFilters.ForEach(a => a.Cleanup());
        m_CameraFilters.Clear();
      }

      base.Cleanup();
    }

    #region Private methods
    private void LoadCameraArchives()
    {
      // Guarded by the loaded flag and IsBusy. A failed load leaves the flag false, so the next
      // read of FilteredArchives tries again.
      if (!m_IsCameraArchiveListLoaded && !IsBusy)
      {
        IsBusy = true;
        m_CameraWrapperService.GetAllCameraArchiveAsync(OnGetAllCameraArchiveAsyncCompleted);
      }
    }

    private void UpdateContextualNavigation()
    {
      var entry = NavigationService.GetCurrentEntry(RegionNames.ContextualNavigationRegion);

      // This skips a second request when the contextual region already shows this view.
      if (entry != null && entry.Uri.OriginalString == "CameraArchivesNavigationContextView")
        return;

      NavigationService.SendNavigationRequest(RegionNames.ContextualNavigationRegion, new Uri("CameraArchivesNavigationContextView", UriKind.Relative), false);
    }
    
    /// <summary>
    /// Clears the active flag on every reference archive, which also covers the filtered items
    /// because they are the same instances. It then activates one page of filtered items. Example:
    /// SelectedIndex 2 and ItemsCountByPage 5 skip 10 items and activate items 10 to 14. If
    /// ItemsCountByPage is 0, nothing is activated.
    /// </summary>
    private void UpdateActiveItems()
    {
      m_ReferenceArchives.Where(i => i.IsActive).ForEach(i => i.IsActive = false);
      m_FilteredArchives.Skip(SelectedIndex * ItemsCountByPage).Take(ItemsCountByPage).ForEach(i => i.IsActive = true);
    }

    /// <summary>
    /// Returns the URNs of the checked camera filters. An empty array means no camera filter, and
    /// ValidateFilters then keeps archives from every camera.
    /// </summary>
    public string[] GetSelectedCameras()
    {
      return m_CameraFilters.Where(cf => cf.IsSelected).Select(cf => cf.PayloadItem.Urn).ToArray();
    }
    
    /// <summary>
    /// The delete and filter commands and HasItems all depend on IsBusy, so their availability and
    /// bound values are refreshed here.
    /// </summary>
    protected override void OnIsBusyChanged()
    {
      RaisePropertyChanged(() => NoItemString);
      DeleteAllCommand.RaiseCanExecuteChanged();
      DeleteSelectionCommand.RaiseCanExecuteChanged();
      ShowArchiveFiltersCommand.RaiseCanExecuteChanged();
      RaisePropertyChanged(() => HasItems);
    }

    public void OnCultureInfoChangedEvent(CultureInfo culture)
    {
      // Only the reference list is updated, which covers every filtered item because both lists
      // hold the same objects.
      m_ReferenceArchives.ForEach(a => a.UpdateCulture(culture));
    }

    private void OnCurrentTimeChangedEvent(DateTime newDateTime)
    {
      m_ReferenceArchives.ForEach(a => a.UpdateTime(newDateTime));
    }

    #region Navigation
    /// <summary>
    /// Rewrites the current URI only while the main region shows the list view, so details-view
    /// URIs are left alone. The query keys and the '|' separator match what OnNavigatedTo parses.
    /// Example: two selected cameras "a" and "b", mode "Today" and page 1 give
    /// "CameraArchiveListView?cameraUrns=a|b&amp;cameraPeriodFilterMode=Today&amp;pageIndex=1".
    /// </summary>
    private void UpdateCurrentUrlEntry()
    {
      var entry = NavigationService.GetCurrentEntry(RegionNames.MainRegion);

      if (entry != null)
      {
        var navigationUrl = entry.Uri.OriginalString;

        if (!string.IsNullOrEmpty(navigationUrl))
        {
          if (navigationUrl.StartsWith("CameraArchiveListView"))
          {
            var cameraUrns = string.Join("|", GetSelectedCameras());
            navigationUrl = string.Format("CameraArchiveListView?cameraUrns={0}&cameraPeriodFilterMode={1}&pageIndex={2}",
                                          cameraUrns, PeriodFilters.PeriodFilterMode, SelectedIndex);
            NavigationService.UpdateCurrentNavigationUri(RegionNames.MainRegion, new Uri(navigationUrl, UriKind.Relative));
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Does nothing while the session is disconnected or once the list is built. The constructor
    /// may therefore return early, and OnNavigatedTo calls this again later. Each rebuild releases
    /// the old filter items and creates one filter per camera in the house configuration.
    /// </summary>
    private void InitializeCameras()
    {
      if (!this.m_SessionWrapperService.IsConnected)
        return;

      if (this.m_IsCameraListInitialized)
        return;

      if (m_CameraFilters != null)
      {
        m_CameraFilters.ForEach(x => x.Cleanup());
        m_CameraFilters.Clear();
        foreach (var camera in this.m_DeviceWrapperService.HouseConfiguration.Cameras)
        {
          m_CameraFilters.Add(new CameraFilterItemViewModel(camera));
        }
      }

      this.m_IsCameraListInitialized = true;
    }

    /// <summary>
    /// Enables each period mode only if the newest archive falls inside it. Example: the current
    /// date is 15 March and the newest archive is from 8 March. Today is off, Last10Days is on
    /// because 8 March is on or after 5 March, and LastMonth is on because 8 March is on or after
    /// 15 February. With no archives, all three modes are off.
    /// </summary>
    private void UpdatePeriodFilters()
    {
      if (m_ReferenceArchives.Count > 0)
      {
        DateTime maxArchiveCreationDate = m_ReferenceArchives.Max(a => a.CreationDate);
        PeriodFilters.IsTodayViewModeAvailable = maxArchiveCreationDate.Date == m_ClockService.CurrentTime.Date;
        PeriodFilters.IsLast10DaysViewModeAvailable = maxArchiveCreationDate.Date <= m_ClockService.CurrentTime.Date && maxArchiveCreationDate >= m_ClockService.CurrentTime.AddDays(-10).Date;
        PeriodFilters.IsLastMonthViewModeAvailable = maxArchiveCreationDate.Date <= m_ClockService.CurrentTime.Date && maxArchiveCreationDate >= m_ClockService.CurrentTime.AddMonths(-1).Date;
      }
      else
      {
        PeriodFilters.IsTodayViewModeAvailable = false;
        PeriodFilters.IsLast10DaysViewModeAvailable = false;
        PeriodFilters.IsLastMonthViewModeAvailable = false;
      }
    }
    
    private void ValidateFilters()
    {
      // Closes the filter pop-up opened by ShowArchiveFilters, if one is open, before applying its
      // choices.
      if (m_DisplayCameraFiltersPopUpKey != null)
      {
        DialogBoxService.CloseDialogById((Guid)m_DisplayCameraFiltersPopUpKey, false);
        m_DisplayCameraFiltersPopUpKey = null;
      }
      
      // Filtering needs the full reference list, so nothing happens before the load completes or
      // while a request is running.
      if (!IsBusy && m_IsCameraArchiveListLoaded)
      {
        var filteredArchive = new List<CameraArchiveItemViewModel>();
        
        // Camera filter
        var selectedCameraUrns = CameraFilters.Where(cf => cf.IsSelected).Select(cf => cf.PayloadItem.Urn).ToList();
        // No selected camera means no camera filter, so every reference archive is kept.
        filteredArchive.AddRange(selectedCameraUrns.Count == 0 ? m_ReferenceArchives : m_ReferenceArchives.Where(a => selectedCameraUrns.Contains(a.ArchiveInfos.CameraURN)));
        
        bool periodFilter = true;
        var currentTime = m_ClockService.CurrentTime;
        DateTime startDate = currentTime.Date;
        // Each mode sets the earliest creation date kept. A null or unrecognised mode string
        // leaves periodFilter false, so only the sort is applied.
        switch (PeriodFilters.PeriodFilterMode)
        {
          case "Today":
            startDate = m_ClockService.CurrentTime.Date;
            break;
          case "Last10Days":
            startDate = m_ClockService.CurrentTime.Date.AddDays(-10);
            break;
          case "LastMonth":
            startDate = m_ClockService.CurrentTime.Date.AddMonths(-1);
            break;
          default:
            periodFilter = false;
            break;
        }
        
        if (periodFilter)
        {
          filteredArchive = filteredArchive.Where(a => a.CreationDate >= startDate).OrderByDescending(a => a.CreationDate).ToList();
        }
        else
        {
          filteredArchive = filteredArchive.OrderByDescending(a => a.CreationDate).ToList();
        }

        m_FilteredArchives.Clear();
        m_FilteredArchives.AddRange(filteredArchive);

        // Resetting to page 0 rewrites the URL only if the index changed. UpdateActiveItems is
        // called again explicitly because the setter skips it when the index was already 0.
        SelectedIndex = 0;
        UpdateActiveItems();
        RaisePropertyChanged(() => HasItems);
        RaisePropertyChanged(() => NoItemString);
      }
    }

    private bool CanDeleteAll()
    {
      // Idle and at least one loaded archive are required. The count checked is the reference
      // list, not the filtered one.
      return !(IsBusy || m_ReferenceArchives.Count == 0);
    }

    /// <summary>
    /// Sends every loaded archive to the service. The completion callback only clears IsBusy. The
    /// local lists change only when OnCameraArchiveDeletedEvent or OnCameraArchiveClearedEvent
    /// handles them.
    /// </summary>
    private void DeleteAll()
    {
      // Manage removed all confirmation state
      if (ServiceLocator.Current.GetInstance<IProfileWrapperService>().CurrentProfile.IsConfirmationsEnabled)
      {
        DialogBoxService.ShowOkCancel(DevicesResources.CameraArchiveRemoveConfirmationTitle,
                       DevicesResources.ServerArchivesCleaningConfirmationMessage,
                       (result) =>
                         {
                           if (result == CustomDialogResult.Ok)
                           {
                             IsBusy = true;
                             m_CameraWrapperService.DeleteAllCameraArchiveAsync(
                               m_ReferenceArchives.Select(c => c.ArchiveInfos).ToList(),
                               response => IsBusy = false);
                           }
                         });
      }
      else
      {
        IsBusy = true;
        m_CameraWrapperService.DeleteAllCameraArchiveAsync(
          m_ReferenceArchives.Select(c => c.ArchiveInfos).ToList(),
          response => IsBusy = false);
      }

      // Closes the settings panel right after the confirmation request, whatever the user later
      // answers.
      IsDisplayingParameters = false;
    }

    private bool CanDeleteSelection()
    {
      return !(IsBusy || m_ReferenceArchives.Count == 0);
    }

    /// <summary>
    /// Same flow as DeleteAll, but only the archives in the current filtered list are sent for
    /// deletion.
    /// </summary>
    private void DeleteSelection()
    {
      // Manage removed all confirmation state
      if (ServiceLocator.Current.GetInstance<IProfileWrapperService>().CurrentProfile.IsConfirmationsEnabled)
      {
        DialogBoxService.ShowOkCancel(DevicesResources.CameraArchiveRemoveConfirmationTitle,
                       DevicesResources.CameraArchivesRemoveConfirmation,
                       (result) =>
                       {
                         if (result == CustomDialogResult.Ok)
                         {
                           IsBusy = true;
                           m_CameraWrapperService.DeleteAllCameraArchiveAsync(m_FilteredArchives.Select(c => c.ArchiveInfos).ToList(),
                             response => IsBusy = false);
                         }
                       });
      }
      else
      {
        IsBusy = true;
        m_CameraWrapperService.DeleteAllCameraArchiveAsync(
          m_FilteredArchives.Select(c => c.ArchiveInfos).ToList(),
          response => IsBusy = false);
      }

      IsDisplayingParameters = false;
    }

    private bool CanShowArchiveFilters()
    {
      return !IsBusy;
    }

    private void ShowArchiveFilters()
    {
      // The key is kept so that ValidateFilters can close this pop-up when the filters are
      // applied.
      m_DisplayCameraFiltersPopUpKey = DialogBoxService.ShowDialog("CameraArchiveFilterPopUpView", DialogType.InformationMessage,
                                               DevicesResources.ArchiveFilterAction, this);
      IsDisplayingParameters = false;
    }

    private void ShowCameraDirect()
    {
      IsDisplayingParameters = false;
      // Always opens the camera list at page 0.
      var navigationUrl = String.Format("CameraListView?equipmentViewMode=Cameras&Categories=Camera&pageIndex={0}", 0);
      NavigationService.SendNavigationRequest(RegionNames.MainRegion, new Uri(navigationUrl, UriKind.Relative), null, false, false);

    }
    #endregion

    #region INavigationAware Members
    public override void OnNavigatedFrom(NavigationContext navigationContext)
    {
      if (m_ReferenceArchives != null)
      {
        m_ReferenceArchives.ForEach(a => a.Cleanup());
      }

      if (m_FilteredArchives != null)
      {
        m_FilteredArchives.ForEach(a => a.Cleanup());
      }

      if (m_CameraFilters != null)
      {
        m_CameraFilters.ForEach(a => a.Cleanup());
      }

      base.OnNavigatedFrom(navigationContext);
    }

    /// <summary>
    /// A navigation to the contextual view name is ignored here, so only list or details URIs
    /// restore state. The period mode, camera selection and index are read from the query
    /// parameters that UpdateCurrentUrlEntry writes.
    /// </summary>
    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
      if (navigationContext == null)
        return;

      if (navigationContext.Uri.OriginalString == "CameraArchivesNavigationContextView")
        return;

      InitializeCameras();

      m_IsDetailViewMode = navigationContext.Uri.OriginalString.StartsWith("CameraArchiveDetailsView");

      // Restore the period filter state
      PeriodFilters.PeriodFilterMode = navigationContext.Parameters["cameraPeriodFilterMode"];

      // Manage the camera filter
      CameraFilters.ForEach(cf => cf.IsSelected = false);

      var cameraUrns = navigationContext.Parameters["cameraUrns"];
      if (!string.IsNullOrEmpty(cameraUrns))
      {
        var items = cameraUrns.Split(new []{'|'}).Distinct().ToArray();
        if (items.Length > 0)
        {
          CameraFilters.ForEach(cf => cf.IsSelected = items.Contains(cf.PayloadItem.Urn));
        }
      }

      // Apply the filters
      ValidateFilters();

      // The index is written to the backing field here, not through the setter, so restoring state
      // doesn't rewrite the URI being navigated to. The change is raised afterwards.
      if (m_IsDetailViewMode)
      {
        // Navigate to the current archive
        var archiveId = navigationContext.Parameters["archiveId"];
        // In details mode the index is the archive's position in the filtered list. An unknown id,
        // or an empty list, falls back to 0.
        var currentArchive = m_FilteredArchives.FirstOrDefault(a => a.ArchiveInfos.Id == archiveId);
        if (currentArchive != null)
        {
          var index = m_FilteredArchives.IndexOf(currentArchive);
          m_SelectedIndex = index != -1 ? index : 0;
        }
        else
        {
          m_SelectedIndex = 0;
        }
      }
      else
      {
        var indexPage = navigationContext.Parameters["pageIndex"];
        if (!string.IsNullOrEmpty(indexPage))
        {
          int index;
          // A pageIndex that is not a number falls back to page 0.
          m_SelectedIndex = int.TryParse(indexPage, out index) ? index : 0;
        }
        else
        {
          m_SelectedIndex = 0;
        }
      }

      UpdateActiveItems();
      RaisePropertyChanged(() => SelectedIndex);
      UpdateContextualNavigation();
    }
    #endregion

    #region Gateway events

    private void OnHouseConfigurationChangedEvent(
      Business.HouseConfig.Models.HouseConfigurationChangesInfo houseConfigurationInfo)
    {
      // Only a change to the cameras triggers this. Every list is released and emptied, both flags
      // are reset, then the camera filters and the archive list are rebuilt.
      if (houseConfigurationInfo != null && houseConfigurationInfo.IsCamerasDirty)
      {
        m_ReferenceArchives.ForEach(a => a.Cleanup());
        m_ReferenceArchives.Clear();

        m_FilteredArchives.ForEach(a => a.Cleanup());
        m_FilteredArchives.Clear();

        m_CameraFilters.ForEach(a => a.Cleanup());
        m_CameraFilters.Clear();

        m_IsCameraListInitialized = false;
        InitializeCameras();

        m_IsCameraArchiveListLoaded = false;
        LoadCameraArchives();
      }
    }

    private void OnGetAllCameraArchiveAsyncCompleted(GenericAsyncServiceResult<List<CameraArchiveInfo>> response)
    {
      if (!response.IsFaulted)
      {
        // Items are added in ascending creation order. Display order is set later by
        // ValidateFilters, which sorts newest first.
        m_ReferenceArchives.AddRange(response.Result.OrderBy(ca => ca.CreationDate).Select(ca => new CameraArchiveItemViewModel(ca, m_SessionWrapperService, m_CameraWrapperService, m_CachedResourceService, m_ClockService)));
        // The loaded flag must be set and IsBusy cleared before ValidateFilters runs, because that
        // method returns early unless both hold.
        m_IsCameraArchiveListLoaded = true;

        IsBusy = false;
        UpdatePeriodFilters();
        ValidateFilters();
      }
      else
      {
        // On a fault, only the busy state is cleared, and the loaded flag stays false so a later
        // read can retry.
        IsBusy = false;
      }
    }

    private void OnCameraArchiveAddedEvent(List<CameraArchiveInfo> archives)
    {
      if (archives != null)
      {
        // New archives are appended unsorted. ValidateFilters then rebuilds the filtered list in
        // date order and resets the index to 0.
        archives.Select(a => new CameraArchiveItemViewModel(a, m_SessionWrapperService, m_CameraWrapperService, m_CachedResourceService, m_ClockService)).ForEach(ca => m_ReferenceArchives.Add(ca));

        UpdatePeriodFilters();
        ValidateFilters();
      }
    }

    private void OnCameraArchiveDeletedEvent(List<CameraArchiveInfo> archives)
    {
      if (archives == null)
        return;

      CameraArchiveItemViewModel archiveToRemove;
      // Ids not found in the reference list are skipped.
      foreach (var archive in archives)
      {
        archiveToRemove = m_ReferenceArchives.FirstOrDefault(a => a.ArchiveInfos.Id == archive.Id);
        if (archiveToRemove != null)
        {
          var lastItem = m_FilteredArchives.LastOrDefault();

          int newIndex = SelectedIndex;
          // The setter returns early when the value is unchanged. Moving the index to a different
          // value first makes the later assignment of newIndex always run the URL update and
          // UpdateActiveItems.
          SelectedIndex = newIndex == 0 ? newIndex + 1 : 0;
          
          m_ReferenceArchives.Remove(archiveToRemove);
          m_FilteredArchives.Remove(archiveToRemove);

          // Keeps the index in range when the deleted item was the last one. Example: three
          // filtered items with SelectedIndex 2. Deleting the last one leaves two items, so
          // newIndex drops to 1. When a single item remains, the index becomes 0.
          if (lastItem == archiveToRemove && m_FilteredArchives.Count > 1 && newIndex > 0)
          {
            newIndex--;
          }

          if (m_FilteredArchives.Count == 1)
          {
            newIndex = 0;
          }
          SelectedIndex = newIndex;

          // The view model is released before its cached file is deleted through the cached
          // resource service.
          archiveToRemove.Cleanup();
          m_CachedResourceService.DeleteCameraArchiveAsync(archiveToRemove.ArchiveInfos.CameraURN, archiveToRemove.ArchiveFileName);
        }
      }

      UpdatePeriodFilters();
      RaisePropertyChanged(() => HasItems);
      RaisePropertyChanged(() => NoItemString);
      
      // Navigate back if no more archive
      if (m_FilteredArchives.Count == 0)
      {
        NavigationService.NavigateBackRequest(RegionNames.MainRegion);
      }
    }

    /// <summary>
    /// Everything is reset to the unloaded state. The next read of FilteredArchives reloads the
    /// archives, and the next InitializeCameras call rebuilds the camera filters.
    /// </summary>
    private void OnCameraArchiveClearedEvent(object obj)
    {
      m_ReferenceArchives.ForEach(a => a.Cleanup());
      m_ReferenceArchives.Clear();

      m_FilteredArchives.ForEach(a => a.Cleanup());
      m_FilteredArchives.Clear();

      m_CameraFilters.ForEach(a => a.Cleanup());
      m_CameraFilters.Clear();

      m_IsCameraArchiveListLoaded = false;
      m_IsCameraListInitialized = false;

      IsBusy = false;
    }
    #endregion

    #region members

    /// <summary>
    /// Holds every loaded archive, unfiltered. The filtered list holds a subset of these same
    /// instances, newest first.
    /// </summary>
    private readonly ExtendedObservableCollection<CameraArchiveItemViewModel> m_ReferenceArchives;
    private readonly ExtendedObservableCollection<CameraArchiveItemViewModel> m_FilteredArchives;
    private readonly ExtendedObservableCollection<CameraFilterItemViewModel> m_CameraFilters;

    private bool m_IsCameraArchiveListLoaded;
    /// <summary>
    /// A page index in list mode and an archive position in details mode. Either way,
    /// UpdateActiveItems multiplies it by ItemsCountByPage.
    /// </summary>
    private int m_SelectedIndex;
    private bool m_IsDisplayingParameters;
    private bool m_IsCameraListInitialized;
    /// <summary>
    /// Both pop-up keys are null whenever their dialog is not open.
    /// </summary>
    private Guid? m_DisplaySettingsPopUpKey;
    private Guid? m_DisplayCameraFiltersPopUpKey;
    private readonly CameraArchiveFilterManagerViewModel m_PeriodFilters;
    /// <summary>
    /// Set from the navigation URI in OnNavigatedTo, and read only there.
    /// </summary>
    private bool m_IsDetailViewMode;

    private int m_ItemsCountByPage;

    private DelegateCommand m_DeleteAllCommand;
    private DelegateCommand m_DeleteSelectionCommand;
    private DelegateCommand m_ValidateFiltersCommand;
    private DelegateCommand m_ShowArchiveFiltersCommand;
    private DelegateCommand m_ShowCameraDirectCommand;

    private readonly ICameraWrapperService m_CameraWrapperService;
    private readonly ISessionWrapperService m_SessionWrapperService;
    private readonly IDeviceWrapperService m_DeviceWrapperService;
    private readonly IClockService m_ClockService;
    private readonly ICachedResourceService m_CachedResourceService;
    private readonly ISizeService m_SizeService;
    #endregion
  }
}
