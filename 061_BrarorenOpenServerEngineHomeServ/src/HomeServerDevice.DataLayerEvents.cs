/*
 * Turns data-layer change notifications into engine-side notifications and configuration updates
 * for this home server device. The constructor records the device identity and core, attaches
 * handlers to the events of the shared DALAccessor.Instance.DataLayer, creates the serialized
 * configuration manager and starts message processing. Most handlers build a
 * ServerContentChangeData (action, object type, key) and pass it to m_ServerContentChange only
 * when a listener is attached, then pass the changed record to m_SerializedConfigurationManager.
 * Some also post journal messages or raise automation-property, sequence or profile events. The
 * handlers share m_ServerContentChange and the configuration manager created in the constructor.
 */
using System;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Framework.Serialization.GenericSerialization;
using serializer = Braroren.Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using CameraModel = Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        /// <summary>
        /// Stores the URN, friendly name and core before anything else, then subscribes to the data
        /// layer, loads the configuration sections and enables message handling. The handlers are
        /// attached to the process-wide DataLayer instance, so this object receives every change of
        /// each listed record kind, whichever code made it.
        /// </summary>
        public HomeServerDevice(string urn, string friendlyName, ICore core)
        {
            m_Urn = urn;
            m_FriendlyName = friendlyName;
            m_Core = core;

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Subscribing to DAL events");
            }
            
            //Subscribe to DAL Events
            DALAccessor.Instance.DataLayer.HouseStatusChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.HouseStatusBO>(DataLayer_HouseStatusChanged);
            DALAccessor.Instance.DataLayer.DeviceChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO>(DataLayer_DeviceChanged);
            DALAccessor.Instance.DataLayer.CameraChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO>(DataLayer_CameraChanged);
            DALAccessor.Instance.DataLayer.GroupChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.GroupBO>(DataLayer_GroupChanged);
            DALAccessor.Instance.DataLayer.SequenceChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.SequenceBO>(DataLayer_SequenceChanged);
            DALAccessor.Instance.DataLayer.SequenceStartTimeChange += new SequenceStartTimeChangeEventHandler(DataLayer_SequenceStartTimeChange);
            DALAccessor.Instance.DataLayer.SequenceModeChange += new SequenceModeChangeEventHandler(DataLayer_SequenceModeChange);
            DALAccessor.Instance.DataLayer.ProfileChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.ProfileBOV9>(DataLayer_ProfileChanged);
            DALAccessor.Instance.DataLayer.ProfileExtensionChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.ProfileExtensionBO>(DataLayer_ProfileExtensionChanged);            
            DALAccessor.Instance.DataLayer.ResourceChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.ResourceBO>(DataLayer_ResourceChanged);
            DALAccessor.Instance.DataLayer.CameraPresetChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraPresetBO>(DataLayer_CameraPresetChanged);
            DALAccessor.Instance.DataLayer.CameraArchiveChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraArchiveBOV4>(DataLayer_CameraArchiveChanged);

            DALAccessor.Instance.DataLayer.HouseStatusInstanceChanged += new DataSourceChangedEventHandler<Braroren.Open.Common.BusinessLayer.BusinessObjects.HouseStatusInstanceBO>(DataLayer_HouseStatusInstanceChanged);
            // The trigger events are bound straight to the Fire methods with no local wrapper, so
            // these notifications are re-raised unchanged.
            DALAccessor.Instance.DataLayer.TriggerExceptionChanged +=FireTriggerExceptionChangeEvent;
            // ScheduledTriggerChanged gets a second handler further down
            // (OnScheduledTriggerChanged). A multicast event calls both, in the order they were
            // added, so FireTriggerChangeEvent runs first.
            DALAccessor.Instance.DataLayer.ScheduledTriggerChanged +=FireTriggerChangeEvent;
            DALAccessor.Instance.DataLayer.AllCameraArchiveCleared += DataLayer_AllCameraArchiveCleared;
            DALAccessor.Instance.DataLayer.AllCameraArchiveClearedByUrn += DataLayer_AllCameraArchiveClearedByUrn;
            
            DALAccessor.Instance.DataLayer.ServerChanged += DataLayer_ServerChanged;
            DALAccessor.Instance.DataLayer.DevicePropertyChanged += DataLayer_DevicePropertyChanged;
            DALAccessor.Instance.DataLayer.SubscriptionChanged += DataLayer_SubscriptionChanged;
            DALAccessor.Instance.DataLayer.EnergyGatheringChanged += DataLayer_EnergyGatheringChanged;
            DALAccessor.Instance.DataLayer.TariffChanged += DataLayer_TariffChanged;
            DALAccessor.Instance.DataLayer.MeasureHistoryRemoved += DataLayer_MeasureHistoryRemoved;
            DALAccessor.Instance.DataLayer.MeasureHistoryChanged += DataLayer_MeasureHistoryChanged;
            DALAccessor.Instance.DataLayer.DeviceMetadataChanged += DataLayer_DeviceMetadataChanged;
            
            DALAccessor.Instance.DataLayer.GroupContentChanged += DataLayer_GroupContentChanged;
            DALAccessor.Instance.DataLayer.GroupShortcutChanged += DataLayer_GroupShortcutChanged;
            DALAccessor.Instance.DataLayer.TariffHistoryChanged += DataLayer_TariffHistoryChanged;
            DALAccessor.Instance.DataLayer.SubscriptionTariffChangesHistoryChanged += 
                DataLayer_SubscriptionTariffChangesHistoryChanged;
            DALAccessor.Instance.DataLayer.DevicePropertyMeasureReferenceModesChanged += 
                DataLayer_DevicePropertyMeasureReferenceModesChanged;
            DALAccessor.Instance.DataLayer.DevicePropertySchedulationDefinitionChanged += 
                DataLayer_DevicePropertySchedulationDefinitionChanged;
            //Scheduler
            DALAccessor.Instance.DataLayer.ScheduledActionChanged += OnScheduledActionChanged;
            DALAccessor.Instance.DataLayer.ScheduledHouseStatusChanged += OnScheduledHouseStatusChanged;
            DALAccessor.Instance.DataLayer.ScheduledTriggerChanged += OnScheduledTriggerChanged;

            // Week models and time programs raise their changes through their CRUD accessors'
            // ItemChanged events rather than through events on DataLayer itself.
            DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged += WeekModelItemChangedDAL;
            DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged += TimeProgramItemChangedDAL;
            DALAccessor.Instance.DataLayer.FavoriteChanged += DataLayer_FavoriteChanged;

            //Read DeviceConfiguration.xml                        
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Parsing DeviceConfiguration.xml");
            }

            // The configuration manager is built here, after the data-layer subscriptions.
            // Handlers that call UpdateConfiguration therefore depend on this assignment.
            m_SerializedConfigurationManager = new SerializedConfigurationManager();
            m_SerializedConfigurationManager.InitializeConfigurationSections();
            // The version-change handler is attached only after InitializeConfigurationSections
            // returns. Any ConfigurationVersionsChanged raised during initialization reaches no
            // handler of this object.
            m_SerializedConfigurationManager.ConfigurationVersionsChanged += OnConfigurationVersionsChanged;
            
            XmlDeviceSerializer.Initialize();

            //Enable message subcriptions
            
            this.m_SubscribedTypeList.Add(typeof(SequenceTaskDoneScheduledMessage));
            // All message types are added before StartMessageProcessing, so the subscription list
            // is complete when processing begins.
            this.m_SubscribedTypeList.Add(typeof(SystemTimeHasChangedMessage));
            this.m_SubscribedTypeList.Add(typeof(EngineMessage.JournalEngine.AddEventActionMessage));
            this.StartMessageProcessing();
        }
        /// <summary>
        /// Relays a sequence's next start time to m_FireSequenceStartTime. With no listener
        /// attached, the value is dropped.
        /// </summary>
        private void DataLayer_SequenceStartTimeChange(int sequenceID, DateTime nextStartTime)
        {
            if (m_FireSequenceStartTime != null)
            {
                m_FireSequenceStartTime(sequenceID, nextStartTime);
            }
        }
        /// <summary>
        /// Reports the sequence by its numeric ID as text (ID 12 gives ChangeValue "12"). The
        /// configuration update runs whether or not a content-change listener is attached.
        /// </summary>
        private void DataLayer_SequenceChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.SequenceBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Sequence;
                serverContentChangeData.ChangeValue = source.ID.ToString();
                m_ServerContentChange(serverContentChangeData);
            }

            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        /// <summary>
        /// Raises the sequence-mode event first, then publishes an automation snapshot for the same
        /// sequence. Both values are written as the enums' integer values in text form: a mode
        /// whose underlying value is 2 becomes "2".
        /// </summary>
        private void DataLayer_SequenceModeChange(int sequenceID, SequenceMode sequenceMode)
        {
            FireSequenceModeChangeEvent(sequenceID, sequenceMode);

            AutomationProperties automationProperties = new AutomationProperties();

            automationProperties.Id = sequenceID;
            automationProperties.Type = AutomationItemType.Sequence;
            automationProperties.Properties.Add("SequenceMode", ((int)sequenceMode).ToString());
            // The status is read through GetSequenceStatus when the event is handled, not taken
            // from the event arguments, so it reflects the state at that moment.
            automationProperties.Properties.Add("SequenceStatus", ((int)GetSequenceStatus(sequenceID)).ToString());

            FireAutomationPropertiesChanged(automationProperties);
        }

        /// <summary>
        /// Cameras are keyed by Urn rather than by numeric ID, so ChangeValue carries the URN
        /// string. Listeners must parse it differently from sequences or groups.
        /// </summary>
        private void DataLayer_CameraChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Camera;
                serverContentChangeData.ChangeValue = source.Urn;
                m_ServerContentChange(serverContentChangeData);
            }

            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        /// <summary>
        /// Handles archive changes with a journal entry and a content notification, both keyed by
        /// the archive ID. The configuration manager is not updated for archives.
        /// </summary>
        private void DataLayer_CameraArchiveChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraArchiveBOV4 source)
        {
            //Notify core for Archive modifications
            if (m_ServerContentChange != null)
            {
                // The journal entry is written only when a m_ServerContentChange listener is
                // attached, because it sits inside the listener check; with no listener, archive
                // changes leave no journal trace.
                FireMessage(new Braroren.Open.Server.Engine.EngineMessage.JournalEngine.AddEventActionMessage(JournalItemType.Camera, DateTime.Now, JournalCategory.Camera, Severity.Information, source.CameraUrn, source.ID.ToString(), JournalTypeID.ArchiveChanged, sourceEvent.ToString(), AlertState.NotAlert));
                
                //Send internal event (triggering configuration update)
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.CameraArchive;
                serverContentChangeData.ChangeValue = source.ID.ToString();
                m_ServerContentChange(serverContentChangeData);
            }
        }

        /// <summary>
        /// Preset changes are only forwarded to the content-change listener, keyed by preset ID. No
        /// journal entry or configuration update follows.
        /// </summary>
        private void DataLayer_CameraPresetChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraPresetBO source)
        {
            //Notify core for Preset modifications
            if (m_ServerContentChange != null)
            {
                //Send internal event (triggering configuration update)
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.CameraPreset;
                serverContentChangeData.ChangeValue = source.ID.ToString();
                m_ServerContentChange(serverContentChangeData);
            }
        }

        /// <summary>
        /// Devices are keyed by Urn, like cameras. The configuration update runs after the listener
        /// call and also when there is no listener.
        /// </summary>
        private void DataLayer_DeviceChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Device;
                serverContentChangeData.ChangeValue = source.Urn;
                m_ServerContentChange(serverContentChangeData);
            }
            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        /// <summary>
        /// Metadata changes reuse the device handler. Listeners therefore see an ordinary
        /// ObjectType.Device change for the same URN, and the configuration manager receives the
        /// same DeviceBO update.
        /// </summary>
        private void DataLayer_DeviceMetadataChanged(
            ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO source)
        {
            DataLayer_DeviceChanged(sourceEvent, source);
        }
        
        /// <summary>
        /// Passes the new house status to m_HouseStatusChange, then always writes a journal entry
        /// and publishes an automation snapshot. Unlike the archive handler, the journal write here
        /// does not depend on a listener being attached.
        /// </summary>
        private void DataLayer_HouseStatusChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.HouseStatusBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_HouseStatusChange != null)
            {
                m_HouseStatusChange(source.HouseStatus);
            }
            
            // The status is journaled as its integer value in text form, with empty strings for
            // the secondary key and the detail fields.
            FireMessage(new Braroren.Open.Server.Engine.EngineMessage.JournalEngine.AddEventActionMessage(JournalItemType.Global, DateTime.Now, JournalCategory.Home, Severity.Information, ((int)source.HouseStatus).ToString(), string.Empty, JournalTypeID.HouseStatusChanged, string.Empty, AlertState.NotAlert));

            // No Id is set on this snapshot: house status is global, and only Type and the
            // "HouseStatus" property identify it.
            AutomationProperties automationProperties = new AutomationProperties();

            automationProperties.Type = AutomationItemType.HouseStatus;
            automationProperties.Properties.Add("HouseStatus", ((int)source.HouseStatus).ToString());

            FireAutomationPropertiesChanged(automationProperties);
        }

        /// <summary>
        /// Resource changes only reach the content-change listener, keyed by resource ID. The
        /// serialized configuration is not touched.
        /// </summary>
        private void DataLayer_ResourceChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.ResourceBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Resource;
                serverContentChangeData.ChangeValue = source.ID.ToString();
                m_ServerContentChange(serverContentChangeData);                
            }
        }
                
        /// <summary>
        /// A shortcut change is reported as a change of its owning group, using OwnerGroupId, so
        /// listeners refresh the group rather than the shortcut. The configuration manager is
        /// updated before the listener runs, the reverse of the order used in most other handlers
        /// here.
        /// </summary>
        private void DataLayer_GroupShortcutChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.GroupShortcutBO source)
        {            
            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Group;
                serverContentChangeData.ChangeValue = source.OwnerGroupId.ToString();
                m_ServerContentChange(serverContentChangeData);
            }
        }
        
        /// <summary>
        /// Group content changes update only the serialized configuration. No content-change
        /// notification is raised for them.
        /// </summary>
        private void DataLayer_GroupContentChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.GroupContentBO source)
        {
            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }
              
        /// <summary>
        /// Groups are keyed by their numeric ID. Shortcut changes reuse this same ObjectType.Group
        /// key form through OwnerGroupId.
        /// </summary>
        private void DataLayer_GroupChanged(ChangeActionEvent sourceEvent, Braroren.Open.Common.BusinessLayer.BusinessObjects.GroupBO source)
        {
            //Send internal event (triggering configuration update)
            if (m_ServerContentChange != null)
            {
                var serverContentChangeData = new ServerContentChangeData();
                serverContentChangeData.ChangeAction = sourceEvent;
                serverContentChangeData.ChangeObjectType = ObjectType.Group;
                serverContentChangeData.ChangeValue = source.ID.ToString(); ;
                m_ServerContentChange(serverContentChangeData);
            }

            m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
        }

        /// <summary>
        /// A null profile is ignored completely: no notification, profile event or configuration
        /// update.
        /// </summary>
        private void DataLayer_ProfileChanged(ChangeActionEvent sourceEvent, ProfileBOV9 source)
        {
            if (source != null)
            {
                //Send internal event (triggering configuration update)
                if (m_ServerContentChange != null)
                {
                    var serverContentChangeData = new ServerContentChangeData();
                    serverContentChangeData.ChangeAction = sourceEvent;
                    serverContentChangeData.ChangeObjectType = ObjectType.Profile;
                    serverContentChangeData.ChangeValue = source.ID.ToString();
                    m_ServerContentChange(serverContentChangeData);
                }

                // The profile item event fires only for a non-zero Version or a deletion. A
                // profile arriving with Version 0 and action Created still notifies content
                // listeners and updates configuration, but raises no profile event. A Deleted
                // profile with Version 0 does raise it.
                if ((source.Version != 0L) || (sourceEvent == ChangeActionEvent.Deleted))
                {
                    // The data-layer business object is wrapped in the data-contract Profile
                    // before being passed to FireProfileItemEvent.
                    var profile = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Profile(source);
                    FireProfileItemEvent(sourceEvent, profile);
                }

                m_SerializedConfigurationManager.UpdateConfiguration(source, sourceEvent);
            }
        }
    }
}
