/*
 * Groups a set of metering devices into consumption view models for one energy type (electricity,
 * gas or water), using each device's history measure to find its usage and its energy gathering.
 * Assigning Devices, including from the constructor, runs RefreshEnergyDevices. That call rebuilds
 * a usage total plus per-usage entries, then the gatherings plus a gathering total, and finally
 * sets GroupByUsage, whose setter raises every visibility flag. ChangePeriodMode stores the period
 * and pushes it to the children. RefreshData reloads every child for the stored period and needs
 * the totals and both lists to be built already. The commands switch the view between usage and
 * gathering grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.Enumerations;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy
{
    public class EnergyConsumptionViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Derived from the measure type in the constructor; for any measure type not handled by
        /// the switch it keeps the enum's default value, and that value then drives every usage and
        /// gathering filter.
        /// </summary>
        MeasureDataType m_EnergyType;
        MeasureType m_MeasureType;
        private List<DeviceItem> m_EnergyDevices;
        /// <summary>
        /// Written by ChangePeriodMode and read by RefreshData, so a RefreshData call reloads with
        /// whichever period was last set.
        /// </summary>
        public PeriodViewMode m_Period;
        private bool m_GroupByUsage;
        private readonly IServerWrapperService m_ServerService;
        private readonly IHistoryWrapperService m_HistoryService;
        private readonly IClockService m_ClockService;
        private readonly IDeviceWrapperService m_DeviceService;
        private DelegateCommand m_ShowDashboardCommand;

        private UsageConsumptionViewModel m_UsageTotal;
        private UsageConsumptionViewModel m_EnergyGatheringTotal;
        private List<UsageConsumptionViewModel> m_OtherUsagesList;
        private List<UsageConsumptionViewModel> m_EnergyGatheringsList;

        private DelegateCommand m_ShowGatheringCommand;
        private DelegateCommand m_ShowUsageCommand;
        
        /// <summary>
        /// Display order for OtherUsages; a usage name missing from this list gets IndexOf -1 and
        /// therefore sorts before every listed one.
        /// </summary>
        private static readonly List<string> USAGES_SORTED = new List<string>(){ "USAGE_HEATING", "USAGE_COOLING","USAGE_PLUG","USAGE_ECS","USAGE_OTHER" };
        #endregion

        #region Constructor

        /// <summary>
        /// Even with the empty list, the Devices setter sees a new reference and runs a full
        /// rebuild, so the history service is queried during construction.
        /// </summary>
        public EnergyConsumptionViewModel(MeasureType measureType, IServerWrapperService serverWrapperService, IHistoryWrapperService historyService, IClockService clockService, IDeviceWrapperService deviceService)
            : this(new List<DeviceItem>(), measureType, serverWrapperService, historyService, clockService, deviceService)
        {
        }

        public EnergyConsumptionViewModel(IEnumerable<DeviceItem> energyDevices, MeasureType measureType, IServerWrapperService serverWrapperService, IHistoryWrapperService historyService, IClockService clockService, IDeviceWrapperService deviceService)
        {
            if (serverWrapperService == null)
            {
                throw new ArgumentNullException("serverWrapperService");
            }

            if (historyService == null)
            {
                throw new ArgumentNullException("historyService");
            }

            if (clockService == null)
            {
                throw new ArgumentNullException("clockService");
            }
            if (deviceService == null)
            {
                throw new ArgumentNullException("deviceService");
            }

            m_ServerService = serverWrapperService;
            m_DeviceService = deviceService;
            m_ClockService = clockService;
            m_HistoryService = historyService;
            m_MeasureType = measureType;

            // Selects the energy type that CreateUsages and CreateEnergyGathering compare, as an
            // int, against each usage's and gathering's EnergyType.
            switch (m_MeasureType)
            {
                case MeasureType.POWER_METER:
                    m_EnergyType = MeasureDataType.ENERGY_ELECTRICAL;
                    break;
                case MeasureType.GAS_METER:
                    m_EnergyType = MeasureDataType.ENERGY_GAS;
                    break;
                case MeasureType.WATER_METER:
                    m_EnergyType = MeasureDataType.ENERGY_WATER;
                    break;
            }

            // ToList makes a new list, so the setter's reference check always passes here and the
            // rebuild runs; a null energyDevices makes ToList throw ArgumentNullException.
            Devices = energyDevices.ToList();
        }

        /// <summary>
        /// Leaves every service, list and total null, so Devices, RefreshEnergyDevices, RefreshData
        /// and ShowDashboard cannot be used on an instance built this way.
        /// </summary>
        internal EnergyConsumptionViewModel()
        {
        }

        #endregion

        #region Public Accessors

        /// <summary>
        /// Compares by reference only: assigning the same list again after changing its contents
        /// does not rebuild; RefreshEnergyDevices must be called directly in that case.
        /// </summary>
        public List<DeviceItem> Devices
        {
            set
            {
                if (m_EnergyDevices != value)
                {
                    m_EnergyDevices = value;
                    RefreshEnergyDevices();
                }
            }
        }

        public UsageConsumptionViewModel UsageTotal
        {
            get { return m_UsageTotal; }
        }
        public UsageConsumptionViewModel EnergyGatheringTotal
        {
            get { return m_EnergyGatheringTotal; }
        }
        public List<UsageConsumptionViewModel> OtherUsages
        {
            get { return m_OtherUsagesList; }
        }

        public List<UsageConsumptionViewModel> EnergyGatherings
        {
            get { return m_EnergyGatheringsList; }
        }

        /// <summary>
        /// NaN cost or consumption on the usage total hides the whole section, as does an empty
        /// device list.
        /// </summary>
        public bool DisplayEnergySection
        {
            get
            {
                return HasDevices 
                    && UsageTotal != null 
                    && !double.IsNaN(UsageTotal.EnergyCost ) 
                    && !double.IsNaN(UsageTotal.EnergyConsumption);
            }
        }

        public bool HasDevices
        {
            get { return m_EnergyDevices != null && m_EnergyDevices.Count > 0; }
        }

        public bool HasUsages
        {
            get { return m_OtherUsagesList != null && m_OtherUsagesList.Count > 0; }
        }

        public bool HasEnergyGatherings
        {
            get { return m_EnergyGatheringsList != null && m_EnergyGatheringsList.Count > 0; }
        }

        public bool GroupByUsage
        {
            get { return m_GroupByUsage; }
            // The stored value can be true only while OtherUsages has entries; otherwise it is
            // forced to false, so a request for usage grouping with no usages ends in gathering
            // mode. All six dependent notifications are raised on every set, even when the value
            // did not change.
            set 
            {
                if (OtherUsages != null && OtherUsages.Count > 0)
                {
                    if (m_GroupByUsage != value)
                    {
                        m_GroupByUsage = value;
                    }
                }
                else
                {
                    if (m_GroupByUsage)
                    {
                        m_GroupByUsage = false;
                    }
                }

                RaisePropertyChanged(() => GroupByUsage);
                RaisePropertyChanged(() => ShowGatherings);
                RaisePropertyChanged(() => ShowMessageNoGatherings);

                RaisePropertyChanged(() => ShowUsageIcon);
                RaisePropertyChanged(() => ShowGatheringIcon);
                RaisePropertyChanged(() => ShowTotalGathering);
            }
        }

        /// <summary>
        /// With a single gathering the total is built from exactly that gathering's devices, so it
        /// is shown only from two gatherings upward.
        /// </summary>
        public bool ShowTotalGathering
        {
            get
            {
                return !GroupByUsage && EnergyGatherings != null && EnergyGatherings.Count > 1;
            }
        }

        public bool ShowUsageIcon
        {
            get
            {
                return !m_GroupByUsage && OtherUsages != null && OtherUsages.Count > 0;
            }
        }

        public bool ShowGatheringIcon
        {
            get
            {
                return m_GroupByUsage && HasEnergyGatherings;
            }
        }

        /// <summary>
        /// True only in gathering mode with no gathering that has at least one device.
        /// </summary>
        public bool ShowMessageNoGatherings
        {
            get
            {
                return !(m_GroupByUsage || HasEnergyGatherings);
            }
        }

        public bool ShowGatherings
        {
            get
            {
                return !m_GroupByUsage && HasEnergyGatherings;
            }
        }

        public bool IsOnDashBoardEnergy { get; set; }

        public System.Windows.Style TabItemStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Each command is created lazily on first access and reused; its CanExecute reads IsBusy,
        /// and nothing here re-queries it when IsBusy changes.
        /// </summary>
        public DelegateCommand ShowDashboardCommand
        {
            get { return m_ShowDashboardCommand ?? (m_ShowDashboardCommand = new DelegateCommand(ShowDashboard, CanShowDashboard)); }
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

        #region Implementation
        private bool CanShowDashboard()
        {
            return !base.IsBusy;
        }

        /// <summary>
        /// Navigates with the usage total's measure type in the query string, so UsageTotal must
        /// have been built; it stays null when GetAllUsages returned null.
        /// </summary>
        private void ShowDashboard()
        {
            NavigationService.SendNavigationRequest("MainRegion", new Uri(string.Format("DashboardEnergyView?EnergyType={0}", UsageTotal.MeasureType), UriKind.Relative), false);
        }

        /// <summary>
        /// Only records and forwards the period and does not reload any data; the null checks let
        /// it run before or without a rebuild, and RefreshData later applies the stored value.
        /// </summary>
        public void ChangePeriodMode(PeriodViewMode periodMode)
        {
            m_Period = periodMode;

            if (m_UsageTotal!=null)
            {
                m_UsageTotal.PeriodeMode = periodMode;
            }
            if (m_OtherUsagesList != null)
            {
                foreach (UsageConsumptionViewModel item in m_OtherUsagesList)
                {
                    item.PeriodeMode = periodMode;
                }
            }
            if (m_EnergyGatheringTotal != null)
            {
                m_EnergyGatheringTotal.PeriodeMode = periodMode;
            }
            if (m_EnergyGatheringsList != null)
            {
                foreach (UsageConsumptionViewModel item in m_EnergyGatheringsList)
                {
                    item.PeriodeMode = periodMode;
                }
            }
        }

        /// <summary>
        /// The order matters: the GroupByUsage setter reads OtherUsages, which CreateUsages fills,
        /// and it raises flags that read the gathering list built by CreateEnergyGathering. Setting
        /// it last therefore evaluates against fresh data and defaults the view to usage grouping
        /// whenever usages exist.
        /// </summary>
        public void RefreshEnergyDevices()
        {
            CreateUsages();
            CreateEnergyGathering();
            GroupByUsage = true;
        }

        /// <summary>
        /// Dereferences the two totals and both lists without null checks, so it throws if
        /// CreateUsages skipped its work because the history service returned no usages.
        /// </summary>
        public void RefreshData(bool sortGatheringsList)
        {
            m_UsageTotal.RefreshData(m_Period);
            m_EnergyGatheringTotal.RefreshData(m_Period);
            
            foreach (UsageConsumptionViewModel usage in m_OtherUsagesList)
            {
                usage.RefreshData(m_Period);
            }

            foreach (UsageConsumptionViewModel gathering in m_EnergyGatheringsList)
            {
                gathering.RefreshData(m_Period);
            }

            if (sortGatheringsList)
            {
                // Sorts by cost and then by consumption, both descending; for example, entries
                // with (cost, consumption) of (5,10), (2,50) and (5,20) end up as (5,20), (5,10),
                // (2,50). A null entry sorts as (0,0).
                List<UsageConsumptionViewModel> sortedList
                   = (from usage in m_EnergyGatheringsList
                      orderby usage != null ? usage.EnergyCost : 0 descending,
                                  usage != null ? usage.EnergyConsumption : 0 descending
                      select usage).ToList();
                
                // The list is refilled in place, so the instance already exposed through
                // EnergyGatherings keeps its reference.
                m_EnergyGatheringsList.Clear();
                m_EnergyGatheringsList.AddRange(sortedList);
                RaisePropertyChanged(() => EnergyGatherings);
            }
            // Raised after every reload because the section's visibility depends on the freshly
            // loaded total's cost and consumption.
            RaisePropertyChanged(() => DisplayEnergySection);
        }

        private void CreateUsages()
        {
            var usageList = m_HistoryService.GetAllUsages();

            if (usageList != null)
            {
                // Keeps only usages of this view's energy type; every later lookup in this method
                // works on this filtered list.
                List<Open.Common.CommunicationLayer.ContractsV2.Usage> filtredUsages = usageList.ToList().FindAll(u => u.EnergyType == (int)m_EnergyType);

                var deviceUsages = new List<Open.Common.CommunicationLayer.ContractsV2.Usage>();

                // SingleOrDefault throws if more than one total usage matches this energy type,
                // and a missing total leaves totalUsage null, so the total is built over no devices.
                Open.Common.CommunicationLayer.ContractsV2.Usage totalUsage = filtredUsages.SingleOrDefault(u => u.EnergyType == (int)m_EnergyType && u.Name == "USAGE_TOTAL");
                m_UsageTotal = new UsageConsumptionViewModel(true, totalUsage != null ? totalUsage.Name : "USAGE_TOTAL", totalUsage != null ? FilterDevicesByUsage(m_EnergyDevices, totalUsage) : new List<DeviceItem>(), m_MeasureType, m_ServerService, m_HistoryService, m_ClockService, m_DeviceService);

                // Each remaining usage becomes an entry only if at least one device's measure
                // points at it, so empty usages never appear and HasUsages can be false even when
                // usages are defined.
                deviceUsages = filtredUsages.FindAll(u => u.EnergyType == (int)m_EnergyType && u.Name != "USAGE_TOTAL");

                m_OtherUsagesList = new List<UsageConsumptionViewModel>();
                foreach (Open.Common.CommunicationLayer.ContractsV2.Usage item in deviceUsages)
                {
                    List<DeviceItem> deviceList = FilterDevicesByUsage(m_EnergyDevices, item);
                    if (deviceList != null && deviceList.Count > 0)
                    {
                        m_OtherUsagesList.Add(new UsageConsumptionViewModel(false, item.Name, deviceList, m_MeasureType, m_ServerService, m_HistoryService,m_ClockService, m_DeviceService));
                    }
                }

                // OrderBy is stable, so usages with the same index, such as several unlisted
                // names, keep the order the history service returned.
                m_OtherUsagesList = m_OtherUsagesList.OrderBy(d => USAGES_SORTED.IndexOf(d.UsageName)).ToList();

                RaisePropertyChanged(() => UsageTotal);
                RaisePropertyChanged(() => OtherUsages);
            }
        }

        private void CreateEnergyGathering()
        {
            var gatheringList = m_HistoryService.GetAllEnergyGatherings();
            // Unlike CreateUsages, a null result is treated as empty, so the gathering list and
            // its total are always created.
            if (gatheringList == null)
            {
                gatheringList = new List<Open.Common.CommunicationLayer.ContractsV2.EnergyGathering>();
            }
            var filteredGatherings = (from gathering in gatheringList.ToList()
                                      where gathering.EnergyType == (int)m_EnergyType
                                      select gathering).ToList();
            var deviceUsed = new List<DeviceItem>();

            m_EnergyGatheringsList = new List<UsageConsumptionViewModel>();
            foreach (Open.Common.CommunicationLayer.ContractsV2.EnergyGathering gathering in filteredGatherings)
            {
                List<DeviceItem> deviceList = FilterDevicesByEnergyGathering(m_EnergyDevices, gathering);
                if (deviceList != null && deviceList.Count > 0)
                {
                    m_EnergyGatheringsList.Add(new UsageConsumptionViewModel(false, gathering.Name, deviceList, m_MeasureType, m_ServerService, m_HistoryService, m_ClockService, m_DeviceService));
                    // Devices collected here make up the gathering total, so devices that belong
                    // to no gathering are left out of it.
                    deviceUsed.AddRange(deviceList);
                }
            }

            // Rebuilt on every call, so it always reflects the current gatherings and devices.
            m_EnergyGatheringTotal = new UsageConsumptionViewModel(true, "USAGE_TOTAL", deviceUsed, m_MeasureType, m_ServerService, m_HistoryService, m_ClockService, m_DeviceService);
            RaisePropertyChanged(() => EnergyGatheringTotal);
            RaisePropertyChanged(() => EnergyGatherings);
        }

        /// <summary>
        /// Skips devices without a measure. For an ordinary usage it keeps devices whose measure
        /// has that usage id. For the total it keeps every measured device until one is found that
        /// is assigned to the total itself; from then on it keeps only devices assigned to the
        /// total. Example: A (heating), B (total), C (heating) gives [B], because B clears A and C
        /// is not added; with A and C only, the result is [A, C].
        /// </summary>
        private List<DeviceItem> FilterDevicesByUsage(List<DeviceItem> deviceList, Open.Common.CommunicationLayer.ContractsV2.Usage usage)
        {
            bool isUsageTotal = usage.Name == "USAGE_TOTAL";
            bool usageTotalExist = false;
            var devicesFilteredByUsage = new List<DeviceItem>();
            foreach (DeviceItem item in deviceList)
            {
                // Queried once per device on every filter call, so a rebuild performs one measure
                // lookup per device for each usage and each gathering.
                Business.History.Model.History.Measure measure = m_HistoryService.GetMeasure(item.Urn, m_MeasureType);
                if (measure != null)
                {
                    if (isUsageTotal)
                    {
                        if (measure.UsageId == usage.Id)
                        {
                            if (!usageTotalExist)
                            {
                                devicesFilteredByUsage.Clear();
                                usageTotalExist = true;
                            }
                            devicesFilteredByUsage.Add(item);
                        }
                        else
                        {
                            if (!usageTotalExist)
                            {
                                devicesFilteredByUsage.Add(item);
                            }
                        }
                    }
                    else
                    {
                        if (measure.UsageId == usage.Id)
                        {
                            devicesFilteredByUsage.Add(item);
                        }
                    }
                }
            }
            return devicesFilteredByUsage;
        }

        private List<DeviceItem> FilterDevicesByEnergyGathering(List<DeviceItem> deviceList, Open.Common.CommunicationLayer.ContractsV2.EnergyGathering energyGathering)
        {
            var devicesFilteredByEnergyGathering = new List<DeviceItem>();
            foreach (DeviceItem item in deviceList)
            {
                Business.History.Model.History.Measure measure = m_HistoryService.GetMeasure(item.Urn, m_MeasureType);
                // A device joins a gathering only when its measure exists and carries that
                // gathering's id.
                if (measure != null && measure.GatheringId == energyGathering.Id)
                {

                    devicesFilteredByEnergyGathering.Add(item);

                }
            }
            return devicesFilteredByEnergyGathering;
        }

        #region Commands

        private bool CanShowUsage()
        {
            return !base.IsBusy;
        }

        private void ShowUsage()
        {
            // The GroupByUsage setter may turn this into false when there are no usages.
            GroupByUsage = true;
        }


        private bool CanShowGathering()
        {
            return !base.IsBusy;
        }

        private void ShowGathering()
        {
            // Gathering mode is always accepted; the setter's restriction applies only to usage
            // grouping.
            GroupByUsage = false;
        }

        #endregion

        #endregion
    }
}
