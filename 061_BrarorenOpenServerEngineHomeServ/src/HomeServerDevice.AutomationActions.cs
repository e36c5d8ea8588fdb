/*
 * Relays data-layer change events to this server's own delegates and events, and pushes several of
 * those changes into m_SerializedConfigurationManager. Gateway messages from the engines are
 * processed one by one in TreatMessage: finished sequence tasks are reported, a system clock
 * change triggers a server-properties broadcast, and journal events are written to the data layer.
 * SendActions runs automation actions that target the house status or sequences and collects one
 * ResultData per failed action. Property queries assemble server and sequence properties. Device
 * actions and device property reads are handed to the engine stored under "DeviceEngine" in
 * m_Core. Dispose detaches the week-model and time-program handlers from the data-layer singleton.
 */
#region imports
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Framework.NetUtils.Ephemeride;
#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer,
        IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService,
        IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService,
        IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged,
        IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService,
        IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService,
        ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService,
        IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService,
        ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService,
        IMeasuringConfigurationService, IETSInstallationService
    {
        /// <summary>
        /// Turns a profile-extension change into a PROFILEEXTENSION content notification keyed by
        /// the extension ID. It then rebuilds a ProfileExtension from the business object and
        /// passes it to FireProfileItemEvent. A null source produces neither notification.
        /// </summary>
        private void DataLayer_ProfileExtensionChanged(Common.Enumerations.ChangeActionEvent sourceEvent, Common.BusinessLayer.BusinessObjects.ProfileExtensionBO source)
        {
            if (source != null)
            {
                ServerContentChangeData serverContentChange;
                // Send notification to the server
                if (m_ServerContentChange != null)
                {
                    // The notification is only built when a server-content subscriber exists.
                    // ChangeValue holds the ID as text, so ID 12 becomes "12".
                    serverContentChange = new ServerContentChangeData();
                    serverContentChange.ChangeAction = sourceEvent;
                    serverContentChange.ChangeObjectType = ObjectType.PROFILEEXTENSION;
                    serverContentChange.ChangeValue = source.ID.ToString();
                    if (m_ServerContentChange != null)
                    {
                        m_ServerContentChange(serverContentChange);
                    }
                }

                // Send notification to all profileExtension items
                ProfileExtension profileExt = new ProfileExtension(source.ID, source.ProfileId, source.Configuration, source.Version, source.ExtensionType);
                // This runs whether or not m_ServerContentChange has subscribers; only the first
                // notification depends on it.
                FireProfileItemEvent(sourceEvent, profileExt);
            }
        }

        /// <summary>
        /// Sends a HOUSESTATUSINSTANCE content notification keyed by the instance ID, then hands
        /// the same event to the serialized configuration manager.
        /// </summary>
        private void DataLayer_HouseStatusInstanceChanged(Common.Enumerations.ChangeActionEvent sourceEvent, HouseStatusInstanceBO source)
        {
            if (source != null)
            {
                ServerContentChangeData serverContentChange = new ServerContentChangeData();
                serverContentChange.ChangeAction = sourceEvent;
                serverContentChange.ChangeObjectType = ObjectType.HOUSESTATUSINSTANCE;
                serverContentChange.ChangeValue = source.ID.ToString();

                if (m_ServerContentChange != null)
                {
                    m_ServerContentChange(serverContentChange);
                }
            }
            // This call sits outside the null test, so it is reached on every call, and only after
            // the content subscribers have run.
            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        void DataLayer_AllCameraArchiveClearedByUrn(string urn)
        {
            FireAllCameraArchivesClearByUrn(urn);
        }

        /// <summary>
        /// Device-property changes are passed through unchanged; calls with a null source are
        /// dropped.
        /// </summary>
        private void DataLayer_DevicePropertyChanged(Common.Enumerations.ChangeActionEvent sourceEvent, DevicePropertyBO source)
        {
            if (source != null && m_DevicePropertyChange != null)
            {
                m_DevicePropertyChange(sourceEvent, source);
            }
        }

        /// <summary>
        /// Tariff history is sent as a raw byte array through the shared history delegate with an
        /// empty property name. The HistoryItemType is what tells receivers how to read the bytes.
        /// </summary>
        private void DataLayer_TariffHistoryChanged(int id, byte[] data)
        {
            if (m_HistoryItemDataChanged != null)
            {
                m_HistoryItemDataChanged(id, String.Empty, Common.Enumerations.HistoryItemType.TARIFF, data);
            }
        }

        private void DataLayer_SubscriptionTariffChangesHistoryChanged(int id, byte[] data)
        {
            if (m_HistoryItemDataChanged != null)
            {
                m_HistoryItemDataChanged(id, String.Empty, Common.Enumerations.HistoryItemType.SUBSCRIPTION_TARIFF_CHANGES, data);
            }
        }

        /// <summary>
        /// For DEVICE_PROPERTY history, the second argument names which part of the device property
        /// the bytes hold. Here it is "MeasureReferenceModes"; the next handler uses
        /// "SchedulationDefinition" with the same type.
        /// </summary>
        private void DataLayer_DevicePropertyMeasureReferenceModesChanged(int id, byte[] data)
        {
            if (m_HistoryItemDataChanged != null)
            {
                m_HistoryItemDataChanged(id, "MeasureReferenceModes", Common.Enumerations.HistoryItemType.DEVICE_PROPERTY, data);
            }
        }

        private void DataLayer_DevicePropertySchedulationDefinitionChanged(int id, byte[] data)
        {
            if (m_HistoryItemDataChanged != null)
            {
                m_HistoryItemDataChanged(id, "SchedulationDefinition", Common.Enumerations.HistoryItemType.DEVICE_PROPERTY, data);
            }
        }

        /// <summary>
        /// Forwards the device property ID and the date passed in by the data layer. No other check
        /// is made beyond the subscriber test.
        /// </summary>
        void DataLayer_MeasureHistoryRemoved(int devicePropertyId, DateTime firstHistoryDate)
        {
            if (m_MeasureHistoryRemoved != null)
            {
                m_MeasureHistoryRemoved(devicePropertyId, firstHistoryDate);
            }
        }

        private void DataLayer_MeasureHistoryChanged(Common.Enumerations.ChangeActionEvent sourceEvent, MeasureHistoryBO source)
        {
            if (source != null && m_MeasureHistoryChange != null)
            {
                m_MeasureHistoryChange(sourceEvent, source);
            }
        }

        /// <summary>
        /// Subscribers only see tariff changes with a non-null source. The serialized configuration
        /// update below runs for every call.
        /// </summary>
        private void DataLayer_TariffChanged(Common.Enumerations.ChangeActionEvent sourceEvent, TariffBO source)
        {
            if (source != null && m_TariffChange != null)
            {
                m_TariffChange(sourceEvent, source);
            }

            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        /// <summary>
        /// Subscription changes are relayed only when the source is non-null and a subscriber
        /// exists.
        /// </summary>
        private void DataLayer_SubscriptionChanged(ChangeActionEvent sourceEvent, SubscriptionBOV2 source)
        {
            if (source != null && m_SubscriptionChange != null)
            {
                m_SubscriptionChange(sourceEvent, source);
            }
        }

        private void DataLayer_EnergyGatheringChanged(Common.Enumerations.ChangeActionEvent sourceEvent, EnergyGatheringBO source)
        {
            if (source != null && m_EnergyGatheringChange != null)
            {
                m_EnergyGatheringChange(sourceEvent, source);
            }
        }

        /// <summary>
        /// Publishes a server change in three ways: a SERVER content notification, a full
        /// server-properties broadcast, and a serialized configuration update.
        /// </summary>
        private void DataLayer_ServerChanged(Common.Enumerations.ChangeActionEvent sourceEvent, ServerBOV4 source)
        {
            if (source != null)
            {
                ServerContentChangeData serverContentChange = new ServerContentChangeData();
                // The notification always reports UPDATED, whatever sourceEvent is. sourceEvent
                // itself only reaches UpdateConfiguration below.
                serverContentChange.ChangeAction = Common.Enumerations.ChangeActionEvent.UPDATED;
                serverContentChange.ChangeObjectType = ObjectType.SERVER;
                // Unlike the other content notifications, this one is keyed by the server URN
                // rather than a numeric ID, and it also carries the currency symbol.
                serverContentChange.ChangeValue = source.Urn;
                serverContentChange.CurrencySymbol = source.CurrencySymbol;
                if (m_ServerContentChange != null)
                {
                    m_ServerContentChange(serverContentChange);
                }
                // Caches source as the current server information before broadcasting, so later
                // broadcasts with no argument reuse it.
                FireServerPropertiesChanged(source);
            }
            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }
        void DataLayer_AllCameraArchiveCleared()
        {
            FireAllCameraArchivesClear();
        }

        /// <summary>
        /// Walks the changed time programs and stops at the first one in PORTAL recording mode.
        /// That match triggers a single portal time-program refresh, and the return keeps it to one
        /// refresh per batch. If the list is empty or no item is PORTAL, nothing happens.
        /// </summary>
        private void TimeProgramItemChangedDAL(Common.Enumerations.ChangeActionEvent action, List<TimeProgramDO> items)
        {
            foreach (TimeProgramDO timeProgram in items)
            {
                if (timeProgram.RecordingMode == RecordingMode.PORTAL)
                {
                    // An empty PortalTimeProgramBO list is passed together with the change action.
                    m_SerializedConfigurationManager.UpdateConfiguration(new List<PortalTimeProgramBO>(), action);
                    return;
                }
            }
        }

        /// <summary>
        /// Every week-model change triggers the same portal time-program refresh, without looking
        /// at the items.
        /// </summary>
        private void WeekModelItemChangedDAL(ChangeActionEvent action, List<WeekModelDO> items)
        {
            m_SerializedConfigurationManager.UpdateConfiguration(new List<PortalTimeProgramBO>(), action);
        }

        public string Urn
        {
            get
            {
                return m_Urn;
            }
            set
            {
                m_Urn = value;
            }
        }

        public string FriendlyName
        {
            get
            {
                return m_FriendlyName;
            }
            set
            {
                m_FriendlyName = value;
            }
        }

        /// <summary>
        /// The getter always returns NONE, and assigned values are discarded.
        /// </summary>
        public Common.Enumerations.DeviceReadingIndication DeviceReadingIndication
        {
            get
            {
                return Common.Enumerations.DeviceReadingIndication.NONE;
            }
            set
            {
            }
        }

        public void ReadConfiguration(XmlDocument xmlDoc)
        {
        }

        public void UpdateDevice(string friendlyName, XmlDocument config)
        {
        }

        public void TestDevice()
        {
        }

        public Dictionary<string, string> GetMetadatas()
        {
            return null;
        }

        public string GetMetadata(string metadataId)
        {
            return null;
        }

        public void SetMetadata(string MetadataId, string MetadataValue)
        {
        }

        public void SetMetadatas(Dictionary<string, string> Metadatas)
        {
        }

        public object Invoke(string methodName, string parameter)
        {
            return null;
        }

        public void SetPropertyValue(string propertyName, string propertyValue)
        {
        }

        public object GetPropertyValue(string propertyName)
        {
            return null;
        }

        public List<DeviceMetadata> GetMetadaList()
        {
            return null;
        }

        public DeviceSendActionResult SendAction(DeviceAction action)
        {
            return null;
        }

        public IDeviceProperties GetProperties()
        {
            return null;
        }

        /// <summary>
        /// Stops the camera send-order thread first, then unhooks the data-layer handlers so the
        /// DAL no longer calls into this instance.
        /// </summary>
        public void Dispose()
        {
            Braroren.Framework.NetUtils.IPCameraUtils.CameraUtils.StopCameraSendOrderThread();
            UninitializeEvents();
        }

        /// <summary>
        /// Removing with -= only takes effect for the same method on the same instance that was
        /// added. Removing a handler that was never added does nothing.
        /// </summary>
        private void UninitializeEvents()
        {
            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged -= WeekModelItemChangedDAL;
            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged -= TimeProgramItemChangedDAL;
        }

        /// <summary>
        /// Handles queued gateway messages in list order. Each message is marked as being treated,
        /// dispatched on its exact runtime type, and then acknowledged. Messages that match no
        /// branch are still marked and acknowledged.
        /// </summary>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            if (gatewayMessages != null)
            {
                gatewayMessages.ForEach(gatewayMessage =>
                    {
                        MarkLastMessageTreat(gatewayMessage);

                        Type type = gatewayMessage.GetType();
                        // The check compares exact Type equality rather than using is, so a
                        // subclass of a listed message type matches no branch.
                        if (type == typeof(EngineMessage.SchedulerEngine.SequenceTaskDoneScheduledMessage))
                        {
                            if (FireTriggerDone != null)
                            {
                                FireTriggerDone(((EngineMessage.SchedulerEngine.SequenceTaskDoneScheduledMessage)gatewayMessage).TaskId);
                            }
                        }
                        else if (type == typeof(EngineMessage.SchedulerEngine.SystemTimeHasChangedMessage))
                        {
                            // Summer-time periods depend on the clock, so they are invalidated
                            // after a system time change. Clients then get server properties
                            // rebuilt from the cached m_ServerInformationData.
                            InvalidateSummerTimePeriods();
                            FireServerPropertiesChanged(m_ServerInformationData);
                        }
                        else if (type == typeof(EngineMessage.JournalEngine.AddEventActionMessage))
                        {
                            // The journal the history service reads: one row per event sent by the engines.
                            EngineMessage.JournalEngine.AddEventActionMessage journalMessage = (EngineMessage.JournalEngine.AddEventActionMessage)gatewayMessage;
                            // Each journal message becomes a one-item list for AddJournalItem,
                            // with its fields copied across one for one.
                            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.AddJournalItem(new List<MessageItemBO> { new MessageItemBO(0, journalMessage.Date, journalMessage.JournalType, journalMessage.Source, journalMessage.Category, journalMessage.Severity, journalMessage.InfoCameraArchiveID, journalMessage.InfoTextID, journalMessage.InfoTextValue, journalMessage.State) });
                        }

                        // Each message is acknowledged right after its own branch, not once for
                        // the whole batch.
                        AckLastMessageTreat();
                    });
            }
            else
            {
                // With a null list nothing is marked or acknowledged; the only effect is this log
                // entry.
                logger.Error("Core - TreatMessage - processing can't be done because message queue is null");
            }
        }

        private void FireAutomationPropertiesChanged(AutomationProperties properties)
        {
            // Launch the automation properties event to clients
            if (AutomationPropertiesChange != null)
            {
                AutomationPropertiesChange(properties);
            }
        }

        /// <summary>
        /// Runs every requested action in order, choosing the handler by MethodName. A handler
        /// returns null on success or a ResultData describing the error. Any non-null result is
        /// appended and switches the overall code to ACTION_SEND_ERROR, while the remaining actions
        /// still run. For example, with three actions where the second has two parameters, the
        /// first and third run, and ResultSet holds one BAD_NUMBER_OF_PARAMETERS entry.
        /// </summary>
        public SendActionsResult SendActions(SendAutomationActionsRequest actionsReq)
        {
            // The returned result
            SendActionsResult actionResult;
            ResultData result;

            // Instanciate the returned result
            actionResult = new SendActionsResult(new SendActionsResponse(), new Result() { ErrorCode = (int)ResultType.ACTION_SEND_OK, ResultSet = new List<ResultData>() });

            // Fore each action...
            foreach (AutomationAction action in actionsReq.Actions)
            {
                // The result is reset for each action so that an error from a previous action is
                // not added twice.
                result = null;

                // Treat action depending on its name
                switch (action.MethodName)
                {
                    // String switch labels match by ordinal, case-sensitive comparison, so
                    // "executesequenceaction" falls to the default branch.
                    case "ExecuteSequenceAction":
                        // Send the sequence action with the list of parameters
                        result = ExecuteSequenceAction(action);
                        break;
                    case "SetSequenceMode":
                        result = SetSequenceMode(action);
                        break;
                    case "SetHouseStatus":
                        result = SetHouseStatus(action);
                        break;
                    // Unknown method names are reported as UNKNOWN_METHOD against a SEQUENCE
                    // element, whatever the action was aimed at.
                    default:
                        // The action method does not match any sequence actions or manage now
                        result = ManageAutomationError((int)ResultType.UNKNOWN_METHOD, action.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.SEQUENCE, null);
                        break;
                }

                // Add to the response if there is an error
                if (result != null)
                {
                    actionResult.ActionResult.ResultSet.Add(result);
                    actionResult.ActionResult.ErrorCode = (int)ResultType.ACTION_SEND_ERROR;
                }
            }

            // Return the result
            return actionResult;
        }

        /// <summary>
        /// The server entry always comes first, followed by one entry per sequence the data layer
        /// returns. If that list is null or empty, only the server entry is returned. The error
        /// code stays PROPERTIES_GET_OK on every path.
        /// </summary>
        public AutomationsPropertiesResult GetAllAutomationProperties()
        {
            AutomationsPropertiesResult result = new AutomationsPropertiesResult();
            result.AutomationPropertiesReponse = new List<AutomationProperties>();
            result.Result = new Result() { ErrorCode = (int)ResultType.PROPERTIES_GET_OK, ResultSet = new List<ResultData>() };

            // Add server properties
            result.AutomationPropertiesReponse.Add(GetServerProperties());

            List<SequenceBO> sequences = DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetSequences();
            if (sequences != null && sequences.Count > 0)
                result.AutomationPropertiesReponse.AddRange(GetSequenceProperties(sequences.ConvertAll<int>(delegate(SequenceBO seq) { return seq.ID; })));

            return result;
        }

        /// <summary>
        /// The two request flags decide what is included. With both false, the list is empty but
        /// the code is still PROPERTIES_GET_OK. SequenceIds is used as given, in its own order.
        /// </summary>
        public AutomationsPropertiesResult GetAutomationProperties(GetAutomationsPropertiesRequest automationReq)
        {
            AutomationsPropertiesResult result = new AutomationsPropertiesResult();
            result.AutomationPropertiesReponse = new List<AutomationProperties>();
            result.Result = new Result() { ErrorCode = (int)ResultType.PROPERTIES_GET_OK, ResultSet = new List<ResultData>() };
  
            // Add server properties
            if (automationReq.WithServerProperties)
                result.AutomationPropertiesReponse.Add(GetServerProperties());

            // Get sequence properties
            if (automationReq.WithSequenceProperties)
                result.AutomationPropertiesReponse.AddRange(GetSequenceProperties(automationReq.SequenceIds));

            return result;
        }
        
        private AutomationProperties GetServerProperties()
        {
            // The collection initializer calls Add on the dictionary that Properties already
            // returns, so that dictionary must exist once the object is constructed.
            AutomationProperties properties = new AutomationProperties()
            {
                Type = AutomationItemType.SERVER,
                Properties = { { "HouseStatus", GetHouseStatus().ToString() } }
            };

            return properties;
        }

        /// <summary>
        /// Builds one SEQUENCE entry per ID, in input order. SequenceStatus and SequenceMode are
        /// stored as the enum's integer value in text, so a mode with value 2 becomes "2".
        /// </summary>
        private List<AutomationProperties> GetSequenceProperties(List<int> sequenceIds)
        {
            List<AutomationProperties> result = new List<AutomationProperties>();

            sequenceIds.ForEach(seqID =>
                {
                    AutomationProperties propertiesSeq = new AutomationProperties();
                    propertiesSeq.Type = AutomationItemType.SEQUENCE;
                    propertiesSeq.Id = seqID;
                    // A fresh dictionary is assigned here, unlike GetServerProperties, which adds
                    // to the existing one.
                    propertiesSeq.Properties = new Dictionary<string, string>();

                    propertiesSeq.Properties.Add("SequenceStatus", ((int)GetSequenceStatus(seqID)).ToString());
                    propertiesSeq.Properties.Add("SequenceMode", ((int)GetSequenceMode(seqID)).ToString());

                    result.Add(propertiesSeq);
                }
            );

            return result;
        }

        /// <summary>
        /// Builds the ResultData returned to SendActions and writes an error log with ex, which may
        /// be null. Source and the log wording read "House Status" for HOUSE_STATUS and "Sequence"
        /// for every other element type.
        /// </summary>
        private ResultData ManageAutomationError(int errorCode, string innerSource, AutomationCommandErrorType errorType, ElementType elementType, Exception ex)
        {
            // Create the result
            ResultData result = new ResultData();
            result.ErrorCode = errorCode;
            result.Source = elementType == ElementType.HOUSE_STATUS ? "House Status" : "Sequence";
            result.InnerSource = innerSource;
            result.SourceType = elementType;

            // Send error
            string log = string.Empty;
            // Error types other than SETPROPERTIES and SEND_ACTION leave the message empty, but
            // the entry is still logged.
            switch (errorType)
            {
                case AutomationCommandErrorType.SETPROPERTIES:
                    log = string.Format("An error occurred during a SetProperties operation on a {0} (Property name: {1})", (elementType == ElementType.HOUSE_STATUS ? "House Status" : "Sequence"), innerSource);
                    break;
                case AutomationCommandErrorType.SEND_ACTION:
                    log = string.Format("An error occurred during a SendAction operation on a {0} (Action name: {1})", (elementType == ElementType.HOUSE_STATUS ? "House Status" : "Sequence"), innerSource);
                    break;
            }

            // Log and return result
            logger.Error(log, ex);
            return result;
        }

        /// <summary>
        /// Expects exactly one parameter and parses it as an int for the int overload of
        /// SetHouseStatus. ["3"] calls SetHouseStatus(3), ["abc"] yields BAD_HOUSESTATUS, and
        /// ["1","2"] yields BAD_NUMBER_OF_PARAMETERS. A null return means success.
        /// </summary>
        private ResultData SetHouseStatus(AutomationAction autoAction)
        {
            ResultData result = null;

            // Test parameters number : one parameter
            if (autoAction.Parameters != null && autoAction.Parameters.Count == 1)
            {
                // Only FormatException is converted into a ResultData. Any other exception leaves
                // this method and reaches the SendActions caller.
                try
                {
                    // Get parameter value
                    int houseStatus = int.Parse(autoAction.Parameters[0]);

                    // Sen action
                    SetHouseStatus(houseStatus);
                }
                catch (FormatException fe)
                {
                    // Manage SET_HOUSE_STATUS error
                    result = ManageAutomationError((int)ResultType.BAD_HOUSESTATUS, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.HOUSE_STATUS, fe);
                }
            }
            else
            {
                // Manage SET_HOUSE_STATUS error
                result = ManageAutomationError((int)ResultType.BAD_NUMBER_OF_PARAMETERS, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.HOUSE_STATUS, null);
            }

            return result;
        }

        /// <summary>
        /// The single parameter is parsed as an int and cast to SequenceMode. It is then applied to
        /// the sequence whose ID is autoAction.Id.
        /// </summary>
        private ResultData SetSequenceMode(AutomationAction autoAction)
        {
            ResultData result = null;

            // Test parameters number : one parameter
            if (autoAction.Parameters != null && autoAction.Parameters.Count == 1)
            {
                try
                {
                    // Get mode
                    SequenceMode sequenceMode = (SequenceMode)int.Parse(autoAction.Parameters[0]);
                    
                    // Send action
                    SetSequenceMode(autoAction.Id, sequenceMode);
                }
                catch (FormatException fe)
                {
                    // Manage SET_SEQUENCE_MODE error
                    result = ManageAutomationError((int)ResultType.BAD_SEQUENCEMODE, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.SEQUENCE, fe);
                }
            }
            else
            {
                // Manage SET_SEQUENCE_MODE error
                result = ManageAutomationError((int)ResultType.BAD_NUMBER_OF_PARAMETERS, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.SEQUENCE, null);
            }

            return result;
        }

        /// <summary>
        /// The single parameter is parsed as an int and cast to SequenceAction. It is then passed
        /// with autoAction.Id to the overload that takes the action first and the sequence ID
        /// second.
        /// </summary>
        private ResultData ExecuteSequenceAction(AutomationAction autoAction)
        {
            ResultData result = null;

            // Test parameters number : one parameter
            if (autoAction.Parameters != null && autoAction.Parameters.Count == 1)
            {
                try
                {
                    // Get action seq
                    SequenceAction seqAction = (SequenceAction)int.Parse(autoAction.Parameters[0]);

                    // Send event
                    ExecuteSequenceAction(seqAction, autoAction.Id);
                }
                catch (FormatException fe)
                {
                    // Manage SEND_ACTION error
                    result = ManageAutomationError((int)ResultType.BAD_SEQUENCIEACTION, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.SEQUENCE, fe);
                }
            }
            else
            {
                // Manage SEND_ACTION error
                result = ManageAutomationError((int)ResultType.BAD_NUMBER_OF_PARAMETERS, autoAction.MethodName, AutomationCommandErrorType.SEND_ACTION, ElementType.SEQUENCE, null);
            }

            return result;
        }

        /// <summary>
        /// Passing null makes the builder read the server information through GetServerInformation
        /// rather than converting a given business object.
        /// </summary>
        public ServerPropertiesData GetServerPropertiesData()
        {
            return GetServerPropertiesData(null);
        }

        /// <summary>
        /// Computes ephemeride data for the local DateTime.Now, along with the KNX controller
        /// status and the serial number, on every call. Only the server-information part depends on
        /// properties.
        /// </summary>
        private ServerPropertiesData GetServerPropertiesData(ServerBOV4 properties)
        {
            ServerPropertiesData serverInfo = new ServerPropertiesData();
            serverInfo.EphemerideInformation = GetEphemeride(DateTime.Now);
            serverInfo.ControllerStatus = KnxGetControllerStatus();
            serverInfo.SerialNumber = GetSerialNumber();
            if (properties == null)
            {
                serverInfo.ServerInformationData = GetServerInformation();
            }
            else
            {
                serverInfo.ServerInformationData = ConvertToServerInformation(properties);
            }

            return serverInfo;
        }

        /// <summary>
        /// A non-null argument replaces the cached server business object, while null keeps the
        /// previous cache, as the system-time message path relies on. The properties object is only
        /// built when someone is subscribed.
        /// </summary>
        private void FireServerPropertiesChanged(ServerBOV4 properties)
        {
            if (properties != null)
            {
                m_ServerInformationData = properties;
            }
            // Launch the ServerProperties event to clients
            if (ServerPropertiesChange != null)
            {
                // The data is built from the cache, so a null argument still reports the last
                // known server information. If nothing was ever cached, GetServerPropertiesData
                // falls back to GetServerInformation.
                var infos = GetServerPropertiesData(m_ServerInformationData);
                ServerPropertiesChange(infos);
            }
        }

        /// <summary>
        /// These public events wrap private delegate fields. Handlers added here are the ones the
        /// Fire methods and relay handlers invoke.
        /// </summary>
        public event Action<ServerPropertiesData> ServerPropertiesChanged
        {
            add { ServerPropertiesChange += value; }
            remove { ServerPropertiesChange -= value; }
        }

        public event Action<IDeviceProperties> DevicePropertiesChanged
        {
            add { DevicePropertiesChange += value; }
            remove { DevicePropertiesChange -= value; }

        }

        public event Action<AutomationProperties> AutomationPropertiesChanged
        {
            add { AutomationPropertiesChange += value; }
            remove { AutomationPropertiesChange -= value; }
        }

        public event Action<List<IDeviceProperties>> DeviceEnginePropertiesChanged
        {
            add { ListOfDevicePropertiesChange += value; }
            remove { ListOfDevicePropertiesChange -= value; }
        }

        public SendActionsResult SendActions(List<DeviceAction> deviceActions)
        {

            // Looks up the engine registered under "DeviceEngine" in m_Core and casts it to
            // IDeviceEngine; the engine produces the whole result.
            return ((IDeviceEngine)m_Core["DeviceEngine"]).SendActions(deviceActions);
        }

        /// <summary>
        /// Treat properties return by device engine
        /// </summary>
        /// <param name="devicesProperties"></param>
        private void HomeServerDevice_DeviceEnginePropertiesChanged(List<IDeviceProperties> devicesProperties)
        {
            // Relays the device engine's property list unchanged to this server's own subscribers.
            if (ListOfDevicePropertiesChange != null)
            {
                ListOfDevicePropertiesChange(devicesProperties);
            }
        }

        public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesDataContract propertiesDataContract)
        {
            // Uses the same "DeviceEngine" lookup as SendActions and returns the engine's result
            // as is.
            return ((IDeviceEngine)m_Core["DeviceEngine"]).GetDevicesProperties(propertiesDataContract);
        }
    }
}
