/*
 * Declares the service contracts, grouped by concern: configuration of containers, databases,
 * profiles, resources, sequences, settings, the system and cameras; measuring and scheduling;
 * monitoring and history; and device-level services. Five device services extend IBasicDevice and
 * IMetaDataService from the device-interfaces namespace, which imports this one in turn, so the
 * two namespaces refer to each other. The delegates at the top type many of the events these
 * services raise; several other events use Action types that pair a ChangeActionEvent with the
 * changed business object. Outcomes come back in several styles: bool flags, Result objects,
 * ExportState values, int counts and out parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using DeviceAction = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceAction;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

// The service interfaces the devices and the home server (HomeServerDevice) implement; members are those their callers use.
namespace Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces
{
    /// <summary>
    /// Parameterless, so a handler learns only that the event fired. IHistoryService also offers
    /// AllCameraArchivesClearedByUrn, which passes a camera URN string instead.
    /// </summary>
    public delegate void AllCameraArchivesClearedEventHandler();
    /// <summary>
    /// This delegate and the next are keyed by a Guid of the same type as the notificationId passed
    /// to IHomeServerDevice.FireClientExtendedNotification. The response delegate adds the
    /// NotificationButton that was chosen.
    /// </summary>
    public delegate void ExtendedNotificationDoneEventHandler(Guid notificationId);
    public delegate void ExtendedNotificationResponseEventHandler(Guid notificationId, NotificationButton response);
    /// <summary>
    /// Delivers FieldBusConnectionData, while IHomeServerDevice.FireFieldBusConnectionStateChange
    /// takes a FieldBusConnectionState. The two are distinct types in these signatures.
    /// </summary>
    public delegate void FieldBusConnectionStateChangeEventHandler(FieldBusConnectionData fieldBusConnectionState);
    public delegate void FireSequenceStartTimeEventHandler(int sequenceID, DateTime nextStartTime);
    public delegate void FireTriggerDoneEventHandler(Guid patternId);
    /// <summary>
    /// Passes a HouseStatusState, whereas IMonitoringService.GetHouseStatus and SetHouseStatus
    /// exchange the house status as a plain int.
    /// </summary>
    public delegate void HouseStatusChangeEventHandler(HouseStatusState houseStatus);
    /// <summary>
    /// Matches the (int, SequenceStatus) parameters of
    /// IHomeServerDevice.FireSequenceStatusChangeEvent.
    /// </summary>
    public delegate void SequenceStatusChangeEventHandler(int sequenceID, SequenceStatus sequenceState);
    public delegate void ServerContentChangeEventHandler(ServerContentChangeData serverContent);
    public delegate void ServerExtendedNotificationEventHandler(ExtendedNotificationData notificationData);
    public delegate void ServerNotificationEventHandler(NotificationData notificationData);
    /// <summary>
    /// Parameterless; IMonitoringService pairs a ServiceClosing event of this type with
    /// FireServiceClosingEvent.
    /// </summary>
    public delegate void ServiceClosingEventHandler();
    /// <summary>
    /// ISchedulingService declares both HouseStatusTriggerAdded and SequenceTriggerAdded with this
    /// one type, so handlers on either event receive the same int-and-trigger shape.
    /// </summary>
    public delegate void TriggerAddedEventHandler(int sequenceId, ScheduledTriggerBO scheduledTriggerBO);
    /// <summary>
    /// This delegate and the next pair a ChangeActionEvent with the affected business object, the
    /// same shape the Action-typed change events in IMeasuringConfigurationService use.
    /// </summary>
    public delegate void TriggerChangeEventHandler(ChangeActionEvent changeActionEvent, ScheduledTriggerBO scheduledTriggerBO);
    public delegate void TriggerExceptionChangeEventHandler(ChangeActionEvent changeAction, TriggerExceptionBO triggerExceptionBO);

    public interface IAlarmControlService
    {
    }

    /// <summary>
    /// Has the same SetVentilationSpeed(int) signature as IVentilationService, so one public method
    /// satisfies both. The int's range is not fixed by either interface.
    /// </summary>
    public interface IBoostService
    {
        void SetVentilationSpeed(int desiredSpeed);
    }

    public interface ICameraPresetService
    {
    }

    public interface IConfigurationService
    {
        event Action<ConfigurationVersions> ConfigurationVersionsChanged;
        void ConnectMediaCoupler(FieldBusType fieldBusName, bool connect);
        /// <summary>
        /// Returns a long, while the other size getters here (GetMeasuresSize,
        /// GetCamerasArchivesSize and similar) return int, which tops out at 2,147,483,647.
        /// </summary>
        long GetDatabaseSize();
        ServerSettingsData GetServerSettings();
        bool IsCodeValid(string password, int profileID);
        void SetClientRestrictions(string password, bool clientRestricted, bool clientSettingsRestricted);
    }

    /// <summary>
    /// Favorites and groups are both addressed by int id. Items within a group are also int ids,
    /// but items within a favorite are string ids paired with an ObjectType, so the two containers
    /// take different item keys.
    /// </summary>
    public interface IContainerConfigurationService
    {
        void AddCameraToGroup(int id, int cameraID);
        void AddDeviceToGroup(int id, int deviceID);
        FavoriteData AddFavorite(string friendlyName);
        GroupData AddGroup(string name, int parentID, string iconID, string backgroundID, string description);
        /// <summary>
        /// Favorites take Dictionary&lt;ObjectType, List&lt;string&gt;&gt; while groups take
        /// Dictionary&lt;ObjectType, List&lt;int&gt;&gt;. The same item cannot be passed to both
        /// without converting its id.
        /// </summary>
        void AddItemsToFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);
        void AddItemsToGroup(int groupID, Dictionary<ObjectType, List<int>> items);
        void AddSequenceToGroup(int id, int sequenceID);
        ShortcutData AddShortcutToGroup(int id, int shortcutID);
        void AddToFavorite(int favoriteID, string itemID, ObjectType itemType);
        void ClearFavorite(int favoriteID);
        FavoriteData DuplicateFavorite(int favoriteID, string name);
        FavoritesData GetConfigFavorites();
        FavoriteData GetFavorite(int favoriteID);
        GroupData GetGroupByID(int id);
        CamerasData GetGroupCameras(int id);
        DevicesData GetGroupDevices(int id);
        SequencesData GetGroupSequences(int id);
        ShortcutsData GetGroupShortcuts(int id);
        GroupsData GetGroups();
        GroupsData GetGroupsByParentID(int parentID);
        ShortcutsData GetShortcuts();
        void RemoveCameraOfGroup(int id, int cameraID);
        void RemoveDeviceOfGroup(int id, int deviceID);
        void RemoveFavorite(int favoriteID);
        /// <summary>
        /// The list-based removes (RemoveFavorites, RemoveGroups) return int, while the single-item
        /// removes return void.
        /// </summary>
        int RemoveFavorites(List<int> favoritesID);
        void RemoveFromFavorite(int favoriteID, string itemID, ObjectType itemType);
        void RemoveGroup(int id);
        int RemoveGroups(List<int> groupsID);
        void RemoveItemsFromFavorite(int favoriteID, Dictionary<ObjectType, List<string>> items);
        void RemoveItemsOfGroup(int groupID, Dictionary<ObjectType, List<int>> items);
        void RemoveSequenceOfGroup(int id, int sequenceID);
        void RemoveShortcut(int id);
        void SetFavorite(FavoriteBO favorite);
        void SetGroup(GroupBO group);
    }

    /// <summary>
    /// Holds two generations of archive calls side by side. Export, DeleteArchive, SetComment and
    /// SetReference take archive headers or a storage place and label, while ExportV2 and RestoreV2
    /// take a Guid session with Content.
    /// </summary>
    public interface IDatabaseConfigurationService
    {
        ArchiveDeletionStatusData DeleteArchive(StoragePlace location, string label);
        ExportStatusData Export(DatabaseArchiveData exportInfo, bool withResources);
        ExportStatusData ExportV2(Guid sessionId, Content content);
        DatabaseArchiveListData GetDatabaseArchives(bool includePortalArchives);
        DateTime GetLastConfigurationModificationDate();
        PublishInfoData Publish();
        void Reset();
        /// <summary>
        /// As on IHomeServerDevice, passing a null archive is ambiguous between the byte[] and
        /// Content overloads and needs a cast.
        /// </summary>
        ExportState RestoreV2(Guid idSession, byte[] archive);
        ExportState RestoreV2(Guid idSession, Content content);
        bool SetComment(DatabaseArchiveData newHeaderInfo);
        bool SetReference(StoragePlace location, string label);
    }

    /// <summary>
    /// Delivers changes as a List&lt;IDeviceProperties&gt;, so one raise can carry several devices'
    /// properties.
    /// </summary>
    public interface IDeviceService
    {
        event Action<List<IDeviceProperties>> DeviceEnginePropertiesChanged;
    }

    public interface IDimmingRGBService
    {
    }

    public interface IDimmingService
    {
    }

    public interface IDoorphoneSIPService
    {
    }

    /// <summary>
    /// GetETSInstallation and RemoveETSInstallation take no id, so the contract addresses a single
    /// installation at a time. The file type is passed as a plain int.
    /// </summary>
    public interface IETSInstallationService
    {
        ETSInstallationBO AddETSInstallation(string name, int fileType, byte[] etsDatabase);
        ETSInstallationBO GetETSInstallation();
        void RemoveETSInstallation();
        void SetETSInstallation(ETSInstallationBO etsInstallation);
    }

    public interface IEasyDataConfigurationService
    {
    }

    /// <summary>
    /// Its history members have the same shape as IVolumeCountIndicationService's; the two differ
    /// only in the event name. That overlap is what makes the shared members ambiguous through
    /// IGroup.
    /// </summary>
    public interface IElectricalEnergyIndicationService : IBasicDevice, IMetaDataService
    {
        event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange;
        EnergyHistoriesData GetEnergyHistory(HistoryMode mode);
        bool IsProduction { get; set; }
        bool IsUsageTotal { get; set; }
    }

    public interface IElectricalTariffIndicationService
    {
    }

    /// <summary>
    /// GetCurrentObjectModificationTimeSpan returns the same TimeSpan type that both query methods
    /// take as lastModificationMark. The ByIds form narrows the query with the same
    /// Dictionary&lt;ObjectType, List&lt;string&gt;&gt; shape that favorites use.
    /// </summary>
    public interface IExtendedHistoryService
    {
        TimeSpan GetCurrentObjectModificationTimeSpan();
        List<ObjectModificationData> GetLastObjectModifications(TimeSpan lastModificationMark);
        List<ObjectModificationData> GetLastObjectModificationsByIds(TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds);
    }

    public interface IExtendedSystemConfigurationService
    {
        SystemInfoData GetSystemInfo();
        void SetVpnConnectionState(bool state);
    }

    /// <summary>
    /// A bool getter and setter pair; IWindAlarmIndicationService has the same shape.
    /// </summary>
    public interface IFrostAlarmIndicationService
    {
        bool GetFrostAlarmStatus();
        void SetFrostAlarmStatus(bool isFrost);
    }

    /// <summary>
    /// Shares the ReadData and SaveData signatures with IElectricalDevice, so a class implementing
    /// both interfaces needs only one of each.
    /// </summary>
    public interface IGenericDeviceService
    {
        void ReadData();
        void SaveData();
    }

    /// <summary>
    /// GetServerLogFile returns a concrete MemoryStream. Its content is already in memory, so
    /// reading it does no further I/O.
    /// </summary>
    public interface IHistoryService
    {
        event AllCameraArchivesClearedEventHandler AllCameraArchivesCleared;
        event Action<string> AllCameraArchivesClearedByUrn;
        List<CameraArchiveBOV4> GetCameraArchives(CameraArchiveFilterType filterType, string filterValue);
        MemoryStream GetServerLogFile();
    }

    public interface IHomeServerConfiguration
    {
    }

    /// <summary>
    /// Add and Set take the same five values (house status id, sequence id, start, stop, allowed),
    /// and IHomeServerDevice repeats both signatures. start and stop are plain ints, and the types
    /// do not require start to be no greater than stop.
    /// </summary>
    public interface IHouseConfigurationService
    {
        void AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);
        HouseStatusInstanceData GetHouseStatusInstance(int houseStatusInstanceID);
        void RemoveHouseStatusSequence(int houseStatusID, int sequenceID);
        void SetHouseStatusInstance(HouseStatusInstanceBO houseStatusInstance);
        void SetHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);
    }

    public interface IHumidityIndicationService
    {
    }

    /// <summary>
    /// Most device calls take an int deviceID, while KnxMultiRemove takes URN strings, so single
    /// and bulk removal address devices differently. KnxSearchPort returns a string of the same
    /// type KnxConnect takes as portName.
    /// </summary>
    public interface IKnxDevicesConfigurationService
    {
        KnxClockConfigurationBO GetClockConfiguration();
        ResetStatus GetResetStatus();
        /// <summary>
        /// Takes the configuration as an XmlElement, whereas IBasicDevice.UpdateDevice takes a
        /// whole XmlDocument. publicationScope is an int, as in
        /// ISequenceConfigurationService.AddSequence.
        /// </summary>
        DeviceBO KnxAddDevice(string name, string icon, string urn, XmlElement configuration, string deviceType, List<int> groupID, BasicType baseType, string description, int publicationScope);
        void KnxConnect(string portName);
        void KnxDisconnect();
        ControllerStatusData KnxGetControllerStatus();
        DeviceBO KnxGetDeviceById(int deviceID);
        List<DeviceBO> KnxGetDevices();
        XmlDevicesData KnxGetXmlDevices();
        int KnxMultiRemove(List<string> devicesUrn);
        void KnxRemove(int deviceID);
        string KnxSearchPort();
        void KnxSetControllerPhysicalAddress(string newPhysicalAddress);
        void KnxSetDevice(DeviceBO deviceBO);
        void KnxTestDevice(int deviceID);
        bool ResetKnxModule();
        void RestartKnxController();
        void SetClockConfiguration(KnxClockConfigurationBO clockConfig);
    }

    public interface ILuminosityIndicationService
    {
    }

    /// <summary>
    /// Uses ResetCounterEventHandler, which names the device by URN.
    /// </summary>
    public interface IMeasureService
    {
        event ResetCounterEventHandler ResetCounterEvent;
    }

    /// <summary>
    /// Covers measured device properties, their measure histories, subscriptions and tariffs, each
    /// with a change event. Large binary parts (schedulation, reference modes, measure data, tariff
    /// and cost histories) travel as byte[] through dedicated Get/Set pairs. The whole-object
    /// setters take the object together with a bool ignoreByteArray or ignoreByteArrays flag.
    /// </summary>
    public interface IMeasuringConfigurationService
    {
        /// <summary>
        /// In this method and the short AddDeviceProperty overload, a parameter is named
        /// MeasureDataType, the same as its type, which C# allows. Both methods take (deviceUrn,
        /// propertyName, type) in that order.
        /// </summary>
        DevicePropertyBO AddDeviceMeasuringProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType);
        DevicePropertyBO AddDeviceProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType);
        /// <summary>
        /// The long overload begins with (name, type, deviceUrn), reversing the string order of the
        /// short overload. Its eighteen parameters include five ints (subscriptionId, currentYear,
        /// measureMaxSize, usageid, energygatheringid) that compile when swapped.
        /// </summary>
        DevicePropertyBO AddDeviceProperty(string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled, int currentYear, byte[] schedulationDefinition, DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize, bool measureEnabled, TimeSpan measureGarbagePeriodicity, DateTime measureLastGarbage, byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy, int usageid, int energygatheringid);
        MeasureHistoryBO AddMeasureHistory(int devicepropertyId, DateTime startDate);
        SubscriptionBOV2 AddSubscription(string subscriptionName, MeasureDataType subscriptionType, bool isProduction, bool isDefault);
        TariffBO AddTariff(string name, int subscriptionId);
        event Action<ChangeActionEvent, DevicePropertyBO> DevicePropertyChange;
        event Action<ChangeActionEvent, EnergyGatheringBO> EnergyGatheringChange;
        List<DevicePropertyBO> GetDeviceProperties(bool addData);
        List<DevicePropertyBO> GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData);
        DevicePropertyBO GetDeviceProperty(int devicePropertyId, bool addData);
        DevicePropertyBO GetDevicePropertyByName(string deviceUrn, string propertyName, bool addData);
        byte[] GetDevicePropertyReferenceModes(int devicePropertyId);
        byte[] GetDevicePropertySchedulation(int devicePropertyId);
        List<MeasureHistoryBO> GetMeasureHistories(bool includeHistory);
        List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes);
        List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId, bool includeMeasureData, DateTime startDate, DateTime endDate);
        MeasureHistoryBO GetMeasureHistory(int measureHistoryId, bool includeHistory);
        byte[] GetMeasureHistoryData(int measureId);
        int GetMeasureSize(int devicePropertyId);
        int GetMeasuresSize();
        SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory);
        int GetSubscriptionSize(int subscriptionId);
        byte[] GetSubscriptionTariffHistory(int subscriptionId);
        List<SubscriptionBOV2> GetSubscriptions(bool includeHistory);
        int GetSubscriptionsSize();
        TariffBO GetTariff(int tariffId, bool includeHistory);
        byte[] GetTariffCostHistory(int tariffId);
        List<TariffBO> GetTariffs(bool includeHistory);
        int GetTariffsSize();
        event Action<int, string, HistoryItemType, byte[]> HistoryItemDataChanged;
        event Action<int, DateTime> MeasureHistoryRemoved;
        void RemoveDeviceProperties(List<int> devicePropertiesId);
        void RemoveMeasureHistory(List<int> devicepropertiesId);
        void RemoveMeasureHistoryByDevicePropertyId(int deviceProperties);
        void RemoveSubscriptions(List<int> subscriptionsId);
        void RemoveTariffs(List<int> tariffsId);
        /// <summary>
        /// Five setters take the same DevicePropertyBO type and differ only by name and by whether
        /// they take the byte-array flag.
        /// </summary>
        void SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays);
        void SetDevicePropertyGathering(DevicePropertyBO deviceProperty);
        void SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);
        void SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes);
        void SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation);
        void SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);
        void SetDevicePropertySubscription(DevicePropertyBO deviceProperty);
        void SetSubscription(SubscriptionBOV2 subscription, bool ignoreByteArray);
        void SetSubscriptionTariffHistory(int subscriptionId, byte[] tariffHistory);
        void SetTariff(TariffBO tariff, bool ignoreByteArray);
        void SetTariffCostHistory(int tariffId, byte[] tariffCostHistory);
        void SetTariffCurrentCost(int tariffId, double cost);
        event Action<ChangeActionEvent, SubscriptionBOV2> SubscriptionChange;
        event Action<ChangeActionEvent, TariffBO> TariffChange;
    }

    /// <summary>
    /// Sets a target HVACMode but declares no matching getter.
    /// </summary>
    public interface IModeSetpointControlService : IBasicDevice, IMetaDataService
    {
        void SetTargetMode(HVACMode ModeValue);
    }

    public interface IModeSetpointControlServiceV2
    {
    }

    /// <summary>
    /// Mixes read access (devices, groups, profiles, favorites, house status), camera snapshots and
    /// the server-wide events. The house status is exchanged as an int here but delivered as a
    /// HouseStatusState through HouseStatusChange.
    /// </summary>
    public interface IMonitoringService
    {
        event ExtendedNotificationResponseEventHandler ExtendedNotificationResponse;
        event FieldBusConnectionStateChangeEventHandler FieldBusConnectionStateChange;
        void FireServiceClosingEvent();
        List<GroupData> GetAllGroups();
        List<ProfileData> GetAllProfiles();
        List<ShortcutData> GetAllShortcuts();
        byte[] GetCameraSnapshot(string cameraUrn);
        /// <summary>
        /// Nine of the eleven parameters are strings, so a reordering still compiles.
        /// IVideoCamerasConfigurationService.VideoCameraGetCameraImage takes a similar list without
        /// framerateID, so argument lists cannot be copied between the two unchanged.
        /// </summary>
        byte[] GetCameraSnapshot(string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string framerateID, string compressionID, string rotationID, string channelID);
        List<ContainerData> GetContainerItems(ContainerType containerFilterType, string filterValue);
        ProfileBOV9 GetDefaultProfile();
        List<AObjectBO> GetDevices(ItemFilterType deviceFilterType, string filterValue);
        List<FavoriteBO> GetFavorites();
        List<FavoriteData> GetFavoritesItems(string id, string name);
        FieldBusConnectionData GetFieldBusConnectionState();
        int GetHouseStatus();
        HouseStatusInstanceBO GetHouseStatusInstanceByID(int HouseStatusInstanceID);
        List<ScheduledHouseStatusInstanceBO> GetHouseStatusInstances(int houseStatus, int count);
        List<HouseStatusInstanceBO> GetHouseStatusInstances();
        Stream GetProfileSortingOrder(int id);
        Dictionary<int, string> GetProfilesList();
        event HouseStatusChangeEventHandler HouseStatusChange;
        event ServerContentChangeEventHandler ServerContentChange;
        event ServerExtendedNotificationEventHandler ServerExtendedNotification;
        event ExtendedNotificationDoneEventHandler ServerExtendedNotificationDone;
        event ServerNotificationEventHandler ServerNotification;
        event ServiceClosingEventHandler ServiceClosing;
        void SetHouseStatus(int houseStatus);
        void TakeCameraSnapshot(string cameraUrn, Guid notificationId);
    }

    /// <summary>
    /// RemoveContactInfo returns void while RemoveContacts returns an int. Mail configuration goes
    /// in and out as an XmlDocument.
    /// </summary>
    public interface INotificationConfigurationService
    {
        /// <summary>
        /// All ten parameters are strings, so the compiler cannot catch, for example, eMail and
        /// cellPhone passed in each other's place. Named arguments avoid that.
        /// </summary>
        ContactInfoBO AddContactInfo(string icon, string firstName, string lastName, string alias, string eMail, string cellPhone, string officeCellPhone, string im, string url, string address);
        ContactInfoBO GetContactInfo(int id);
        List<ContactInfoBO> GetContactInfos();
        XmlDocument GetMailConfiguration();
        void RemoveContactInfo(int id);
        int RemoveContacts(List<int> contactsId);
        void SetContactInfo(ContactInfoBO contactInfo);
        void SetMailConfiguration(XmlDocument mailConfig);
    }

    public interface IPTZControlService
    {
    }

    public interface IProfileConfigurationService
    {
        ProfileData AddProfile(string name);
        ProfileData GetProfileByID(int id);
        ProfilesData GetProfiles();
        ProfilesData GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
        void RemoveProfile(int profileID, int favoriteID);
        void RemoveProfileExtensions(List<int> extensionsIds);
        /// <summary>
        /// Takes two separate lists, and the types do not require them to have equal counts.
        /// RemoveProfile takes a single profile id and favorite id.
        /// </summary>
        int RemoveProfiles(List<int> profilesID, List<int> favoritesID);
        void SetProfile(ProfileBOV9 profile);
        void SetProfile(int ID, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, string weatherStationID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions, bool amPmMode);
        void SetProfileExtensions(List<ProfileExtensionBO> extensions);
        void SetProfileSortingOrder(int profileID, Stream sortingOrderFile);
    }

    public interface IRGBPresetService
    {
    }

    public interface IRenderingControlService
    {
    }

    /// <summary>
    /// Resources are addressed both by int id and by Guid. ImportResource takes oldGuid as a
    /// string, so a caller holding a Guid passes its text form.
    /// </summary>
    public interface IResourceConfigurationService
    {
        ResourceData AddResource(Stream resource, ResourceType type, string filename);
        ResourceData GetResourceByGuid(Guid guid);
        ResourceData GetResourceByID(int id);
        ResourceStreamData GetResourceStream(int resourceID);
        ResourceStreamData GetResourceStreamByGuid(Guid resourceGuid);
        ResourcesData GetResources();
        ResourcesData GetResourcesByType(ResourceType type);
        /// <summary>
        /// Returns a float, which has about seven significant digits. For example, 16,777,217
        /// cannot be represented and comes back as 16,777,216.
        /// </summary>
        float GetSpaceUsed();
        ResourceData ImportResource(Stream resource, ResourceType type, string oldGuid, string filename);
        void RemoveResource(int resourceID);
        int RemoveResources(List<int> resourcesID);
        ResourceData SetResourceNameByID(int id, string newname);
    }

    /// <summary>
    /// Manages scheduled and cyclic triggers, sequence state and instances, house-status instances
    /// and ephemerides. It raises change events for triggers, trigger exceptions, sequence mode and
    /// sequence status. Many of its signatures are repeated on IHomeServer and IHomeServerDevice.
    /// </summary>
    public interface ISchedulingService
    {
        CyclicTriggerBO AddCyclicTrigger(TimeSpan timeSpan, int target);
        CyclicTriggerBO AddCyclicTrigger(CyclicTriggerBO cyclicTrigger);
        HouseStatusTriggeredActionBO AddScheduledHouseStatus(Guid triggerId, int houseStatus);
        ScheduledTriggerBO AddScheduledTrigger(ScheduledTriggerBO triggerToAdd);
        /// <summary>
        /// Same thirteen-parameter form as on IHomeServerDevice. The DateTimeComponent and
        /// List&lt;DayOfWeek&gt; values sit between int parameters, which does not stop the ints
        /// from being swapped among themselves.
        /// </summary>
        ScheduledTriggerBO AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target);
        ScheduledTriggerBO CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerBO scheduledTriggerBO);
        ScheduledTriggerBO CreateScheduledSequence(int sequenceId, ScheduledTriggerBO scheduledTriggerBO, SequenceAction sequenceAction);
        void EnableSequence(int sequenceID, bool enable);
        event FireSequenceStartTimeEventHandler FireSequenceStartTime;
        List<SequenceClientData> GetClientSequences();
        List<SequenceTriggeredActionBO> GetCyclicActions();
        List<CyclicTriggerBO> GetCyclicTriggers();
        EphemerideData GetEphemerides(DateTime dateEphe);
        /// <summary>
        /// The single-date overload returns one EphemerideData, while the range overload returns a
        /// list.
        /// </summary>
        List<EphemerideData> GetEphemerides(DateTime since, DateTime to);
        List<ScheduledHouseStatusInstanceBO> GetHouseStatusInstances(int houseStatus, int count);
        List<HouseStatusInstanceBO> GetHouseStatusInstances();
        List<ScheduledHouseStatusInstanceBO> GetNextScheduledHouseStatus(int count);
        List<SequenceInstanceBO> GetNextScheduledSequence(int count);
        SequenceInstanceBO GetNextSequenceLaunchDate(int sequenceID);
        bool GetSequenceEnableState(int sequenceID);
        List<SequenceInstanceBO> GetSequenceInstances(int sequenceID, int count);
        SequenceMode GetSequenceMode(int sequenceID);
        List<ExtendedNotificationData> GetSequenceNotifications();
        SequenceStateData GetSequenceState(int sequenceID);
        event TriggerAddedEventHandler HouseStatusTriggerAdded;
        int RemoveCyclicTriggers(List<Guid> cyclicTriggersId);
        int RemoveScheduledTriggers(List<Guid> scheduledTriggersId);
        event TriggerChangeEventHandler ScheduledTriggerChange;
        event SequenceModeChangeEventHandler SequenceModeChange;
        event SequenceStatusChangeEventHandler SequenceStatusChange;
        event TriggerAddedEventHandler SequenceTriggerAdded;
        void SetCyclicTrigger(CyclicTriggerBO cyclicTrigger);
        TriggerExceptionBO SetInstanceState(Guid triggerId, DateTime dateTime, DateTime userDateTime, TriggerExceptionType triggerExceptionType);
        void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger);
        event FireTriggerDoneEventHandler TriggerDoneEvent;
        event TriggerExceptionChangeEventHandler TriggerExceptionChange;
    }

    /// <summary>
    /// Changing the code returns a ChangeCodeResult, whereas checking it returns a plain bool.
    /// SetCodeResult takes a bool.
    /// </summary>
    public interface ISecurityDeviceManager
    {
        ChangeCodeResult ChangeGlobalCode(string oldCode, string newCode);
        bool CheckGlobalCode(string userCode);
        SecurityStatusDataContract GetSecurityStatus();
        void SetCodeResult(bool codeValid);
    }

    /// <summary>
    /// The Fire method takes the same SecurityStatusDataContract type that SecurityStatusChanged
    /// delivers.
    /// </summary>
    public interface ISecurityDeviceService
    {
        void FireSecurityStatusChangeEvent(SecurityStatusDataContract newSecurityStatus);
        event Action<SecurityStatusDataContract> SecurityStatusChanged;
    }

    /// <summary>
    /// Sequences, sequence data and data folders are addressed by int id. The list-based removes
    /// return an int, while RemoveSequence returns void.
    /// </summary>
    public interface ISequenceConfigurationService
    {
        /// <summary>
        /// groupID is a list, so one call can place the sequence in several groups. srml and seml
        /// are plain strings, and publicationScope is an int, as in KnxAddDevice.
        /// </summary>
        SequenceBO AddSequence(string name, string icon, string description, bool visible, bool enable, string srml, string seml, List<int> groupID, SequenceMode sequenceMode, int publicationScope);
        SequenceDataBO AddSequenceData(int dataFolderId, string name, bool constant, string currentValue, string defaultValue, string dataType, int sequenceId, int dataSubType);
        SequenceDataFolderBO AddSequenceDataFolderBO(string name, bool constant, int sequenceOwner);
        void AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId);
        DeviceActionsData GetDeviceActions();
        SequenceBO GetSequence(int sequenceID);
        List<SequenceDataBO> GetSequenceDataBO();
        SequenceDataBO GetSequenceDataBOById(int sequenceDataId);
        List<SequenceDataBO> GetSequenceDataBOBySequenceId(int sequenceId);
        SequenceDataFolderBO GetSequenceDataFolderById(int folderId);
        List<SequenceDataFolderBO> GetSequenceDataFolders();
        List<SequenceDataFolderBO> GetSequenceDataFoldersBySequenceId(int sequenceId);
        List<SequenceBO> GetSequences();
        List<SequenceBO> GetSequences(ItemFilterType filterType, string filterValue);
        TriggerDeviceAddressesData GetTriggerDeviceAddresses();
        void RemoveSequence(int sequenceID);
        int RemoveSequenceDataByFolderId(List<int> folderId);
        int RemoveSequenceDataById(List<int> variableId);
        int RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId);
        int RemoveSequenceDataFolderById(List<int> folderId);
        int RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId);
        int RemoveSequences(List<int> sequencesID);
        void SetSequence(SequenceBO sequence);
        void SetSequenceData(SequenceDataBO sequenceData);
        void SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder);
        void TestSequence(int sequenceID);
    }

    /// <summary>
    /// ISettingsConfigurationServiceV2 below adds two setters but does not extend this interface,
    /// so a class wanting both must implement each.
    /// </summary>
    public interface ISettingsConfigurationService
    {
        ActivationData GetActivationParameters();
        bool GetAutomaticPublication();
        List<string> GetAvailableComPorts();
        ClientRestrictionsData GetClientRestrictions();
        EphemerideInfoData GetEphemeride(DateTime date);
        EphemerideSettingsData GetEphemerideSettings();
        int GetMaxCameraArchives();
        ServerInfoData GetServerInformation();
        VPNConnectionStateDataContract GetVPNConnectionState();
        bool ResetActivationParameters(bool deleteCertificate);
        void Restart();
        ActivationParametersState SetActivationParameters(string serialNumber, string activationCode);
        void SetAutomaticPublication(bool isPublicationAutomatic);
        /// <summary>
        /// Longitude comes before latitude. Both are double, so passing them in latitude-longitude
        /// order compiles and silently swaps the coordinates.
        /// </summary>
        void SetEphemerideSettings(double longitude, double latitude, string cityName);
        void SetMaxCameraArchives(int maxCam);
        void SetServerCurrencySymbol(string currencySymbol);
        void SetServerName(string name);
    }

    public interface ISettingsConfigurationServiceV2
    {
        void SetServerGasCoefficient(double gasCoefficient);
        void SetServerSecurityGlobalCode(string securityGlobalCode);
    }

    public interface ISlatMotionService
    {
    }

    public interface IStillImageService
    {
        event Action<string, CameraAction> CameraActionEvent;
    }

    /// <summary>
    /// Target and status are separate reads, so callers cannot assume GetStatus equals the value
    /// just passed to SetTarget. Toggle takes no argument, and SwitchPowerStatusChange delivers a
    /// single bool.
    /// </summary>
    public interface ISwitchPowerService : IBasicDevice, IMetaDataService
    {
        bool GetStatus();
        bool GetTarget();
        void SetTarget(bool target);
        void Toggle();
        event Action<bool> SwitchPowerStatusChange;
    }

    /// <summary>
    /// Every out parameter must be assigned before a method returns normally, even when it returns
    /// false, so callers always receive values. Those values may be defaults on failure.
    /// </summary>
    public interface ISystemConfigurationService
    {
        bool GetAutomaticDaylightSavingTimeStatus();
        DateTime GetCurrentSystemDateTime();
        bool GetDynamicIPConfiguration(out string primaryDnsIp, out string secondaryDnsIp);
        bool GetFixedIPConfiguration(out string ipAddress, out string subnetMask, out string gatewayIp, out string primaryDnsIp, out string secondaryDnsIp);
        int GetFrontLEDState(int ledNumber);
        bool GetFrontSwitchState();
        string GetSNTPServer();
        string GetSerialNumber();
        byte[] GetServerApplicationConfigurationFile();
        bool GetTelnetServerState();
        /// <summary>
        /// The month, day-of-week and day-in-month values are ushort, so the type alone allows
        /// values outside calendar ranges, such as month 13. SetTimeZoneInformation takes the same
        /// twelve values in the same order as inputs.
        /// </summary>
        bool GetTimeZoneInformation(out string standardName, out int utcOffset, out ushort standardMonth, out ushort standardDayOfWeek, out ushort standardDayInMonth, out DateTime standardTimeOfDay, out int standardLocalOffset, out ushort daylightMonth, out ushort daylightDayOfWeek, out ushort daylightDayInMonth, out DateTime daylightTimeOfDay, out int daylightLocalOffset);
        bool SetAutomaticDaylightSavingTimeStatus(bool enabled);
        bool SetCurrentSystemDateTime(DateTime newDateTime);
        bool SetDynamicIPConfiguration(string primaryDnsIp, string secondaryDnsIp);
        bool SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp, string primaryDnsIp, string secondaryDnsIp);
        void SetFrontLEDState(int ledNumber, int state);
        bool SetSNTPServer(string server);
        bool SetServerApplicationConfigurationFile(byte[] fileContent);
        bool SetTelnetServerState(bool active);
        bool SetTimeZoneInformation(string standardName, int utcOffset, ushort standardMonth, ushort standardDayOfWeek, ushort standardDayInMonth, DateTime standardTimeOfDay, int standardLocalOffset, ushort daylightMonth, ushort daylightDayOfWeek, ushort daylightDayInMonth, DateTime daylightTimeOfDay, int daylightLocalOffset);
        bool SynchronizeDateTimeNow();
    }

    /// <summary>
    /// SetHostName and RestoreHostName report through HostNameErrorCode rather than a bool. Like
    /// ISettingsConfigurationServiceV2, this interface extends no other.
    /// </summary>
    public interface ISystemConfigurationServiceV3
    {
        string GetHostName();
        HostNameErrorCode SetHostName(string newHostName);
        HostNameErrorCode RestoreHostName();
    }

    public interface ITemperatureIndicationService
    {
    }

    public interface ITimerService
    {
        void SetTimerState(TimerState newState);
    }

    /// <summary>
    /// Position is an int in every member that carries it: GetPositionStatus, GetPositionTarget,
    /// SetPositionTarget and TwoWayMotionPositionChange. The contract fixes no range, so
    /// implementers and callers must agree on one. Status travels as a ShutterState, and
    /// GetShutterStateMode is a separate read.
    /// </summary>
    public interface ITwoWayMotionService : IBasicDevice, IMetaDataService
    {
        void Close();
        bool GetPositionEnabled();
        int GetPositionStatus();
        ShutterStateMode GetShutterStateMode();
        ShutterState GetStatus();
        int GetPositionTarget();
        void Open();
        void PositionStepDown();
        void PositionStepUp();
        void SetPositionTarget(int newPosition);
        void Stop();
        event Action<int> TwoWayMotionPositionChange;
        event Action<ShutterState> TwoWayMotionStatusChange;
    }

    public interface IVentilationService
    {
        void SetVentilationSpeed(int desiredSpeed);
    }

    /// <summary>
    /// Cameras are addressed by int id here and removed in bulk by int ids, unlike the URN strings
    /// used by TakeCameraSnapshot.
    /// </summary>
    public interface IVideoCamerasConfigurationService
    {
        int GetCamerasArchivesSize();
        void TestCameraAuthentication(string cameraModelID, string ip, int port, bool authentication, string login, string password);
        void UploadCameraTemplate(Dictionary<string, CameraManufacturer> cameraManufacturers, Dictionary<string, CameraTemplate> cameraTemplates, Dictionary<string, CameraModel> cameraModels, Dictionary<string, CameraFramerateTemplate> cameraFramerateTemplates, Dictionary<string, CameraResolutionTemplate> cameraResolutionFPSTemplates, Dictionary<string, CameraStreamTemplate> cameraStreamTemplates, Dictionary<string, CameraCompressionTemplate> cameraCompressionTemplates, Dictionary<string, CameraRotationTemplate> cameraRotationTemplates, Dictionary<string, CameraChannelTemplate> cameraChannelTemplates);
        /// <summary>
        /// The three VideoCameraAddDevice overloads take 3, 20 and 33 parameters. This short one
        /// puts cameraModelID before the name, while the other two put name first.
        /// </summary>
        CameraBOV4 VideoCameraAddDevice(string cameraModelID, string cameraName, List<int> parentsId);
        CameraBOV4 VideoCameraAddDevice(string name, string icon, string cameraModelID, string urn, List<int> groupID, string addressIP, int port, string login, string password, bool authenticate, string description, bool isSipDoorphone, Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight, string stillImageURL, string videoCameraURL);
        CameraBOV4 VideoCameraAddDevice(string name, string icon, string cameraModelID, string urn, List<int> groupID, string addressIP, int port, string login, string password, bool authenticate, string resolutionID, string framerateID, string compressionID, string rotationID, string streamID, bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled, string patrolSpeed, string channelID, List<CameraPresetBO> presets, string description, bool isSipDoorphone, Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight, string stillImageURL, string videoCameraURL);
        CameraBOV4 VideoCameraDuplicateDevice(CameraBOV4 cameraBO, string name);
        Stream VideoCameraGetCameraImage(int cameraID);
        Stream VideoCameraGetCameraImage(string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string compressionID, string rotationID, string channelID);
        string VideoCameraGetCameraVideoURL(string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string framerateID, string compressionID, string rotationID, string streamID, string channelID);
        CameraBOV4 VideoCameraGetDeviceById(int cameraID);
        List<CameraBOV4> VideoCameraGetDevices();
        List<CameraPresetBO> VideoCameraGetPresetsList(int cameraID);
        XmlDevicesData VideoCameraGetXmlDevices();
        int VideoCameraMultiRemove(List<int> camerasID);
        void VideoCameraRemove(int cameraID);
        CameraBOV4 VideoCameraSetDevice(CameraBOV4 cameraBO);
        void VideoCameraTestDevice(int cameraID);
        /// <summary>
        /// Adding or updating a preset returns the whole List&lt;CameraPresetBO&gt; rather than a
        /// single preset; deletion returns nothing.
        /// </summary>
        List<CameraPresetBO> VideoCameraAddPreset(int cameraID, string name, byte[] previewImage);
        List<CameraPresetBO> VideoCameraUpdatePreset(int presetID, string name, byte[] previewImage, int order);
        void VideoCameraDeletePreset(int presetID);
        void VideoCameraGotoPreset(int presetID);
        void VideoCameraMove(int cameraID, PanTiltZoomAction action);
        void VideoCameraZoom(int cameraID, ZoomAction action);
    }

    /// <summary>
    /// Mirrors IElectricalEnergyIndicationService, but its event is named
    /// VolumeHistoriesDataChange.
    /// </summary>
    public interface IVolumeCountIndicationService : IBasicDevice, IMetaDataService
    {
        EnergyHistoriesData GetEnergyHistory(HistoryMode mode);
        bool IsProduction { get; set; }
        bool IsUsageTotal { get; set; }
        event Action<EnergyHistoriesData, MeasureDataType> VolumeHistoriesDataChange;
    }

    public interface IVolumeFlowIndicationService
    {
    }

    public interface IWeatherComfort531Service
    {
    }

    /// <summary>
    /// IWeatherComfortService below has getters whose return types match these three setters: a
    /// string for sun-tracking state and bools for the other two.
    /// </summary>
    public interface IWeatherComfortIndicationService
    {
        void SetSunTrackingState(string value);
        void SetWeatherComfort(bool value);
        void UpdateWeatherComfortRunning(bool value);
    }

    public interface IWeatherComfortService
    {
        string GetSunTrackingState();
        bool GetWeatherComfort();
        bool GetWeatherComfortRunning();
    }

    /// <summary>
    /// Same bool getter and setter shape as IFrostAlarmIndicationService.
    /// </summary>
    public interface IWindAlarmIndicationService
    {
        bool GetWindAlarmStatus();
        void SetWindAlarmStatus(bool isWind);
    }

    public interface IX10DevicesConfigurationService
    {
    }

}
