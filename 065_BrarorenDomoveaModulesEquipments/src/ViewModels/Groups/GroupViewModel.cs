using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter;
using Braroren.Domovea.Modules.Equipments.ViewModels.Filters;
using Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Practices.ObjectBuilder2;
using EncodingHVACMode = Braroren.Open.Common.Enumerations.EncodingHVACMode;
using ContainerType = Braroren.Domovea.Modules.Equipments.Models.ContainerType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Groups
{
    /// <summary>
    ///     Describe a group of devices into the budily
    /// </summary>
    public class GroupViewModel : HouseItemViewModelBase
    {
        /// <summary>
        /// ItemCollection holding references to our parent Groups
        /// </summary>
        private ExtendedObservableCollection<GroupViewModel> m_ParentGroups;

        /// <summary>
        /// ItemCollection holding only groups
        /// </summary>
        private readonly ExtendedObservableCollection<GroupViewModel> m_ReferenceGroupItems;

        /// <summary>
        /// ItemCollection holding only shortcuts
        /// </summary>
        private readonly ExtendedObservableCollection<GroupShortcutViewModel> m_ReferenceGroupShortcuts;

        /// <summary>
        /// ItemCollection holding only devices
        /// </summary>
        private readonly List<EquipmentViewModelBase> m_ReferenceDeviceItems;

        /// <summary>
        /// Copy of our subitems (depends on app mode)
        /// </summary>
        private readonly ExtendedObservableCollection<ResourceItemViewModelBase> m_AllItems;

        /// <summary>
        /// Copy of our subitems (depends on app mode and current selected filter)
        /// </summary>
        private readonly ExtendedObservableCollection<EquipmentViewModelBase> m_FilteredDeviceItems;

        /// <summary>
        /// Collection of grouped commands manager
        /// </summary>
        private readonly ExtendedObservableCollection<GlobalDeviceCommandViewModel> m_GlobalCommands;

        /// <summary>
        /// Collection of filters (types) available into this group
        /// </summary>
        private readonly ExtendedObservableCollection<DeviceCategoryViewModel> m_FilterTypes;

        /// <summary>
        /// Collection of filters (types) available into this group, if the current profile has at least one device as
        /// favorite
        /// </summary>
        private readonly ExtendedObservableCollection<DeviceCategoryViewModel> m_FavoritesFilterTypes;

        /// <summary>
        /// Energie Synthesis commands
        /// </summary>
        private ObservableCollection<IndicatorViewModelBase> m_EnergySynthesisCommands;

        /// <summary>
        /// Cache for Categories property.
        /// </summary>
        private List<DeviceCategory> m_AvailableCategories;

        /// <summary>
        /// group description
        /// </summary>
        private readonly GroupItem m_GroupInfos;

        /// <summary>
        /// Hosting context
        /// </summary>
        private readonly HouseConfiguration m_HouseConfiguration;

        /// <summary>
        /// Parent group
        /// </summary>
        private GroupViewModel m_ParentGroup;

        /// <summary>
        /// Indicates if there are light devices in this group or in all sub groups (REC #135)
        /// </summary>
        private bool m_HasLightDevices;

        /// <summary>
        /// Indicates if there are energy synthesis devices in this group or in all sub groups (REC #150)
        /// </summary>
        private bool m_HasEnergySynthesisDevices;

        /// <summary>
        /// Indicates if there are shutter roller devices in this group or in all sub groups (REC #152)
        /// </summary>
        private bool m_HasShutterDevices;

        /// <summary>
        /// Indicates if there are shutter roller devices in this group or in all sub groups using state mode
        /// </summary>
        private bool m_HasStateMode;

        /// <summary>
        /// Indicates if there are security devices in this group or in all sub groups (REC #153)
        /// </summary>
        private bool m_HasSecurityDevices;

        /// <summary>
        /// Indicates if there are HVAC devices in this group or in all sub groups (REC #153)
        /// </summary>
        private bool m_HasHvacDevices;

        /// <summary>
        /// Depth of the group (I.E 0 for Level... 0 1 for GF...   1 2 for RDC  etc)
        /// </summary>
        private readonly int m_Depth;

        /// <summary>
        /// Identifier of our EquipmentsViewMode view (to accept cancelation on reset mode of Sequence modes)
        /// </summary>
        private string m_EquipmentViewMode = "Default";

        /// <summary>
        /// Sequence period filter if sequences are shown
        /// </summary>
        private SequencePeriodFilterMode? m_CurrentSequencePeriodFilter;

        /// <summary>
        /// Indicates the current type of the applied filter
        /// </summary>
        private GroupFilterType m_GroupFilterType;

        /// <summary>
        /// Grouped command manager for light devices
        /// </summary>
        private GlobalLightCommandViewModel m_GlobalLightCommandManager;

        /// <summary>
        /// Grouped command manager for energy synthesis
        /// </summary>
        private GlobalEnergySynthesisCommandViewModel m_GlobalEnergySynthesisCommandManager;

        /// <summary>
        /// Grouped command manager for shutter devices
        /// </summary>
        private GlobalShutterCommandViewModel m_GlobalShutterCommandManager;

        /// <summary>
        /// Grouped command manager for hvac devices
        /// </summary>
        private GlobalHvacCommandViewModel m_GlobalHvacCommandManager;

        /// <summary>
        /// Index of the selected page
        /// </summary>
        private int m_SelectedIndex;

        /// <summary>
        /// Number of items per page
        /// </summary>
        private int m_ItemsCountByPage;

        /// <summary>
        /// True to view content as device lists
        /// </summary>
        private bool m_IsDetailViewMode;

        /// <summary>
        /// Gets the current group filter type
        /// </summary>
        public GroupFilterType GroupFilterType
        {
            get
            {
                return m_GroupFilterType;
            }

            private set
            {
                m_GroupFilterType = value;
                this.RaisePropertyChanged(() => GroupFilterType);
                this.RaisePropertyChanged(() => HasFilterApplied);

                this.RaisePropertyChanged(() => HasShutterDevices);
                this.RaisePropertyChanged(() => HasLightDevices);
                this.RaisePropertyChanged(() => HasEnergySynthesisDevices);
                this.RaisePropertyChanged(() => HasStateMode);

                UpdateGroupedCommands();
                UpdateShutterStateMode();
            }
        }

        /// <summary>
        /// Gets the level of this group according to his parent hierarchy
        /// </summary>
        public int Depth
        {
            get
            {
                return m_Depth;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a filter is applied
        /// </summary>
        public bool HasFilterApplied
        {
            get
            {
                return (GroupFilterType != GroupFilterType.None);
            }
        }

        /// <summary>
        /// gets a collection of parent reference groups
        /// </summary>
        public ExtendedObservableCollection<GroupViewModel> ParentGroups
        {
            get
            {
                if (m_ParentGroups == null)
                {
                    m_ParentGroups = new ExtendedObservableCollection<GroupViewModel>();
                    // GetParentGroups yields from the nearest parent up to the root; reversing it
                    // gives root-first order, which suits a breadcrumb.
                    ParentGroups.AddRange(GetParentGroups().Reverse());
                }

                return m_ParentGroups;
            }
        }

        /// <summary>
        ///     Gets group parent
        /// </summary>
        public GroupViewModel Parent
        {
            get
            {
                return m_ParentGroup;
            }
        }

        /// <summary>
        ///     Gets the collection of Types (and not devices!)
        /// </summary>
        public ExtendedObservableCollection<DeviceCategoryViewModel> Filters
        {
            get
            {
                var equipmentView = ServiceLocator.Current.GetInstance<EquipmentsViewModel>();
                // In favourites mode the shared favourites filter list replaces this group's own
                // filters, so DoDeviceCategoryFiltering updates selection on that shared list.
                if ((equipmentView != null) && (equipmentView.ViewMode == "Favorites"))
                {
                    return EquipmentsViewModel.FavoritesFilters;
                }

                return m_FilterTypes;
            }
        }

        /// <summary>
        ///     Number of items per page
        /// </summary>
        public int ItemsCountByPage
        {
            get
            {
                return m_ItemsCountByPage;
            }

            set
            {
                if (m_ItemsCountByPage == value)
                {
                    return;
                }

                // A page size of 0 means the whole list is shown, so moving from 0 to a real size
                // is when a pending selection has to be turned into a page index.
                bool wasInfinite = false;
                if (m_ItemsCountByPage == 0)
                {
                    wasInfinite = true;
                }

                m_ItemsCountByPage = value;
                RaisePropertyChanged(() => ItemsCountByPage);

                // No page count == we view the full list
                if ((wasInfinite) && (!string.IsNullOrEmpty(m_LastEquipmentIdSelected)))
                {
                    // SelectItem reads ItemsCountByPage, so it must run after the new size is
                    // stored to compute the page from it.
                    SelectItem(m_LastEquipmentIdSelected);
                }

                UpdateActiveItems();
            }
        }

        /// <summary>
        ///     Index of the selected page
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }

            set
            {
                if (m_SelectedIndex == value)
                {
                    return;
                }

                m_SelectedIndex = value;
                RaisePropertyChanged(() => SelectedIndex);
                UpdateCurrentUrlEntry();
                UpdateActiveItems();
            }
        }

        /// <summary>
        ///     True to view content as device lists
        /// </summary>
        public bool IsDetailViewMode
        {
            get
            {
                return m_IsDetailViewMode;
            }

            set
            {
                if (m_IsDetailViewMode == value)
                {
                    return;
                }

                m_IsDetailViewMode = value;
                RaisePropertyChanged(() => IsDetailViewMode);
            }
        }

        /// <summary>
        ///     Gets data container for equipment information fields
        /// </summary>
        public GroupItem Infos
        {
            get
            {
                return m_GroupInfos;
            }
        }

        #region PRISM BOUND COLLECTIONS

        /// <summary>
        ///     Gets group content
        /// </summary>
        public ExtendedObservableCollection<ResourceItemViewModelBase> Items
        {
            get
            {
                return m_AllItems;
            }
        }

        /// <summary>
        ///     Gets True if there are items in this  group
        /// </summary>
        public bool HasItems
        {
            get
            {
                // A busy group reports items so the view does not show an empty state during
                // filtering.
                return IsBusy || (Items.Count > 0);
            }
        }

        /// <summary>
        ///     Gets True if there are groups in this  group
        /// </summary>
        public bool HasChildGroups
        {
            get
            {
                return m_ReferenceGroupItems.Count > 0;
            }
        }

        /// <summary>
        ///     Gets True if there are groups in this  group
        /// </summary>
        public bool HasGroups
        {
            get
            {
                return (m_ReferenceGroupItems.Count > 0) || (m_ReferenceGroupShortcuts.Count > 0);
            }
        }

        public bool HasEquipments
        {
            get
            {
                return m_ReferenceDeviceItems.Count > 0;
            }
        }

        /// <summary>
        /// Gets the devices inside this group
        /// </summary>
        public ExtendedObservableCollection<EquipmentViewModelBase> Devices
        {
            get
            {
                return m_FilteredDeviceItems;
            }
        }

        /// <summary>
        /// Gets the groups inside this group
        /// </summary>
        public ExtendedObservableCollection<GroupViewModel> Groups
        {
            get
            {
                return m_ReferenceGroupItems;
            }
        }

        /// <summary>
        /// Gets the shortcuts inside this group
        /// </summary>
        public ExtendedObservableCollection<GroupShortcutViewModel> Shortcuts
        {
            get
            {
                return m_ReferenceGroupShortcuts;
            }
        }

        /// <summary>
        /// Gets the (custom) devices inside this group
        /// </summary>
        public List<EquipmentViewModelBase> GroupDevices
        {
            get
            {
                return m_ReferenceDeviceItems;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains light devices (either recursively or not) #REC-135
        /// </summary>
        public bool HasLightDevices
        {
            get
            {
                // Under a type or category filter in default view mode, the answer comes from the
                // currently shown devices; otherwise it is the recursive flag computed by
                // UpdateGroupedCommands.
                if ((GroupFilterType != GroupFilterType.None) && (m_EquipmentViewMode == "Default"))
                {
                    if ((GroupFilterType == GroupFilterType.DeviceType) || (GroupFilterType == GroupFilterType.DeviceCategory))
                    {
                        List<DeviceCategory> categories = Devices.Select(d => d.Category).Distinct().ToList();
                        return categories.Contains(DeviceCategory.Light);
                    }
                }

                return m_HasLightDevices;
            }

            private set
            {
                if (m_HasLightDevices == value)
                {
                    return;
                }

                m_HasLightDevices = value;
                RaisePropertyChanged(() => HasLightDevices);
            }
        }

        /// <summary>
        /// Gets common commands available for the devices inside this group
        /// </summary>
        public ExtendedObservableCollection<GlobalDeviceCommandViewModel> GlobalCommands
        {
            get
            {
                return m_GlobalCommands;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains shutter devices (either recursively or not) #REC-152
        /// </summary>
        public bool HasShutterDevices
        {
            get
            {
                if ((GroupFilterType != GroupFilterType.None) && (m_EquipmentViewMode == "Default"))
                {
                    if ((GroupFilterType == GroupFilterType.DeviceType) || (GroupFilterType == GroupFilterType.DeviceCategory))
                    {
                        List<DeviceCategory> categories = Devices.Select(d => d.Category).Distinct().ToList();
                        return categories.Contains(DeviceCategory.Shutter);
                    }
                }

                return m_HasShutterDevices;
            }

            private set
            {
                if (m_HasShutterDevices == value)
                {
                    return;
                }

                m_HasShutterDevices = value;
                RaisePropertyChanged(() => HasShutterDevices);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains shutter devices using state mode (either recursively or
        /// not)
        /// </summary>
        public bool HasStateMode
        {
            get
            {
                return m_HasStateMode;
            }

            private set
            {
                if (m_HasStateMode == value)
                {
                    return;
                }

                m_HasStateMode = value;
                RaisePropertyChanged(() => HasStateMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains HVAC devices (either recursively or not) #REC-153
        /// </summary>
        public bool HasHvacDevices
        {
            get
            {
                return m_HasHvacDevices;
            }

            private set
            {
                if (m_HasHvacDevices == value)
                {
                    return;
                }

                m_HasHvacDevices = value;
                RaisePropertyChanged(() => HasHvacDevices);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains security devices (either recursively or not) #REC-153
        /// </summary>
        public bool HasSecurityDevices
        {
            get
            {
                return m_HasSecurityDevices;
            }

            private set
            {
                if (m_HasSecurityDevices == value)
                {
                    return;
                }

                m_HasSecurityDevices = value;
                RaisePropertyChanged(() => HasSecurityDevices);
            }
        }

        /// <summary>
        /// Gets a Grouped Command Manager concerning a light device Group Command string (I.E With this we can manage to
        /// be or set to the state off or on common to all members)
        /// </summary>
        public GlobalLightCommandViewModel GlobalLightCommandManager =>
            m_GlobalLightCommandManager ??
            (m_GlobalLightCommandManager = new GlobalLightCommandViewModel(SizeService, m_ProfileService, Id));

        /// <summary>
        /// Gets a Grouped Command Manager concerning a shutter device Group Command string (I.E With this we can manage
        /// to be or set to the state open or closed or stop or go and detect if this command have come from this command
        /// string, not just from other)
        /// </summary>
        public GlobalShutterCommandViewModel GlobalShutterCommandManager =>
            m_GlobalShutterCommandManager ??
            (m_GlobalShutterCommandManager = new GlobalShutterCommandViewModel(SizeService, m_ProfileService, Id));

        /// <summary>
        /// Gets a Grouped Command Manager concerning a hvac device Group Command string (I.E With this we can manage to
        /// be or set to the state heating or cooling common to all members)
        /// </summary>
        public GlobalHvacCommandViewModel GlobalHvacCommandManager =>
            m_GlobalHvacCommandManager ??
            (m_GlobalHvacCommandManager = new GlobalHvacCommandViewModel(SizeService, m_ProfileService, Id));

        /// <summary>
        /// Gets a Grouped Command Manager concerning the energy synthesis (I.E With this we can use the command and
        /// display the status of the common indicator)
        /// </summary>
        public GlobalEnergySynthesisCommandViewModel GlobalEnergySynthesisCommandManager =>
            m_GlobalEnergySynthesisCommandManager ??
            (m_GlobalEnergySynthesisCommandManager =
                new GlobalEnergySynthesisCommandViewModel(SizeService, m_ProfileService, Id));

        #endregion

        /// <summary>
        /// Gets categories available in this group and in all if its sub groups.
        /// </summary>
        public IEnumerable<DeviceCategory> Categories
        {
            get
            {
                // Computed once and never invalidated here, so categories added by later filtering
                // or refreshes are not picked up. Because it reads m_FilteredDeviceItems, the
                // first call must come after the default sorting in Initialize, which
                // UpdateLocalFilterTypes does.
                if (m_AvailableCategories == null)
                {
                    m_AvailableCategories = new List<DeviceCategory>();

                    List<DeviceCategory> categories = new List<DeviceCategory>();
                    categories.AddRange(m_FilteredDeviceItems.Select(d => d.Category));
                    // Recurses into the child groups, so each child fills its own cache on first
                    // use.
                    categories.AddRange(m_ReferenceGroupItems.SelectMany(g => g.Categories));

                    m_AvailableCategories.AddRange(categories.Distinct());
                }

                return m_AvailableCategories;
            }
        }

        private readonly IProfileWrapperService m_ProfileService;

        private readonly IClockService m_ClockService;

        public IClockService ClockService
        {
            get
            {
                return m_ClockService;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group contains energy synthesis devices (either recursively or not)
        /// #REC-150
        /// </summary>
        public bool HasEnergySynthesisDevices
        {
            get
            {
                if ((GroupFilterType != GroupFilterType.None) && (m_EquipmentViewMode == "Default"))
                {
                    if ((GroupFilterType == GroupFilterType.DeviceType) || (GroupFilterType == GroupFilterType.DeviceCategory))
                    {
                        List<DeviceCategory> categories = Devices.Select(d => d.Category).Distinct().ToList();
                        return categories.Contains(DeviceCategory.EnergyMeter);
                    }
                }

                return m_HasEnergySynthesisDevices;
            }

            private set
            {
                if (m_HasEnergySynthesisDevices == value)
                {
                    return;
                }

                m_HasEnergySynthesisDevices = value;
                RaisePropertyChanged(() => HasEnergySynthesisDevices);
            }
        }

        /// <summary>
        /// Gets the available indicators
        /// </summary>
        public ObservableCollection<IndicatorViewModelBase> EnergySynthesisCommands
        {
            get
            {
                return m_EnergySynthesisCommands;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Group has time data
        /// </summary>
        public bool HasEnergySynthesisCommands
        {
            get
            {
                return m_EnergySynthesisCommands != null && m_EnergySynthesisCommands.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this group has a separator between regular sequences list and dynamic
        /// sequences (UI purpose)-
        /// </summary>
        public bool HasSeparator
        {
            get
            {
                // The separator is needed only when both a light or shutter block and the energy
                // block are shown.
                return (HasLightDevices || HasShutterDevices) && (HasEnergySynthesisDevices);
            }
        }

        private EquipmentResourceBuilderFactory m_EquipmentBuilderFactory;
        private EquipmentResourceSorter m_EquipmentResourceSorter;
        private EquipmentResourceFilters m_EquipmentResourceFilters;

        /// <summary>
        /// Last selected equipment (for pagination purpose)
        /// </summary>
        private string m_LastEquipmentIdSelected;

        /// <summary>
        /// Command to show grouped actions
        /// </summary>
        private DelegateCommand m_ShowGroupedActionsCommand;

        /// <summary>
        ///     Initializes a new instance of the GroupViewModel class.
        /// </summary>
        public GroupViewModel(GroupItem group,
            GroupViewModel parent,
            EquipmentResourceBuilderFactory equipmentBuilderFactory,
            EquipmentResourceSorter equipmentResourceSorter,
            EquipmentResourceFilters equipmentResourceFilters,
            IDeviceWrapperService deviceWrapperService,
            IProfileWrapperService profileService,
            ICachedResourceService cachedResourceService,
            ISizeService sizeService,
            IClockService clockService)
            : base(profileService,
            deviceWrapperService,
            sizeService,
            cachedResourceService,
            ContainerType.Group,
            group)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(group, "group");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileService, "profileService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentBuilderFactory, "equipmentBuilderFactory");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentResourceSorter, "equipmentResourceSorter");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentResourceFilters, "equipmentResourceFilters");

            m_ClockService = clockService;
            m_ProfileService = profileService;
            m_EnergySynthesisCommands = new ObservableCollection<IndicatorViewModelBase>();
            m_FilteredDeviceItems = new ExtendedObservableCollection<EquipmentViewModelBase>();
            m_FilterTypes = new ExtendedObservableCollection<DeviceCategoryViewModel>();
            m_FavoritesFilterTypes = new ExtendedObservableCollection<DeviceCategoryViewModel>();
            m_ReferenceGroupItems = new ExtendedObservableCollection<GroupViewModel>();
            m_AllItems = new ExtendedObservableCollection<ResourceItemViewModelBase>();
            m_ReferenceGroupShortcuts = new ExtendedObservableCollection<GroupShortcutViewModel>();
            m_ReferenceDeviceItems = new List<EquipmentViewModelBase>();
            m_GlobalCommands = new ExtendedObservableCollection<GlobalDeviceCommandViewModel>();
            m_GroupInfos = group;
            m_HouseConfiguration = deviceWrapperService.HouseConfiguration; // apartment config
            m_EquipmentBuilderFactory = equipmentBuilderFactory;
            m_EquipmentResourceSorter = equipmentResourceSorter;
            m_EquipmentResourceFilters = equipmentResourceFilters;
            m_ParentGroup = parent;
            Id = m_GroupInfos.Id.ToString(CultureInfo.InvariantCulture);

            // The root group has depth 0 and each child adds one.
            m_Depth = (parent != null) ? parent.Depth + 1 : 0;
            Name = m_GroupInfos.Name;

            // Initialize builds the child groups recursively through the builder factory, passing
            // this instance as their parent, so Depth and the parent must be set before it runs.
            Initialize();

            // Events subscriptions
            EventAggregator.GetEvent<DeviceGroupExclusionChangedEvent>()
                .Subscribe(OnDeviceGroupExclusionChangedEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<GroupCommandsChangedEvent>()
                .Subscribe(OnGroupCommandsChangedEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<DeviceShutterStateModeChangedEvent>()
                .Subscribe(OnDeviceShutterStateModeChangedEvent, ThreadOption.UIThread);

            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>()
                .Subscribe(OnCurrentUserProfileChangedEvent, ThreadOption.UIThread);

            // Add throws if this id is already registered, so each group id may be built only once
            // while the map holds it.
            EquipmentsViewModel.GroupItemsMap.Add(Id, this);
        }

        /// <summary>
        ///     Gets Devices command executed for "Show Grouped Actions" command button
        /// </summary>
        public DelegateCommand ShowGroupedActionsCommand => m_ShowGroupedActionsCommand ??
                                                            (m_ShowGroupedActionsCommand =
                                                                new DelegateCommand(ShowGroupedActions,
                                                                    CanShowGroupedActions));

        /// <summary>
        ///     Called to cleanup the instance before it get destroyed.
        /// </summary>        
        public override void Cleanup()
        {
            // Every event subscribed in the constructor must be unsubscribed here, or the
            // aggregator keeps calling a discarded group.
            EventAggregator.GetEvent<DeviceGroupExclusionChangedEvent>().Unsubscribe(OnDeviceGroupExclusionChangedEvent);
            EventAggregator.GetEvent<GroupCommandsChangedEvent>().Unsubscribe(OnGroupCommandsChangedEvent);
            EventAggregator.GetEvent<DeviceShutterStateModeChangedEvent>().Unsubscribe(OnDeviceShutterStateModeChangedEvent);
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);

            // Energy Synthesis Commands
            if (m_EnergySynthesisCommands != null)
            {
                m_EnergySynthesisCommands.ToList().ForEach(i =>
                {
                    if (i != null)
                    {
                        i.Cleanup();
                    }
                });
                m_EnergySynthesisCommands.Clear();
            }

            // Devices
            if (m_ReferenceDeviceItems != null)
            {
                // Devices can be shared with other groups through the static maps, so cleaning
                // them here also affects those groups.
                m_ReferenceDeviceItems.ForEach(d => d.Cleanup());
                m_ReferenceDeviceItems.Clear();
            }

            // Device Shortcuts
            if (m_ReferenceGroupShortcuts != null)
            {
                m_ReferenceGroupShortcuts.ToList().ForEach(gs => gs.Cleanup());
                m_ReferenceGroupShortcuts.Clear();
            }

            // Groups
            if (m_ReferenceGroupItems != null)
            {
                // Child groups clean themselves recursively. Their entries in GroupItemsMap are
                // not removed here.
                m_ReferenceGroupItems.ToList().ForEach(g => g.Cleanup());
                m_ReferenceGroupItems.Clear();
            }

            // All in all devices/groups
            if (m_AllItems != null)
            {
                m_AllItems.Clear();
            }

            // Active items in current view (subsets of previous)
            if (m_FilteredDeviceItems != null)
            {
                m_FilteredDeviceItems.Clear();
            }

            // Grouped commands
            if (m_GlobalCommands != null)
            {
                m_GlobalCommands.ToList().ForEach(gc => gc.Cleanup());
                m_GlobalCommands.Clear();
            }

            m_GlobalLightCommandManager = null;
            m_GlobalShutterCommandManager = null;
            m_GlobalHvacCommandManager = null;
            m_GlobalEnergySynthesisCommandManager = null;

            m_EquipmentBuilderFactory = null;
            m_EquipmentResourceSorter = null;
            m_EquipmentResourceFilters = null;

            // Groups
            if (m_ParentGroups != null)
            {
                m_ParentGroups.Clear();
            }

            m_ParentGroup = null;

            base.Cleanup();
        }

        /// <summary>
        /// Update the IconUrl Path
        /// </summary>
        protected override void ComputeIconUrl()
        {
            string prefix = string.Empty;

            // The first prefix whose pattern matches the icon id wins; dictionary order decides
            // among several matches.
            foreach (var key in PrefixMappings.Keys.Where(resourceRegex => resourceRegex.IsMatch(m_GroupInfos.IconId)))
            {
                prefix = PrefixMappings[key];
                break;
            }

            Uri iconUrl = null;

            //Only make a Uri if we successfully matched to a prefix, otherwise leave it null
            if (!string.IsNullOrEmpty(prefix))
            {
                // Gives a relative path of the form prefix + icon id + ".png". With no match the
                // icon URL stays null.
                iconUrl = new Uri(string.Format(CultureInfo.InvariantCulture, "{0}{1}.png", prefix, m_GroupInfos.IconId),
                    UriKind.Relative);
            }

            ComputedIconUrl = iconUrl;
        }

        /// <summary>
        /// Marks the items that are active in the current page
        /// </summary>
        public void UpdateActiveItems()
        {
            // Update is active status for UI support
            if (IsDetailViewMode)
            {
                Devices.Where(i => i.IsActive).ForEach(i => i.IsActive = false);
                // Page window: with page 2 and 5 items per page, items 10 to 14 become active.
                // Every active item is first switched off so a previous page does not stay marked.
                // With a page size of 0, Take(0) leaves nothing active.
                Devices.Skip(SelectedIndex * ItemsCountByPage).Take(ItemsCountByPage).ForEach(i => i.IsActive = true);
            }
            else
            {
                Items.Where(i => i.IsActive).ForEach(i => i.IsActive = false);
                // Same paging as the detail branch, but over the full mixed list of groups and
                // devices rather than the devices only.
                Items.Skip(SelectedIndex * ItemsCountByPage).Take(ItemsCountByPage).ForEach(i => i.IsActive = true);
            }
        }

        /// <summary>
        ///     Called to make sure that it can be displayed correctly
        /// </summary>       
        public override sealed void Initialize()
        {
            base.Initialize();

            // Initialize child groups
            m_ReferenceGroupItems.AddRange(m_HouseConfiguration.Groups
                .Where(g => g.ParentId == m_GroupInfos.Id)
                .OrderBy(g => g.Name)
                .Select((g) => m_EquipmentBuilderFactory.BuildGroupViewModel(g, this)));

            m_GroupInfos.Shortcuts.ForEach(gs =>
            {
                // A shortcut whose target group is not in the house configuration is dropped
                // silently.
                GroupItem group = m_HouseConfiguration.Groups.FirstOrDefault(g => g.Id == gs.GroupId);

                if (group == null)
                {
                    return;
                }

                var shortcut = m_EquipmentBuilderFactory.BuildGroupShortcutViewModel(gs, group);
                shortcut.Initialize();
                m_ReferenceGroupShortcuts.Add(shortcut);
            });

            RaisePropertyChanged(() => HasChildGroups);
            RaisePropertyChanged(() => HasGroups);
            RaisePropertyChanged(() => HasEquipments);

            // Initialize devices
            m_GroupInfos.DeviceUrns.ForEach(key =>
            {
                // Urns with no matching device, or for which the factory builds nothing, are
                // skipped.
                DeviceItem device = DeviceService.GetDeviceByUrn(key);

                if (device == null)
                {
                    return;
                }

                var deviceViewModel = m_EquipmentBuilderFactory.BuildDeviceViewModel(device);

                if (deviceViewModel != null)
                {
                    // Devices can appear in several groups; the shared map keeps the first
                    // instance and registers it only once.
                    if (!EquipmentsViewModel.ItemsMap.ContainsKey(deviceViewModel.Id))
                    {
                        EquipmentsViewModel.ItemsMap.Add(deviceViewModel.Id, deviceViewModel);
                    }

                    m_ReferenceDeviceItems.Add(deviceViewModel);
                }
            });

            m_GroupInfos.CameraUrns.ForEach(key =>
            {
                CameraViewModel camera;

                // If the camera has already been created, we use it instead of creating a new one
                if (EquipmentsViewModel.CamerasItemsMap.ContainsKey(key))
                {
                    camera = EquipmentsViewModel.CamerasItemsMap[key];

                    m_ReferenceDeviceItems.Add(camera);
                }
                else
                {
                    // We create a new camera
                    var cameraItem = DeviceService.GetCameraByUrn(key);

                    if (cameraItem != null)
                    {
                        camera = m_EquipmentBuilderFactory.BuildCameraViewModel(cameraItem);
                        m_ReferenceDeviceItems.Add(camera);

                        // We add the camera in the maps
                        EquipmentsViewModel.ItemsMap.Add(key, camera);
                        EquipmentsViewModel.CamerasItemsMap.Add(key, camera);
                    }
                }
            });

            m_GroupInfos.SequenceIds.ForEach(key =>
            {
                // If the sequence has already been created, we use it instead of creating a new one
                if (EquipmentsViewModel.SequencesItemsMap.ContainsKey(key))
                {
                    m_ReferenceDeviceItems.Add(EquipmentsViewModel.SequencesItemsMap[key]);
                }
                else
                {
                    // We create a new sequence
                    var sequenceItem = DeviceService.GetSequenceById(key.ToString(CultureInfo.InvariantCulture));

                    if (sequenceItem != null)
                    {
                        var sequence = m_EquipmentBuilderFactory.BuildSequenceViewModel(sequenceItem);
                        m_ReferenceDeviceItems.Add(sequence);

                        // We add the sequence in the maps
                        EquipmentsViewModel.ItemsMap.Add(key.ToString(CultureInfo.InvariantCulture), sequence);
                        EquipmentsViewModel.SequencesItemsMap.Add(key, sequence);
                    }
                }
            });

            // Shared instances taken from the maps may already be initialized; only new ones are
            // initialized here.
            m_ReferenceDeviceItems.Where(d => !d.IsInitialized)
                .ForEach(d => d.Initialize());

            // Set default items in default view mode
            DoDefaultModeSorting(true);
            UpdateLocalFilterTypes();
            UpdateGroupedCommands();
            UpdateShutterStateMode();
            IsInitialized = true;
        }

        /// <summary>
        ///     Go to the Group Detail view.
        /// </summary>
        protected override void ShowDetails()
        {
            // Detail navigation always opens on page 0, and is cancelled when the equipments view
            // refuses the navigation.
            string navigationEntry = string.Format(CultureInfo.InvariantCulture,
                "EquipmentsView?equipmentViewMode=Default&groupId={0}&pageIndex={1}",
                Id,
                0);

            var equipments = ServiceLocator.Current.GetInstance<EquipmentsViewModel>();
            if (!equipments.CheckRightToNavigate(navigationEntry, false))
            {
                return;
            }

            NavigationService.SendNavigationRequest("MainRegion", new Uri(navigationEntry, UriKind.Relative), false);
        }

        /// <summary>
        ///     Called to update current culture
        /// </summary>
        /// <param name="culture">Language</param>
        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);

            // What to do when the user change the culture : propagate to all childs
            Items.ForEach(i => i.UpdateCulture(culture));
        }

        /// <summary>
        ///     Called to update time in the application
        /// This method is only called when the time format is updated
        /// </summary>
        /// <param name="newDateTime">New time</param>
        public override void UpdateTime(DateTime newDateTime)
        {
            base.UpdateTime(newDateTime);

            // What to do when the user change the time : propagate to all childs
            Items.ForEach(i => i.UpdateTime(newDateTime));
        }

        // <summary>
        // Updates and chece if a device with a specific category exists in the current group and its sub groups
        // </summary>
        // <param name="searchedCategory">The searched category</param>
        // <returns><c>true</c>, if a device with this category exists, else <c>false</c></returns>
        private bool HasSpecificDeviceCategory(DeviceCategory searchedCategory)
        {
            // Devices excluded from group aggregation do not count. The search then recurses
            // through the child groups, so a deep tree is walked once per call.
            bool hasAtLeast = Devices
                .OfType<DeviceViewModelBase>()
                .Any(d => !d.GroupAggregationExclusion && (d.Category == searchedCategory));

            if (!hasAtLeast)
            {
                // Child groups answer from their own Devices, which may be filtered at that
                // moment.
                return m_ReferenceGroupItems.Any(g => g.HasSpecificDeviceCategory(searchedCategory));
            }

            return true;
        }

        // <summary>
		// Checks if a device with one of the given types exists in the current group and its sub groups
		// </summary>
		// <param name="deviceTypes">The searched device types</param>
		// <param name="conditionsMethod">Additional condition the devices must meet</param>
		// <returns><c>true</c>, if a device with one of these types exists, else <c>false</c></returns>
		private bool HasSpecificDeviceTypes(List<DeviceType> deviceTypes, Func<DeviceViewModelBase, bool> conditionsMethod = null)
        {
            // Filter among existing ones since we are already initialized
            bool hasAtLeast = m_EquipmentResourceFilters.GetDevicesByTypes(this, deviceTypes, false, conditionsMethod)
                .OfType<DeviceViewModelBase>()
                .Any(device => !device.GroupAggregationExclusion);

            return hasAtLeast;
        }

        // <summary>
        // Updates and chece if a device with a specific category exists as favorite.
        // </summary>
        // <param name="searchedCategory">The searched category</param>
        // <returns><c>true</c>, if a device of this category exists, else <c>false</c></returns>
        private bool HasDeviceCategoryAsFavorite(DeviceCategory searchedCategory)
        {
            // Favourites count whatever their aggregation exclusion, unlike the category check
            // above.
            bool hasAtLeast = Devices.Any(d => d.IsFavorite && (d.Category == searchedCategory));

            if (!hasAtLeast)
            {
                return m_ReferenceGroupItems.Any(g => g.HasDeviceCategoryAsFavorite(searchedCategory));
            }

            return true;
        }

        /// <summary>
        /// Checks if the device thermostat is not mixed (normal mode has been selected)
        /// </summary>
        /// <param name="device">Device thermostat</param>
        /// <returns>Device is not mixed</returns>
        private bool IsNotMixedThermostatWithNoHVACMode(DeviceViewModelBase device)
        {
            // Only the two thermostat types with heating mode are inspected; every other device,
            // including null, passes the condition.
            if (device != null && device.Infos != null &&
                (device.Infos.DeviceType == DeviceType.ThermostatWithHeatingMode || device.Infos.DeviceType == DeviceType.ThermostatBoilerWithHeatingMode))
            {
                // Check if thermostat is mixed
                EncodingHVACMode hvacMode;

                // The indexer is used directly, so it decides what happens when the
                // "EncodingHVACMode" key is absent. A value that does not parse leaves the device
                // counted.
                if (device.Infos.Metadatas != null && Enum.TryParse(device.Infos.Metadatas["EncodingHVACMode"], out hvacMode))
                {
                    // A heating-mode thermostat whose encoded HVAC mode is Off is excluded from
                    // the HVAC grouped command.
                    return hvacMode != EncodingHVACMode.Off;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates grouped commands to display. This update is done according to current filter types
        /// </summary>
        private void UpdateGroupedCommands()
        {
            //use method descriptor to avoid time consuming test for devices inside the group
            if (GroupFilterType == GroupFilterType.None)
            {
                HasLightDevices = HasSpecificDeviceCategory(DeviceCategory.Light);
                HasShutterDevices = HasSpecificDeviceTypes(new List<DeviceType>()
                {
                    DeviceType.Shutter,
                    DeviceType.BSO,
                    DeviceType.Roller,
                    DeviceType.ShutterWithStateMode,
                    DeviceType.ShutterFingerMode,
                    DeviceType.ShutterThermoMode,
                    DeviceType.ShutterPositionalMode
                });
                var conditionDeviceTypes = new List<DeviceType>
                {
                    DeviceType.Thermostat,
                    DeviceType.CentralControlUnitSorHvac,
                    DeviceType.ThermostatBoiler,
                    DeviceType.ThermostatWithHeatingMode,
                    DeviceType.ThermostatBoilerWithHeatingMode
                };
                HasHvacDevices = HasSpecificDeviceTypes(conditionDeviceTypes, IsNotMixedThermostatWithNoHVACMode);
                HasSecurityDevices = HasSpecificDeviceCategory(DeviceCategory.Security);
                HasEnergySynthesisDevices = HasSpecificDeviceCategory(DeviceCategory.EnergyMeter);
            }

            // Update corresponding commands
            GlobalCommands.Clear();
            // Indicators and Actions are emptied first, so the remove branches below never find
            // anything; each pass rebuilds the lists from the current flags.
            Indicators.Clear();
            Actions.Clear();

            if (HasLightDevices)
            {
                if (GlobalLightCommandManager != null)
                {
                    if (GlobalLightCommandManager.Indicator != null && !Indicators.Contains(GlobalLightCommandManager.Indicator))
                    {
                        Indicators.Add(GlobalLightCommandManager.Indicator);
                    }

                    if (GlobalLightCommandManager.Action != null && !Actions.Contains(GlobalLightCommandManager.Action))
                    {
                        Actions.Add(GlobalLightCommandManager.Action);
                    }
                }

                GlobalCommands.Add(GlobalLightCommandManager);
            }
            else
            {
                if (GlobalLightCommandManager != null)
                {
                    if (GlobalLightCommandManager.Action != null && Actions.Contains(GlobalLightCommandManager.Action))
                    {
                        Actions.Remove(GlobalLightCommandManager.Action);
                    }

                    if (GlobalLightCommandManager.Indicator != null && Indicators.Contains(GlobalLightCommandManager.Indicator))
                    {
                        Indicators.Remove(GlobalLightCommandManager.Indicator);
                    }
                }
            }

            if (HasShutterDevices)
            {
                if (GlobalShutterCommandManager != null)
                {
                    if ((GlobalShutterCommandManager.Indicator != null) && (!Indicators.Contains(GlobalShutterCommandManager.Indicator)))
                    {
                        Indicators.Add(GlobalShutterCommandManager.Indicator);
                    }

                    if ((GlobalShutterCommandManager.Action != null) && (!Actions.Contains(GlobalShutterCommandManager.Action)))
                    {
                        Actions.Add(GlobalShutterCommandManager.Action);
                    }
                }

                GlobalCommands.Add(GlobalShutterCommandManager);
            }
            else
            {
                if (GlobalShutterCommandManager != null)
                {
                    if ((GlobalShutterCommandManager.Action != null) && (Actions.Contains(GlobalShutterCommandManager.Action)))
                    {
                        Actions.Remove(GlobalShutterCommandManager.Action);
                    }

                    if ((GlobalShutterCommandManager.Indicator != null) && (Indicators.Contains(GlobalShutterCommandManager.Indicator)))
                    {
                        Indicators.Remove(GlobalShutterCommandManager.Indicator);
                    }
                }
            }

            // HVAC has only a global command; no indicator or action is added for it.
            if (HasHvacDevices && GlobalHvacCommandManager != null)
            {
                GlobalCommands.Add(GlobalHvacCommandManager);
            }

            // Update separate energy commands
            if (HasEnergySynthesisDevices)
            {
                if (GlobalEnergySynthesisCommandManager != null && GlobalEnergySynthesisCommandManager.Indicator != null
                    && !EnergySynthesisCommands.Contains(GlobalEnergySynthesisCommandManager.Indicator))
                {
                    EnergySynthesisCommands.Add(GlobalEnergySynthesisCommandManager.Indicator);
                }

                // No commands for this kind of detection
            }
            else
            {
                if (GlobalEnergySynthesisCommandManager != null && GlobalEnergySynthesisCommandManager.Indicator != null && EnergySynthesisCommands.Contains(GlobalEnergySynthesisCommandManager.Indicator))
                {
                    EnergySynthesisCommands.Remove(GlobalEnergySynthesisCommandManager.Indicator);
                }
            }

            // CanShowGroupedActions depends on the flags just recomputed, so the button state must
            // be refreshed after them.
            ShowGroupedActionsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Update shutter state mode command.
        /// </summary>
        private void UpdateShutterStateMode()
        {
            if (GlobalShutterCommandManager != null)
            {
                // Indicator is read without a null check here, unlike in UpdateGroupedCommands.
                GlobalShutterCommandManager.Indicator.HasStateMode = HasStateMode;
            }
        }

        /// <summary>
        ///     Clear the current filter
        /// </summary>
        public void ResetFilters()
        {
            // If the group is currently in a filter selection mode then
            if (GroupFilterType != GroupFilterType.None)
            {
                m_EquipmentViewMode = "Default";

                // Regenerate it our way : use all our available items and generate a matching representative (and base) ItemCollection
                this.m_AllItems.Where(i => i.IsActive).ToList().ForEach(i => i.IsActive = false);

                this.m_FilteredDeviceItems.Clear();
                this.m_AllItems.Clear();
                m_FilterTypes.ToList().ForEach(f => f.ResetSelectionState(true));

                // Set before the filter type is cleared, so UpdateCurrentUrlEntry sees -1 and
                // leaves the navigation entry alone.
                SelectedIndex = -1;

                // The setter recomputes the grouped-command flags over the whole group, since the
                // filter is now None.
                GroupFilterType = GroupFilterType.None;
            }

            // Cleared even when no filter was applied, so the next DoSequenceFiltering never
            // matches an old mode and skips.
            m_CurrentSequencePeriodFilter = null;

            DoDefaultModeSorting(true);
            UpdateGroupedCommands();
            UpdateShutterStateMode();
        }

        /// <summary>
        ///     Restore default view
        /// </summary>
        /// <param name="forceMode">If true then put it in this mode</param>
        private void DoDefaultModeSorting(bool forceMode)
        {
            // the filter operation just finished
            m_GroupFilterType = GroupFilterType.None;

            // Do the actual sorting 
            List<ResourceItemViewModelBase> sortedItems = m_EquipmentResourceSorter.GetDefaultModeSortedItems(this);
            bool needChange = false;

            // Ok which mean : see if our group items contains the exact same set and order that the sorted list , just to check if we need an update or not
            if (m_AllItems.Count == sortedItems.Count)
            {
                for (int i = 0; (i < sortedItems.Count) && (!needChange); i++)
                {
                    if (m_AllItems[i] == sortedItems[i])
                    {
                        continue;
                    }

                    needChange = true;
                }
            }

            // If no differences detected between our current collection and the sorted list, no modes were detected (or differents), and we are not in force mode, skip this update
            if (!needChange && !forceMode)
            {
                return;
            }

            // Update all our collections
            this.m_ReferenceGroupItems.Clear();
            // Child groups are taken again from the sorted list, so their order follows the sorter
            // and not the alphabetical order set in Initialize.
            this.m_ReferenceGroupItems.AddRange(sortedItems.OfType<GroupViewModel>());
            this.m_FilteredDeviceItems.Clear();
            this.m_AllItems.Clear();
            this.m_FilteredDeviceItems.AddRange(sortedItems.OfType<EquipmentViewModelBase>().ToList());
            this.m_AllItems.AddRange(sortedItems);

            // Notify the view that we do have items to display
            RaisePropertyChanged(() => HasItems);
        }

        /// <summary>
        /// Performs filtering operation on the group childreen
        /// </summary>
        /// <param name="types">Types used to filter the items</param>
        /// <param name="excludingGroupedCommandAggregatedDevices">if set to <c>true</c> [excluding grouped command
        /// aggregated device]</param>
        public void DoDeviceTypeFiltering(List<DeviceType> types, bool excludingGroupedCommandAggregatedDevices)
        {
            // Clear active items set
            this.m_AllItems.Clear();
            this.m_FilteredDeviceItems.Clear();
            // -1 marks "no page selected"; UpdateCurrentUrlEntry treats -1 as invalid and returns.
            this.SelectedIndex = -1;

            IsBusy = true;

            // Do the actual sorting 
            List<EquipmentViewModelBase> filteredItems = this.m_EquipmentResourceFilters.GetDevicesByTypes(this, types, excludingGroupedCommandAggregatedDevices);

            // Update our collections
            m_FilteredDeviceItems.AddRange(filteredItems);
            m_AllItems.AddRange(filteredItems);
            // An empty type list counts as no filter, so HasFilterApplied stays false and the
            // grouped-command flags are recomputed over the whole group. Setting the property, not
            // the field, raises the notifications and refreshes the grouped commands.
            GroupFilterType = (types.Count == 0) ? GroupFilterType.None : GroupFilterType.DeviceType;
            m_CurrentSequencePeriodFilter = null;
            IsBusy = false;

            RaisePropertyChanged(() => HasItems);
        }

        /// <summary>
        /// Performs filtering operation on the group childreen
        /// </summary>
        /// <param name="categories">Categories used to filter the items</param>
        /// <param name="updateSelectionFilterRequired">This boolean indicates if we need to update categories is
        /// selected or not </param>
        /// <param name="isExcludingGroupedCommandAggregatedDevices">if set to <c>true</c> [excluding grouped command
        /// aggregated device]</param>
        /// <param name="exceptedDeviceTypes">if set to <c>true</c> [excluding grouped command aggregated device]</param>
        public void DoDeviceCategoryFiltering(List<DeviceCategory> categories,
            bool updateSelectionFilterRequired,
            string viewMode,
            bool isExcludingGroupedCommandAggregatedDevices, List<DeviceType> exceptedDeviceTypes = null)
        {
            IsBusy = true;

            // Sequences filter
            m_CurrentSequencePeriodFilter = null;

            // Get current highlighted ones
            if (viewMode == m_EquipmentViewMode && m_GroupFilterType == GroupFilterType.DeviceCategory)
            {
                // The three strings compare the requested categories, the selected filter buttons
                // and the categories now shown, all sorted and joined with "|". When all three
                // match, the same filter is already applied and the rebuild is skipped.
                string currentOrderString = string.Join("|", categories.OrderBy(c => c).ToArray());
                string previousFilteredString =
                    string.Join("|", Filters.Where(c => c.IsSelected).Select(c => c.Category).OrderBy(c => c).ToArray());
                string currentDevicesString =
                    string.Join("|", Devices.Select(c => c.Category).Distinct().OrderBy(c => c).ToArray());

                if ((currentOrderString == previousFilteredString) && (previousFilteredString == currentDevicesString))
                {
                    // IsBusy is set at the start, so every early exit must clear it again.
                    IsBusy = false;
                    return;
                }
            }

            m_EquipmentViewMode = viewMode;

            // Do the actual sorting 
            this.m_AllItems.Clear();
            this.m_FilteredDeviceItems.Clear();

            if (updateSelectionFilterRequired)
            {
                this.Filters.ToList().ForEach(f =>
                {
                    f.ResetSelectionState(true);

                    // Mimic it as if received by main view type selection
                    f.IsSelected = categories.Contains(f.Category);
                });
            }

            // Get the actual filtered item 
            List<EquipmentViewModelBase> filteredItems = this.m_EquipmentResourceFilters.GetSortedDeviceCategories(this, categories, viewMode, isExcludingGroupedCommandAggregatedDevices, exceptedDeviceTypes);

            // Update our collections
            m_FilteredDeviceItems.AddRange(filteredItems);
            m_AllItems.AddRange(filteredItems);
            // An empty category list means no filter, as for device types. The property setter
            // runs UpdateGroupedCommands with the filtered Devices already in place.
            GroupFilterType = (categories.Count == 0) ? GroupFilterType.None : GroupFilterType.DeviceCategory;

            IsBusy = false;
            RaisePropertyChanged(() => HasItems);
        }

        /// <summary>
        /// Show cameras into the current group
        /// </summary>
        public void DoCameraFiltering()
        {
            // Sequences filter
            m_CurrentSequencePeriodFilter = null;

            // Do the actual sorting 
            m_AllItems.Clear();
            m_FilteredDeviceItems.Clear();

            // Get the actual filtered item 
            List<CameraViewModel> filteredItems = m_EquipmentResourceFilters.GetAllSortedCameraItems();

            // Update our collections
            m_FilteredDeviceItems.AddRange(filteredItems);
            m_AllItems.AddRange(filteredItems);
            GroupFilterType = GroupFilterType.Camera;

            IsBusy = false;
            RaisePropertyChanged(() => HasItems);
        }

        /// <summary>
        /// Show sequences into the current group
        /// </summary>
        /// <param name="mode">The sequence period mode</param>
        public void DoSequenceFiltering(SequencePeriodFilterMode mode)
        {
            // Do not update if not necessary
            if (m_CurrentSequencePeriodFilter.HasValue && m_CurrentSequencePeriodFilter.Value == mode)
            {
                return;
            }

            m_CurrentSequencePeriodFilter = mode;

            // Do the actual sorting 
            m_AllItems.Clear();
            m_FilteredDeviceItems.Clear();

            IsBusy = true;

            // Get the actual filtered item 
            List<SequenceViewModel> filteredItems = m_EquipmentResourceFilters.GetAllSortedSequenceItems(mode);

            // Update our collections
            m_FilteredDeviceItems.AddRange(filteredItems);
            m_AllItems.AddRange(filteredItems);
            GroupFilterType = GroupFilterType.Sequence;

            IsBusy = false;
            RaisePropertyChanged(() => HasItems);
        }

        /// <summary>
        /// Update current navigation URI to add equipmentId parameter, it's called to be able to display the window with
        /// the last element selected
        /// </summary>
        private void UpdateCurrentUrlEntry()
        {
            IRegionNavigationJournalEntry navEntry = NavigationService.GetCurrentEntry("MainRegion");

            if (navEntry == null)
            {
                return;
            }

            string currentUrlString = navEntry.Uri.OriginalString;

            // We are not using the typical manner so we have to skip this
            if (string.IsNullOrEmpty(currentUrlString) || !currentUrlString.Contains("equipmentId"))
            {
                return;
            }

            // Current index error
            if ((Devices.Count <= SelectedIndex) || (SelectedIndex == -1))
            {
                return;
            }

            // Select the current element
            EquipmentViewModelBase equipment = Devices[SelectedIndex];

            // Update the current url
            currentUrlString = NavigationService.ReplaceQueryStringValue(currentUrlString, "equipmentId", equipment.Id);
            NavigationService.UpdateCurrentNavigationUri("MainRegion", new Uri(currentUrlString, UriKind.Relative));
        }

        /// <summary>
        /// Get this group parents
        /// </summary>
        /// <returns>This group parents</returns>
        private IEnumerable<GroupViewModel> GetParentGroups()
        {
            GroupViewModel currentGroup = this;
            while (currentGroup != null && currentGroup.Parent != null)
            {
                GroupViewModel outGroup = currentGroup.Parent;
                currentGroup = outGroup;
                yield return outGroup;
            }
        }

        /// <summary>
        /// Select the page containing the equipment by its id
        /// </summary>
        /// <param name="equipmentId">The equipment id</param>
        public void SelectItem(string equipmentId)
        {
            if (string.IsNullOrEmpty(equipmentId))
            {
                return;
            }

            EquipmentViewModelBase item = Devices.FirstOrDefault(d => d.Id == equipmentId);

            // Only remembered while the page size is 0, because only then can the page not be
            // computed yet; a non-zero size clears it.
            m_LastEquipmentIdSelected = (ItemsCountByPage == 0) ? equipmentId : null;
            // With a page size, the index is the page holding the item; for example, item 7 with 3
            // per page gives page 2. With no page size (0), the index is the item's own position
            // and the id is kept so the page can be recomputed once a size arrives. An id not
            // found in Devices gives IndexOf -1, which becomes page 0 when there is a page size,
            // or -1 when there is none. The field is set directly, so UpdateCurrentUrlEntry and
            // UpdateActiveItems do not run here.
            m_SelectedIndex = (ItemsCountByPage != 0) ? (Devices.IndexOf(item) / ItemsCountByPage) : (Devices.IndexOf(item));
            RaisePropertyChanged(() => SelectedIndex);
        }

        /// <summary>
        /// Update the Favorites field of the Group
        /// </summary>
        /// <param name="newFavorites">All the Favorites</param>
        public override void UpdateFavorites(Favorite newFavorites)
        {
            if (newFavorites == null)
            {
                return;
            }

            // If the group has at least one favorite items
            IsFavorite = newFavorites.FavoriteItems.ContainsKey(0) && newFavorites.FavoriteItems[0].Contains(Id);

            //Cascade the info to all equipments (straight on reference collections) and update the favorites status of all our childreens
            m_AllItems.OfType<HouseItemViewModelBase>().ForEach(hi => hi.UpdateFavorites(newFavorites));

            UpdateLocalFilterTypes();
        }

        /// <summary>
        /// updates the available local filters, i.e filters that only appear for this group since they depend on what
        /// kind of and type of devices are hosted in this group
        /// </summary>
        private void UpdateLocalFilterTypes()
        {
            m_FilterTypes.Clear();
            m_FavoritesFilterTypes.Clear();

            m_FilterTypes.AddRange(Categories.OrderBy(c => c).Select(f => new DeviceCategoryViewModel(f)));
            m_FilterTypes.ForEach(f => f.HasFavoriteItems = HasDeviceCategoryAsFavorite(f.Category));
        }

        #region Grouped actions

        /// <summary>
        ///     Checks if we can issue a UI command to view the grouped actions / commands
        /// </summary>
        /// <returns>True if we can show it </returns>
        private bool CanShowGroupedActions()
        {
            if ((GroupFilterType != GroupFilterType.None) && (m_EquipmentViewMode == "Default"))
            {
                if ((GroupFilterType == GroupFilterType.DeviceType) || (GroupFilterType == GroupFilterType.DeviceCategory))
                {
                    // With a type or category filter in default mode, only the categories of the
                    // visible devices decide.
                    List<DeviceCategory> categories = Devices.Select(d => d.Category).Distinct().ToList();
                    return (categories.Contains(DeviceCategory.Light) ||
                            categories.Contains(DeviceCategory.Shutter) || categories.Contains(DeviceCategory.EnergyMeter));
                }
            }

            // Outside a type or category filter, the stored recursive flags decide. Security and
            // HVAC alone never enable the grouped actions.
            return (m_HasLightDevices || m_HasShutterDevices || m_HasEnergySynthesisDevices);
        }

        /// <summary>
        ///     Go to grouped actions
        /// </summary>
        private void ShowGroupedActions()
        {
            if (!ProfileService.CurrentProfile.IsDevicesDisplayed)
            {
                return;
            }

            IRegionNavigationService navigationService = NavigationService.GetRegionNavigationService("MainRegion");
            if (navigationService == null)
            {
                return;
            }

            bool alreadyInTheRightView = false;

            if (navigationService.Journal != null && navigationService.Journal.CurrentEntry != null)
            {
                string currentView = navigationService.Journal.CurrentEntry.Uri.OriginalString;
                // From an equipments or details view the grouped actions open as a dialog in
                // place; from anywhere else the app navigates to the equipments view.
                if (currentView.StartsWith("EquipmentsView") || currentView.StartsWith("EquipmentDetailsView"))
                {
                    alreadyInTheRightView = true;
                }
            }

            if (alreadyInTheRightView)
            {
                DialogBoxService.ShowDialog("GroupGroupedActions",
                    DialogType.Display, Name, this, () => { });
                return;
            }

            NavigationService.SendNavigationRequest(
                "MainRegion",
                new Uri("EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}",
                UriKind.Relative),
                false);
        }

        #endregion

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return string.Format("Group : {0}", Infos.Name);
        }

        /// <summary>
        /// Update the Group with the properties.
        /// </summary>
        /// <param name="properties">The properties to apply</param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            // Properties are applied only when both the id and the device type match this group.
            if (properties == null || properties.DeviceId != Id || properties.DeviceType != (int)Infos.DeviceType)
            {
                return;
            }

            if (m_GlobalLightCommandManager != null)
            {
                m_GlobalLightCommandManager.ApplyProperties(properties);
            }

            if (m_GlobalShutterCommandManager != null)
            {
                m_GlobalShutterCommandManager.ApplyProperties(properties);
            }

            if (m_GlobalHvacCommandManager != null)
            {
                m_GlobalHvacCommandManager.ApplyProperties(properties);
            }

            if (m_GlobalEnergySynthesisCommandManager != null)
            {
                m_GlobalEnergySynthesisCommandManager.ApplyProperties(properties);
            }
        }

        private void OnDeviceGroupExclusionChangedEvent(DeviceViewModelBase device)
        {
            // Only exclusion changes for a device currently shown here matter. The change is then
            // passed up so every ancestor rebuilds its commands in turn.
            if (!Devices.Contains(device))
            {
                return;
            }

            // May had been disabled, so reconstruct actions
            UpdateGroupedCommands();
            UpdateShutterStateMode();

            if (m_ParentGroup != null)
            {
                EventAggregator.GetEvent<GroupCommandsChangedEvent>().Publish(this);
            }
        }

        private void OnDeviceShutterStateModeChangedEvent(DeviceViewModelBase device)
        {
            if (!Devices.Contains(device))
            {
                return;
            }

            // The cast assumes only shutter view models raise this event. The flag takes the value
            // of the last device that changed, not an aggregate of all of them.
            HasStateMode = ((ShutterDeviceViewModel)device).HasStateMode;
            UpdateShutterStateMode();

            if (m_ParentGroup != null)
            {
                EventAggregator.GetEvent<GroupCommandsChangedEvent>().Publish(this);
            }
        }

        private void OnGroupCommandsChangedEvent(GroupViewModel group)
        {
            // Only direct children are handled; each level republishes for its own parent, so the
            // event climbs the tree one level at a time.
            if (!m_ReferenceGroupItems.Contains(group))
            {
                return;
            }

            HasStateMode = group.HasStateMode;

            // May had been disabled, so reconstruct actions
            UpdateGroupedCommands();
            UpdateShutterStateMode();

            if (m_ParentGroup != null)
            {
                EventAggregator.GetEvent<GroupCommandsChangedEvent>().Publish(this);
            }
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // A profile change can alter which items are visible, so the default list is rebuilt
            // unconditionally, and any active filter is dropped.
            DoDefaultModeSorting(true);
        }
    }
}
