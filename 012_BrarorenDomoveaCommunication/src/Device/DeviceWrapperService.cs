/*
 * Holds the house configuration for the connected session and answers device, group, sequence and
 * camera lookups from it. It also forwards device commands and property queries to the session's
 * device servant. The configuration is loaded lazily under a lock, from a cached XML file when the
 * cached version matches the server's and otherwise from the server. Each load from the server
 * replaces the cached file. Pushed configuration updates are compared with the current one,
 * cached, and published as a change event. Connection events subscribe to and unsubscribe from
 * servant and session events, and a disconnect clears all cached state.
 */
namespace Braroren.Domovea.Communication.Device
{
    using Braroren.Domovea.Business.Caching.Models;
    using Braroren.Domovea.Business.HouseConfig.Common;
    using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Models;
    using Braroren.Domovea.Communication.Common;
    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Infrastructure.Events.Device;
    using Braroren.Domovea.Infrastructure.Events.Security;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Localization;
    using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
    using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Wrap calls to the <see cref="DeviceServantProxy"/>
    /// </summary>
    public class DeviceWrapperService : CommunicationServiceBase, IDeviceWrapperService
    {
        /// <summary>
        /// Largest number of device URNs sent in one GetDevicesProperties call. Longer lists are
        /// split into packets of this size.
        /// </summary>
        private const int MAX_DEVICE_PROPERTIES_REQUEST = 100;
        /// <summary>
        /// Guards reads and writes of m_HouseConfiguration through the HouseConfiguration property,
        /// so that a lazy load and a pushed update cannot interleave.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        /// Current configuration. It is null until first loaded and is set back to null by
        /// CleanupService. The lookup methods test this field directly and throw while it is null.
        /// </summary>
        private HouseConfiguration m_HouseConfiguration;
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly ICachingService m_CachingService;
        /// <summary>
        /// Memoised lookup results. The keys are device URNs from GetGroupFromDevice and sequence
        /// ids from GetGroupNamesFromSequence, both in one dictionary. It is emptied whenever the
        /// configuration is replaced or the service is cleaned up, because the stored lists come
        /// from the old configuration.
        /// </summary>
        private readonly Dictionary<string, List<GroupItem>> m_DeviceGroups;
        private bool m_SecurityDevicesLocked;
        private int m_NumberOfAttempts;

        /// <summary>
        /// Both dependencies are required and are asserted non-null before they are stored.
        /// </summary>
        public DeviceWrapperService(
            ISessionWrapperService sessionWrapperService,
            ICachingService cachingService)
        {
            this.AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "DeviceWrapperService.ctor");
            this.AssertArgumentNotNull(cachingService, "cachingService", "DeviceWrapperService.ctor");

            this.m_SessionWrapperService = sessionWrapperService;
            this.m_CachingService = cachingService;
            this.m_DeviceGroups = new Dictionary<string, List<GroupItem>>();
        }

        #region HouseConfiguration

        /// <summary>
        /// The getter loads on first use. The private setter is the single path by which a pushed
        /// configuration replaces the current one.
        /// </summary>
        public HouseConfiguration HouseConfiguration
        {
            get
            {
                lock (this.m_Lock)
                {
                    // GetHouseConfiguration returns null when there is no session, so the field
                    // stays null and the next read tries again.
                    return this.m_HouseConfiguration
                        ?? (this.m_HouseConfiguration = this.GetHouseConfiguration());
                }
            }
            private set
            {
                lock (this.m_Lock)
                {
                    // Assigning the instance already held does nothing: no diff, no cache write
                    // and no event.
                    if (this.m_HouseConfiguration == value)
                    {
                        return;
                    }

                    // This must run before the field is overwritten, because the diff reads the
                    // old configuration from m_HouseConfiguration.
                    HouseConfigurationChangesInfo changesInfo = this.ComputeHouseConfigurationChanges(value);

                    this.m_HouseConfiguration = value;
                    // Group lookups memoised against the old configuration are dropped so that
                    // later calls recompute them from the new one.
                    this.m_DeviceGroups.Clear();

                    // cache
                    this.m_CachingService.UnStoreFamily(new StoreId { FamilyName = "HouseConfiguration\\" });
                    // The whole family is cleared first, so the cache holds only one file, named
                    // after the configuration version (for example
                    // "HouseConfiguration\\<version>.xml"). GetHouseConfiguration relies on this
                    // single entry.
                    StoreId configStoreId = new StoreId
                    {
                        FamilyName = "HouseConfiguration\\",
                        ObjectName = string.Format(
                            "{0}.xml",
                            this.m_HouseConfiguration.ConfigurationVersion)
                    };
                    this.m_CachingService.Store(configStoreId, this.m_HouseConfiguration.SerializeToString());

                    // Subscribers are notified only after the new configuration and cache are in
                    // place, so handlers that read HouseConfiguration see the new data.
                    this.EventAggregator.GetEvent<NotifyConfigurationChangedEvent>().Publish(changesInfo);
                }
            }
        }

        /// <summary>
        /// Gets the changed elements with the versions between the current config (m_HouseConfiguration) and the new one (value)
        /// </summary>
        /// <param name="value">The new config</param>
        /// <returns>The house configurations info</returns>
        private HouseConfigurationChangesInfo ComputeHouseConfigurationChanges(HouseConfiguration value)
        {
            // It starts with no change flags set. Flags are only raised below when a comparison
            // can be made.
            HouseConfigurationChangesInfo changesInfo = new HouseConfigurationChangesInfo(value);

            // When there is no previous configuration, or either side has no version entries, the
            // method compares nothing and returns the info with no flags raised.
            if (this.m_HouseConfiguration != null && value.Versions.Count != 0 && this.m_HouseConfiguration.Versions.Count != 0)
            {
                if (this.m_HouseConfiguration.Versions.Tariff != value.Versions.Tariff)
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsTariffsDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.Profile != value.Versions.Profile)
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsProfilesDirty = true;
                }

                // Tariff, profile and server settings are flagged on a version difference alone.
                // Groups, house statuses, sequences, cameras and devices also need their content
                // comparison to confirm a real change, so a bumped version with identical content
                // raises no flag.
                if (this.m_HouseConfiguration.Versions.Group != value.Versions.Group && this.ComputeGroupsModification(this.m_HouseConfiguration, value))
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsGroupsDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.ServerSettings != value.Versions.ServerSettings)
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsServerSettingsDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.HouseStatus != value.Versions.HouseStatus && this.ComputeHouseStatusesModification(this.m_HouseConfiguration, value))
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsHouseStatusesDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.Sequence != value.Versions.Sequence && this.ComputeSequencesModification(this.m_HouseConfiguration, value))
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsSequencesDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.Camera != value.Versions.Camera && this.ComputeCamerasModification(this.m_HouseConfiguration, value))
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsCamerasDirty = true;
                }

                if (this.m_HouseConfiguration.Versions.Device != value.Versions.Device && this.ComputeDevicesModification(this.m_HouseConfiguration, value))
                {
                    changesInfo.NeedsToReload = true;
                    changesInfo.NotifyUser = true;
                    changesInfo.IsDevicesDirty = true;
                }
            }

            return changesInfo;
        }

        /// <summary>
        /// Computes the groups modification. We need to check modification on app in addition with SVN version, because of possibles little changes
        /// on translations mappings (e.g: 'Salon' => 'Salon de détente' or 'wc' => 'WC')
        /// </summary>
        /// <param name="formerConfig">The former config</param>
        /// <param name="newConfig">The new config</param>
        /// <returns>True if changes detected</returns>
        private bool ComputeGroupsModification(HouseConfiguration formerConfig, HouseConfiguration newConfig)
        {
            EquipmentObjectBaseCollection<GroupItem> formerGroups = formerConfig.Groups;
            EquipmentObjectBaseCollection<GroupItem> newGroups = newConfig.Groups;
            // A different count is reported at once. With equal counts, every new group must find
            // a former group with the same Id.
            if (formerGroups.Count != newGroups.Count)
            {
                return true;
            }

            foreach (GroupItem newGroup in newGroups)
            {
                // Groups are paired by Id. A new Id with no former match means a group was added
                // and another removed.
                var formerGroup = formerGroups.FirstOrDefault(g => g.Id == newGroup.Id);

                if (formerGroup == null)
                {
                    return true;
                }

                // The URN lists count as equal when the counts match and each new URN exists in
                // the former list. For example, ["a","b"] against ["b","a"] shows no change,
                // because order is ignored.
                if (newGroup.CameraUrns.Count != formerGroup.CameraUrns.Count || newGroup.CameraUrns.Select(urn => formerGroup.CameraUrns.FirstOrDefault(u => u == urn)).Any(formerUrn => formerUrn == null))
                {
                    return true;
                }

                if (newGroup.DeviceUrns.Count != formerGroup.DeviceUrns.Count || newGroup.DeviceUrns.Select(urn => formerGroup.DeviceUrns.FirstOrDefault(u => u == urn)).Any(formerUrn => formerUrn == null))
                {
                    return true;
                }

                // FirstOrDefault on an int list yields 0 when the id is absent, so 0 is the
                // "missing" marker here. A sequence id of 0 in the new list therefore always
                // counts as a change.
                if (newGroup.SequenceIds.Count != formerGroup.SequenceIds.Count || newGroup.SequenceIds.Select(id => formerGroup.SequenceIds.FirstOrDefault(sId => sId == id)).Any(formerId => formerId == 0))
                {
                    return true;
                }

                // Shortcuts are matched by their Id only. Other shortcut fields are not compared.
                if (newGroup.Shortcuts.Count != formerGroup.Shortcuts.Count || newGroup.Shortcuts.Select(sc => formerGroup.Shortcuts.FirstOrDefault(scId => scId.Id == sc.Id)).Any(formerScId => formerScId == null))
                {
                    return true;
                }

                if (formerGroup.ParentId != newGroup.ParentId)
                {
                    return true;
                }

                if (formerGroup.BackgroundId != newGroup.BackgroundId)
                {
                    return true;
                }

                if (formerGroup.IconId != newGroup.IconId)
                {
                    return true;
                }

                if (formerGroup.Description != newGroup.Description)
                {
                    return true;
                }

                if (formerGroup.Name != newGroup.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Computes the devices modification.
        /// </summary>
        /// <param name="formerConfig">The former config</param>
        /// <param name="newConfig">The new config</param>
        /// <returns>True if changes detected</returns>
        private bool ComputeDevicesModification(HouseConfiguration formerConfig, HouseConfiguration newConfig)
        {
            // Devices are compared per category. A category must keep its Id and its device count,
            // and each device is then matched by Id.
            var formerCategories = formerConfig.Categories;
            var newCategories = newConfig.Categories;
            if (formerCategories.Count != newCategories.Count)
            {
                return true;
            }

            foreach (var newCategory in newCategories)
            {
                var formerCategory = formerCategories.FirstOrDefault(g => g.Id == newCategory.Id);

                // A missing category and a different device count within a category are both
                // treated as a change.
                if (formerCategory == null || formerCategory.Devices.Count != newCategory.Devices.Count)
                {
                    return true;
                }

                foreach (var newDevice in newCategory.Devices)
                {
                    var formerDevice = formerCategory.Devices.FirstOrDefault(d => d.Id == newDevice.Id);

                    if (formerDevice == null)
                    {
                        return true;
                    }

                    if (formerDevice.IconId != newDevice.IconId)
                    {
                        return true;
                    }

                    if (formerDevice.Description != newDevice.Description)
                    {
                        return true;
                    }

                    if (formerDevice.Name != newDevice.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Computes the house statuses modification.
        /// </summary>
        /// <param name="formerConfig">The former config</param>
        /// <param name="newConfig">The new config</param>
        /// <returns>True if changes detected</returns>
        private bool ComputeHouseStatusesModification(HouseConfiguration formerConfig, HouseConfiguration newConfig)
        {
            var formerHouseStatuses = formerConfig.HouseStatuses;
            var newHouseStatuses = newConfig.HouseStatuses;

            if (formerHouseStatuses.Count != newHouseStatuses.Count)
            {
                return true;
            }

            // The lookup pairs each new status with the former status of the same Id. The result
            // is true if any pair has no former match or differs in Description, Name or IconId.
            return newHouseStatuses.Select(newHouseStatus => new
            {
                formerHouseStatus = formerHouseStatuses.FirstOrDefault(g => g.Id == newHouseStatus.Id),
                newHouseStatus
            }).Where(
                h =>
                    h.formerHouseStatus == null
                    || h.formerHouseStatus.Description != h.newHouseStatus.Description
                    || h.formerHouseStatus.Name != h.newHouseStatus.Name
                    || h.formerHouseStatus.IconId != h.newHouseStatus.IconId).Select(h => h.newHouseStatus).Any();
        }

        /// <summary>
        /// Computes the sequences modification.
        /// </summary>
        /// <param name="formerConfig">The former config</param>
        /// <param name="newConfig">The new config</param>
        /// <returns>True if changes detected</returns>
        private bool ComputeSequencesModification(HouseConfiguration formerConfig, HouseConfiguration newConfig)
        {
            var formerSequences = formerConfig.Sequences;
            var newSequences = newConfig.Sequences;

            // Sequences are matched by Id and compared on IconId, Description and Name only.
            if (formerSequences.Count != newSequences.Count)
            {
                return true;
            }

            foreach (var newSequence in newSequences)
            {
                var formerSequence = formerSequences.FirstOrDefault(g => g.Id == newSequence.Id);

                if (formerSequence == null)
                {
                    return true;
                }

                if (formerSequence.IconId != newSequence.IconId)
                {
                    return true;
                }

                if (formerSequence.Description != newSequence.Description)
                {
                    return true;
                }

                if (formerSequence.Name != newSequence.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Computes the cameras modification.
        /// </summary>
        /// <param name="formerConfig">The former config</param>
        /// <param name="newConfig">The new config</param>
        /// <returns>True if changes detected</returns>
        private bool ComputeCamerasModification(HouseConfiguration formerConfig, HouseConfiguration newConfig)
        {
            var formerCameras = formerConfig.Cameras;
            var newCameras = newConfig.Cameras;

            if (formerCameras.Count != newCameras.Count)
            {
                return true;
            }

            foreach (var newCamera in newCameras)
            {
                var formerCamera = formerCameras.FirstOrDefault(g => g.Id == newCamera.Id);

                if (formerCamera == null)
                {
                    return true;
                }

                if (formerCamera.IconId != newCamera.IconId)
                {
                    return true;
                }

                if (formerCamera.Description != newCamera.Description)
                {
                    return true;
                }

                if (formerCamera.Name != newCamera.Name)
                {
                    return true;
                }

                // Cameras are compared on their capability flags as well as on identity and text
                // fields, so toggling pan, preset, tilt or zoom counts as a change.
                if (formerCamera.IsPanEnabled != newCamera.IsPanEnabled)
                {
                    return true;
                }

                if (formerCamera.IsPresetEnabled != newCamera.IsPresetEnabled)
                {
                    return true;
                }

                if (formerCamera.IsTiltEnabled != newCamera.IsTiltEnabled)
                {
                    return true;
                }

                if (formerCamera.IsZoomEnabled != newCamera.IsZoomEnabled)
                {
                    return true;
                }

                if (formerCamera.Presets != newCamera.Presets)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion HouseConfiguration

        /// <summary>
        /// Yields null when there is no session. Callers test it for null before use, and then skip
        /// the request silently.
        /// </summary>
        private DeviceServantProxy DeviceServant
        {
            get
            {
                return this.m_SessionWrapperService.Session == null ? null : this.m_SessionWrapperService.Session.DeviceServant;
            }
        }

        /// <summary>
        /// Raises PropertyChanged only on an actual change, so repeated status pushes with the same
        /// value do not notify bindings.
        /// </summary>
        public bool SecurityDevicesLocked
        {
            get
            {
                return this.m_SecurityDevicesLocked;
            }
            set
            {
                if (this.m_SecurityDevicesLocked != value)
                {
                    this.m_SecurityDevicesLocked = value;
                    this.RaisePropertyChanged(() => this.SecurityDevicesLocked);
                }
            }
        }

        public int NumberOfAttempts
        {
            get
            {
                return this.m_NumberOfAttempts;
            }
            set
            {
                if (this.m_NumberOfAttempts != value)
                {
                    this.m_NumberOfAttempts = value;
                    this.RaisePropertyChanged(() => this.NumberOfAttempts);
                }
            }
        }

        #region House Configuration

        /// <summary>
        /// Gets the configuration of house starting from the home informations
        /// </summary>
        /// <returns>The configuration of the house</returns>
        public HouseConfiguration GetHouseConfiguration()
        {
            // Loads only when nothing is held and a session exists. Otherwise the current value is
            // returned, which may be null.
            if (this.m_HouseConfiguration == null && this.m_SessionWrapperService.Session != null)
            {
                try
                {
                    // Asks the server only for the version string, so that the full configuration
                    // can be fetched only when the cache is stale.
                    string versionFromServer = this.m_SessionWrapperService.Session.GetCurrentHouseConfigurationVersions().HouseConfigurationVersion;
                    StoreId configurationFullCachePath = new StoreId { FamilyName = "HouseConfiguration\\", ObjectName = string.Format("{0}.xml", versionFromServer) };
                    // Takes the first cached object in the family. Because the family is cleared
                    // before every store, this is the one cached configuration file, if any.
                    StoreId currentStoreId = this.m_CachingService.GetObjectsByFamily(new StoreId { FamilyName = "HouseConfiguration\\" }, false).FirstOrDefault();

                    XElement config;
                    // The cache is used only when its store id equals the one built from the
                    // server version, meaning the cached file name carries the same version.
                    if (currentStoreId != null && currentStoreId.Equals(configurationFullCachePath))
                    {
                        // actual stored config is up to date, we load it from file instead of getting it from server
                        string xmlConfig = this.m_CachingService.GetAsString(currentStoreId);
                        config = XElement.Parse(xmlConfig);
                    }
                    else
                    {
                        // nothing stored or out of date, delete storage and get it from server then store it
                        this.m_CachingService.UnStoreFamily(new StoreId { FamilyName = "HouseConfiguration\\" });
                        // Requests every element type from the server and caches the raw XML under
                        // the server's version for the next start.
                        config = this.m_SessionWrapperService.Session.GetHouseConfiguration(ElementType.All);
                        this.m_CachingService.Store(configurationFullCachePath, config.ToString());
                    }

                    // The field is assigned before Load. If Load throws, the catch below sets it
                    // back to null.
                    this.m_HouseConfiguration = new HouseConfiguration();
                    this.m_HouseConfiguration.Load(config);
                }
                catch (Exception)
                {
                    // Ex: 13/02/2017 -> House configuration data is corrupted because
                    // the user changed these data from disk and restart the computer in the middle of the changes
                    this.m_HouseConfiguration = null;
                    // A cached file that cannot be parsed or loaded is deleted so that the next
                    // attempt fetches from the server. The exception is still rethrown to the
                    // caller.
                    this.m_CachingService.UnStoreFamily(new StoreId { FamilyName = "HouseConfiguration\\" });
                    throw;
                }
            }

            return this.m_HouseConfiguration;
        }

        /// <summary>
        /// Runs GetHouseConfiguration through the base class's async helper, which passes the
        /// result or the error to the callback.
        /// </summary>
        public void GetHouseConfigurationAsync(
            Action<GenericAsyncServiceResult<HouseConfiguration>> callback,
            bool synchronizeToUiThread = true)
        {
            this.ExecuteGenericAsyncServiceRequestAction(
                this.GetHouseConfiguration,
                callback,
                synchronizeToUiThread);
        }

        #endregion House Configuration

        #region Device

        /// <summary>
        /// Gets the full list of devices by type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        public IEnumerable<DeviceItem> GetDevicesByType(DeviceType deviceType)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            // Reading the property here, not the field, can trigger the lazy load. This differs
            // from the other lookups, which throw while the field is null.
            if (this.HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            // While not connected, the result is an empty list rather than the configuration's
            // devices.
            if (this.m_SessionWrapperService.IsConnected)
            {
                return this.HouseConfiguration.Categories.SelectMany(c => c.Devices.Where(d => d.DeviceType == deviceType)).ToList();
            }

            return new List<DeviceItem>();
        }

        /// <summary>
        /// Gets the full list of devices by types.
        /// </summary>
        /// <param name="deviceTypes">Types of the device.</param>
        /// <returns></returns>
        public IEnumerable<DeviceItem> GetDevicesByTypes(List<DeviceType> deviceTypes)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            // This tests the field, so the method throws if no configuration has been loaded yet,
            // even when a session exists.
            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            var devices = new List<DeviceItem>();

            if (this.m_SessionWrapperService.IsConnected)
            {
                var result = new List<DeviceItem>();
                result.AddRange(this.HouseConfiguration.Categories.SelectMany(
                    c => c.Devices.Where(d => deviceTypes.Contains(d.DeviceType))).ToList());
                // Cameras whose DeviceType is requested are appended after the category devices,
                // so the result can mix both kinds.
                result.AddRange(this.HouseConfiguration.Cameras.Where(c => deviceTypes.Contains(c.DeviceType)).ToList());
                return result;
            }

            // This is reached only while disconnected, and the list is empty at this point, so the
            // result is an empty array.
            return devices.Where(d => d != null).ToArray();
        }

        /// <summary>
        /// Gets the full list of devices by type for a specified group.
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="deviceTypes">Types of the device.</param>
        /// <returns></returns>
        public IEnumerable<DeviceItem> GetDevicesByGroupIdAndTypes(string groupId,List<DeviceType> deviceTypes)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            // A null or empty group id returns an empty list. This method does not check
            // IsConnected.
            if (!String.IsNullOrEmpty(groupId))
            {
                var deviceUrns = this.HouseConfiguration.Groups.FirstOrDefault(g => g.Id.ToString() == groupId).DeviceUrns;

                // Devices are first narrowed to the group's URNs and then filtered by type.
                // Cameras are not included.
                var devices = this.HouseConfiguration.Categories.SelectMany(c => c.Devices.Where(d => deviceUrns.Contains(d.Urn))).ToList();

                return devices.Where(d => deviceTypes.Contains(d.DeviceType)).ToList();
            }

            return new List<DeviceItem>();
        }

        public DeviceItem GetDeviceByUrn(string deviceUrn)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            // The search goes through categories in order and returns the first device with the
            // URN, or null when none has it.
            return this.HouseConfiguration.Categories.Select(c => c.Devices.FirstOrDefault(d => d.Urn == deviceUrn))
                .FirstOrDefault(searchedDevice => searchedDevice != null);
        }

        public GroupItem GetGroupById(string groupId)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            // Ids are formatted with the invariant culture before the string comparison against
            // groupId.
            return this.HouseConfiguration.Groups.FirstOrDefault(g => g.Id.ToString(CultureInfo.InvariantCulture) == groupId);
        }

        public SequenceItem GetSequenceById(string sequenceId)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            return this.HouseConfiguration.Sequences.FirstOrDefault(g => g.Id.ToString(CultureInfo.InvariantCulture) == sequenceId);
        }

        public CameraItem GetCameraByUrn(string urn)
        {
            if (this.m_SessionWrapperService.Session == null)
            {
                throw new InvalidOperationException("Session not initilized");
            }

            if (this.m_HouseConfiguration == null)
            {
                throw new InvalidOperationException("House configuration not loaded");
            }

            return this.HouseConfiguration.Cameras.FirstOrDefault(camera => camera.Urn == urn);
        }

        /// <summary>
        /// Gets the list of GroupItem instance from a given device urn.
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <returns></returns>
        public List<GroupItem> GetGroupFromDevice(string deviceUrn)
        {
            List<GroupItem> result;
            // The first call for a URN computes and stores the list. Later calls return the same
            // list instance until the cache is cleared.
            if (this.m_DeviceGroups.ContainsKey(deviceUrn))
            {
                result = this.m_DeviceGroups[deviceUrn];
            }
            else
            {
                // Both device and camera URN lists are checked, and the groups are sorted by Name.
                result = this.HouseConfiguration.Groups.Where(g => g.DeviceUrns.Contains(deviceUrn) || g.CameraUrns.Contains(deviceUrn)).Select(g => g).OrderBy(g => g.Name).ToList();
                this.m_DeviceGroups.Add(deviceUrn, result);
            }

            return result;
        }

        public List<GroupItem> GetGroupNamesFromSequence(int sequenceId)
        {
            List<GroupItem> result;
            // Sequence results share m_DeviceGroups with device results, keyed by the sequence id
            // as an invariant-culture string.
            if (this.m_DeviceGroups.ContainsKey(sequenceId.ToString(CultureInfo.InvariantCulture)))
            {
                result = this.m_DeviceGroups[sequenceId.ToString(CultureInfo.InvariantCulture)];
            }
            else
            {
                result = this.HouseConfiguration.Groups.Where(g => g.SequenceIds.Contains(sequenceId)).Select(g => g).OrderBy(g => g.Name).ToList();
                this.m_DeviceGroups.Add(sequenceId.ToString(CultureInfo.InvariantCulture), result);
            }

            return result;
        }

        public void GetDevicePropertiesAsync(
            string deviceUrn,
            Action<GenericAsyncServiceResult<DeviceProperties>> callback,
            bool includeMetadata = false,
            bool synchronizeToUiThread = true)
        {
            // Without a servant no request is made and the callback is never invoked.
            if (this.DeviceServant != null)
            {
                this.ExecuteGenericAsyncServiceRequestAction(() =>  this.DeviceServant.GetDeviceProperties(deviceUrn, includeMetadata), callback, synchronizeToUiThread);
            }
        }

        public void GetDevicesPropertiesByTypesAsync(
            List<DeviceType> deviceTypes,
            Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback,
            bool includeMetadata = false,
            bool synchronizeToUiThread = true)
        {
            // GetDevicesByTypes can throw here when there is no session or loaded configuration.
            // It returns both devices and cameras, so camera URNs are queried as well.
            var deviceUrns = this.GetDevicesByTypes(deviceTypes).ToList();
            if (deviceUrns != null && deviceUrns.Count > 0)
            {
                List<string> ids = deviceUrns.Select(d => d.Urn).ToList();

                if (this.DeviceServant != null && ids != null && ids.Count > 0)
                {
                    // we call method by packet of MAX_DEVICE_PROPERTIES_REQUEST
                    for (int packetIndex = 0; packetIndex <= ids.Count / MAX_DEVICE_PROPERTIES_REQUEST; packetIndex++)
                    {
                        // The loop runs Count/100+1 times, and empty packets are skipped. For 250
                        // URNs, packets 0, 1 and 2 take 100, 100 and 50. For 200 URNs, packet 2 is
                        // empty and is not sent.
                        List<string> devicesRequest = ids.Skip(packetIndex * MAX_DEVICE_PROPERTIES_REQUEST).Take(MAX_DEVICE_PROPERTIES_REQUEST).ToList();
                        if (devicesRequest.Count > 0)
                        {
                            // Each packet is a separate async request, so the callback fires once
                            // per packet with only that packet's properties.
                            this.ExecuteGenericAsyncServiceRequestAction(() =>  this.DeviceServant.GetDevicesProperties(devicesRequest, includeMetadata), callback, synchronizeToUiThread);
                        }
                    }
                }
            }
        }

        public void GetGroupsPropertiesAsync(
            Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback, bool includeMetadata = false,
            bool synchronizeToUiThread = true)
        {
            // Group ids, formatted with the invariant culture, are sent to the same properties
            // call used for device URNs, all in one request with no packet split.
            var groupIds = this.HouseConfiguration.Groups.Select(g => g.Id.ToString(CultureInfo.InvariantCulture)).ToList();
            if (this.DeviceServant != null && groupIds != null && groupIds.Count > 0)
            {
                this.ExecuteGenericAsyncServiceRequestAction(() =>  this.DeviceServant.GetDevicesProperties(groupIds, includeMetadata), callback, synchronizeToUiThread);
            }
        }

        public void GetAllDevicePropertiesAsync(
            Action<GenericAsyncServiceResult<List<DeviceProperties>>> callback,
            bool synchronizeToUiThread = true)
        {
            if (this.DeviceServant != null)
            {
                // Requests properties for every device at once, with no URN list and no metadata
                // option.
                this.ExecuteGenericAsyncServiceRequestAction(() => this.DeviceServant.GetAllDeviceProperties(), callback, synchronizeToUiThread);
            }
        }

        /// <summary>
        /// Builds a DeviceAction from the id, method name and optional indexed parameters, then
        /// sends it through the overload below.
        /// </summary>
        private MethodResult SendAction(
            string deviceId,
            string methodName,
            Dictionary<int, string> parameters = null)
        {
            DeviceAction action = new DeviceAction(deviceId, methodName, parameters);

            return this.SendAction(action);
        }

        /// <summary>
        /// This goes to the session's servant directly, not through the null-checked DeviceServant
        /// property, and runs inside the async action built by the callers.
        /// </summary>
        private MethodResult SendAction(DeviceAction action)
        {
            return this.m_SessionWrapperService.Session.DeviceServant.SendAction(action);
        }

        /// <summary>
        /// The callback is optional here and the default does not marshal to the UI thread, unlike
        /// the query methods.
        /// </summary>
        public void SendDeviceActionAsync(
            string deviceId,
            string methodName,
            Dictionary<int, string> parameters = null,
            Action<GenericAsyncServiceResult<MethodResult>> callback = null,
            bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceRequestAction(() => this.SendAction(deviceId, methodName, parameters), callback, synchronizeToUiThread);
        }

        public void SendAlarmGroupTargetDeviceActionAsync(
            string deviceId,
            string methodName,
            string code,
            Dictionary<int, bool> groupStates,
            Action<GenericAsyncServiceResult<MethodResult>> callback = null,
            bool synchronizeToUiThread = false)
        {
            // Carries the code and the per-group states in a dedicated action type, which is sent
            // through the same SendAction path as plain actions.
            SetAlarmGroupTargetDeviceAction securityAction = new SetAlarmGroupTargetDeviceAction
            {
                DeviceId = deviceId,
                MethodName = methodName,
                Code = code,
                GroupStates = groupStates
            };

            this.ExecuteGenericAsyncServiceRequestAction(() => this.SendAction(securityAction), callback, synchronizeToUiThread);
        }

        #endregion Device

        #region SimpleMessage / Service

        /// <summary>
        /// Initializes the security locked status.
        /// </summary>
        private void InitSecurityLockedStatus()
        {
            // Called after a connection to read the current lock state and attempt count once.
            // Later changes arrive through OnSecurityStatusChanged.
            if (this.DeviceServant != null)
            {
                SecurityStatusData securityStatus = this.DeviceServant.GetSecurityStatus();
                if (securityStatus != null)
                {
                    this.SecurityDevicesLocked = securityStatus.IsBlocked;
                    this.NumberOfAttempts = securityStatus.NumberOfAttempts;
                }
            }
        }

        /// <summary>
        /// Cleanups the service.
        /// </summary>
        private void CleanupService()
        {
            // Detaches the handlers that OnUserConnexionStateChangedEvent attached, provided the
            // servant and session still exist.
            if (this.DeviceServant != null)
            {
                this.DeviceServant.DevicesPropertiesChanged -= this.OnDeviceServantDevicesPropertiesChanged;
                this.DeviceServant.SecurityStatusChanged -= this.OnSecurityStatusChanged;
            }

            if (this.m_SessionWrapperService.Session != null)
            {
                this.m_SessionWrapperService.Session.HouseConfigurationChanged -= this.OnHouseConfigurationChanged;
            }

            this.m_DeviceGroups.Clear();
            // Clearing the field means the next access to HouseConfiguration reloads from the
            // cache or the server.
            this.m_HouseConfiguration = null;
        }

        /// <summary>
        /// Updates both bound properties and then publishes the attempt count. Events with no data
        /// are ignored.
        /// </summary>
        private void OnSecurityStatusChanged(object sender, Open.Common.CommunicationLayer.Clients.Events.SecurityStatusEventArgs e)
        {
            if (e != null && e.Data != null)
            {
                this.SecurityDevicesLocked = e.Data.IsBlocked;
                this.NumberOfAttempts = e.Data.NumberOfAttempts;
                this.EventAggregator.GetEvent<SecurityStatusChangedEvent>().Publish(e.Data.NumberOfAttempts);
            }
        }

        /// <summary>
        /// Relays the servant's pushed property changes to subscribers through the event aggregator
        /// without transforming them.
        /// </summary>
        private void OnDeviceServantDevicesPropertiesChanged(
            object sender,
            Open.Common.CommunicationLayer.Clients.Events.DevicesPropertiesEventArgs properties)
        {
            if (properties != null)
            {
                this.EventAggregator.GetEvent<DevicePropertiesChangedEvent>().Publish(
                    properties.Data);
            }
        }

        /// <summary>
        /// Server closing, communication loss and disconnection all reset the service the same way.
        /// </summary>
        protected override void OnServerClosing(object sender)
        {
            this.CleanupService();
        }

        protected override void OnCommunicationLost(object sender)
        {
            this.CleanupService();
        }

        protected override void OnCommunicationDisconnected(object sender)
        {
            this.CleanupService();
        }

        /// <summary>
        /// Nothing is done here. Subscriptions are made when the user connection state reports
        /// connected.
        /// </summary>
        protected override void OnCommunicationConnected(object sender)
        {
        }

        #endregion SimpleMessage / Service

        private void OnHouseConfigurationChanged(object sender, Open.Common.CommunicationLayer.Clients.Events.HouseConfigurationEventArgs houseConfiguration)
        {
            // A push without data leaves the current configuration untouched.
            if (houseConfiguration.Data == null)
            {
                return;
            }

            var config = new HouseConfiguration();
            config.Load(houseConfiguration.Data);
            // Assigning through the property runs the diff, clears the group memo, rewrites the
            // cache and publishes the change event.
            this.HouseConfiguration = config;
        }

        /// <summary>
        /// A disconnect resets the service. A connect attaches the servant and session handlers and
        /// then reads the security status.
        /// </summary>
        protected override void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            if (!isConnected)
            {
                this.CleanupService();
                return;
            }

            // Each connection attaches the handlers, and each CleanupService detaches them.
            if (this.DeviceServant != null)
            {
                this.DeviceServant.DevicesPropertiesChanged += this.OnDeviceServantDevicesPropertiesChanged;
                this.DeviceServant.SecurityStatusChanged += this.OnSecurityStatusChanged;
            }

            if (this.m_SessionWrapperService.Session != null)
            {
                this.m_SessionWrapperService.Session.HouseConfigurationChanged += this.OnHouseConfigurationChanged;
            }
            // This runs after the subscriptions, so a status change pushed during the initial read
            // is still received.
            this.InitSecurityLockedStatus();
        }
    }
}
