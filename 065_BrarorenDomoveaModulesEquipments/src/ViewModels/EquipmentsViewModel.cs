namespace Braroren.Domovea.Modules.Equipments.ViewModels
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Braroren.Domovea.Business.Caching.Models;
    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using Braroren.Domovea.Controls;
    using Braroren.Domovea.Modules.Equipments.Helpers;
    using Braroren.Domovea.Infrastructure.Events.Device;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Filters;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
    using CommonServiceLocator;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// View model of the equipments views: the group shown, its view mode, and the maps every
    /// group shares so that each device, camera and sequence view model is built once.
    /// </summary>
    public class EquipmentsViewModel : ModuleViewModelBase
    {
        #region Shared maps

        /// <summary>Every equipment view model built, by id (device urn, camera urn or sequence id).</summary>
        public static readonly Dictionary<string, EquipmentViewModelBase> ItemsMap = new Dictionary<string, EquipmentViewModelBase>();

        /// <summary>The camera view models, by camera urn.</summary>
        public static readonly Dictionary<string, CameraViewModel> CamerasItemsMap = new Dictionary<string, CameraViewModel>();

        /// <summary>The sequence view models, by sequence id.</summary>
        public static readonly Dictionary<int, SequenceViewModel> SequencesItemsMap = new Dictionary<int, SequenceViewModel>();

        /// <summary>The group view models, by group id.</summary>
        public static readonly Dictionary<string, GroupViewModel> GroupItemsMap = new Dictionary<string, GroupViewModel>();

        /// <summary>The favourite equipments, by id.</summary>
        public static readonly Dictionary<string, EquipmentViewModelBase> FavoritesItemsMap = new Dictionary<string, EquipmentViewModelBase>();

        /// <summary>The category filters shown in favourites mode.</summary>
        public static readonly ExtendedObservableCollection<DeviceCategoryViewModel> FavoritesFilters = new ExtendedObservableCollection<DeviceCategoryViewModel>();

        #endregion

        private readonly IDeviceWrapperService m_DeviceWrapperService;
        private readonly EquipmentResourceBuilderFactory m_EquipmentBuilderFactory;
        private GroupViewModel m_CurrentGroup;
        private string m_ViewMode;
        private CachedImage m_BackgroundImage;

        /// <summary>
        /// Builds the room tree each time a connection has loaded the house configuration.
        /// </summary>
        public EquipmentsViewModel(IDeviceWrapperService deviceWrapperService, EquipmentResourceBuilderFactory equipmentBuilderFactory)
        {
            m_DeviceWrapperService = deviceWrapperService;
            m_EquipmentBuilderFactory = equipmentBuilderFactory;
            EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(OnHouseConfigurationLoadedEvent, ThreadOption.UIThread);
        }

        #region Properties

        /// <summary>
        /// Gets the group shown, taken from the groupId of the last navigation.
        /// </summary>
        public GroupViewModel CurrentGroup
        {
            get { return m_CurrentGroup; }
            private set
            {
                m_CurrentGroup = value;
                RaisePropertyChanged(() => CurrentGroup);
            }
        }

        /// <summary>
        /// Gets the house's root group: the one built without a parent.
        /// </summary>
        public GroupViewModel DefaultGroup
        {
            get { return GroupItemsMap.Values.FirstOrDefault(g => g.Parent == null); }
        }

        /// <summary>
        /// Gets the view mode of the last navigation (equipmentViewMode: Default, Favorites, Cameras...).
        /// </summary>
        public string ViewMode
        {
            get { return m_ViewMode; }
            private set
            {
                m_ViewMode = value;
                RaisePropertyChanged(() => ViewMode);
            }
        }

        /// <summary>
        /// Gets the background image of the current group, while the equipments view shows it.
        /// </summary>
        public CachedImage BackgroundImage
        {
            get { return m_BackgroundImage; }
            private set
            {
                m_BackgroundImage = value;
                RaisePropertyChanged(() => BackgroundImage);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Builds the group view models from the house configuration's root group (the one without
        /// a parent); the groups build their rooms, devices, cameras and sequences. The tree of an
        /// earlier connection is dropped first.
        /// </summary>
        private void OnHouseConfigurationLoadedEvent(object obj)
        {
            if (DefaultGroup != null)
            {
                DefaultGroup.Cleanup();
            }

            GroupItemsMap.Clear();
            ItemsMap.Clear();
            CamerasItemsMap.Clear();
            SequencesItemsMap.Clear();
            FavoritesItemsMap.Clear();
            GroupItem root = m_DeviceWrapperService.HouseConfiguration.Groups.FirstOrDefault(g => g.ParentId == 0);
            if (root != null)
            {
                m_EquipmentBuilderFactory.BuildGroupViewModel(root, null);
            }

            RaisePropertyChanged(() => DefaultGroup);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Takes the view mode and the group from the navigation query.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            ViewMode = navigationContext.Parameters["equipmentViewMode"];
            GroupViewModel group;
            string groupId = navigationContext.Parameters["groupId"];
            CurrentGroup = !string.IsNullOrEmpty(groupId) && GroupItemsMap.TryGetValue(groupId, out group) ? group : DefaultGroup;
        }

        /// <summary>
        /// Gets the detail page address of an equipment of the current group, in the current view mode.
        /// </summary>
        public string GetEquipmentDetailPageUrlForCurrentGroup(string equipmentId)
        {
            return string.Format(CultureInfo.InvariantCulture, "EquipmentDetailsView?equipmentViewMode={0}&equipmentId={1}&groupId={2}", ViewMode, equipmentId, CurrentGroup.Id);
        }

        /// <summary>
        /// Tells whether the navigation entry may be followed: its group, when it names one, must be
        /// a group of the house. The second argument is not used here.
        /// </summary>
        public bool CheckRightToNavigate(string navigationEntry, bool showMessage)
        {
            var query = navigationEntry.Contains("?") ? new UriQuery(navigationEntry.Substring(navigationEntry.IndexOf('?'))) : new UriQuery();
            string groupId = query["groupId"];
            return string.IsNullOrEmpty(groupId) || GroupItemsMap.ContainsKey(groupId);
        }

        /// <summary>
        /// Opens the fast group navigation pop-up over this view model.
        /// </summary>
        public void ShowFastNavigation()
        {
            DialogBoxService.ShowDialog("FastGroupNavigationView", DialogType.CloseOnly, string.Empty, this);
        }

        /// <summary>
        /// Loads the background image of the current group.
        /// </summary>
        public void RefreshBackground()
        {
            if (CurrentGroup != null)
            {
                ServiceLocator.Current.GetInstance<EquipmentResourceBuilderFactory>().GetGroupBackgroundImageAsync(CurrentGroup.Infos, image => BackgroundImage = image);
            }
        }

        /// <summary>
        /// Drops the background image.
        /// </summary>
        public void ClearBackground()
        {
            BackgroundImage = null;
        }

        #endregion
    }
}
