/*
 * Backs an energy dashboard that shows electrical, water and gas consumption for the devices of a
 * group and all its subgroups. If history usages and energy gatherings are already initialized,
 * the constructor loads at once. Otherwise it sets IsBusy and waits for the initialization event.
 * LoadData collects each measure type's devices, keeps those with a live measure, builds three
 * EnergyConsumptionViewModels, restores the group's saved period and starts a periodic refresh.
 * Later aggregator events re-collect devices and refresh the data. Events that arrive while IsBusy
 * is set only raise a flag, and OnIsBusyChanged replays that flag against the default group once
 * the background refresh clears IsBusy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Events.Navigation;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy
{
    /// <summary>
    /// Uses IsBusy, EventAggregator, DialogBoxService and NavigationService without declaring them
    /// here. The period pop-up, the energy selection pop-up and the dashboard tabs all bind to this
    /// one instance.
    /// </summary>
    public class DashboardEnergyViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Minutes between background refreshes; RefreshTimer passes it to TimeSpan.FromMinutes, so
        /// 10 gives one timer tick every ten minutes while the timer runs.
        /// </summary>
        private const int REFRESH_DELAY = 10;

        #region Private variables

        #region Periods
        /// <summary>
        /// LoadData builds this list anew with six periods in a fixed order, Day first.
        /// ChoosePeriodViewMode edits the list while its pop-up is open.
        /// </summary>
        private ObservableCollection<PeriodViewModeItemViewModel> m_PeriodList;
        /// <summary>
        /// Holds an item of m_PeriodList, or null before LoadData and after Cleanup; the
        /// SelectedPeriodViewMode setter is the only path that also persists and applies it.
        /// </summary>
        private PeriodViewModeItemViewModel m_SelectedPeriodViewMode;
        #endregion

        #region Others

        /// <summary>
        /// Resolved lazily through CurrentEquipmentsViewModel; Cleanup sets it back to null, so the
        /// next read asks the service locator again.
        /// </summary>
        private EquipmentsViewModel m_CurrentEquipmentsViewModel;
        
        /// <summary>
        /// Id returned by DialogBoxService.ShowDialog for the period pop-up; the
        /// SelectedPeriodViewMode setter closes that dialog by this id as soon as a period is
        /// picked.
        /// </summary>
        private Guid? m_PeriodSelectionPopUpKey;

        /// <summary>
        /// Id of the energy selection pop-up; the EnergyConsumptionSelected setter closes that
        /// dialog by this id when the selection changes.
        /// </summary>
        private Guid? m_EnergyConsumptionSelectionPopUpKey;

        /// <summary>
        /// Created on the first RefreshTimer call and then reused; it ticks on
        /// ThreadingHelper.Dispatcher at Background priority.
        /// </summary>
        private DispatcherTimer m_RefreshTimer;
                
        #endregion

        #region Consumption

        /// <summary>
        /// The three per-measure consumption view models are created by every LoadData call from
        /// the device lists of the same measure type, and are null before the first load and after
        /// Cleanup.
        /// </summary>
        private EnergyConsumptionViewModel m_ElectricalConsumptionViewModel;

        private EnergyConsumptionViewModel m_WaterConsumptionViewModel;

        private EnergyConsumptionViewModel m_GasConsumptionViewModel;

        /// <summary>
        /// Placeholders for tab slots that no active consumption fills; each is created on first
        /// read with its own empty-tab style.
        /// </summary>
        private EnergyConsumptionViewModel m_FirstConsumptionEmptyViewModel;

        private EnergyConsumptionViewModel m_SecondConsumptionEmptyViewModel;

        private EnergyConsumptionViewModel m_ThirdConsumptionEmptyViewModel;

        /// <summary>
        /// Backing field of EnergyConsumptionSelected; the getter replaces null with the electrical
        /// consumption, but ShowUsage and ShowGathering read the field directly and so skip that
        /// default.
        /// </summary>
        private EnergyConsumptionViewModel m_EnergyConsumptionSelected;

        /// <summary>
        /// Holds electrical, water and gas in this order, and the order decides the tab slots. If
        /// only water and gas have devices, water fills the first slot and gas fills the second.
        /// </summary>
        private ObservableCollection<EnergyConsumptionViewModel> m_EnergyConsumptions;

        #endregion

        #region Group

        /// <summary>
        /// Group whose devices were last collected. RefreshGroup compares its Id with an incoming
        /// group to decide whether devices must be collected again, and its Id also keys the saved
        /// period.
        /// </summary>
        private GroupViewModel m_CurrentGroupViewModel;

        #endregion

        #region Devices

        /// <summary>
        /// GetEnergyDevices replaces all three device lists. They keep only distinct devices that
        /// are not excluded from group aggregation and that have a non-deleted measure of the
        /// matching type. They are null until the first collection.
        /// </summary>
        private List<DeviceItem> m_ElectricalDevices;

        private List<DeviceItem> m_WaterDevices;

        private List<DeviceItem> m_GasDevices;

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on its first read and then reused, so bindings always see the
        /// same instance.
        /// </summary>
        private DelegateCommand m_SwitchViewCommand;

        private DelegateCommand m_ChoosePeriodViewModeCommand;

        private DelegateCommand m_ChooseEnergyConsumptionViewModeCommand;

        private DelegateCommand m_ShowGatheringCommand;

        private DelegateCommand m_ShowUsageCommand;

        #endregion

        /// <summary>
        /// True while the dashboard, rather than the equipment list, is shown. SwitchView toggles
        /// it, and LoadData and OnNavigatedTo recompute it from IsEmptyUsagesAndGatherings. The
        /// measure, configuration and gathering handlers refresh only while it is set.
        /// </summary>
        private bool m_DisplayDashboard;

        /// <summary>
        /// Set by event handlers that arrive while IsBusy is true; OnIsBusyChanged clears it and
        /// performs one reload once the busy state ends.
        /// </summary>
        private bool m_NeedToReloadAllData;

        #region Services

        private readonly IServerWrapperService m_ServerService;

        private readonly IHistoryWrapperService m_HistoryService;

        private readonly IClockService m_ClockService;

        private readonly IDeviceWrapperService m_DeviceService;

        private readonly IGroupPeriodWrapperService m_GroupPeriodService;

        private readonly IProfileWrapperService m_ProfileService;

        #endregion

        #endregion

        #region Ctors

        /// <summary>
        /// Every service is checked and stored before LoadData can run, because LoadData and the
        /// code it calls use the device and history services immediately.
        /// </summary>
        public DashboardEnergyViewModel(IServerWrapperService serverWrapperService, IHistoryWrapperService historyService, IClockService clockService, IDeviceWrapperService deviceService, IProfileWrapperService profileService, IGroupPeriodWrapperService groupPeriodWrapperService)
        {
            if (serverWrapperService == null)
                throw new ArgumentNullException("serverWrapperService");

            if (historyService == null)
                throw new ArgumentNullException("historyService");

            if (deviceService == null)
                throw new ArgumentNullException("deviceService");

            if (groupPeriodWrapperService == null)
                throw new ArgumentNullException("groupPeriodWrapperService");

            if (clockService == null)
                throw new ArgumentNullException("clockService");

            if (profileService == null)
                throw new ArgumentNullException("profileService");

            m_ServerService = serverWrapperService;

            m_HistoryService = historyService;

            m_ClockService = clockService;

            m_DeviceService = deviceService;

            m_ProfileService = profileService;

            m_GroupPeriodService = groupPeriodWrapperService;

            // When history is not ready yet, IsBusy stays set, so the other handlers only flag a
            // reload until OnUsagesInitializedEvent clears IsBusy and loads.
            if (m_HistoryService.GetUsagesInitialized() && m_HistoryService.GetEnergyGatheringInitialized())
            {
                LoadData();
            }
            else
            {
                IsBusy = true;
            }

            // Each subscription uses ThreadOption.UIThread, so the handlers can raise property
            // changes, open dialogs and touch bound view models directly.
            EventAggregator.GetEvent<UsagesAndGatheringsInitializedEvent>().Subscribe(OnUsagesInitializedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<EnergyGatheringChangedEvent>().Subscribe(OnEnergyGatheringChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(OnHouseConfigurationLoadedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<DefaultGroupChangedEvent>().Subscribe(OnDefaultGroupChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

            EventAggregator.GetEvent<NavigationMenuItemChangedEvent>().Subscribe(OnNavigationMenuItemChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);

        }

        #endregion

        #region Properties

        /// <summary>
        /// True when all three device lists are null or empty; the lists are null only before the
        /// first GetEnergyDevices call.
        /// </summary>
        public bool IsEmptyUsagesAndGatherings
        {
            get
            {
                if ((m_ElectricalDevices == null || m_ElectricalDevices.Count == 0) &&
                    (m_WaterDevices == null || m_WaterDevices.Count == 0) &&
                    (m_GasDevices == null || m_GasDevices.Count == 0))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The navigation button stays visible while something has data or while the dashboard is
        /// shown; leaving an empty dashboard hides it.
        /// </summary>
        public bool IsDashboardEnergyNavigationButtonVisible
        {
            get
            {
                return !IsEmptyUsagesAndGatherings || m_DisplayDashboard;
            }
        }

        /// <summary>
        /// Fetched from the service locator on first use and cached until Cleanup clears the field.
        /// </summary>
        private EquipmentsViewModel CurrentEquipmentsViewModel
        {
            get
            {
                if (m_CurrentEquipmentsViewModel == null)
                {
                    m_CurrentEquipmentsViewModel = CommonServiceLocator.ServiceLocator.Current.GetInstance<EquipmentsViewModel>();
                }
                return m_CurrentEquipmentsViewModel;
            }
        }

        /// <summary>
        /// Recomputed on every read from the selected period and the clock; RefreshView raises its
        /// change notification.
        /// </summary>
        public string WidgetTitleString
        {
            get
            {
                return GetWidgetTitle();
            }
        }

        /// <summary>
        /// Shows the Overview resource while the equipment list is displayed and the Devices
        /// resource while the dashboard is displayed; SwitchView and OnNavigatedTo raise its
        /// change.
        /// </summary>
        public string SwitchViewButtonString
        {
            get
            {
                return !m_DisplayDashboard ? OthersResources.Overview : OthersResources.Devices;
            }
        }

        #region Consumption

        public EnergyConsumptionViewModel ElectricalConsumption
        {
            get { return m_ElectricalConsumptionViewModel; }
        }

        public EnergyConsumptionViewModel WaterConsumption
        {
            get { return m_WaterConsumptionViewModel; }
        }

        public EnergyConsumptionViewModel GasConsumption
        {
            get { return m_GasConsumptionViewModel; }
        }

        /// <summary>
        /// Each slot takes the active consumption at its position, or falls back to its
        /// placeholder. Example: if only water and gas have devices, First gives water, Second
        /// gives gas and Third gives ThirdConsumptionEmpty. Every read rebuilds the filtered list.
        /// </summary>
        public EnergyConsumptionViewModel FirstConsumption
        {
            get { return EnergyConsumptionsWithUsageTotalActif != null && EnergyConsumptionsWithUsageTotalActif.Count > 0 ? EnergyConsumptionsWithUsageTotalActif[0] : FirstConsumptionEmpty; }
        }

        public EnergyConsumptionViewModel FirstConsumptionEmpty
        {
            get
            {
                if (m_FirstConsumptionEmptyViewModel == null)
                {
                    // FindResource throws when the key is missing from the application resources,
                    // and the as cast yields null if the resource is not a Style.
                    m_FirstConsumptionEmptyViewModel = new EnergyConsumptionViewModel { TabItemStyle = Application.Current.FindResource("DashboardEnergyFirstEmptyTabItemStyle") as Style };
                }
                return m_FirstConsumptionEmptyViewModel;
            }
        }

        public EnergyConsumptionViewModel SecondConsumption
        {
            get { return EnergyConsumptionsWithUsageTotalActif != null && EnergyConsumptionsWithUsageTotalActif.Count > 1 ? EnergyConsumptionsWithUsageTotalActif[1] : SecondConsumptionEmpty; }
        }

        public EnergyConsumptionViewModel SecondConsumptionEmpty
        {
            get
            {
                if (m_SecondConsumptionEmptyViewModel == null)
                {
                    m_SecondConsumptionEmptyViewModel = new EnergyConsumptionViewModel { TabItemStyle = Application.Current.FindResource("DashboardEnergyMiddleEmptyTabItemStyle") as Style };
                }
                return m_SecondConsumptionEmptyViewModel;
            }
        }

        public EnergyConsumptionViewModel ThirdConsumption
        {
            get { return EnergyConsumptionsWithUsageTotalActif != null && EnergyConsumptionsWithUsageTotalActif.Count > 2 ? EnergyConsumptionsWithUsageTotalActif[2] : ThirdConsumptionEmpty; }
        }

        public EnergyConsumptionViewModel ThirdConsumptionEmpty
        {
            get
            {
                if (m_ThirdConsumptionEmptyViewModel == null)
                {
                    m_ThirdConsumptionEmptyViewModel = new EnergyConsumptionViewModel { TabItemStyle = Application.Current.FindResource("DashboardEnergyThirdEmptyTabItemStyle") as Style };
                }
                return m_ThirdConsumptionEmptyViewModel;
            }
        }        
        #endregion

        #region Periodes
        /// <summary>
        /// The setter stores the value, saves it for the current group, notifies the UI and closes
        /// the pop-up. It then pushes the period into each consumption view model and starts a
        /// sorted refresh. The value is dereferenced whenever a group or any consumption exists, so
        /// it must be non-null in those cases.
        /// </summary>
        public PeriodViewModeItemViewModel SelectedPeriodViewMode
        {
            get { return m_SelectedPeriodViewMode; }
            set
            {
                if (m_SelectedPeriodViewMode == value)
                    return;

                m_SelectedPeriodViewMode = value;
                
                // Saves the choice under the current group's Id so GetSelectedPeriodViewMode
                // restores it the next time this group's devices are collected.
                if (m_GroupPeriodService != null && m_CurrentGroupViewModel != null)
                {
                    m_GroupPeriodService.SetPeriodViewModeToGroup(m_CurrentGroupViewModel.Id, m_SelectedPeriodViewMode.PeriodType);
                }

                RaisePropertyChanged(() => SelectedPeriodViewMode);

                if (m_PeriodSelectionPopUpKey != null)
                {
                    DialogBoxService.CloseDialogById((Guid)m_PeriodSelectionPopUpKey, false);
                }

                if(m_ElectricalConsumptionViewModel != null)
                {
                    m_ElectricalConsumptionViewModel.ChangePeriodMode(m_SelectedPeriodViewMode.PeriodType);
                }

                if (m_GasConsumptionViewModel != null)
                {
                    m_GasConsumptionViewModel.ChangePeriodMode(m_SelectedPeriodViewMode.PeriodType);
                }

                if (m_WaterConsumptionViewModel != null)
                {
                    m_WaterConsumptionViewModel.ChangePeriodMode(m_SelectedPeriodViewMode.PeriodType);
                }

                // If a refresh is already running, RefreshAllData returns at once, and the new
                // period is fetched by the next refresh that is allowed to start.
                RefreshAllData(true);
            }
        }

        public ObservableCollection<PeriodViewModeItemViewModel> Periods
        {
            get { return m_PeriodList; }
        }
        #endregion

        /// <summary>
        /// Reading never returns null once LoadData has run, because a missing selection becomes
        /// the electrical consumption; an unchanged value neither notifies nor closes the pop-up.
        /// </summary>
        public EnergyConsumptionViewModel EnergyConsumptionSelected
        {
            get
            {
                if (m_EnergyConsumptionSelected == null)
                    m_EnergyConsumptionSelected = ElectricalConsumption;
                return m_EnergyConsumptionSelected;
            }
            set
            {
                if (m_EnergyConsumptionSelected != value)
                {
                    m_EnergyConsumptionSelected = value;
                    RaisePropertyChanged(() => EnergyConsumptionSelected);

                    if (m_EnergyConsumptionSelectionPopUpKey != null)
                    {
                        DialogBoxService.CloseDialogById((Guid)m_EnergyConsumptionSelectionPopUpKey, false);
                    }
                }
            }
        }

        /// <summary>
        /// Plain auto-property without change notification. RefreshTabItemsStyle sets it to the
        /// selected consumption's position among the active ones, and leaves it unchanged when the
        /// selection is not active.
        /// </summary>
        public int SelectedEnergyIndex
        {
            get;
            set;
        }

        public ObservableCollection<EnergyConsumptionViewModel> EnergyConsumptions
        {
            get { return m_EnergyConsumptions; }
        }

        /// <summary>
        /// Returns a new list on every read, or null before LoadData. Consumptions whose UsageTotal
        /// is missing or has no devices are left out, and the remaining ones keep the electrical,
        /// water, gas order.
        /// </summary>
        public List<EnergyConsumptionViewModel> EnergyConsumptionsWithUsageTotalActif
        {
            get 
            {
                if (m_EnergyConsumptions == null)
                    return null;
                return m_EnergyConsumptions.Where(x => x != null && x.UsageTotal != null && x.UsageTotal.HasDevices).ToList(); 
            }
        }

        /// <summary>
        /// Empty when there is no equipments view model or no current group.
        /// </summary>
        public string CurrentGroupName
        {
            get
            {
                return CurrentEquipmentsViewModel != null && CurrentEquipmentsViewModel.CurrentGroup != null ? CurrentEquipmentsViewModel.CurrentGroup.Name : string.Empty;
            }
        }

        #region Group

        /// <summary>
        /// Applies the same device rules as GetEnergyDevices to the default group, but collects
        /// into local lists so the dashboard's own device lists and group stay untouched. Without a
        /// default group no ids are gathered, so the result is false.
        /// </summary>
        public bool HasDevicesDefaultGroup()
        {
            bool hasDevice = false;

            if (CurrentEquipmentsViewModel != null)
            {
                List<string> groupsIds = new List<string>();

                if (CurrentEquipmentsViewModel.DefaultGroup != null)
                {
                    groupsIds.AddRange(GetGroupsIds(CurrentEquipmentsViewModel.DefaultGroup));
                }

                List<DeviceItem> electricalDevices = new List<DeviceItem>();
                List<DeviceItem> waterDevices = new List<DeviceItem>();
                List<DeviceItem> gasDevices = new List<DeviceItem>();

                foreach (string groupsId in groupsIds)
                {
                    electricalDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.ElectricalUsage)));
                    waterDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.WaterUsage)));
                    gasDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.GasUsage)));
                }

                // Distinct relies on DeviceItem's equality, so a device reached through both a
                // group and its subgroup becomes one entry only if both lookups yield equal items.
                electricalDevices = ExcludeEnergyWithoutMeasure(electricalDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.ElectricalUsage);
                waterDevices = ExcludeEnergyWithoutMeasure(waterDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.WaterUsage);
                gasDevices = ExcludeEnergyWithoutMeasure(gasDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.GasUsage);

                hasDevice = ((electricalDevices != null && electricalDevices.Count > 0) ||
                    (waterDevices != null && waterDevices.Count > 0) ||
                    (gasDevices != null && gasDevices.Count > 0));

            }

            return hasDevice;
        }
        #endregion
        #endregion

        #region Commands

        public DelegateCommand SwitchViewCommand
        {
            get { return m_SwitchViewCommand ?? (m_SwitchViewCommand = new DelegateCommand(SwitchView)); }
        }

        public DelegateCommand ChoosePeriodViewModeCommand
        {
            get { return m_ChoosePeriodViewModeCommand ?? (m_ChoosePeriodViewModeCommand = new DelegateCommand(ChoosePeriodViewMode, CanChoosePeriodViewMode)); }
        }

        public DelegateCommand ChooseEnergyConsumptionViewModeCommand
        {
            get { return m_ChooseEnergyConsumptionViewModeCommand ?? (m_ChooseEnergyConsumptionViewModeCommand = new DelegateCommand(ChooseEnergyConsumptionViewMode, CanChooseEnergyConsumptionViewMode)); }
        }        

        public DelegateCommand ShowGatheringCommand
        {
            get { return m_ShowGatheringCommand ?? (m_ShowGatheringCommand = new DelegateCommand(ShowGathering, CanShowGathering)); }
        }

        public DelegateCommand ShowUsageCommand
        {
            get { return m_ShowUsageCommand ?? (m_ShowUsageCommand = new DelegateCommand(ShowUsage, CanShowUsage)); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The public cleanup is the full variant and also removes every event subscription made in
        /// the constructor.
        /// </summary>
        public override void Cleanup()
        {
            Cleanup(true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Both variants run the base cleanup and release all child view models. Only the full
        /// variant unsubscribes. The partial variant, used on disconnection, keeps the
        /// subscriptions, so a later HouseConfigurationLoadedEvent still reaches LoadData.
        /// </summary>
        private void Cleanup(bool fullCleanup)
        {
            base.Cleanup();
            if (fullCleanup)
            {
                EventAggregator.GetEvent<UsagesAndGatheringsInitializedEvent>().Unsubscribe(OnUsagesInitializedEvent);

                EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);

                EventAggregator.GetEvent<EnergyGatheringChangedEvent>().Unsubscribe(OnEnergyGatheringChangedEvent);

                EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Unsubscribe(OnHouseConfigurationLoadedEvent);

                EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Unsubscribe(OnHouseConfigurationChangedEvent);

                EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);

                EventAggregator.GetEvent<DefaultGroupChangedEvent>().Unsubscribe(OnDefaultGroupChangedEvent);

                EventAggregator.GetEvent<NavigationMenuItemChangedEvent>().Unsubscribe(OnNavigationMenuItemChangedEvent);

            }

            if (m_PeriodList != null)
            {
                // Each period item is cleaned up through a copy of the collection, then the
                // collection is emptied.
                m_PeriodList.ToList().ForEach(x =>
                    {
                        x.Cleanup();                        
                    });                
                m_PeriodList.Clear();
            }
            if (m_SelectedPeriodViewMode != null)
            {
                m_SelectedPeriodViewMode.Cleanup();
                m_SelectedPeriodViewMode = null;
            }
            
            // Dropping the cached equipments view model makes the next CurrentEquipmentsViewModel
            // read fetch it from the locator again.
            if (m_CurrentEquipmentsViewModel != null)
            {
                m_CurrentEquipmentsViewModel.Cleanup();
                m_CurrentEquipmentsViewModel = null;
            }
            
            if (m_ElectricalConsumptionViewModel != null)
            {
                m_ElectricalConsumptionViewModel.Cleanup();
                m_ElectricalConsumptionViewModel = null;
            }
            if (m_WaterConsumptionViewModel != null)
            {
                m_WaterConsumptionViewModel.Cleanup();
                m_WaterConsumptionViewModel = null;
            }
            if (m_GasConsumptionViewModel != null)
            {
                m_GasConsumptionViewModel.Cleanup();
                m_GasConsumptionViewModel = null;
            }
            if (m_FirstConsumptionEmptyViewModel != null)
            {
                m_FirstConsumptionEmptyViewModel.Cleanup();
                m_FirstConsumptionEmptyViewModel = null;
            }
            if (m_SecondConsumptionEmptyViewModel != null)
            {
                m_SecondConsumptionEmptyViewModel.Cleanup();
                m_SecondConsumptionEmptyViewModel = null;
            }
            if (m_ThirdConsumptionEmptyViewModel != null)
            {
                m_ThirdConsumptionEmptyViewModel.Cleanup();
                m_ThirdConsumptionEmptyViewModel = null;
            }
            if (m_EnergyConsumptionSelected != null)
            {
                m_EnergyConsumptionSelected.Cleanup();
                m_EnergyConsumptionSelected = null;
            }
            if (m_EnergyConsumptions != null)
            {
                // The consumption collection is cleaned up through a copy and then cleared, so
                // later EnergyConsumptions reads see an empty collection until LoadData builds a
                // new one.
                m_EnergyConsumptions.ToList().ForEach(x =>
                    {
                        x.Cleanup();
                    });

                m_EnergyConsumptions.Clear();
            }

            if (m_CurrentGroupViewModel != null)
            {
                m_CurrentGroupViewModel.Cleanup();
                m_CurrentGroupViewModel = null;
            }
        }
        /// <summary>
        /// The order matters. Devices are collected before the display flag and the empty event
        /// read them, and the consumption view models are built from those lists. The period is
        /// restored after m_EnergyConsumptions exists so the setter reaches the new view models.
        /// RefreshView runs last so bindings pick up the new instances.
        /// </summary>
        private void LoadData()
        {
            // MinutesRange is not in this list. Day is first, which ChoosePeriodViewMode relies on
            // when it removes and restores it.
            m_PeriodList = new ObservableCollection<PeriodViewModeItemViewModel>
                {
                    new PeriodViewModeItemViewModel(PeriodViewMode.Day),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Last7Days),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Week),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Last30Days),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Month),
                    new PeriodViewModeItemViewModel(PeriodViewMode.Year)
                };            

            // Passing null yields empty device lists and leaves m_CurrentGroupViewModel as it was,
            // so no period is restored for a group not yet known.
            GetEnergyDevices(CurrentEquipmentsViewModel != null ? CurrentEquipmentsViewModel.CurrentGroup : null);

            // The dashboard is shown by default only when at least one measure type has a device
            // with a live measure.
            m_DisplayDashboard = !IsEmptyUsagesAndGatherings;

            EventAggregator.GetEvent<EmptyUsagesAndGatheringsEvent>().Publish(IsEmptyUsagesAndGatherings);

            RaisePropertyChanged(() => IsDashboardEnergyNavigationButtonVisible);

            m_ElectricalConsumptionViewModel = new EnergyConsumptionViewModel(m_ElectricalDevices, MeasureType.ElectricalUsage
                                                                                , m_ServerService, m_HistoryService, m_ClockService, m_DeviceService);

            m_WaterConsumptionViewModel = new EnergyConsumptionViewModel(m_WaterDevices, MeasureType.WaterUsage
                                                                                , m_ServerService, m_HistoryService, m_ClockService, m_DeviceService);

            m_GasConsumptionViewModel = new EnergyConsumptionViewModel(m_GasDevices, MeasureType.GasUsage
                                                                                , m_ServerService, m_HistoryService, m_ClockService, m_DeviceService);
            m_EnergyConsumptions = new ObservableCollection<EnergyConsumptionViewModel>
                {
                    m_ElectricalConsumptionViewModel,
                    m_WaterConsumptionViewModel,
                    m_GasConsumptionViewModel
                };

            // This restore goes through the SelectedPeriodViewMode setter, so it can already start
            // a sorted refresh.
            GetSelectedPeriodViewMode();

            RefreshTimer();

            RefreshView();
            
        }

        /// <summary>
        /// The DispatcherTimer constructor that takes a callback starts the timer immediately.
        /// Later calls only restart it if something stopped it.
        /// </summary>
        private void RefreshTimer()
        {
            if (m_RefreshTimer == null)
            {
                m_RefreshTimer = new DispatcherTimer(TimeSpan.FromMinutes(REFRESH_DELAY), DispatcherPriority.Background, OnRefreshTimerTick,
                                                 ThreadingHelper.Dispatcher);

            }
            else
            {
                if (!m_RefreshTimer.IsEnabled)
                {
                    m_RefreshTimer.Start();
                }
            }
        }

        /// <summary>
        /// Toggles between the dashboard and the equipment list in MainRegion. Leaving the
        /// dashboard opens the Energy category at page 0. Returning sends an empty EnergyType,
        /// which makes OnNavigatedTo select the first consumption that has devices.
        /// </summary>
        private void SwitchView()
        {
            if (m_DisplayDashboard)
            {
                m_DisplayDashboard = false;

                // With no devices at all, IsDashboardEnergyNavigationButtonVisible becomes false
                // once the flag clears, so its change is raised here.
                if (IsEmptyUsagesAndGatherings)
                {
                    RaisePropertyChanged(() => IsDashboardEnergyNavigationButtonVisible);
                }

                NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("EquipmentsView?equipmentViewMode=Energy&Categories={0}&pageIndex={1}",
                                                                                    DeviceCategory.Energy, 0)
                                                                                    , UriKind.Relative));
            }
            else
            {
                m_DisplayDashboard = true;

                NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("DashboardEnergyView?EnergyType={0}", String.Empty), UriKind.Relative));
            }

            RaisePropertyChanged(() => SwitchViewButtonString);
        }

        private bool CanChoosePeriodViewMode()
        {
            return true;
        }

        /// <summary>
        /// When the current period is MinutesRange, Day is removed while the pop-up is open and
        /// inserted again at index 1 when the dialog closes. Example: Day, Last7Days, Week becomes
        /// Last7Days, Week, and after closing becomes Last7Days, Day, Week.
        /// </summary>
        private void ChoosePeriodViewMode()
        {
            PeriodViewModeItemViewModel dayItem = null;
            if (m_SelectedPeriodViewMode != null && m_SelectedPeriodViewMode.PeriodType == PeriodViewMode.MinutesRange)
            {
                dayItem = Periods.FirstOrDefault(item => item.PeriodType == PeriodViewMode.Day);
            }

            if (dayItem != null)
            {
                Periods.Remove(dayItem);
            }

            // This view model is handed to the dialog, and the returned id lets the
            // SelectedPeriodViewMode setter close the pop-up once a period is picked.
            m_PeriodSelectionPopUpKey =
                DialogBoxService.ShowDialog("ChoosePeriodViewModePopUpView", DialogType.Ok, DevicesResources.ChoosePeriodViewMode, this, () =>
                {
                    if (dayItem != null)
                    {
                        Periods.Insert(1, dayItem);
                    }                    
                });            
        }
                
        private bool CanChooseEnergyConsumptionViewMode()
        {
            return true;
        }

        /// <summary>
        /// With one active consumption or none there is nothing to choose, so no pop-up opens.
        /// </summary>
        private void ChooseEnergyConsumptionViewMode()
        {
            if (EnergyConsumptionsWithUsageTotalActif != null && EnergyConsumptionsWithUsageTotalActif.Count > 1)
            {
                m_EnergyConsumptionSelectionPopUpKey =
                DialogBoxService.ShowDialog("ChooseEnergyConsumptionViewModePopUpView", DialogType.Ok, MeasuringResources.ChooseEnergyConsumptionViewMode, this);            
            }                          
        }

        private bool CanShowUsage()
        {
            return true;
        }

        /// <summary>
        /// No effect when nothing has been selected yet, because the field is read without the
        /// getter's electrical default.
        /// </summary>
        private void ShowUsage()
        {
            if (m_EnergyConsumptionSelected != null)
            {
                m_EnergyConsumptionSelected.GroupByUsage = true;
            }
        }

        private bool CanShowGathering()
        {
            return true;
        }

        /// <summary>
        /// Switches the selected consumption to gathering grouping; like ShowUsage, it does nothing
        /// while the field is null.
        /// </summary>
        private void ShowGathering()
        {
            if (m_EnergyConsumptionSelected != null)
            {
                m_EnergyConsumptionSelected.GroupByUsage = false;
            }
           
        }

        /// <summary>
        /// Depth-first walk that lists a group before each subgroup's tree. Example: A with
        /// children B (which has child C) and D yields A, B, C, D. The group and its Groups
        /// collection must be non-null.
        /// </summary>
        private List<String> GetGroupsIds(GroupViewModel group)
        {
            var result = new List<String>();
            result.Add(group.Id);

            if (group.Groups.Count > 0)
            {
                foreach (GroupViewModel subGroup in group.Groups)
                {
                    result.AddRange(GetGroupsIds(subGroup));
                }

            }

            return result;
        }

        /// <summary>
        /// Maps a measure type to the device types queried for it. Electrical covers seven types,
        /// while water and gas each cover one. Any other measure type gives an empty list.
        /// </summary>
        private List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType> UsageDeviceTypes(MeasureType measureType)
        {
            switch (measureType)
            {
                case MeasureType.ElectricalUsage:
                    return new List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType>
                        {
                            Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Control1P
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Dio
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ElectricalUsageDevice
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Energy
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Thermal
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ThermalEnergy
                            ,Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Shutter
                        };
                case MeasureType.WaterUsage:
                    return new List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType>
                        {
                            Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.WaterUsageDevice
                        };
                case MeasureType.GasUsage:
                    return new List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType>
                        {
                            Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.GasUsageDevice
                        };
                default:
                    return new List<Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType>();
            }
        }

        /// <summary>
        /// Builds two lines: the energy synthesis label, then the period's start date. Without a
        /// selected period, the second line is empty.
        /// </summary>
        private string GetWidgetTitle()
        {
            string formattedDate = string.Empty;
            var dateNow = DateTime.Now;

            if (SelectedPeriodViewMode != null)
            {
                DayOfWeek firtDayOfWeek;
                int offsetDaysInWeek;
                DateTime dateToShow;

                switch (SelectedPeriodViewMode.PeriodType)
                {
                    case PeriodViewMode.Last30Days:

                        // Going back 29 days makes today the 30th day of the range; if today is
                        // the 30th, the shown start is the 1st of the same month.
                        dateToShow = m_ClockService.CurrentTime.AddDays(-29);
                        break;
                    case PeriodViewMode.Last7Days:

                        // Going back 6 days makes today the 7th day of the range; a Sunday the
                        // 14th shows Monday the 8th.
                        dateToShow = m_ClockService.CurrentTime.AddDays(-6);
                        break;
                    case PeriodViewMode.Week:

                        // Sunday is mapped to Saturday + 1, which is 7, so weeks run Monday to
                        // Sunday. The weekday comes from DateTime.Now while the subtraction uses
                        // the clock service. Example: Wednesday gives offset 2, and Sunday gives 7
                        // - 1 = 6, which is back to Monday.
                        firtDayOfWeek = dateNow.DayOfWeek != DayOfWeek.Sunday ? dateNow.DayOfWeek : DayOfWeek.Saturday + 1;
                        offsetDaysInWeek = firtDayOfWeek - DayOfWeek.Monday;
                        dateToShow = m_ClockService.CurrentTime.AddDays(-offsetDaysInWeek);
                        break;
                    case PeriodViewMode.Month:

                        // Month starts at the first of the clock service's current month; Year
                        // below starts at January 1 of its current year.
                        dateToShow = new DateTime(m_ClockService.CurrentTime.Date.Year, m_ClockService.CurrentTime.Month, 1);
                        break;
                    case PeriodViewMode.Year:

                        dateToShow = new DateTime(m_ClockService.CurrentTime.Date.Year, 1, 1);
                        break;
                    case PeriodViewMode.MinutesRange:
                    case PeriodViewMode.Day:

                        // Day and MinutesRange both show today's date from the clock service.
                        dateToShow = m_ClockService.CurrentTime.Date;
                        break;
                    default:
                        dateToShow = m_ClockService.CurrentTime.Date;
                        break;

                }

                // The day is padded to two digits and the month name is looked up with a
                // zero-based index. A date of 5 March shows "05" followed by the name at index 2.
                formattedDate = string.Format("{0} {1:00} {2}", MeasuringResources.SinceDate, dateToShow.Date.Day, CalendarHelper.GetMonthName(dateToShow.Month - 1));
            }
            
            return string.Format("{0}\n{1}", MeasuringResources.EnergySynthesis, formattedDate);
        }

        /// <summary>
        /// Does nothing until a group is known. The period saved for the group is looked up in
        /// m_PeriodList and assigned through the property setter, so it is applied to the
        /// consumption view models and triggers a refresh.
        /// </summary>
        private void GetSelectedPeriodViewMode()
        {
            if (m_CurrentGroupViewModel != null)
            {
                var periodSelected = m_GroupPeriodService != null ? m_GroupPeriodService.GetPeriodViewModeFromGroup(m_CurrentGroupViewModel.Id) : PeriodViewMode.Last7Days;

                SelectedPeriodViewMode = m_PeriodList.FirstOrDefault(x => x.PeriodType == periodSelected);
            }            
        }

        /// <summary>
        /// Issues three device queries per group id, one per measure type, and then one measure
        /// lookup per collected device. With a null group, all three lists end up empty.
        /// </summary>
        private void GetEnergyDevices(GroupViewModel group)
        {
            List<string> groupsIds = new List<string>();

            if (group != null)
            {
                groupsIds.AddRange(GetGroupsIds(group));

                m_CurrentGroupViewModel = group;
            }            

            m_ElectricalDevices = new List<DeviceItem>();
            m_WaterDevices = new List<DeviceItem>();
            m_GasDevices = new List<DeviceItem>();

            foreach (string groupsId in groupsIds)
            {
                m_ElectricalDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.ElectricalUsage)));
                m_WaterDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.WaterUsage)));
                m_GasDevices.AddRange(m_DeviceService.GetDevicesByGroupIdAndTypes(groupsId, UsageDeviceTypes(MeasureType.GasUsage)));
            }

            m_ElectricalDevices = ExcludeEnergyWithoutMeasure(m_ElectricalDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.ElectricalUsage);
            m_WaterDevices = ExcludeEnergyWithoutMeasure(m_WaterDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.WaterUsage);
            m_GasDevices = ExcludeEnergyWithoutMeasure(m_GasDevices.Where(d => d.IsGroupAggregationExcluded == false).Distinct().ToList(), MeasureType.GasUsage);
        }

        /// <summary>
        /// Keeps, in order, only devices whose history holds a measure of the given type that is
        /// not marked deleted; a device with no measure is dropped.
        /// </summary>
        private List<DeviceItem> ExcludeEnergyWithoutMeasure(List<DeviceItem> deviceList, MeasureType measureType)
        {
            List<DeviceItem> deviceListWithMeasure = new List<DeviceItem>();
            Measure measure;
            foreach (DeviceItem deleteMeasure in deviceList)
            {
                measure = m_HistoryService.GetMeasure(deleteMeasure.Urn, measureType);
                if (measure != null && !measure.IsMeasureDeleted)
                {
                    deviceListWithMeasure.Add(deleteMeasure);
                }
            }
            return deviceListWithMeasure;
        }

        /// <summary>
        /// Used from outside: selects the consumption and then refreshes against the current group,
        /// unlike the navigation path, which has already refreshed.
        /// </summary>
        public void SelectEnergyConsumption(MeasureType measureType)
        {
            SelectEnergyConsumption(measureType, true);
        }

        /// <summary>
        /// A measure type other than the three usages leaves the selection unchanged but still
        /// forces usage grouping on the current one.
        /// </summary>
        private void SelectEnergyConsumption(MeasureType measureType, bool refreshGroup)
        {
            switch (measureType)
            {
                case MeasureType.ElectricalUsage:
                    EnergyConsumptionSelected = ElectricalConsumption;
                    break;
                case MeasureType.WaterUsage:
                    EnergyConsumptionSelected = WaterConsumption;
                    break;
                case MeasureType.GasUsage:
                    EnergyConsumptionSelected = GasConsumption;
                    break;
            }

            if (m_EnergyConsumptionSelected != null)
            {
                m_EnergyConsumptionSelected.GroupByUsage = true;
            }
   
            if (refreshGroup)
            {
                RefreshGroup(CurrentEquipmentsViewModel != null ? CurrentEquipmentsViewModel.CurrentGroup : null);
            }
        }

        /// <summary>
        /// Consumption view models that are null, before LoadData or after Cleanup, are skipped.
        /// New device lists are handed to the existing view models instead of rebuilding
        /// them, so bindings to ElectricalConsumption and the others stay valid.
        /// </summary>
        private void RefreshDevicesEnergy(GroupViewModel group)
        {
            // Devices are collected first so that the published empty state and the button
            // visibility reflect the new lists.
            GetEnergyDevices(group);

            EventAggregator.GetEvent<EmptyUsagesAndGatheringsEvent>().Publish(IsEmptyUsagesAndGatherings);

            RaisePropertyChanged(() => IsDashboardEnergyNavigationButtonVisible);

            if (m_ElectricalConsumptionViewModel != null)
                m_ElectricalConsumptionViewModel.Devices = m_ElectricalDevices;

            if (m_WaterConsumptionViewModel != null)
                m_WaterConsumptionViewModel.Devices = m_WaterDevices;

            if (m_GasConsumptionViewModel != null)
                m_GasConsumptionViewModel.Devices = m_GasDevices;
        }

        /// <summary>
        /// Devices are collected again only when a group was already known and a different non-null
        /// group arrives; the same Id or null keeps the current devices. Example: current A, called
        /// with B, collects B's devices and restores B's saved period. Called with A, it only
        /// resets grouping and refreshes.
        /// </summary>
        private void RefreshGroup(GroupViewModel group)
        {
            if (m_CurrentGroupViewModel != null && group != null && m_CurrentGroupViewModel.Id != group.Id)
            {
                RefreshDevicesEnergy(group);

                // If the restored period differs, the setter already starts a refresh. While
                // IsBusy remains set, the call below then returns at once.
                GetSelectedPeriodViewMode();
            }

            if (EnergyConsumptions != null)
            {
                EnergyConsumptions.ToList().ForEach(x =>
                {
                    x.GroupByUsage = true;
                });   
            }

            RefreshAllData(true);
        }

        /// <summary>
        /// IsBusy guards against overlapping refreshes, and the three consumption refreshes run
        /// inside ThreadingHelper.ExecuteAsyncAction. Sorting is requested for period, group and
        /// initialization changes, but not for timer ticks or the measure, configuration and
        /// gathering events.
        /// </summary>
        private void RefreshAllData(bool sortGatheringsList)
        {
            if (IsBusy)
                return;

            IsBusy = true;

            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                if (m_ElectricalConsumptionViewModel != null)
                    m_ElectricalConsumptionViewModel.RefreshData(sortGatheringsList);

                if (m_GasConsumptionViewModel != null)
                    m_GasConsumptionViewModel.RefreshData(sortGatheringsList);

                if (m_WaterConsumptionViewModel != null)
                    m_WaterConsumptionViewModel.RefreshData(sortGatheringsList);


                // IsBusy is cleared on the UI thread; OnIsBusyChanged then replays any reload
                // flagged in the meantime.
                ThreadingHelper.ExecuteOnUiThread(() => IsBusy = false);
            });

            // Runs right after the refresh is started, so a stopped timer is restarted even while
            // the refresh is still busy.
            RefreshTimer();
        }

        /// <summary>
        /// Gives active consumptions the first, middle and third tab styles by position and records
        /// the selected one's index. Placeholders keep their empty styles. Example: water and gas
        /// active with gas selected gives water the first style, gas the middle style and
        /// SelectedEnergyIndex 1.
        /// </summary>
        private void RefreshTabItemsStyle()
        {
            if (EnergyConsumptionsWithUsageTotalActif != null)
            {
                for (int i = 0; i < EnergyConsumptionsWithUsageTotalActif.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {
                                EnergyConsumptionsWithUsageTotalActif[i].TabItemStyle = Application.Current.FindResource("DashboardEnergyFirstTabItemStyle") as Style;
                                break;
                            }
                        case 1:
                            {
                                EnergyConsumptionsWithUsageTotalActif[i].TabItemStyle = Application.Current.FindResource("DashboardEnergyMiddleTabItemStyle") as Style;
                                break;
                            }
                        case 2:
                            {
                                EnergyConsumptionsWithUsageTotalActif[i].TabItemStyle = Application.Current.FindResource("DashboardEnergyThirdTabItemStyle") as Style;
                                break;
                            }
                    }
                    if (EnergyConsumptionSelected == EnergyConsumptionsWithUsageTotalActif[i])
                    {
                        SelectedEnergyIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Tab styles and SelectedEnergyIndex are set before the notifications, so bindings that
        /// re-read the slot properties see the final styles.
        /// </summary>
        public void RefreshView()
        {
            RefreshTabItemsStyle();
            RaisePropertyChanged(() => WidgetTitleString);
            RaisePropertyChanged(() => EnergyConsumptions);
            RaisePropertyChanged(() => ElectricalConsumption);
            RaisePropertyChanged(() => GasConsumption);
            RaisePropertyChanged(() => WaterConsumption);
            RaisePropertyChanged(() => FirstConsumption);
            RaisePropertyChanged(() => SecondConsumption);
            RaisePropertyChanged(() => ThirdConsumption);

        }
        #endregion

        #region Navigation Interface

        /// <summary>
        /// Refreshes against the default group rather than the current group, marks every
        /// consumption as shown on the dashboard, and then selects one from the EnergyType
        /// parameter. The selection is made without another group refresh.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            RefreshGroup(CurrentEquipmentsViewModel != null ? CurrentEquipmentsViewModel.DefaultGroup : null);

            if (EnergyConsumptions != null)
            {
                EnergyConsumptions.ToList().ForEach(x =>
                {
                    x.IsOnDashBoardEnergy = true;
                });   
            }

            // "Energy" maps to electrical. Any other value, including the empty one sent by
            // SwitchView, selects the first consumption with devices, and falls back to electrical
            // when none has devices.
            switch (navigationContext.Parameters["EnergyType"])
            {
                case "Energy":
                    SelectEnergyConsumption(MeasureType.ElectricalUsage, false);
                    break;
                case "Water":
                    SelectEnergyConsumption(MeasureType.WaterUsage, false);
                    break;
                case "Gas":
                    SelectEnergyConsumption(MeasureType.GasUsage, false);
                    break;
                default:
                    EnergyConsumptionViewModel usageConsumption = EnergyConsumptions != null ? EnergyConsumptions.FirstOrDefault(x => x != null && x.UsageTotal != null && x.UsageTotal.HasDevices) : null;
                    if (usageConsumption != null)
                    {
                        SelectEnergyConsumption(usageConsumption.UsageTotal.MeasureType, false);
                    }
                    else
                    {
                        SelectEnergyConsumption(MeasureType.ElectricalUsage, false);
                    }
                    break;
            }
           
            // Loads the dashboard's own contextual navigation into its region each time the
            // dashboard is entered.
            NavigationService.SendNavigationRequest("ContextualNavigationRegion", new Uri("DashboardEnergyNavigationContextView", UriKind.Relative));

            m_DisplayDashboard = !IsEmptyUsagesAndGatherings;

            RaisePropertyChanged(() => SwitchViewButtonString);

            base.OnNavigatedTo(navigationContext);

            // Recomputed after the selection so SelectedEnergyIndex points at the newly selected
            // consumption.
            RefreshTabItemsStyle();
        }

        /// <summary>
        /// Clears the dashboard flag on every consumption so they know they are no longer shown
        /// here.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            if (EnergyConsumptions != null)
            {
                EnergyConsumptions.ToList().ForEach(x =>
                {
                    x.IsOnDashBoardEnergy = false;
                });   
            }

            base.OnNavigatedFrom(navigationContext);
        }
        #endregion

        #region Events

        /// <summary>
        /// Timer refreshes skip sorting and are dropped while another refresh is running.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            if (!IsBusy)
            {
                RefreshAllData(false);
            }
        }

        /// <summary>
        /// Only a disconnection acts: a partial cleanup that keeps the subscriptions. A
        /// reconnection is not handled here.
        /// </summary>
        public void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            if (!isConnected)
            {
                Cleanup(false);
            }
        }

        /// <summary>
        /// Each configuration load rebuilds the consumption view models and the period list through
        /// LoadData.
        /// </summary>
        private void OnHouseConfigurationLoadedEvent(object obj)
        {
            LoadData();
        }

        /// <summary>
        /// While busy, only the reload flag is set. Otherwise devices are collected again for the
        /// current group, not the default group. The view and data refresh only while the dashboard
        /// is shown.
        /// </summary>
        private void OnMeasureDataChanged(Measure measure)
        {
            if (IsBusy)
            {
                m_NeedToReloadAllData = true;
                return;
            }

            RefreshDevicesEnergy(CurrentEquipmentsViewModel.CurrentGroup);

            if (m_DisplayDashboard)
            {
                RefreshView();

                RefreshAllData(false);
            }
        }
        /// <summary>
        /// Same deferral and refresh pattern as OnMeasureDataChanged, triggered by a house
        /// configuration change.
        /// </summary>
        private void OnHouseConfigurationChangedEvent(object obj)
        {
            if (IsBusy)
            {
                m_NeedToReloadAllData = true;
                return;
            }

            RefreshDevicesEnergy(CurrentEquipmentsViewModel.CurrentGroup);

            if (m_DisplayDashboard)
            {
                RefreshView();

                RefreshAllData(false);
            }
        }

        /// <summary>
        /// Unlike the measure handlers, this refreshes the group and the view even when the
        /// dashboard is not displayed.
        /// </summary>
        private void OnDefaultGroupChangedEvent(GroupViewModel defaultGroup)
        {
            if (IsBusy)
            {
                m_NeedToReloadAllData = true;
                return;
            }

            RefreshGroup(defaultGroup);
            RefreshView();

        }

        /// <summary>
        /// Only selecting the Home menu item returns the dashboard to the default group; other
        /// items are ignored.
        /// </summary>
        private void OnNavigationMenuItemChangedEvent(MainMenuItemType itemType)
        {
            if (itemType == MainMenuItemType.Home)
            {
                if (IsBusy)
                {
                    m_NeedToReloadAllData = true;
                    return;
                }

                RefreshGroup(CurrentEquipmentsViewModel != null ? CurrentEquipmentsViewModel.DefaultGroup : null);
                RefreshView();
            }
        }

        /// <summary>
        /// IsBusy, set by the constructor while waiting, is cleared first so the RefreshAllData
        /// below is not stopped by its own busy guard. It still returns early if restoring the
        /// period in LoadData has already started a refresh.
        /// </summary>
        private void OnUsagesInitializedEvent(bool initialized)
        {
            IsBusy = false;

            LoadData();

            RefreshAllData(true);
        }

        /// <summary>
        /// Same deferral and refresh pattern as OnMeasureDataChanged, triggered by an energy
        /// gathering change.
        /// </summary>
        private void OnEnergyGatheringChangedEvent(object energyGathering)
        {
            if (IsBusy)
            {
                m_NeedToReloadAllData = true;
                return;
            }

            RefreshDevicesEnergy(CurrentEquipmentsViewModel.CurrentGroup);

            if (m_DisplayDashboard)
            {
                RefreshView();

                RefreshAllData(false);
            }
        }

        /// <summary>
        /// The flag is cleared before reloading. RefreshGroup sets IsBusy again, so when that
        /// refresh ends this method runs again and finds the flag false. The replay always uses the
        /// default group, whichever event set the flag.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            if (!IsBusy)
            {
                if (m_NeedToReloadAllData)
                {
                    m_NeedToReloadAllData = false;

                    RefreshGroup(CurrentEquipmentsViewModel != null ? CurrentEquipmentsViewModel.DefaultGroup : null);
                    RefreshView();
                }
            }
        }

        #endregion
    }
}
