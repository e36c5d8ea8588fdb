namespace Braroren.Domovea.Modules.Equipments.ViewModels
{
    using System.Collections.Generic;
    using Braroren.Domovea.Controls;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Filters;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;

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
    }
}
