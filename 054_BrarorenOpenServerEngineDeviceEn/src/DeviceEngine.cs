/*
 * Keeps one device controller per field bus type. It forwards database-driven creation, change and
 * deletion of device business objects to every registered controller, and finds devices by urn
 * across those controllers, falling back to grouped devices. The controller dictionary is only
 * touched while holding its ICollection.SyncRoot, and the calls that fan out to all controllers
 * iterate over a copy of its values. Camera objects also update the door phone bookkeeping, and
 * removed devices are dropped from the engine's electrical and generic device lists. Starting runs
 * every controller's Start before the inherited message processing begins, and stopping follows
 * the same order.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using Device = Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    /// <summary>
    /// This class is the Device engine. A collection of
    /// controllers is embedded wich represents a link to physical devices. A collection of devices is also embedded and contains all active devices.
    /// This class listens to the controllers for creating or deleting devices.
    /// </summary>
    public partial class DeviceEngine : ASubscriber, IDeviceEngine
    {
        #region Constants

        public const string ENGINEID = "DeviceEngine";

        public const string DEFAULTMSGTITLE = "domovea";

        private const string METHOD = "Method";

        private const string PROPERTY = "Property";

        /// <summary>
        /// A 1000 ms step taken 60 times, as paired with the count below, spans 60 seconds in
        /// total.
        /// </summary>
        private const int CHECK_REGISTRATION_LOOP_TIME = 1000; // msec
        private const int CHECK_REGISTRATION_LOOP_COUNT = 60;

        private const string TOPIC_CALL = "/ISS/Call";

        private const string TOPIC_FINISHED_CALL = "/ISS/FinishedCall";

        private const string REASON_ANSWER = "ANSWER";

        private const string REASON_BUSY = "BUSY";

        private const string REASON_NO_ANSWER = "NOANSWER";

        private const string REASON_CANCEL = "CANCEL";
        
        private const string REASON_CONGESTION = "CONGESTION";
        
        private const string REASON_CHANUNAVAIL = "CHANUNAVAIL";

        private const string TOPIC_CONFIGURATION = "/ISS/Configuration";
        #endregion Constants

        #region Atributes

        /// <summary>
        /// Backing delegates for the public events below; they are only changed through the
        /// synchronized add and remove accessors.
        /// </summary>
        private DeviceAddedEventHandler m_DeviceAdded;
        private DeviceChangedEventHandler m_DeviceChanged;
        private DeviceRemovedEventHandler m_DeviceRemoved;
        private EngineStartedEventHandler m_EngineStarted;
        private EngineStoppedEventHandler m_EngineStopped;

        /// <summary>
        /// Invoked by Device_OnPropertiesChanged with the list built by the grouped device manager;
        /// left null while nobody listens.
        /// </summary>
        private Action<List<IDeviceProperties>> m_PropertiesChanged;
        private Action<SecurityStatusDataContract> m_SecurityStatusChanged;

        private MqttClient m_MqttClient;

        /// <summary>
        /// Holds at most one controller per FieldBusType, because AddContoller ignores a second
        /// controller of a type that is already present. Every read and write locks the
        /// dictionary's SyncRoot.
        /// </summary>
        private Dictionary<FieldBusType, ADeviceController> m_ControllerList = new Dictionary<FieldBusType, ADeviceController>();

        private Thread m_MqttRegistrationThread;
        
        private bool m_IsRunning = false;

        private List<PropertiesChanged> m_PropertiesChangedOnStarting;

        // Member holding the current notifications that are currently running
        private Dictionary<Guid, ExtendedNotificationMessage> m_ExtendedNotifications = new Dictionary<Guid, ExtendedNotificationMessage>();

        /// <summary>
        /// Member holding the HomeServer device
        /// </summary>
        private IHomeServerDevice m_HomeServer;

        /// <summary>
        /// Member holding the bells list per door phone device
        /// </summary>
        private Dictionary<string, List<CameraBOV4>> m_BellDoorPhoneAssociation =
            new Dictionary<string, List<CameraBOV4>>();
        /// <summary>
        /// Member holding the last time in seconds of a Bell notification per door phone
        /// to determine whether or not we should send a new message to the cloud
        /// </summary>
        private Dictionary<string, DateTime> m_DoorPhoneLastNotifications = new Dictionary<string, DateTime>();
        /// <summary>
        /// Member holding the Urn of devices that have subscribed to a Gateway.
        /// </summary>
        private Dictionary<string, List<DeviceSubscribeMessage>> m_RegisteredDeviceGatewayMessages;
        /// <summary>
        /// Private object to close the collection of devices
        /// </summary>
        private object m_LockDevices = new object();
        /// <summary>
        /// Used by the urn indexer as the fallback lookup and by Device_OnPropertiesChanged to
        /// build the list of changed properties.
        /// </summary>
        private GroupedDeviceManager m_GroupedDeviceManager;
        private SecurityDeviceManager m_SecurityDeviceManager;

        /// <summary>
        /// RemoveDeviceInControllers takes entries out of these lists under each list's own
        /// SyncRoot lock.
        /// </summary>
        private List<IElectricalDevice> m_ElectricalDevices = new List<IElectricalDevice>();
        private List<IGenericDevice> m_GenericDevices = new List<IGenericDevice>();

        private readonly List<IIPCamera> m_SipCamerasForIss = new List<IIPCamera>();

        private List<Device> m_Devices;
        #endregion Atributes

        #region Constructors

        /// <summary>
        /// DeviceEngine constructor
        /// </summary>
        public DeviceEngine(IHomeServerDevice homeServerDevice)
        {
            // Both managers are created here because the urn indexer and
            // Device_OnPropertiesChanged use them without null checks. The message types added
            // below are the ones the inherited subscriber handles for this engine.
            m_GroupedDeviceManager = new GroupedDeviceManager();
            m_SecurityDeviceManager = new SecurityDeviceManager();
            // Assign home server device
            m_HomeServer = homeServerDevice;

            // Instantiate Registered device gateway message dictionary
            m_RegisteredDeviceGatewayMessages = new Dictionary<string, List<DeviceSubscribeMessage>>();

            // Set Topics managed by this subscriber
            m_SubscribedTypeList.AddRange(new List<Type>()
            {
                typeof(DeviceActionMessage),
                typeof(DeviceReadMessage),
                typeof(DeviceSubscribeMessage),
                typeof(DeviceUnsubscribeMessage),
                typeof(FieldBusActionMessage),
                typeof(FieldBusReadMessage),
                typeof(FieldBusSubscribeMessage),
                typeof(FieldBusUnsubscribeMessage),
                typeof(EngineMessage.SequenceEngine.SequenceUnsubscriptionMessage),
                typeof(EngineMessage.SequenceEngine.SequenceStatusChangedMessage),
                typeof(CameraActionMessage),
                typeof(ExtendedNotificationMessage),
                typeof(ExtendedNotificationDoneMessage),
                typeof(ClientNotificationMessage),
                typeof(EndOfTimerMessage),
                typeof(TimeOutMessage),
                typeof(DeviceListReadMessage),
                typeof(DevicePropertyListReadMessage),
                typeof(EngineMessage.SchedulerEngine.DayHasChangedMessage),
                typeof(Open.Server.Engine.EngineMessage.DeviceEngine.SecurityBlockingDoneMessage),
                typeof(EngineMessage.SchedulerEngine.DeviceCallMethodMessage),
                typeof(EngineMessage.System.ResetServerMessage),
                typeof(EngineMessage.System.RestartServerMessage)
            });
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// HomeServer device
        /// </summary>
        public IHomeServerDevice HomeServer
        {
            get { return m_HomeServer; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Synchronized accessors lock on the engine instance, so concurrent subscribe and
        /// unsubscribe calls on the shared delegate cannot overwrite each other's change.
        /// </summary>
        public event DeviceAddedEventHandler DeviceAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_DeviceAdded += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_DeviceAdded -= value; }
        }

        public event DeviceChangedEventHandler DeviceChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_DeviceChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_DeviceChanged -= value; }
        }

        public event DeviceRemovedEventHandler DeviceRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_DeviceRemoved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_DeviceRemoved -= value; }
        }

        public event EngineStartedEventHandler EngineStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_EngineStarted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_EngineStarted -= value; }
        }

        public event EngineStoppedEventHandler EngineStopped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_EngineStopped += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_EngineStopped -= value; }
        }

        #endregion Events

        #region Methods

        #region Public methods

        #region Synchro whith Data base

        /// <summary>
        /// Add a controller
        /// </summary>
        /// <param name="controller"></param>
        public void AddContoller(ADeviceController controller)
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                // A duplicate bus type is a silent no-op: the second controller is neither stored
                // nor has its events hooked, so each stored controller is wired exactly once.
                if (!m_ControllerList.ContainsKey(controller.Type))
                {
                    m_ControllerList.Add(controller.Type, controller);
                    // These subscriptions connect controller-side device creation, updates,
                    // gateway messages and field bus connection changes to the engine's handlers.
                    controller.DeviceCreated += OnDeviceCreatedByController;
                    controller.DeviceUpdated += OnDeviceUpdatedByController;
                    controller.SendMessageToGateway += new SendMessageToGatewayEventHandler(OnSendMessageToGateway);
                    controller.FieldBusConnectionStateModification += OnFieldBusConnectionStateModification;
                }
            }
        }

        /// <summary>
        /// Remove a controller
        /// </summary>
        /// <param name="controller"></param>
        public void RemoveContoller(ADeviceController controller)
        {
            // Removal is keyed only on controller.Type. Whatever controller is stored under that
            // bus type is dropped, even if it is a different instance, and an unknown type does
            // nothing.
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                if (m_ControllerList.ContainsKey(controller.Type))
                {
                    m_ControllerList.Remove(controller.Type);
                }
            }
        }

        /// <summary>
        /// Create a device
        /// </summary>
        /// <param name="objectBO"></param>
        private void CreateDeviceInControllers(AObjectBO objectBO)
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                // Every controller receives the object and decides for itself whether it applies.
                // The calls run while the lock is held, so another thread calling AddContoller or
                // RemoveContoller waits until every controller has returned.
                new List<ADeviceController>(m_ControllerList.Values).ForEach(controller => controller.CreateDevice(objectBO));
            }

            // Door phone handling runs after the lock is released and only for CameraBOV4. A
            // CameraBO of another type reaches the controllers but not this step.
            if (objectBO is CameraBOV4)
            {
                AddDoorPhone((CameraBOV4)objectBO);
            }
        }

        private void ChangeDeviceInControllers(AObjectBO objectBO, IBasicDevice basicDevice)
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                // Same fan-out as creation, with the lock held for the whole loop, but each
                // controller also gets the live device the business object belongs to.
                new List<ADeviceController>(m_ControllerList.Values).ForEach(controller => controller.ChangeDeviceBO(objectBO, basicDevice));
            }

            if (objectBO is CameraBOV4)
            {
                UpdateDoorPhone((CameraBOV4)objectBO);
            }
        }

        /// <summary>
        /// The controllers drop the device first. After that the engine clears its own references
        /// in the electrical and generic lists.
        /// </summary>
        private void RemoveDeviceInControllers(IBasicDevice basicDevice)
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                new List<ADeviceController>(m_ControllerList.Values).ForEach(controller => controller.RemoveDeviceBO(basicDevice));
            }

            // The TariffsListChanged handler is detached whether or not the device was found in
            // the list.
            if (basicDevice is IElectricalDevice)
            {
                lock (((ICollection)m_ElectricalDevices).SyncRoot)
                {
                    if (m_ElectricalDevices.Contains((IElectricalDevice)basicDevice))
                    {
                        m_ElectricalDevices.Remove((IElectricalDevice)basicDevice);
                    }
                    ((IElectricalDevice)basicDevice).TariffsListChanged -= OnTariffsListChanged;
                }
            }

            // Because of the else-if, a device that is both IGenericDevice and IGlobalAlarmControl
            // is only removed from the generic list. RemoveAllStoredSecurityMessages is not called
            // for it.
            if (basicDevice is IGenericDevice)
            {
                lock (((ICollection)m_GenericDevices).SyncRoot)
                {
                    if (m_GenericDevices.Contains((IGenericDevice)basicDevice))
                    {
                        m_GenericDevices.Remove((IGenericDevice)basicDevice);
                    }
                }
            }
            else if (basicDevice is IGlobalAlarmControl)
            {
                RemoveAllStoredSecurityMessages(basicDevice.Urn);
            }
        }
        #endregion Synchro whith Data base

        /// <summary>
        /// Controllers are started under the lock before base message processing begins.
        /// </summary>
        private void StartControllers()
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                new List<ADeviceController>(m_ControllerList.Values).ForEach(controller => controller.Start());
            }

            base.StartMessageProcessing();
        }

        /// <summary>
        /// Shutdown keeps the same order: all controllers are stopped first, then message
        /// processing stops.
        /// </summary>
        private void StopControllers()
        {
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                new List<ADeviceController>(m_ControllerList.Values).ForEach(controller => controller.Stop());
            }

            base.StopMessageProcessing();
        }

        #endregion Public methods

        #region Private methods
        #region Synchro whith Device Engine

        /// <summary>
        /// The grouped device manager turns one device's changed properties into the list that
        /// listeners receive. Nothing is computed when no listener is set.
        /// </summary>
        private void Device_OnPropertiesChanged(IDeviceProperties properties)
        {
            if (m_PropertiesChanged != null)
            {
                m_PropertiesChanged(m_GroupedDeviceManager.RefreshGroupStates(properties));
            }
        }

        #endregion Synchro whith Device Engine

        #region Subscription method
        /// <summary>
        /// Indexer to get a specific device
        /// </summary>
        /// <param name="urn">Identifier of a device</param>
        /// <returns></returns>
        public IBasicDevice this[string urn]
        {
            // Controllers are searched in dictionary enumeration order while the lock is held, and
            // the first non-null match is returned. If none matches, the grouped device manager's
            // answer is returned, which may itself be null.
            get
            {
                // If we found the device
                IBasicDevice device;

                // Lock the collection of controllers as we search its first device with the right id
                lock (((ICollection)m_ControllerList).SyncRoot)
                {
                    // Search a device member with the right id ...
                    foreach (ADeviceController controller in m_ControllerList.Values)
                    {
                        device = controller[urn];
                        if (device != null)
                        {
                            return device;
                        }
                    }
                }
                return m_GroupedDeviceManager[urn];
            }
        }

        /// <summary>
        /// Return the controller according to the field bus type
        /// </summary>
        /// <param name="fieldBusType"></param>
        /// <returns></returns>
        public ADeviceController this[FieldBusType fieldBusType]
        {
            get
            {
                ADeviceController deviceController;

                lock (((ICollection)m_ControllerList).SyncRoot)
                {
                    // The Dictionary indexer throws KeyNotFoundException for an unregistered bus
                    // type. Unlike the urn indexer, this lookup has no fallback and never returns
                    // null for a missing key.
                    deviceController = m_ControllerList[fieldBusType];
                }

                return deviceController;
            }
        }

        #endregion Subscription method

        #region DataLayer event handlers

        /// <summary>
        /// Only modifications matter here. A positive CurrentTariffId loads that tariff from the
        /// data layer, while zero or a negative value passes null. For example, a subscription with
        /// CurrentTariffId 0 updates its electrical devices with a null tariff.
        /// </summary>
        private void DataLayer_SubscriptionChanged(ChangeActionEvent sourceEvent, SubscriptionBOV2 source)
        {
            if (sourceEvent == ChangeActionEvent.Modified)
            {
                TariffBO tariff = new TariffBO();
                if (source.CurrentTariffId > 0)
                {
                    tariff = DALAccessor.Instance.DataLayer.GetTariff(source.CurrentTariffId, false);

                }
                else
                {
                    tariff = null;
                }
                UpdateElectricalDevices(source.ID, tariff);
            }
        }

        private void DataLayer_TariffChanged(ChangeActionEvent sourceEvent, TariffBO source)
        {
            // Created and deleted tariffs fall through the switch without effect. Only a modified
            // tariff updates the electrical devices of its subscription.
            switch (sourceEvent)
            {
                case ChangeActionEvent.Modified:
                    UpdateElectricalDevices(source.SubscriptionId, source);
                    break;
            }
        }

        private void DataLayer_OnCameraChanged(ChangeActionEvent sourceEvent, CameraBO source)
        {
            switch (sourceEvent)
            {
                // A new camera goes through the same fan-out as any other object, so it also
                // reaches the door phone step if it is a CameraBOV4.
                case ChangeActionEvent.Created:
                    // Set the device with configuration (write it on field bus)
                    CreateDeviceInControllers(source);
                    break;
                case ChangeActionEvent.Modified: 
                    // The device is found with the urn indexer, so a camera no controller or
                    // grouped manager knows about is ignored.
                    IBasicDevice device = this[source.Urn];
                    if (device != null)
                    {
                        // A modified camera whose AddressIP is null is skipped completely: neither
                        // the controllers nor the door phone data see the change.
                        if (source.AddressIP != null)
                        {
                            ChangeDeviceInControllers(source, device);
                        }
                        
                    }
                    break;
                case ChangeActionEvent.Deleted:
                    // Deletion takes the business object, not the live device, unlike
                    // RemoveDeviceInControllers.
                    RemoveDevice(source);
                    break;
            }
        }
        #endregion
        #endregion Private methods
        #endregion Methods
    }
}
