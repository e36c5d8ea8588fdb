/*
 * Declares the contracts the server's device layer is typed against: delegate types for a device's
 * property, timer and counter callbacks, IBasicDevice as the shared device surface, and per-kind
 * interfaces. Some per-kind interfaces extend IBasicDevice (IHomeServer, IIPCamera), one composes
 * service interfaces (IGroup), and a few add a small set of members of their own
 * (IElectricalDevice, IGlobalAlarmControl, ISecurityDevice). No behaviour lives here: every member
 * is an obligation on implementers and a promise to callers. Many interfaces declare no members,
 * so implementing one changes only which interface types a class converts to. IHomeServer and
 * IHomeServerDevice repeat many signatures from the service interfaces, and one class can satisfy
 * each repeated signature with a single public method.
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
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

// The device interfaces: IBasicDevice and the services every device offers, and one interface a device kind (markers matched by name through DeviceBasicTypeAttribute).
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces
{
    /// <summary>
    /// Carries the sender as IBasicDevice, the property name, the value typed object and a
    /// FieldBusMessageType. A value-type value such as a double is boxed, so a subscriber must cast
    /// or unbox it to the type it expects. It is unrelated to
    /// System.ComponentModel.PropertyChangedEventHandler, and a file that imports both namespaces
    /// must qualify the name.
    /// </summary>
    public delegate void PropertyChangedEventHandler(IBasicDevice sender, string propertyName, object propertyValue, FieldBusMessageType fieldBusMessageType);
    /// <summary>
    /// Returns a Guid, the same type that CancelTimerEventHandler's second parameter takes. If an
    /// event of this type has several subscribers, invoking it returns only the last handler's
    /// Guid, because a multicast delegate yields the result of its final invocation.
    /// </summary>
    public delegate Guid StartTimerEventHandler(IBasicDevice sender, TimeSpan delay);
    /// <summary>
    /// Returns nothing, so whoever raises it gets no sign of whether any handler acted on the Guid
    /// it passed.
    /// </summary>
    public delegate void CancelTimerEventHandler(IBasicDevice sender, Guid schedulerDelayMessageId);
    /// <summary>
    /// Unlike the three delegates above, it names the device by a URN string rather than an
    /// IBasicDevice reference, and it passes the counter's property name and a new value typed
    /// object. IMeasureService.ResetCounterEvent is declared with this type.
    /// </summary>
    public delegate void ResetCounterEventHandler(string deviceUrn, string propertyName, object newCounterValue);

    public interface IAlarmControl
    {
    }

    public interface IAlarmSensor
    {
    }

    public interface IAlarmZone
    {
    }

    public interface IAudioZone
    {
    }

    /// <summary>
    /// The surface shared by every device type built on it: identity (Urn, Metadatas), state
    /// (DeviceProperties, GetProperties, DeviceReadingIndication), commands (SendAction,
    /// SetPropertyValue, Invoke, TestDevice, UpdateDevice) and four outbound events. IHomeServer,
    /// IIPCamera and five service interfaces extend it, so any of them can be used where an
    /// IBasicDevice is expected.
    /// </summary>
    public interface IBasicDevice
    {
        /// <summary>
        /// Declared as Action&lt;JournalItemData&gt;, so no sender is passed. A handler subscribed
        /// to several devices cannot tell from the delegate arguments alone which device raised it.
        /// </summary>
        event Action<JournalItemData> AddJournalMessageRequested;
        /// <summary>
        /// CancelTimer takes the Guid type that a StartTimer handler returns. A device that raises
        /// StartTimer can keep that value and pass it back when it raises CancelTimer.
        /// </summary>
        event CancelTimerEventHandler CancelTimer;
        /// <summary>
        /// This property and GetProperties below both return IDeviceProperties. The contract does
        /// not require them to return the same instance, so callers should not rely on reference
        /// identity between the two.
        /// </summary>
        IDeviceProperties DeviceProperties { get; }
        DeviceReadingIndication DeviceReadingIndication { get; set; }
        IDeviceProperties GetProperties();
        /// <summary>
        /// A late-bound entry point: the method name and its single argument are strings, and the
        /// result is object. A misspelt name or an argument that cannot be parsed can only surface
        /// at run time, and the caller must cast the result.
        /// </summary>
        object Invoke(string methodName, string parameter);
        /// <summary>
        /// Settable as a whole Dictionary. Its keys are unique, so a device holds at most one value
        /// per metadata key. Services that also extend IMetaDataService expose metadata through
        /// GetMetadatas/SetMetadatas as well, and nothing in the types ties those calls to this
        /// property.
        /// </summary>
        Dictionary<string, string> Metadatas { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handles a single action and reports through DeviceSendActionResult. The home-server
        /// SendActions overloads take batches and return SendActionsResult instead.
        /// </summary>
        DeviceSendActionResult SendAction(DeviceAction action);
        /// <summary>
        /// Name and value are both strings, so any property with a non-text type must be parsed
        /// from the text by the implementer.
        /// </summary>
        void SetPropertyValue(string propertyName, string propertyValue);
        event StartTimerEventHandler StartTimer;
        void TestDevice();
        void UpdateDevice(string friendlyName, XmlDocument config);
        /// <summary>
        /// Settable, so the contract does not fix a device's URN for its lifetime.
        /// ResetCounterEventHandler and several service members, such as KnxMultiRemove, identify
        /// devices by such a URN string.
        /// </summary>
        string Urn { get; set; }
    }

    public interface IBattery
    {
    }

    public interface IBinaryLight
    {
    }

    public interface IBinaryOutput
    {
    }

    public interface IBinarySensor
    {
    }

    public interface ICO2Sensor
    {
    }

    public interface ICameraPreset
    {
    }

    public interface IDeadManButton
    {
    }

    public interface IDimmableLight
    {
    }

    public interface IECSModeSelector
    {
    }

    public interface IElectricMeter
    {
    }

    /// <summary>
    /// Does not extend IBasicDevice, so an implementer has to add that interface itself to be used
    /// as a device. TariffsListChanged still types its first argument as IBasicDevice.
    /// </summary>
    public interface IElectricalDevice
    {
        MeasureDataType ElectricalType { get; }
        void FireTariffsListEvent();
        void ReadData();
        /// <summary>
        /// Takes a SubscriptionBOV2, the type that IHomeServer.GetSubscription and GetSubscriptions
        /// return.
        /// </summary>
        void RefreshCostsForLast24(SubscriptionBOV2 subscription);
        void Reset24EnergyField();
        void SaveData();
        /// <summary>
        /// A plain settable int. Nothing in the types ties it to the SubscriptionBOV2 passed to
        /// RefreshCostsForLast24 or to the TariffsBO list below, so keeping them consistent is left
        /// to callers and implementers.
        /// </summary>
        int SubscriptionId { get; set; }
        List<TariffBO> TariffsBO { get; set; }
        event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged;
        /// <summary>
        /// The cost is a double, so binary rounding applies: for example, 0.1 + 0.2 gives
        /// 0.30000000000000004. Comparisons of stored costs need a tolerance rather than exact
        /// equality.
        /// </summary>
        void UpdateTariff(int tariffId, double tariffCost);
    }

    public interface IElectricalEnergy
    {
    }

    public interface IElectricalPower
    {
    }

    public interface IElectricalTariff
    {
    }

    public interface IExtendedShutter
    {
    }

    public interface IExtendedShutterBlind
    {
    }

    public interface IGenericDevice
    {
    }

    /// <summary>
    /// Its only member reads the alarm state; nothing on this interface changes it.
    /// </summary>
    public interface IGlobalAlarmControl
    {
        AlarmState GetState();
    }

    public interface IGlobalModeSelector
    {
    }

    /// <summary>
    /// Composes five service interfaces, each of which extends IBasicDevice and IMetaDataService;
    /// those shared bases count once, so their members are not ambiguous. GetEnergyHistory,
    /// IsProduction and IsUsageTotal, however, are declared separately by
    /// IElectricalEnergyIndicationService and IVolumeCountIndicationService. Calling them through
    /// an IGroup reference fails to compile; cast to one of those two interfaces first. A single
    /// public member on the implementing class satisfies both declarations unless it implements
    /// them explicitly.
    /// </summary>
    public interface IGroup : ISwitchPowerService, ITwoWayMotionService, IElectricalEnergyIndicationService, IVolumeCountIndicationService, IModeSetpointControlService
    {
    }

    public interface IHeatingCoolingThermostat
    {
    }

    /// <summary>
    /// Extends IBasicDevice, so the home server is itself a device with a Urn and the four device
    /// events. On top of that it adds client-facing operations on profiles, sequences, scheduling,
    /// cameras, resources, the journal and energy tariffs.
    /// </summary>
    public interface IHomeServer : IBasicDevice
    {
        void AcknowledgeAlerts(List<JournalEntryData> alerts);
        void AddFavoritesItem(string favoriteID, string itemID, ObjectType itemType);
        void ClearCameraArchives(CameraArchiveFilterType filterType, string filterValue);
        void ClearCameraArchivesbyId(List<int> archives);
        void ClearJournalItems(JournalItemFilterType filterType, string filterValue);
        void ConnectMediaCoupler(FieldBusType fieldBusName, bool connect);
        void CreateContainer(string name, string iconID, string backgroundID, ContainerType containerType);
        ProfileData CreateProfile(string name);
        /// <summary>
        /// Both Create methods take a ScheduledTriggerBO and return one. Callers should keep the
        /// returned object rather than assume their argument was changed.
        /// </summary>
        ScheduledTriggerBO CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerBO scheduledTriggerBO);
        ScheduledTriggerBO CreateScheduledSequence(int sequenceId, ScheduledTriggerBO scheduledTriggerBO, SequenceAction sequenceAction);
        string CreateSequenceSnapshot(string name, string icon, ContainerType containerType, string containerID);
        void ExecuteSequenceAction(SequenceAction action, int sequenceID);
        DevicesPropertiesResult GetAllDevicesProperties();
        List<ProfileData> GetAllProfiles();
        byte[] GetArchiveImage(string cameraArchiveID);
        List<CameraArchiveBOV4> GetCameraArchives(CameraArchiveFilterType filterType, string filterValue);
        byte[] GetCameraPresetPreview(int presetID);
        List<CameraPresetBO> GetCameraPresets(string cameraUrn);
        ConfigurationVersions GetConfigurationVersions();
        ProfileBOV9 GetDefaultProfile();
        DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesDataContract propertiesDataContract);
        HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest);
        List<JournalEntryData> GetJournalItems(JournalItemFilterType filterType, string filterValue);
        SequenceInstanceBO GetNextSequenceLaunchDate(int sequenceID);
        ProfileData GetProfileByID(int id);
        /// <summary>
        /// The same four-parameter signature appears on IHomeServerDevice and
        /// IProfileConfigurationService, so one public method on a class that implements all three
        /// satisfies each of them.
        /// </summary>
        ProfilesData GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
        ResourceData GetResourceByGuid(Guid guid);
        ResourceData GetResourceByID(int id);
        ResourceStreamData GetResourceStream(int resourceID);
        ResourceStreamData GetResourceStreamByGuid(Guid resourceGuid);
        ResourcesData GetResourcesByType(ResourceType type);
        List<SequenceTriggeredActionBO> GetScheduledActions();
        List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus();
        List<ScheduledTriggerBO> GetScheduledTriggers();
        SecurityStatusDataContract GetSecurityStatus();
        SequenceInstanceBO GetSequenceInstanceState(int sequenceID, string patternID, DateTime dateTime);
        SequenceMode GetSequenceMode(int sequenceID);
        List<ExtendedNotificationData> GetSequenceNotifications();
        SequenceStateData GetSequenceState(int sequenceID);
        List<SequenceBO> GetSequences();
        List<SequenceBO> GetSequences(ItemFilterType filterType, string filterValue);
        ServerSettingsData GetServerSettings();
        SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory);
        byte[] GetSubscriptionTariffHistory(int subscriptionId);
        List<SubscriptionBOV2> GetSubscriptions(bool includeHistory);
        TariffBO GetTariff(int tariffId, bool includeHistory);
        byte[] GetTariffCostHistory(int tariffId);
        List<TariffBO> GetTariffs(bool includeHistory);
        void RemoveContainer(string id, ContainerType containerType);
        void RemoveFavoriteItems(string favoriteID, string itemID, ObjectType itemType);
        void RemoveProfileExtensions(List<int> extensionsIds);
        int RemoveScheduledTriggers(List<Guid> scheduledTriggersId);
        void RestartServer();
        /// <summary>
        /// The three overloads differ only in the reference type of their single parameter, so
        /// SendActions(null) does not compile as ambiguous. Cast the null to the intended request
        /// type.
        /// </summary>
        SendActionsResult SendActions(SendAutomationActionsRequest actionsReq);
        SendActionsResult SendActions(List<DeviceAction> deviceActions);
        SendActionsResult SendActions(SendProfileActionsRequest actionsReq);
        void SendExtendedNotificationResponse(Guid notificationId, NotificationButton responseButton);
        TriggerExceptionBO SetInstanceState(Guid triggerId, DateTime dateTime, DateTime userDateTime, TriggerExceptionType triggerExceptionType);
        /// <summary>
        /// The object is selected by its string id together with its ObjectType, not by the id
        /// alone. As with IBasicDevice.SetPropertyValue, the value arrives as text.
        /// </summary>
        void SetObjectProperty(string objectID, string value, ObjectType objectType, Property propertyType);
        void SetProfile(ProfileBOV9 profile);
        /// <summary>
        /// The flat overload spells out all 30 profile fields, from ID to amPmMode; the other
        /// overload takes a ProfileBOV9. Runs of same-typed neighbours, such as the four protect
        /// flags and the seven display flags, still compile when they are swapped, so named
        /// arguments are the safer way to call it.
        /// </summary>
        void SetProfile(int ID, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, string weatherStationID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions, bool amPmMode);
        void SetProfileExtensions(List<ProfileExtensionBO> extensions);
        void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger);
        void SetSequenceMode(int sequenceID, SequenceMode sequenceMode);
        void SetTariff(TariffBO tariff, bool ignoreByteArray);
        void SetTariffCurrentCost(int tariffId, double cost);
    }

    /// <summary>
    /// Has no base interface, yet it repeats signatures from IHomeServer,
    /// IMeasuringConfigurationService, ISchedulingService, IProfileConfigurationService and
    /// IMonitoringService, including same-named events such as TariffChange and ServerNotification.
    /// A class that implements several of these can satisfy each matching method or event with one
    /// public declaration. Explicit implementation is needed only where behaviour must differ per
    /// interface.
    /// </summary>
    public interface IHomeServerDevice
    {
        SequenceTriggeredActionBO AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);
        /// <summary>
        /// The two overloads differ in arity (a TimeSpan with an int target, or a whole
        /// CyclicTriggerBO), so overload resolution is never ambiguous, even with null. Both return
        /// a CyclicTriggerBO, as ISchedulingService's pair does.
        /// </summary>
        CyclicTriggerBO AddCyclicTrigger(TimeSpan timeSpan, int target);
        CyclicTriggerBO AddCyclicTrigger(CyclicTriggerBO cyclicTrigger);
        EnergyGatheringBO AddEnergyGathering(string energyGatheringName, MeasureDataType energyGatheringType);
        void AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);
        ProfileData AddProfile(string name);
        SequenceTriggeredActionBO AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);
        HouseStatusTriggeredActionBO AddScheduledHouseStatus(Guid triggerId, int houseStatus);
        ScheduledTriggerBO AddScheduledTrigger(ScheduledTriggerBO triggerToAdd);
        /// <summary>
        /// The flat overload takes thirteen positional values, six of them int (ephemeride, step,
        /// numberOfExecutions, hourOffset, minuteOffset, target). A swap among those ints still
        /// compiles, so named arguments guard against it.
        /// </summary>
        ScheduledTriggerBO AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target);
        SubscriptionBOV2 AddSubscription(string subscriptionName, MeasureDataType subscriptionType, bool isProduction, bool isDefault);
        event Action<AutomationProperties> AutomationPropertiesChanged;
        BackupStatusData Backup(DatabaseArchiveData backupInfo, bool waitForRestoreOperationToComplete);
        Result ClearJournal(JournalFiltersRequest request);
        event Action<ConfigurationVersions> ConfigurationVersionsChanged;
        CyclicTriggerBO CreateCyclicSequence(int sequenceId, CyclicTriggerBO cyclicTriggerBO);
        ExportState DeleteArchiveV2(Content content);
        event Action<ChangeActionEvent, DevicePropertyBO> DevicePropertyChange;
        /// <summary>
        /// EndArchiveSession, GetData, SendFile and both RestoreV2 overloads all take the same Guid
        /// idSession parameter. StartSession is the only member here that returns SessionData.
        /// </summary>
        ExportState EndArchiveSession(Guid idSession, ArchiveSessionOperation action);
        event Action<ChangeActionEvent, EnergyGatheringBO> EnergyGatheringChange;
        void EraseEasyDatabase();
        event FieldBusConnectionStateChangeEventHandler FieldBusConnectionStateChange;
        /// <summary>
        /// The Guid notificationId here is the same parameter type that
        /// FireClientExtendedNotificationDone and SendExtendedNotificationResponse take. The
        /// buttons are offered as a list, while a response carries one NotificationButton.
        /// FireClientNotification below takes a TimeSpan timeOut instead of buttons.
        /// </summary>
        void FireClientExtendedNotification(DateTime date, string title, string message, string cameraID, Guid notificationId, List<NotificationButton> buttons, Severity severity, NotificationType notificationType, string destination);
        void FireClientExtendedNotificationDone(Guid notificationId);
        void FireClientNotification(DateTime date, string title, string message, string cameraID, TimeSpan timeOut, Severity severity);
        void FireFieldBusConnectionStateChange(FieldBusConnectionState fbc);
        void FireSequenceStatusChangeEvent(int sequenceID, SequenceStatus newSequenceState);
        AutomationsPropertiesResult GetAllAutomationProperties();
        ContentListData GetArchiveInformations(bool portalArchive);
        AutomationsPropertiesResult GetAutomationProperties(GetAutomationsPropertiesRequest automationReq);
        ConfigurationVersions GetConfigurationVersions();
        SequenceTriggeredActionBO GetCyclicAction(Guid triggerId, int sequenceId);
        ExportStatusData GetData(Guid idSession, ArchiveContent archiveContent, string idOrPath);
        EasyInstallationBO GetEasyDatabase();
        List<EnergyGatheringBO> GetEnergyGatherings();
        GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest req);
        GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest req);
        HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest);
        List<HouseStatusSequenceBO> GetHouseStatusSequence(int houseStatusID);
        List<HouseStatusSequenceBO> GetHouseStatusSequences();
        GetJournalResult GetJournal(JournalFiltersRequest request);
        ProfileData GetProfileByID(int id);
        /// <summary>
        /// Returns a Stream, which is IDisposable; the caller that receives it should dispose it
        /// after reading. SetProfileCamerasDashboard takes a Stream in the opposite direction.
        /// </summary>
        Stream GetProfileCamerasDashboard(int id);
        GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest);
        ProfilesData GetProfiles();
        ProfilesData GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras);
        SchedulationDefinitionsResult GetSchedulationDefinitions(List<GetSchedulationDefinitionRequest> requests);
        SequenceTriggeredActionBO GetScheduledAction(Guid triggerId, int sequenceId);
        List<SequenceTriggeredActionBO> GetScheduledActions();
        List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus();
        ScheduledObjectsResult GetScheduledObjects(List<GetScheduledObjectRequest> schedulingCriterias);
        List<ScheduledTriggerBO> GetScheduledTriggers();
        List<ExtendedNotificationData> GetSequenceNotifications();
        SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory);
        byte[] GetSubscriptionTemplatesFile();
        List<SubscriptionBOV2> GetSubscriptions(bool includeHistory);
        int GetTariffSize(int tariffId);
        List<UsageBO> GetUsages();
        /// <summary>
        /// Action arguments carry no names: an int, a string, a HistoryItemType and the raw byte[],
        /// in the same order as the declaration on IMeasuringConfigurationService. Subscribers
        /// depend on that position order.
        /// </summary>
        event Action<int, string, HistoryItemType, byte[]> HistoryItemDataChanged;
        ImportStatusData Import(DatabaseImportData importInfo, bool withResources);
        event Action<ChangeActionEvent, MeasureHistoryBO> MeasureHistoryChange;
        event Action<int, DateTime> MeasureHistoryRemoved;
        event Action<ChangeActionEvent, ProfileItem> ProfileItemChanged;
        int RemoveCyclicAction(Guid triggerId, int sequenceId);
        int RemoveCyclicTriggers(List<Guid> cyclicTriggersId);
        void RemoveEnergyGatherings(List<int> energyGatheringsId);
        void RemoveHouseStatusSequence(int houseStatusID, int sequenceID);
        int RemoveScheduledAction(Guid triggerId, int sequenceId);
        int RemoveScheduledHouseStatus(Guid triggerId, int houseStatus);
        int RemoveScheduledTriggers(List<Guid> scheduledTriggersId);
        RestoreStatusData Restore(StoragePlace source, string label);
        /// <summary>
        /// RestoreV2(id, null) is ambiguous between the byte[] and Content overloads and does not
        /// compile without a cast.
        /// </summary>
        ExportState RestoreV2(Guid idSession, byte[] archive);
        ExportState RestoreV2(Guid idSession, Content content);
        event Action<ChangeActionEvent, SchedulationDefinition> SchedulationDefinitionChanged;
        event Action<Instance> ScheduledInstanceChanged;
        SendActionsResult SendActions(SendAutomationActionsRequest actionsReq);
        SendActionsResult SendActions(List<DeviceAction> deviceActions);
        SendActionsResult SendActions(SendProfileActionsRequest actionsReq);
        void SendExtendedNotificationResponse(Guid notificationId, NotificationButton responseButton);
        ExportState SendFile(Guid idSession, ArchiveContent type, string path, byte[] file);
        event ServerExtendedNotificationEventHandler ServerExtendedNotification;
        event ExtendedNotificationDoneEventHandler ServerExtendedNotificationDone;
        event ServerNotificationEventHandler ServerNotification;
        event Action<ServerPropertiesData> ServerPropertiesChanged;
        bool SetCommentV2(Content content);
        void SetCyclicTrigger(CyclicTriggerBO cyclicTrigger);
        void SetEasyDatabase(EasyInstallationBO installation);
        void SetEnergyGathering(EnergyGatheringBO energyGathering);
        Result SetHistoryItemData(SetHistoryItemDataRequest req);
        Result SetHistoryItems(SetHistoryItemsRequest req);
        void SetHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);
        void SetProfile(ProfileBOV9 profile);
        void SetProfile(int ID, string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, string weatherStationID, bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem, bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem, bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem, string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, long version, List<ProfileExtensionBO> extensions, bool amPmMode);
        void SetProfileCamerasDashboard(int profileID, Stream camerasDashboardFile);
        bool SetReferenceV2(Content content);
        Result SetScheduledInstancesState(List<Instance> instancesToModify);
        void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger);
        void SetSubscription(SubscriptionBOV2 subscription, bool ignoreByteArray);
        SessionData StartSession();
        event Action<ChangeActionEvent, SubscriptionBOV2> SubscriptionChange;
        void TakeCameraSnapshot(string cameraUrn, Guid notificationId);
        event Action<ChangeActionEvent, TariffBO> TariffChange;
        Result UpdateProfiles(UpdateProfileItemsRequest profilesRequest);
        UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(List<SchedulationDefinitionOperation> requests);
        /// <summary>
        /// Move and zoom address the camera by int id, while TakeCameraSnapshot above takes a URN
        /// string, so callers need both identifiers available.
        /// </summary>
        void VideoCameraMove(int cameraID, PanTiltZoomAction action);
        void VideoCameraZoom(int cameraID, ZoomAction action);
    }

    public interface IHumiditySensor
    {
    }

    /// <summary>
    /// Adds a settable CameraBOV4 and two call flags to IBasicDevice. Both flags are independent
    /// settable bools, so nothing in the type stops CallInProgress and MissedCall from being true
    /// at the same time.
    /// </summary>
    public interface IIPCamera : IBasicDevice
    {
        bool CallInProgress { get; set; }
        CameraBOV4 Camera { get; set; }
        bool MissedCall { get; set; }
    }

    public interface ILuminositySensor
    {
    }

    /// <summary>
    /// Gives per-key and whole-set access to string metadata. SetMetadatas takes a Dictionary,
    /// whose keys are unique, so one call cannot set the same id twice. PopulateMetadataDone passes
    /// a single bool to its handlers.
    /// </summary>
    public interface IMetaDataService
    {
        string GetMetadata(string metadataId);
        Dictionary<string, string> GetMetadatas();
        void SetMetadata(string metadataId, string metadataValue);
        void SetMetadatas(Dictionary<string, string> metadatas);
        event Action<bool> PopulateMetadataDone;
    }

    public interface IMixedAtcThermostat
    {
    }

    public interface IMixedCommandThermostat
    {
    }

    public interface IMixedElectricMeter
    {
    }

    public interface IMixedShutter
    {
    }

    public interface IMixedShutterBlind
    {
    }

    public interface IMixedThermostat
    {
    }

    public interface INotifyAutomationPropertyChanged
    {
    }

    public interface INotifyServerPropertiesChanged
    {
    }

    public interface IOtherOutput
    {
    }

    public interface IOtherShutter
    {
    }

    public interface IPriority
    {
    }

    public interface IProductionElectricMeter
    {
    }

    public interface IPulseButton
    {
    }

    public interface IPulseElectricMeter
    {
    }

    public interface IPushButton
    {
    }

    public interface IRGBLight
    {
    }

    public interface IRainSensor
    {
    }

    public interface IRelativeDimmableLight
    {
    }

    public interface IScene
    {
    }

    /// <summary>
    /// Pairs a settable ISecurityDeviceManager with SendSecurityAction, which takes the same
    /// DeviceAction type as IBasicDevice.SendAction but returns nothing. The interface does not
    /// extend IBasicDevice, and the settable SecurityManager can hold null until it is assigned.
    /// </summary>
    public interface ISecurityDevice
    {
        ISecurityDeviceManager SecurityManager { get; set; }
        void SendSecurityAction(DeviceAction action);
    }

    public interface IShutter
    {
    }

    public interface IShutterBlind
    {
    }

    public interface ISubElectricMeter
    {
    }

    public interface ITemperatureSensor
    {
    }

    public interface IThermostat
    {
    }

    public interface IVentilation
    {
    }

    public interface IVolumeMeter
    {
    }

    public interface IWeatherComfort
    {
    }

    public interface IWeatherComfort531
    {
    }

    public interface IWeatherStation
    {
    }

    public interface IWindSpeedSensor
    {
    }

}
