using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Modules.Equipments.Comparer;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Lights;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using Braroren.Domovea.Modules.Equipments.Models.Automation;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    /// <summary>
    /// This class is dedicated to filter devices, groups, sequences...
    /// </summary>
    public class EquipmentResourceFilters
    {
        #region Members

        /// <summary>
        /// object used to sort equipements
        /// </summary>
        private readonly EquipmentResourceSorter m_EquipmentResourceSorter;
        /// <summary>
        /// To wrap specific treatment for user preferences
        /// </summary>
        private readonly IProfileWrapperService m_ProfileWrapperService;
        /// <summary>
        /// Clock service contract.
        /// </summary>
        private readonly IClockService m_ClockService;

        /// <summary>
        /// Enum state from open to close shutter
        /// </summary>
        private readonly IList<ShutterState> m_ShutterStateOrdered = new List<ShutterState>
                                                                     {
                                                                             ShutterState.Opened,
                                                                             ShutterState.Off,
                                                                             ShutterState.Closed,
                                                                             ShutterState.Level
                                                                         };
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="profileWrapperService">The profileWrapperService service provider to use.</param>
        /// <param name="equipmentResourceSorter">The equipmentResourceSorter service provider to use.</param>
        /// <param name="clockService">The clock service provider to use.</param>
        public EquipmentResourceFilters(IProfileWrapperService profileWrapperService,
                                        IClockService clockService,
                                        EquipmentResourceSorter equipmentResourceSorter)
        {
            // All three dependencies are required; a null one throws ArgumentNullException before
            // any field is set.
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentResourceSorter, "equipmentResourceSorter");

            m_ProfileWrapperService = profileWrapperService;
            m_ClockService = clockService;
            m_EquipmentResourceSorter = equipmentResourceSorter;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Filters the devices of a group with specified categories.
        /// </summary>
        /// <param name="groupToFilter">The group to filter.</param>
        /// <param name="categories">The categories to discriminate on.</param>
        /// <param name="viewMode">The preselected view mode.</param>
        /// <param name="isExcludingGroupedCommandAggregatedDevices">Boolean to exclude device that are aggregated into grouped command.</param>
        /// <param name="exceptedDeviceTypes">Specify if we have no have some devices in the same aggregated device.</param>
        /// <returns>Filtered devices of the group.</returns>
        public List<EquipmentViewModelBase        > GetSortedDeviceCategories(GroupViewModel groupToFilter,
                                                                                         List<DeviceCategory    > categories,
                                                                                         String                  viewMode,
                                                                                         Boolean                 isExcludingGroupedCommandAggregatedDevices,
                                                                                         List<DeviceType        > exceptedDeviceTypes = null)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(groupToFilter, "groupToFilter");
            ThrowHelper.TryIfNullThrowArgumentNullException(categories, "categories");

            var filteredItems = new List<EquipmentViewModelBase        >();

            // Duplicate categories are removed and the rest are taken in enum order, so the output
            // is grouped by category in a stable order whatever order the caller passed.
            var infos = categories.Distinct().OrderBy(category => category).ToList();

            // The All category is treated alone only when it is the single requested value; mixed
            // with other categories it is handled like any other category in the loop.
            if (infos.Count == 1 && infos[0] == DeviceCategory.All)
            {
                filteredItems.AddRange(GetDevicesByCategory(groupToFilter, DeviceCategory.All, viewMode));
            }
            else
            {
                foreach (DeviceCategory category in infos)
                {
                    var devicesByCategory = GetDevicesByCategory(groupToFilter, category, viewMode);

                    //First : Apply the tree view mode
                    if (viewMode != "Default")
                    {
                        filteredItems.AddRange(devicesByCategory.OrderBy(d => d.Name));
                    }
                    //Custom sort of items
                    else
                    {
                        switch (category)
                        {
                            case DeviceCategory.Light:
                                // In the default view lights that are on come first (true sorts
                                // before false when descending), then lights are ordered by name.
                                // Items of the Light category that are not LightDeviceViewModel
                                // are left out.
                                filteredItems.AddRange(devicesByCategory.OfType<LightDeviceViewModel>().OrderByDescending(light => light.PowerIndicator.IsOn)
                                                                                                       .ThenBy(light => light.Name));
                                break;
                            case DeviceCategory.Shutter:
                                //Aggregated devices treatment
                                if (exceptedDeviceTypes == null || !exceptedDeviceTypes.Contains(DeviceType.Weather) || !exceptedDeviceTypes.Contains(DeviceType.Weather531))
                                {
                                    // The weather comfort devices go ahead of the shutters within
                                    // the shutter category, and keep their incoming order.
                                    filteredItems.AddRange(devicesByCategory.OfType<WeatherComfortDeviceViewModel>());
                                    filteredItems.AddRange(devicesByCategory.OfType<WeatherComfort531DeviceViewModel>());
                                }

                                // Shutters with a state mode come before those without, then by
                                // m_ShutterStateOrdered: Opened, Off, Closed, Level. A state
                                // missing from that list gets index -1 and sorts before Opened.
                                filteredItems.AddRange(devicesByCategory.OfType<ShutterDeviceViewModel>()
                                                                        .OrderBy(shutter => !shutter.ShutterIndicator.HasStateMode)
                                                                        .ThenBy(shutter => m_ShutterStateOrdered.IndexOf(shutter.ShutterIndicator.CurrentState))
                                                                        .ThenBy(shutter => shutter.Name));
                                break;
                            default:
                                filteredItems.AddRange(devicesByCategory.OrderBy(d => d.Name));
                                break;
                        }
                    }
                }
            }

            switch (viewMode)
            {
                case "Favorites":
                    // Favorites are first ordered by their info name; the custom favorite order is
                    // applied on top only when All is the single category requested, and only
                    // afterwards are non-favorites removed.
                    filteredItems = filteredItems.OrderBy(i => i.Infos.Name)
                                                 .ToList();
                    // This checks the raw categories list, not the de-duplicated one, so a list
                    // holding All twice does not get the custom favorite order.
                    if (categories.Count == 1 && categories[0] == DeviceCategory.All)
                    {
                        m_EquipmentResourceSorter.ApplyFavoriteCustomSort(filteredItems);
                    }

                    // Remove the devices that are not favorites
                    filteredItems.RemoveAll(f => !f.IsFavorite);
                    break;
                case "Security":
                    filteredItems = filteredItems.OrderByDescending(i => i.Infos.DeviceType)
                                                 .ToList();
                    break;
                case "Energy":
                    // The energy view keeps only electrical devices: electricity devices first,
                    // then water meters, then gas meters, then by name.
                    filteredItems = new List<EquipmentViewModelBase        >(filteredItems.OfType<ElectricalDeviceViewModel>()
                                                                                          .OrderByDescending(i => i.IsElectricalDevice)
                                                                                          .ThenByDescending(i => i.IsWaterMeterDevice)
                                                                                          .ThenByDescending(i => i.IsGasMeterDevice)
                                                                                          .ThenBy(i => i.Name));
                    break;
            }

            //EQUIPMENTS VIEW FILTERING (lamps, shutters, devices)
            if (isExcludingGroupedCommandAggregatedDevices)
            {
                // The excluded devices are collected into a separate list first because
                // filteredItems cannot be changed while it is being enumerated.
                var devices = filteredItems.OfType<DeviceViewModelBase>().Where(d => d.GroupAggregationExclusion).ToList();
                devices.ForEach(d => filteredItems.Remove(d));
            }

            return filteredItems;
        }

        /// <summary>
        /// Sorts an enumerable of equipments.
        /// </summary>
        /// <param name="groupToFilter">The group to filter.</param>
        /// <param name="deviceCategory">The device type.</param>
        /// <param name="viewMode">The preselected view mode.</param>
        /// <returns>A filtered enumerable of equipments.</returns>
        public IEnumerable<EquipmentViewModelBase        > GetDevicesByCategory(GroupViewModel groupToFilter, DeviceCategory deviceCategory, String viewMode)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(groupToFilter, "groupToFilter");

            var result = new List<EquipmentViewModelBase        >();

            switch (viewMode)
            {
                case "Favorites":
                    // Favorites and security views read from the global maps and ignore the given
                    // room, so the room only matters for the default view.
                    result.AddRange(deviceCategory != DeviceCategory.All ? EquipmentsViewModel.FavoritesItemsMap.Values.Where(d => d.Category == deviceCategory).ToList() : EquipmentsViewModel.FavoritesItemsMap.Values.ToList());
                    break;
                case "Security":
                    var items = EquipmentsViewModel.ItemsMap.Values.ToList();
                    result.AddRange(deviceCategory != DeviceCategory.All ? items.Where(d => d.Category == deviceCategory).ToList() : items);
                    break;
                case "Cameras":
                    result.AddRange(EquipmentsViewModel.CamerasItemsMap.Values);
                    break;
                case "Sequences":
                    result.AddRange(EquipmentsViewModel.SequencesItemsMap.Values);
                    break;
                default:
                    result.AddRange(deviceCategory != DeviceCategory.All ? groupToFilter.GroupDevices.Where(i => i.Category == deviceCategory).ToList() : groupToFilter.GroupDevices);

                    // Sub-rooms are walked recursively with the same category and view mode, so a
                    // room shows its own devices followed by everything beneath it, at any depth.
                    result.AddRange(groupToFilter.Groups.SelectMany(g => GetDevicesByCategory(g, deviceCategory, viewMode)));
                    break;
            }

            // Results from nested rooms can hold the same device more than once, so duplicates are
            // collapsed with DeviceComparer and the first occurrence keeps its place.
            return result.Distinct(new DeviceComparer()).ToList();
        }

        /// <summary>
        /// Gets all devices inside a specific group filtered by a list of <see cref="DeviceType"/>
        /// </summary>
        /// <param name="groupToFilter">The group to filter</param>
        /// <param name="searchedTypes">The list of searched device types</param>
        /// <param name="excludingGroupedCommandAggregatedDevices">Flag to indicate to return only main devices.</param>
        /// <param name="conditionsMethod">An additional method used to determine if a device should be retained.</param>
        /// <returns>All devices inside a specific group filtered by a list of <see cref="DeviceType"/></returns>
        public List<EquipmentViewModelBase        > GetDevicesByTypes(GroupViewModel groupToFilter, 
                                                                         List<DeviceType      > searchedTypes,
                                                                         Boolean excludingGroupedCommandAggregatedDevices,
                                                                         Func<DeviceViewModelBase, bool> conditionsMethod = null)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(groupToFilter, "groupToFilter");
            ThrowHelper.TryIfNullThrowArgumentNullException(searchedTypes, "searchedTypes");

            var result = new List<EquipmentViewModelBase        >();

            // The optional condition is checked only for devices whose type is searched, and only
            // for DeviceViewModelBase items.
            result.AddRange(groupToFilter.GroupDevices.OfType<DeviceViewModelBase>()
                                                      .Where(d => searchedTypes.Contains(d.Infos.DeviceType) && (conditionsMethod == null || conditionsMethod(d))));

            // Nested rooms are searched with exclusion turned off; the exclusion is applied once
            // here at the top level, after the merged list is de-duplicated and sorted by name.
            result.AddRange(groupToFilter.Groups.SelectMany(g => GetDevicesByTypes(g, searchedTypes, false, conditionsMethod)));
            result = result.Distinct(new DeviceComparer()).OrderBy(device => device.Name).ToList();

            if (excludingGroupedCommandAggregatedDevices)
            {
                result.RemoveAll(item => item is DeviceViewModelBase && ((DeviceViewModelBase)item).GroupAggregationExclusion);
            }

            return result;
        }

        /// <summary>
        /// Gets all ordered camera items.
        /// </summary>
        /// <returns>All ordered camera items.</returns>
        public List<CameraViewModel        > GetAllSortedCameraItems()
        {
            // Cameras are ordered by name first, so any cameras the custom sort does not place
            // stay in alphabetical order.
            var filteredItems = EquipmentsViewModel.CamerasItemsMap.Values.OrderBy(s => s.Name).ToList();

            m_EquipmentResourceSorter.ApplyCameraCustomSort(filteredItems);

            return filteredItems;
        }

        /// <summary>
        /// Gets all ordered sequence items.
        /// </summary>
        /// <returns>All ordered sequence items.</returns>
        public List<SequenceViewModel        > GetAllSortedSequenceItems()
        {
            var filteredItems = EquipmentsViewModel.SequencesItemsMap.Values.OrderBy(s => s.Name).ToList();

            return filteredItems;
        }

        /// <summary>
        /// Gets the ordered sequences of the period: all for None, those never triggered again for
        /// NoTrigger, else those whose next run falls before the end of the day, of the next seven
        /// days or of the next month.
        /// </summary>
        public List<SequenceViewModel> GetAllSortedSequenceItems(SequencePeriodFilterMode mode)
        {
            var today = m_ClockService.CurrentTime.Date;
            var end = mode == SequencePeriodFilterMode.Day ? today.AddDays(1) : mode == SequencePeriodFilterMode.Week ? today.AddDays(7) : today.AddMonths(1);
            return GetAllSortedSequenceItems().Where(s => mode == SequencePeriodFilterMode.None
                || (mode == SequencePeriodFilterMode.NoTrigger
                    ? s.Action.NextInstance == null
                    : s.Action.NextInstance != null && s.Action.NextInstance.InstanceInfos.ScheduledDateTime < end)).ToList();
        }

        /// <summary>
        /// Gets the sequences of the day sorted by time order.
        /// </summary>
        /// <returns>The sequences of the day sorted by time order.</returns>
        public IEnumerable<SequenceViewModel        > GetScheduledSequencesByTimeForCurrentCalendar()
        {
            // The window is the whole current calendar day: a sequence counts when its next run
            // falls on today's date, e.g. at 14:30 start is today 00:00 and end is tomorrow 00:00,
            // so a run tomorrow at 00:10 is left out. Sequences without a next instance are
            // dropped before their date is read.
            var start = m_ClockService.CurrentTime.Date;
            // The end bound is taken from a second read of the clock; close to midnight the two
            // reads can fall on different days.
            var end = m_ClockService.CurrentTime.AddDays(1).Date;
            var filteredItems = EquipmentsViewModel.SequencesItemsMap.Values.Where(s => s.Action.NextInstance != null 
                                                                                            && s.Action.NextInstance.InstanceInfos.ScheduledDateTime.Date >= start 
                                                                                            && s.Action.NextInstance.InstanceInfos.ScheduledDateTime.Date < end)
                                                                            .OrderBy(s => s.Action.NextInstance.InstanceInfos.ScheduledDateTime)
                                                                            .ThenBy(s => s.Name);
            return filteredItems;
        }

        /// <summary>
        /// Gets all sequence items that have no trigger mode.
        /// </summary>
        /// <returns>All sequence items that have no trigger mode.</returns>
        public IEnumerable<SequenceViewModel        > GetNoTriggerSequenceItems()
        {
            // The query is lazy, so the sequence map is read again each time the result is
            // enumerated.
            var filteredItems = EquipmentsViewModel.SequencesItemsMap.Values.Where(s => s.Action.IsNoTriggerMode);

            return filteredItems;
        }

        #endregion

    }
}
