/*
 * Wraps one device from the house configuration as a view model that child action and indicator
 * view models hang off. The constructor copies identity from the DeviceItem and looks up the
 * device's group names once; display strings built from them are cached on first read. Initialize
 * pushes the item's metadata into device-specific actions and indicators, reads the group
 * aggregation exclusion flag, then marks the model initialized and derives its category from the
 * device type. Later ApplyProperties calls forward property updates only when both device id and
 * type match. Favorites are toggled through the profile service, and favorite state is read back
 * from numbered lists keyed by category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using CommonServiceLocator;
using DeviceType = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base
{
    public abstract class DeviceViewModelBase : EquipmentViewModelBase
    {
        #region Fields

        /// <summary>
        /// Filled once in the constructor, so group membership changes made afterwards are not
        /// reflected in Groups.
        /// </summary>
        private readonly List<string> m_GroupNames;
        /// <summary>
        /// Kept so Initialize can push its Metadatas to children and GetDeviceCategory can switch
        /// on its DeviceType.
        /// </summary>
        private readonly DeviceItem m_DeviceInfos;

        private bool m_IsGroupHintMode;
        private bool m_GroupAggregationExclusion;
        /// <summary>
        /// Lazily built caches for the Groups and GroupsOrDescriptionString getters.
        /// </summary>
        private string m_Groups;
        private string m_GroupsOrDescription;

        #endregion

        #region Constructor

        /// <summary>
        /// Id and Urn are both set from deviceInfos.Urn, which ApplyProperties and UpdateFavorites
        /// rely on when matching incoming data to this device.
        /// </summary>
        protected DeviceViewModelBase(IProfileWrapperService profileWrapperService,
                                      IDeviceWrapperService deviceWrapperService,
                                      ISizeService sizeService,
                                      ICachedResourceService cachedResourceService,
                                      DeviceItem deviceInfos,
                                      ContainerType containerType = ContainerType.Device)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, containerType)
        {
            m_DeviceInfos = deviceInfos;
            Urn = deviceInfos.Urn;
            Name = deviceInfos.Name;
            Description = deviceInfos.Description;

            Id = deviceInfos.Urn;
            // Only names are kept; the group lookup runs here, before Initialize.
            m_GroupNames = deviceWrapperService.GetGroupFromDevice(deviceInfos.Urn).Select(g => g.Name).ToList();
        }

        #endregion

        #region Properties

        public string Urn { get; protected set; }

        public DeviceItem Infos
        {
            get { return m_DeviceInfos; }
        }

        public string Groups
        {
            // Joins once and caches, e.g. groups "Kitchen" and "Hall" give "Kitchen, Hall"; an
            // empty group list yields an empty string, which is non-null and so also cached.
            get { return m_Groups ?? (m_Groups = string.Join(", ", m_GroupNames.ToArray())); }
        }

        public string GroupsOrDescriptionString
        {
            get
            {
                // The cache test uses IsNullOrEmpty, so when both the description and the group
                // list are empty, the value is recomputed on every read.
                if (string.IsNullOrEmpty(m_GroupsOrDescription))
                {
                    if (string.IsNullOrEmpty(Description))
                    {
                        m_GroupsOrDescription = Groups;
                        // Flags that the text shown is the group list rather than a description,
                        // which the view can style differently.
                        IsGroupHintMode = true;
                    }
                    else
                    {
                        m_GroupsOrDescription = Description;
                        IsGroupHintMode = false;
                    }
                }

                return m_GroupsOrDescription;
            }
        }

        public bool IsGroupHintMode
        {
            get { return m_IsGroupHintMode; }
            // Raises change notification only on a real change, so repeated reads of
            // GroupsOrDescriptionString do not spam bindings.
            private set
            {
                if (m_IsGroupHintMode == value)
                {
                    return;
                }

                m_IsGroupHintMode = value;

                RaisePropertyChanged(() => IsGroupHintMode);
            }
        }

        public bool GroupAggregationExclusion
        {
            get
            {
                return m_GroupAggregationExclusion;
            }

            set
            {
                if (m_GroupAggregationExclusion == value)
                {
                    return;
                }

                m_GroupAggregationExclusion = value;
                RaisePropertyChanged(() => GroupAggregationExclusion);

                // Listeners are told about exclusion changes only once the model is initialized,
                // so loading the stored value does not look like a user edit.
                if (IsInitialized)
                {
                    EventAggregator.GetEvent<DeviceGroupExclusionChangedEvent>().Publish(this);
                }
            }
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            base.Initialize();
            // Uses the metadata dictionary overload of ApplyProperties; children of other types
            // are skipped by OfType.
            Actions.OfType<DeviceActionViewModelBase>().ForEach(action => action.ApplyProperties(m_DeviceInfos.Metadatas));
            Indicators.OfType<DeviceIndicatorViewModelBase>().ForEach(indicator => indicator.ApplyProperties(m_DeviceInfos.Metadatas));

            bool isExcluded;
            // A missing key, or a value that bool.TryParse rejects (it takes "true" or "false" in
            // any case), leaves the current flag untouched.
            if (m_DeviceInfos.Metadatas.ContainsKey("GroupAggregationExclusion") &&
                bool.TryParse(m_DeviceInfos.Metadatas["GroupAggregationExclusion"], out isExcluded))
            {
                GroupAggregationExclusion = isExcluded;
            }

            // Set after the flag is applied, so that assignment does not publish
            // DeviceGroupExclusionChangedEvent while the flag is still false here.
            IsInitialized = true;
            // Category is computed last; UpdateFavorites reads it to choose which favorites list
            // applies.
            Category = GetDeviceCategory();
        }

        protected override void AddOrRemoveFromFavorites()
        {
            // One-entry request: this device's object type mapped to a list holding only its Urn.
            var objectType = new Dictionary<ObjectType, List<string>>
            {
                { GetObjectType(), new List<string> { Urn } }
            };

            // Acts as a toggle: an existing favorite is removed, otherwise it is added; both
            // report through the same completion callback.
            if (IsFavorite)
            {
                ProfileService.RemoveFromFavoritesAsync(objectType, OnAddOrRemoveFavoritesAsyncCompleted);
            }
            else
            {
                ProfileService.AddToFavoritesAsync(objectType, OnAddOrRemoveFavoritesAsyncCompleted);
            }
        }

        protected override DeviceCategory GetDeviceCategory()
        {
            // Any device type not listed in the switch stays Unknown.
            var category = DeviceCategory.Unknown;

            switch (m_DeviceInfos.DeviceType)
            {
                case DeviceType.CoverUpDown:
                case DeviceType.CoverUpDownStop:
                case DeviceType.CoverUpDownInvert:
                case DeviceType.CoverUpDownStopInvert:
                    category = DeviceCategory.Cover;
                    break;
                case DeviceType.Dimming:
                case DeviceType.StandardLight:
                    category = DeviceCategory.Light;
                    break;
                case DeviceType.HotWater:
                case DeviceType.FancoilFan:
                case DeviceType.FancoilAuto:
                    category = DeviceCategory.Heater;
                    break;
                case DeviceType.FreeAction0:
                case DeviceType.FreeAction1:
                case DeviceType.FreeAction2:
                case DeviceType.FreeAction3:
                case DeviceType.StateShutterL:
                case DeviceType.StateShutterR:
                case DeviceType.StateShutterDk:
                    category = DeviceCategory.ActionButton;
                    break;
                case DeviceType.Generic:
                case DeviceType.SpecificBSH:
                case DeviceType.SpecificBSO:
                case DeviceType.SpecificELCO:
                case DeviceType.SpecificVR:
                case DeviceType.SpecificRTS:
                case DeviceType.SpecificGenericVR:
                case DeviceType.SpecificGenie:
                case DeviceType.AutoTest:
                    category = DeviceCategory.Button;
                    break;
                case DeviceType.Dri:
                    category = DeviceCategory.AlertButton;
                    break;
                case DeviceType.Fts:
                case DeviceType.RaziHybrid:
                case DeviceType.RaziChauffage:
                case DeviceType.RaziConvection:
                case DeviceType.RaziTempConsigneAuto:
                case DeviceType.RaziGenericAuto:
                case DeviceType.RaziGenericVR:
                case DeviceType.RaziDate:
                case DeviceType.Icd_Technical:
                    category = DeviceCategory.Thermostat;
                    break;
                case DeviceType.Magnet:
                case DeviceType.MotionDetector:
                case DeviceType.Da:
                case DeviceType.Sdcl:
                    category = DeviceCategory.Sensor;
                    break;
                case DeviceType.GeneralSecurity:
                case DeviceType.FireSetting:
                case DeviceType.GeneralAlarm:
                case DeviceType.FreeTechnical:
                case DeviceType.TechnicalNoDisturb:
                case DeviceType.TechnicalConstructorError:
                case DeviceType.TechnicalNoOutLandscapeDarkening:
                case DeviceType.TechnicalBatteryFault:
                case DeviceType.TechnicalComMod:
                case DeviceType.TechnicalDkab:
                    category = DeviceCategory.Alert;
                    break;
                case DeviceType.Mrc:
                case DeviceType.Mrc2:
                    category = DeviceCategory.MultimediaRemoteControl;
                    break;
                case DeviceType.EnergyMonitoring:
                case DeviceType.SPE900:
                case DeviceType.Vmc3vt:
                case DeviceType.Vmc3vp:
                    category = DeviceCategory.MonitoringDevice;
                    break;
            }

            return category;
        }

        protected override void ShowDetails()
        {
            var equipmentsViewModel = ServiceLocator.Current.GetInstance<EquipmentsViewModel>();

            // Navigation is silently skipped when the locator yields no equipments view model or
            // no group is selected.
            if (equipmentsViewModel == null || equipmentsViewModel.CurrentGroup == null)
            {
                return;
            }

            var navigationUrl = equipmentsViewModel.GetEquipmentDetailPageUrlForCurrentGroup(Id);
            // The detail page URL comes back relative to the current group and is sent to the
            // "MainRegion" region.
            NavigationService.SendNavigationRequest("MainRegion", new Uri(navigationUrl, UriKind.Relative));
        }

        /// <summary>
        /// Apply properties to device
        /// </summary>
        /// <param name="properties">device properties</param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            // Updates may carry other devices' properties; both the id and the numeric device type
            // must match or the call does nothing.
            if (properties.DeviceId != Id || properties.DeviceType != (int)Infos.DeviceType)
            {
                return;
            }

            Actions.OfType<DeviceActionViewModelBase>().ForEach(action => action.ApplyProperties(properties));
            Indicators.OfType<DeviceIndicatorViewModelBase>().ForEach(indicator => indicator.ApplyProperties(properties));

            // Without the exclusion key, actions and indicators are still updated but the flag
            // keeps its value.
            if (!properties.Metadata.ContainsKey("GroupAggregationExclusion"))
            {
                return;
            }

            bool isExcluded;
            // Unparseable values are ignored; a parsed change goes through the setter and
            // publishes the event once initialized.
            if (bool.TryParse(properties.Metadata["GroupAggregationExclusion"], out isExcluded))
            {
                GroupAggregationExclusion = isExcluded;
            }
        }

        /// <summary>
        /// Update the favorite state of the device
        /// </summary>
        /// <param name="newFavorites">new favorites</param>
        public override void UpdateFavorites(Favorite newFavorites)
        {
            // A null argument leaves IsFavorite unchanged, but the base class is still called with
            // it.
            if (newFavorites != null)
            {
                // Multimedia remote controls are looked up in favorites list 7, all other devices
                // in list 3; a missing list means not a favorite.
                if (Category == DeviceCategory.MultimediaRemoteControl)
                {
                    IsFavorite = newFavorites.FavoriteItems.ContainsKey(7) &&
                                 newFavorites.FavoriteItems[7].Contains(Urn);
                }
                else
                {
                    IsFavorite = newFavorites.FavoriteItems.ContainsKey(3) &&
                                 newFavorites.FavoriteItems[3].Contains(Urn);
                }
            }

            base.UpdateFavorites(newFavorites);
        }

        public override string ToString()
        {
            // Appends the exclusion flag to the base text, e.g. "<base> - Cmd groupe (True)".
            return string.Format("{0} - Cmd groupe ({1})", base.ToString(), GroupAggregationExclusion);
        }

        #endregion

        #region Event Handling

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);
            // Unlike Initialize and ApplyProperties, this reaches every action and indicator, not
            // only the device-specific subtypes.
            Actions.ForEach(a => a.IsActive = isActiveState);
            Indicators.ForEach(i => i.IsActive = isActiveState);
        }

        #endregion
    }
}
