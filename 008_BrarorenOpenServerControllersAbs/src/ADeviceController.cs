using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.MeasuringEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
namespace Braroren.Open.Server.Controllers.AbstractDeviceController
{
    /// <summary>
    /// Abstract class to manage the devices
    /// </summary>
    public abstract class ADeviceController : IDeviceController
    {
        #region Fields
        private static readonly ILog logger = LogManager.GetLogger(
            "Server.Core.AbstractDeviceController");
        /// <summary>
        /// Device list whose indication interval is different from 0
        /// </summary>
        private Dictionary<DeviceReadingIndication, DeviceListReadMessage> m_DevicesReadListMessages =
            new Dictionary<DeviceReadingIndication, DeviceListReadMessage>();

        /// <summary>
        /// Dictionnary of all devices controled with key = generated device Urn & Value = BasicDevice
        /// </summary>
        protected Dictionary<string, IBasicDevice> m_DeviceDictionnary = new Dictionary<string, IBasicDevice>();

        /// <summary>
        /// This dictionnary contains all the variable of all the devices which need to be read.
        /// For each variable it contains a list with all Urn of the devices which need the value of this variable.
        /// Key = variable to read's address
        /// Values = devices' Urn
        /// </summary>
        protected Dictionary<string, List<string>> m_CallbackAddresses;

        /// <summary>
        /// This field defines the version of the device controller
        /// </summary>
        protected string m_Version;

        /// <summary>
        /// This field defines the physical address on the network of the device controller.
        /// Its format depends on the type of the controller (K485S, Tcp/Ip...)
        /// In the case of a serial port it is a com port number: "COM1", "COM2", "COM3"...
        /// In the case of Tcp/Ip communication it is a composed of an Ip address and a port number: 203.0.113.1:80
        /// </summary>
        protected string m_PhysicalAddress;

        /// <summary>
        /// The current reset status
        /// </summary>
        protected ResetStatus m_CurrentResetStatus;

        /// <summary>
        /// The current field bus connection state
        /// </summary>
        protected FieldBusConnectionState m_CurrentFieldBusConnectionState = FieldBusConnectionState.NotConnected;

        /// <summary>
        /// Device Assembly
        /// </summary>
        protected System.Reflection.Assembly m_deviceAssembly;

        protected bool m_AddressListUpdated;
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Load Device Assembly
        /// </summary>
        protected abstract void LoadDeviceAssemblies();
        #endregion

        #region Events
        /// <summary>
        /// This delegate defines the method to send a gateway message to the engine
        /// </summary>
        private SendMessageToGatewayEventHandler m_SendGatewayMessage;
        public event SendMessageToGatewayEventHandler SendMessageToGateway
        {
            add { m_SendGatewayMessage += value; }
            remove { m_SendGatewayMessage -= value; }
        }

        /// <summary>
        /// Event raised when a field bus message is received
        /// </summary>
        private FieldBusMessageReceivedEventHandler m_FieldBusMessageReceived;
        public event FieldBusMessageReceivedEventHandler FieldBusMessageReceived
        {
            add { m_FieldBusMessageReceived += value; }
            remove { m_FieldBusMessageReceived -= value; }
        }

        /// <summary>
        /// Event raised when a device is created
        /// </summary>
        private DeviceCreatedEventHandler m_DeviceCreated;
        public event DeviceCreatedEventHandler DeviceCreated
        {
            add { m_DeviceCreated += value; }
            remove { m_DeviceCreated -= value; }
        }

        /// <summary>
        /// Event raised when a device is updated
        /// </summary>
        private DeviceUpdatedEventHandler m_DeviceUpdated;
        public event DeviceUpdatedEventHandler DeviceUpdated
        {
            add { m_DeviceUpdated += value; }
            remove { m_DeviceUpdated -= value; }
        }

        /// <summary>
        /// Event raised when the field bus connection state is modified
        /// </summary>
        private FieldBusConnectionStateModifiedEventHandler m_FieldBusConnectionStateModification;
        public event FieldBusConnectionStateModifiedEventHandler FieldBusConnectionStateModification
        {
            add { m_FieldBusConnectionStateModification += value; }
            remove { m_FieldBusConnectionStateModification -= value; }
        }
        #endregion

        #region Ctors
        protected ADeviceController()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the device controler type
        /// </summary>
        public abstract FieldBusType Type 
        {
             get;
        }

        /// <summary>
        /// Returns the device controler version
        /// </summary>
        public virtual string Version
        {
            get
            {
                return m_Version;
            }
        }

        /// <summary>
        /// Returns the device controler physical address
        /// </summary>
        public virtual string PhysicalAddress
        {
            get
            {
                return m_PhysicalAddress;
            }
        }

        /// <summary>
        /// Returns a list of the devices controlled by this controler
        /// </summary>
        public virtual List<IBasicDevice> Devices
        {
            get
            {
                if (m_DeviceDictionnary != null)
                {
                    // Returns a copy, so callers can enumerate it while devices are added or
                    // removed; the copy is taken under the dictionary lock.
                    lock (((ICollection)m_DeviceDictionnary).SyncRoot)
                    {
                        return new List<IBasicDevice>(m_DeviceDictionnary.Values);
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Start the controler 
        /// The controler connect himself to the field bus
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Stop the controler
        /// The controler disconnect himself from the field bus
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Send a ping to the devices controled by this controler
        /// </summary>
        /// <returns>true if the ping is successfull, false else</returns>
        public abstract bool Ping();

        /// <summary>
        /// Establish a connection with field bus
        /// </summary>
        /// <param name="parameters">parameter</param>
        public abstract void Connect(Dictionary<string, object> parameters);

        /// <summary>
        /// Disconnect with the field bus
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Deprecated method because the reset device controller is not used anymore.
        /// Now, there are 2 methods one to be able to shutdown the device controller 
        /// and one to start the device controller (it is closer to 'Start' than reset)
        /// </summary>
        public abstract void ResetController();

        /// <summary>
        /// Reset a device
        /// </summary>
        public abstract void RestartController();

        /// <summary>
        /// This method creates a new device. It is necessary to recreate all the device's parameters (variables to read, indications...)
        /// </summary>
        public abstract void AddDeviceBO(AObjectBO newDevice);

        /// <summary>
        /// This method modifies a device already existing.
        /// </summary>
        public abstract void ChangeDeviceBO(AObjectBO device, IBasicDevice basicDevice);

        /// <summary>
        /// This method removes a device from the device controller. It will not be controlled anymore.
        /// </summary>
        public abstract void RemoveDeviceBO(IBasicDevice basicDevice);

        /// <summary>
        /// This method treats the message coming from the gateway (through the engine) and send them to the right devices with the field bus.
        /// Ex: you need to send a message to read a variable value. In this case, the 'fieldBusMessage' will be a 'WriteReadGatewayMessage'
        /// and this method will treat this message.
        /// </summary>
        public abstract void TreatFieldBusMessage(IGatewayMessage fieldBusMessage);
        #endregion

        #region Virtual and generic methods
        /// <summary>
        /// Create a new device and insert it into the device controler's devices list. The device is also created
        /// in real time if the device is in the child's child ... of the controler.
        /// </summary>
        /// <param name="dev">A device BO with all the characteristics of device to create.</param>
        protected virtual void CreateDevice(object dev)
        {
            if(dev is DeviceBO)
            {
                CreateDevice((DeviceBO)dev);
            }
        }

        /// <summary>
        /// This method perform the creation of the device after the creation of the ADevice object.
        /// This can be use to update indication or fire event in the object or the device controller.
        /// </summary>
        protected virtual void AfterDeviceCreated(IBasicDevice basicDevice, AObjectBO objectBO)
        {
            lock (((ICollection)m_DeviceDictionnary).SyncRoot)
            {
                // Dictionary.Add throws when the URN is already registered, so creating the same
                // device twice fails here before any read list entry or created event.
                m_DeviceDictionnary.Add(basicDevice.Urn, basicDevice);
            }

            // await notification on measure counter reset
            if (basicDevice is IMeasureService)
            {
                ((IMeasureService)basicDevice).ResetCounterEvent +=
                    new ResetCounterEventHandler(OnResetCounterEvent);
            }
            // Registration in a periodic read job comes before the created event, so handlers
            // already see the device in DevicesReadListMessages.
            AddDeviceInMessageList(basicDevice.DeviceReadingIndication, basicDevice.Urn);
            FireDeviceCreatedEvent(basicDevice, objectBO);
        }

        /// <summary>
        /// This method perform the update of the device after the update of the BO object and its communication object.
        /// This can be use to update indication or fire event in the object or the device controller.
        /// </summary>
        protected virtual void AfterDeviceUpdated(IBasicDevice basicDevice)
        {
            UpdateDeviceInMessageList(basicDevice.DeviceReadingIndication, basicDevice.Urn);
        }

        /// <summary>
        /// Create a new device and insert it into the device controler's devices list. The device is also created
        /// in real time if the device is in the child's child ... of the controler.
        /// </summary>
        /// <param name="device">A device BO with all the characteristics of device to create.</param>
        public virtual void CreateDevice(AObjectBO device)
        {
            IBasicDevice basicDevice = null;
            System.Type deviceType = null;
            if (device != null && device is DeviceBO)
            {
                DeviceBO deviceBO = (DeviceBO)device;
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " Create device " + deviceBO.Name + " " + deviceBO.DeviceType);
                }
                if (m_deviceAssembly != null)
                {
                    // The type name is resolved only inside the loaded device assembly; if
                    // LoadDeviceAssemblies has not set it, every creation falls through to the
                    // error log below.
                    deviceType = m_deviceAssembly.GetType(deviceBO.DeviceType);
                }
                if (deviceType != null)
                {
                    if (string.IsNullOrEmpty(deviceBO.Urn))
                    {
                        object[] deviceParameters = new object[] { deviceBO.ID, device.Name, deviceBO.Configuration };

                        // The constructor is looked up by the runtime types of ID, Name and
                        // Configuration; a device type without a constructor of exactly that shape
                        // makes GetConstructor return null and the Invoke call throws. A null Name
                        // or Configuration throws on GetType before that.
                        basicDevice = (IBasicDevice)deviceType.GetConstructor(
                            new System.Type[] { deviceBO.ID.GetType(), device.Name.GetType(), deviceBO.Configuration.GetType() }
                            ).Invoke(deviceParameters);
                        // A device stored without a URN gets the one the new object generated, and
                        // the record is saved at once so the next load takes the four-argument
                        // constructor and keeps the same URN.
                        deviceBO.Urn = basicDevice.Urn;
                        DALAccessor.Instance.DataLayer.SetDevice(deviceBO);
                    }
                    else
                    {
                        // A stored URN is passed to the constructor so the device keeps its
                        // identity across restarts instead of generating a new one.
                        object[] deviceParameters = new object[] { deviceBO.ID, deviceBO.Urn, deviceBO.Name, deviceBO.Configuration };

                        basicDevice = (IBasicDevice)deviceType.GetConstructor(
                            new System.Type[] { deviceBO.ID.GetType(), deviceBO.Urn.GetType(), deviceBO.Name.GetType(), deviceBO.Configuration.GetType() }
                            ).Invoke(deviceParameters);
                    }
                    if (basicDevice != null)
                    {
                        AfterDeviceCreated(basicDevice, device);
                    }
                }
                else
                {
                    logger.Error("Unable to find device type " + deviceBO.DeviceType +
                        " so devices of this type will not be created in device controller!");
                }
            }
        }

        /// <summary>
        /// Find a device in the tree by its URN
        /// </summary>
        public IBasicDevice this[string urn]
        {
            get
            {
                IBasicDevice retour;
                lock (((ICollection)m_DeviceDictionnary).SyncRoot)
                {
                    // A null or empty URN returns null instead of letting TryGetValue throw on a
                    // null key.
                    if (!string.IsNullOrEmpty(urn) && m_DeviceDictionnary.TryGetValue(urn, out retour))
                    {
                        return retour;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Fire a new Field Bus message event
        /// </summary>
        public void FireFieldBusMessageEvent(IControllerMessage message)
        {
            if (m_FieldBusMessageReceived != null && message != null)
            {
                m_FieldBusMessageReceived(message);
            }
        }

        /// <summary>
        /// Fire a new Field Bus connection state modification event
        /// </summary>
        public void FireFieldBusConnectionStateModification(FieldBusConnectionState fbConnectionState)
        {
            if (m_FieldBusConnectionStateModification != null)
            {
                m_FieldBusConnectionStateModification(fbConnectionState);
            }
        }

        /// <summary>
        /// Fire a new device created event
        /// </summary>
        protected void FireDeviceCreatedEvent(IBasicDevice basicDevice, AObjectBO objectBO)
        {
            if (m_DeviceCreated != null)
            {
                m_DeviceCreated(basicDevice, objectBO);
            }
        }


        /// <summary>
        /// Fire a new device updated event
        /// </summary>
        protected void FireDeviceUpdatedEvent(IBasicDevice basicDevice, AObjectBO objectBO)
        {
            if (m_DeviceUpdated != null)
            {
                m_DeviceUpdated(basicDevice, objectBO);
            }
        }

        /// <summary>
        /// This method perform the device updating from a deviceUpdate
        /// </summary>
        /// <param name="deviceUpdate">The current DeviceUpdate</param>
        protected virtual void UpdateDevice(object deviceUpdate)
        {
            if (deviceUpdate != null && deviceUpdate is DeviceUpdate)
            {
                DeviceUpdate d = (DeviceUpdate)deviceUpdate;
                UpdateDevice(d.DeviceBO, d.BasicDevice);
            }
        }

        /// <summary>
        /// Update the device information
        /// </summary>
        /// <param name="deviceBO">Business Object device to update</param>
        /// <param name="basicDevice">device to update</param>
        public virtual void UpdateDevice(AObjectBO deviceBO, IBasicDevice basicDevice)
        {
            // The non-short-circuit & still evaluates both sides; the result is the same as &&
            // because every operand is a plain bool without side effects.
            if (deviceBO != null && basicDevice != null & deviceBO is DeviceBO)
            {
                DeviceBO d = (DeviceBO)deviceBO;
                // Address subscriptions of the device are dropped before the device reloads its
                // configuration, so addresses it no longer reads do not keep it registered. The
                // device itself is expected to subscribe again for the addresses it still needs.
                UnSubscribeToAddressEvent(d.Urn);
                basicDevice.UpdateDevice(d.Name, d.Configuration);                
                if (basicDevice != null)
                {
                    // Moves the device to the read job matching its possibly changed reading
                    // indication.
                    AfterDeviceUpdated(basicDevice);
                }
                FireDeviceUpdatedEvent(basicDevice, deviceBO);
            }
        }

        /// <summary>
        /// This method perform the device removing from a BasicDevice
        /// </summary>
        /// <param name="deviceRemoved">The current BasicDevice</param>
        protected virtual void RemoveDevice(object deviceRemoved)
        {
            if (deviceRemoved != null && deviceRemoved is IBasicDevice)
            {
                IBasicDevice hostcontrol = (IBasicDevice)deviceRemoved;
                RemoveDevice(hostcontrol);
            }
        }

        /// <summary>
        /// Remove device.
        /// </summary>
        /// <param name="hostCtrl">Device to remove</param>
        public virtual void RemoveDevice(IBasicDevice hostCtrl)
        {
            // if device exists in memory
            if (hostCtrl != null)
            {
                // remove event handling on measure counter reset
                if (hostCtrl is IMeasureService)
                {
                    ((IMeasureService)hostCtrl).ResetCounterEvent -=
                        new ResetCounterEventHandler(OnResetCounterEvent);
                }
                // Order matters: subscriptions and read job membership are removed before the
                // dictionary entry, so a job left empty is unsubscribed from the scheduler while
                // the URN still names this device.
                UnSubscribeToAddressEvent(hostCtrl.Urn);
                RemoveDeviceInMessageList(hostCtrl.Urn);
                lock (((ICollection)m_DeviceDictionnary).SyncRoot)
                {
                    m_DeviceDictionnary.Remove(hostCtrl.Urn);
                }
            }
        }

        /// <summary>
        /// Reset a device
        /// </summary>
        /// <returns>true if the reset is successfull, false else</returns>
        public virtual bool Reset()
        {
            // Always reports success here; a derived controller overrides this to reset for real.
            return true;
        }

        /// <summary>
        /// This method returns the current Device Controller's reset status
        /// </summary>
        /// <returns>The current Device Controller's reset status</returns>
        public virtual ResetStatus GetResetStatus()
        {
            return m_CurrentResetStatus;
        }

        /// <summary>
        /// This method returns the FieldBus connection state
        /// </summary>
        /// <returns>the FieldBus connection state</returns>
        public virtual FieldBusConnectionState GetControllerState()
        {
            return m_CurrentFieldBusConnectionState;
        }

        /// <summary>
        /// This method set the physical address of the device controller
        /// </summary>
        /// <param name="newPhysicalAddress">the new physical address of the device controller</param>
        public virtual void SetPhysicalAddress(string newPhysicalAddress)
        {
        }

        // event to create a reset counter message for the engine
        private void OnResetCounterEvent(string deviceUrn, string propertyName, object newCounterValue)
        {
            ResetMeasureCounterMessage msg = new ResetMeasureCounterMessage(deviceUrn, propertyName, newCounterValue);
            FireGatewayMessage(msg);
        }

        /// <summary>
        /// This method allow subscribing to a variable's address to the communication bus.
        /// </summary>
        public void SubscribeToAddressEvent(string address, string deviceUrn)
        {
            if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(deviceUrn))
            {
                return;
            }
            // m_CallbackAddresses is never created in this class; a derived controller must assign
            // it before any subscribe or unsubscribe, or the lock throws.
            lock (((ICollection)m_CallbackAddresses).SyncRoot)
            {
                if (!m_CallbackAddresses.ContainsKey(address))
                {
                    m_CallbackAddresses.Add(address, new List<string>());
                }
                // A device is listed at most once per address; subscribing twice has no further
                // effect.
                if (!m_CallbackAddresses[address].Contains(deviceUrn))
                {
                    m_CallbackAddresses[address].Add(deviceUrn);
                }
                // Set even when nothing changed, so readers of this flag only learn that the list
                // may have changed.
                m_AddressListUpdated = true;
            }
        }

        /// <summary>
        /// This method allow to unsubscribe to a variable's address to the communication bus.
        /// </summary>
        public void UnSubscribeToAddressEvent(string deviceUrn)
        {
            if(deviceUrn == null)
            {
                return;
            }
            // Empty address keys are collected and removed after the loop because removing from a
            // dictionary while enumerating its keys throws.
            List<string> addressesToRemove = new List<string>();
            lock (((ICollection)m_CallbackAddresses).SyncRoot)
            {
                foreach (string addressKey in m_CallbackAddresses.Keys)
                {
                    if (m_CallbackAddresses[addressKey].Contains(deviceUrn))
                    {
                        m_CallbackAddresses[addressKey].Remove(deviceUrn);
                        if (m_CallbackAddresses[addressKey].Count == 0)
                        {
                            addressesToRemove.Add(addressKey);
                        }
                    }
                }

                foreach (string addressToRemove in addressesToRemove)
                {
                    if (m_CallbackAddresses.ContainsKey(addressToRemove))
                    {
                        m_CallbackAddresses.Remove(addressToRemove);
                    }
                }
                // Also set when the URN was not subscribed anywhere.
                m_AddressListUpdated = true;
            }
        }

        #region Cyclic message management
        #region Protected Methods
        /// <summary>
        /// Send a message to the gateway
        /// </summary>
        protected void FireGatewayMessage(IGatewayMessage fieldBusMessage)
        {
            if (m_SendGatewayMessage != null && fieldBusMessage != null)
            {
                m_SendGatewayMessage(fieldBusMessage);
            }
        }
        #endregion

        #region devices read list messages
        public Dictionary<DeviceReadingIndication, DeviceListReadMessage> DevicesReadListMessages
        {
            get { return m_DevicesReadListMessages; }
        }
        private void AddDeviceInMessageList(DeviceReadingIndication id, string device)
        {
            // no indication (or read on bus connection only) -> not refreshed
            if(id == DeviceReadingIndication.Never
                || id == DeviceReadingIndication.BusConnection
                || id == DeviceReadingIndication.CurrentStateScreen)
            {
                return;
            }
            DeviceListReadMessage lst = null;
            lock (((ICollection)m_DevicesReadListMessages).SyncRoot)
            {
                if (!m_DevicesReadListMessages.TryGetValue(id, out lst))
                {
                    // One read job and one scheduler cyclic message exist per reading indication;
                    // later devices with the same indication join this job.
                    lst = new DeviceListReadMessage(id);
                    lst.TargetField = Type;
                    lst.ForceRead = true;
                    SchedulerCyclicMessage schedulerMsg = new SchedulerCyclicMessage(lst.Delay, lst);
                    // The scheduler message id is kept on the job so the matching unsubscription
                    // can be sent when the last device leaves.
                    lst.Parameters["SchedulerCyclicMessageID"] = schedulerMsg.Id;
                    // The scheduler message is sent while the lock is held, so subscribers to
                    // SendMessageToGateway run inside it.
                    FireGatewayMessage(schedulerMsg);
                    m_DevicesReadListMessages.Add(id, lst);
                }
                if (!lst.Devices.Contains(device))
                {
                    lock (((ICollection)lst.Devices).SyncRoot)
                    {
                        lst.Devices.Add(device);
                    }
                }
            }
        }

        private DeviceReadingIndication GetDeviceInMessageList(string device)
        {
            // Never doubles as "not in any job", which is safe only because
            // AddDeviceInMessageList never files a device under it.
            DeviceReadingIndication result = DeviceReadingIndication.Never;
            lock (((ICollection)m_DevicesReadListMessages).SyncRoot)
            {
                foreach (DeviceReadingIndication id in m_DevicesReadListMessages.Keys)
                {
                    if (m_DevicesReadListMessages[id].Devices.Contains(device))
                    {
                        result = id;
                        break;
                    }
                }
            }
            return result;
        }

        private void UpdateDeviceInMessageList(DeviceReadingIndication indication, string device)
        {
            // The lookup takes the same lock again outside the outer one; Monitor locks are
            // reentrant, so nested calls from the same thread do not block.
            DeviceReadingIndication previousIndication = GetDeviceInMessageList(device);
            if (previousIndication != indication)
            {
                lock (((ICollection)m_DevicesReadListMessages).SyncRoot)
                {
                    // remove device from list
                    if (previousIndication != DeviceReadingIndication.Never
                        && previousIndication != DeviceReadingIndication.CurrentStateScreen)
                    {
                        DeviceListReadMessage lst = null;
                        if (m_DevicesReadListMessages.TryGetValue(previousIndication, out lst))
                        {
                            RemoveDeviceInMessageList(lst, device);
                        }
                    }
                    // add device into new list
                    AddDeviceInMessageList(indication, device);
                }
            }
        }

        private void RemoveDeviceInMessageList(string device)
        {
            lock (((ICollection)m_DevicesReadListMessages).SyncRoot)
            {
                DeviceReadingIndication indication = GetDeviceInMessageList(device);
                if (indication != DeviceReadingIndication.Never)
                {
                    DeviceListReadMessage lst = m_DevicesReadListMessages[indication];
                    if (lst.Devices.Contains(device))
                    {
                        RemoveDeviceInMessageList(lst, device);
                    }
                }
            }
        }

        private void RemoveDeviceInMessageList(
            DeviceListReadMessage lst, string device)
        {
            if(lst != null)
            {
                lock (((ICollection)lst.Devices).SyncRoot)
                {
                    lst.Devices.Remove(device);
                    if (lst.Devices.Count == 0)
                    {
                        // An empty job is removed and its scheduler cycle cancelled, so an
                        // indication returns to the create path when a device with it is added
                        // again.
                        m_DevicesReadListMessages.Remove(lst.Indication);                        

                        // The cast assumes the id was stored by AddDeviceInMessageList; a job
                        // built elsewhere without that parameter would throw here.
                        FireGatewayMessage(new SequenceUnsubscriptionMessage(
                            (Guid)lst.Parameters["SchedulerCyclicMessageID"]));
                    }
                }
            }
        }
        #endregion // devices read list messages
        #endregion // Cyclic message management
        #endregion
    }
    /// <summary>
    /// Classe destinée à servir de type à un "delegate" pour les événements de modification
    /// d'état d'appareil.
    /// </summary>
    public delegate void DeviceUpdatedEventHandler(IBasicDevice basicDevice, AObjectBO objectBO);
    public delegate void DeviceCreatedEventHandler(IBasicDevice basicDevice, AObjectBO objectBO);
    public delegate void SendMessageToGatewayEventHandler(IGatewayMessage gatewayMessage);
    public delegate void FieldBusMessageReceivedEventHandler(IControllerMessage controllerMessage);
    public delegate void FieldBusConnectionStateModifiedEventHandler(FieldBusConnectionState state);
    /// <summary>
    /// Carries a business object and its device through a single object parameter to the
    /// UpdateDevice(object) overload.
    /// </summary>
    public class DeviceUpdate
    {
        private AObjectBO m_DeviceBO;
        public AObjectBO DeviceBO
        {
            get { return m_DeviceBO; }
        }
        private IBasicDevice m_BasicDevice;
        public IBasicDevice BasicDevice
        {
            get { return m_BasicDevice; }
        }
        public DeviceUpdate(AObjectBO deviceBO, IBasicDevice basicDevice)
        {
            m_DeviceBO = deviceBO;
            m_BasicDevice = basicDevice;
        }
    }
}
