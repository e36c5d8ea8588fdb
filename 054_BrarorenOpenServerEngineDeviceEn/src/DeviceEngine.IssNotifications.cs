/*
 * Keeps one MQTT subscription to the ISS broker for SIP doorphone events, and turns those events
 * into camera state changes and client notifications. RegisterIssNotifications connects and
 * subscribes to the call, finished-call and configuration topics. A failed connect or a broker
 * disconnect clears m_MqttClient and starts a background thread that keeps retrying through
 * RegisterIssNotifications until the field is set again. Incoming calls are matched to an entry of
 * m_SipCamerasForIss by caller id, which raises a doorphone notification and tracks in-progress
 * and missed calls. The file also maps sender device types to the device types that must be told
 * of a change, and keeps the m_Devices list under m_LockDevices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using log4net;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    public partial class DeviceEngine : ASubscriber,IDeviceEngine
    {
        #region Logger
        /// <summary>
        /// A single static named logger, shared by every DeviceEngine instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        #endregion

        //a list of the property changed events from devices (events aggregated & treated in a collective manner)
        private struct PropertiesChanged
        {
            public IBasicDevice m_sender;
            public String m_propertyName;
            public Object m_property;
            public FieldBusMessageType m_fieldBusMessageType;
        }

        #region SIP
        /// <summary>
        /// Builds a Camera from the CameraBOV4's Id, Description, Name and Urn, and fills GroupIds
        /// from ListParentID.
        /// </summary>
        private Camera ConvertCamera(CameraBOV4 item)
        {
            return new Camera
                {
                    Id = item.ID,
                    Description = item.Description,
                    Name = item.Name,
                    Urn = item.Urn,
                    GroupIds = item.ListParentID
                };
        }

        /// <summary>
        /// Register to notifications from ISS
        /// </summary>
        /// <param name="ipAddress">Ip address of the MQTT broker</param>
        public void RegisterIssNotifications(string ipAddress)
        {
            // Any failure in connecting, subscribing or wiring handlers lands in the catch, which
            // resets the client and hands over to the reconnection thread.
            try
            {
                //Open@Home can register only one time to ISS because all SIP notifications are not filter
                //by username which created the MqttClient
                if (m_MqttClient != null)
                    return;

                // IPAddress.Parse throws on a malformed address, so a bad ipAddress goes the same
                // retry path as an unreachable broker.
                var brokerAdress = IPAddress.Parse(ipAddress);
                m_MqttClient = new MqttClient(brokerAdress);
                // A fresh GUID is used as the client id on each connection attempt, so a
                // reconnection never reuses the id of an earlier session.
                String clientId = Guid.NewGuid().ToString();
                m_MqttClient.Connect(clientId);
                // The publish handler is attached before subscribing, so a message delivered right
                // after a Subscribe call is already handled.
                m_MqttClient.MqttMsgPublishReceived += new MqttClient.MqttMsgPublishEventHandler(ClientMqttMsgPublishReceived);
                m_MqttClient.Subscribe(new[] { TOPIC_CALL }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                m_MqttClient.Subscribe(new[] { TOPIC_FINISHED_CALL }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                m_MqttClient.Subscribe(new[] { TOPIC_CONFIGURATION }, new[] { MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE });
                m_MqttClient.MqttMsgDisconnected += new MqttClient.MqttMsgDisconnectEventHandler(OnMqttClientMqttMsgDisconnected);
            }
            catch (Exception e)
            {
                // Clearing the field lets the next attempt get past the early return at the top,
                // and it keeps CheckRegistration looping.
                m_MqttClient = null;
                if (logger.IsErrorEnabled)
                    logger.Error("Error in RegisterIssNotifications for IP : " + ipAddress, e);

                // When this call itself comes from the retry thread, that thread is still alive,
                // so the launcher starts no second thread and the running loop keeps retrying.
                RegistrationThreadLauncher();
            }
        }

        void OnMqttClientMqttMsgDisconnected(object sender, EventArgs e)
        {
            // MqttClient object is destroyed
            if (m_MqttClient != null)
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method, so this detaches the handlers added at registration.
                m_MqttClient.MqttMsgDisconnected -= new MqttClient.MqttMsgDisconnectEventHandler(OnMqttClientMqttMsgDisconnected);
                m_MqttClient.MqttMsgPublishReceived -= new MqttClient.MqttMsgPublishEventHandler(ClientMqttMsgPublishReceived);
            }
            m_MqttClient = null;
            
            // A dropped connection always ends in the retry thread, unless
            // UnregisterIssNotifications detached this handler first.
            RegistrationThreadLauncher();
        }

        /// <summary>
        /// Thread launcher for automatic reconection of MQTT client
        /// </summary>
        void RegistrationThreadLauncher()
        {
            // A new thread starts only if none was ever created or the previous one has ended;
            // Join(0) returns true at once for a terminated thread. This keeps at most one retry
            // loop from this launcher.
            if (m_MqttRegistrationThread == null || (m_MqttRegistrationThread != null && m_MqttRegistrationThread.Join(0)))
            {
                try
                {
                    m_MqttRegistrationThread = new Thread(CheckRegistration);
                    m_MqttRegistrationThread.Name = "Thread used to try to reconnect the MQTT client if it has been disconnected";
                    m_MqttRegistrationThread.Start();
                }
                catch (Exception e)
                {
                    logger.Error("RegistrationThreadLauncher: thread launching failure", e);
                }
            }
        }
        /// <summary>
        /// Thread loop: try to reconnect the MQTTClient
        /// </summary>
        void CheckRegistration()
        {
            // The loop counter paces the attempts: with loopCount starting at 0, the first pass
            // tries at once, and then every CHECK_REGISTRATION_LOOP_COUNT sleeps of
            // CHECK_REGISTRATION_LOOP_TIME each.
            int loopCount = 0;
            while (m_MqttClient == null)
            {
                if(loopCount % CHECK_REGISTRATION_LOOP_COUNT == 0)
                {//try to reconnect the MqttClient every minute
                    // The broker address is taken from the first SIP camera that has an IP
                    // address. If there is no such camera, or that entry is not an IPCamera, the
                    // thread ends, and only a later disconnect or failed registration starts it
                    // again.
                    var ipCamera = m_SipCamerasForIss.FirstOrDefault(cam => cam.Camera != null && !string.IsNullOrEmpty(cam.Camera.AddressIP)) as IPCamera;
                    if (ipCamera == null)
                        return;
                    RegisterIssNotifications(ipCamera.Camera.AddressIP);
                }
                loopCount++;
                Thread.Sleep(CHECK_REGISTRATION_LOOP_TIME);
            }
        }

        //Receive Call and FinishedCall
        void ClientMqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
        {
            // Each payload is read as UTF-8 JSON into the object type of its topic. Topics other
            // than the three subscribed ones are ignored.
            switch (e.Topic)
            {
                case TOPIC_CALL:
                    {
                        SIPCallObject callObject = SerializerFactory.GetSerializer(SerializationMode.JSON)
                                                                    .Deserialize<SIPCallObject>(Encoding.UTF8.GetString(e.Message, 0, e.Message.Length));
                        // CallerId is converted to match SipDoorphoneNumber; an empty payload or a
                        // non-numeric value is skipped and the message is not handled.
                        int callerId;
                        // For example, CallerId 101 becomes the int 101 and matches the camera
                        // whose SipDoorphoneNumber is 101. A skipped message is also not logged,
                        // because the break comes before the log line.
                        if (callObject == null || !int.TryParse(Convert.ToString(callObject.CallerId), out callerId))
                            break;
                        // Only the first camera with that doorphone number is notified; other
                        // cameras sharing the number are left as they are.
                        IIPCamera ipCamera = m_SipCamerasForIss.FirstOrDefault(k => k != null 
                                                                        && k.Camera != null 
                                                                        && k.Camera.SipDoorphoneNumber == callerId);
                        if (ipCamera != null)
                        {
                            // The GUI notification is raised before the call is marked in
                            // progress. A caller id with no matching camera is still logged as a
                            // received call.
                            this.FireDoorphoneClientNotification(ipCamera.Camera);
                            ipCamera.CallInProgress = true;
                        }
                        
                        if (logger.IsInfoEnabled)
                            logger.Info("ClientMqttMsgPublishReceived -  topic : " + TOPIC_CALL + " - Mqtt Client reveived a call");
                        break;
                    }
                case TOPIC_FINISHED_CALL:
                    {
                        SIPFinishedCallObject finishedCallObject
                                            = SerializerFactory.GetSerializer(SerializationMode.JSON)
                                                .Deserialize<SIPFinishedCallObject>(Encoding.UTF8.GetString(e.Message, 0, e.Message.Length));
                        // A payload that deserializes to null or has a non-numeric caller id is
                        // skipped, so no camera state changes.
                        int callerId;
                        // Unlike the call topic, CallerId is parsed here as a string directly, and
                        // the log line below runs even when the message is skipped.
                        if (finishedCallObject != null && int.TryParse(finishedCallObject.CallerId, out callerId))
                        {
                            IIPCamera ipCamera = m_SipCamerasForIss.FirstOrDefault(k => k != null
                                                                            && k.Camera != null
                                                                            && k.Camera.SipDoorphoneNumber == callerId);

                            if (ipCamera != null)
                            {
                                // The in-progress flag is cleared before the reason is looked at,
                                // so every finished call of a known camera ends the call state.
                                ipCamera.CallInProgress = false;
                                // Only REASON_ANSWER and REASON_CANCEL drop the stored doorphone
                                // message for the camera's Urn. Every other reason, known or not,
                                // marks a missed call.
                                switch (finishedCallObject.Reason)
                                {
                                    case REASON_ANSWER:
                                        this.RemoveStoredDoorPhoneMessage(ipCamera.Urn);
                                        break;
                                    case REASON_BUSY:
                                        ipCamera.MissedCall = true;
                                        break;
                                    case REASON_CANCEL:
                                        this.RemoveStoredDoorPhoneMessage(ipCamera.Urn);
                                        break;
                                    case REASON_CHANUNAVAIL:
                                        ipCamera.MissedCall = true;
                                        break;
                                    case REASON_CONGESTION:
                                        ipCamera.MissedCall = true;
                                        break;
                                    case REASON_NO_ANSWER:
                                        ipCamera.MissedCall = true;
                                        break;
                                    default:
                                        ipCamera.MissedCall = true;
                                        break;
                                }
                            }
                        }
                        if (logger.IsInfoEnabled)
                            logger.Info("ClientMqttMsgPublishReceived -  topic : " + TOPIC_FINISHED_CALL + " - Mqtt Client reveived a finished call");
                        break;
                    }
                case TOPIC_CONFIGURATION:
                    {
                        // The configuration payload is deserialized, but only the log line acts on
                        // this topic, so nothing in the engine changes.
                        SIPConfigurationObject configurationObject
                            = SerializerFactory.GetSerializer(SerializationMode.JSON)
                                .Deserialize<SIPConfigurationObject>(Encoding.UTF8.GetString(e.Message, 0, e.Message.Length));
                        if (logger.IsInfoEnabled)
                            logger.Info("ClientMqttMsgPublishReceived -  topic : " + TOPIC_CONFIGURATION + " - ISS configuration has changed");
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Unregister from notifications from ISS
        /// </summary>
        public void UnregisterIssNotifications()
        {
            try
            {
                // Calling this when not registered does nothing, so it can be called more than
                // once.
                if (m_MqttClient == null)
                    return;
                // Both handlers are detached before Disconnect, so a disconnect event raised by
                // Disconnect does not reach OnMqttClientMqttMsgDisconnected and start the
                // reconnection thread.
                m_MqttClient.MqttMsgPublishReceived -= new MqttClient.MqttMsgPublishEventHandler(ClientMqttMsgPublishReceived);
                m_MqttClient.MqttMsgDisconnected -= new MqttClient.MqttMsgDisconnectEventHandler(OnMqttClientMqttMsgDisconnected);
                m_MqttClient.Disconnect();
                m_MqttClient = null;
            }
            catch (Exception e)
            {
                if (logger.IsErrorEnabled)
                    logger.Error("Error in UnregisterIssNotifications", e);
                // The field is cleared even on failure, so a later RegisterIssNotifications builds
                // a new client instead of returning early.
                m_MqttClient = null;
            }
        }

        //Fire notification to Gui Client
        private void FireDoorphoneClientNotification(CameraBOV4 cameraBOV4)
        {
            ExtendedNotificationMessage doorphoneExtendedNotificationMessage = new ExtendedNotificationMessage();

            #region Manage jumptime & notification
            // SendNotification true keeps the notification without time limit (TimeSpan.MaxValue);
            // otherwise it lasts for the camera's JumpDelay.
            if (cameraBOV4.SendNotification == true)
            {
                doorphoneExtendedNotificationMessage.TimeOut = TimeSpan.MaxValue;
            }
            else
            {
                doorphoneExtendedNotificationMessage.TimeOut = cameraBOV4.JumpDelay;
            }
            #endregion

            // The message is stored under the collection's SyncRoot lock before it is sent, so
            // other threads reading m_ExtendedNotifications find it by its Id once the message
            // goes out.
            lock (((ICollection)m_ExtendedNotifications).SyncRoot)
            {
                m_ExtendedNotifications.Add(doorphoneExtendedNotificationMessage.Id, doorphoneExtendedNotificationMessage);
            }

            // The parameters are added after the message is stored, but before FireMessage, so
            // receivers of the message see the title, camera Urn, name, Doorphone type and High
            // severity.
            doorphoneExtendedNotificationMessage.Parameters.Add("Title", "");
            doorphoneExtendedNotificationMessage.Parameters.Add("cameraID", cameraBOV4.Urn);
            doorphoneExtendedNotificationMessage.Parameters.Add("Message", cameraBOV4.Name);
            doorphoneExtendedNotificationMessage.Parameters.Add("NotificationType", NotificationType.Doorphone);
            doorphoneExtendedNotificationMessage.Parameters.Add("Severity", Severity.High);

            if (cameraBOV4 != null && !string.IsNullOrEmpty(cameraBOV4.Urn))
            {
                doorphoneExtendedNotificationMessage.CamerasID.Add(cameraBOV4.Urn);
            }

            //Send notification to Messaging in order to register it before requesting a snapshot
            this.FireMessage(doorphoneExtendedNotificationMessage);

            // Fire client notification
            m_HomeServer.FireClientExtendedNotification(DateTime.Now, "", cameraBOV4.Name, cameraBOV4.Urn, doorphoneExtendedNotificationMessage.Id, new List<NotificationButton>(),
                                                        Severity.High, NotificationType.Doorphone, cameraBOV4.JumpDelay.Ticks.ToString());
            
            // Take snapshot for client notification
            m_HomeServer.TakeCameraSnapshot(cameraBOV4.Urn, doorphoneExtendedNotificationMessage.Id);
        }

        #endregion

        /// <summary>
        /// Maps a sender device type to the device types that must be told of its change: a
        /// Cylinder notifies five types and a Motor three. Only these two types are keys.
        /// </summary>
        static private Dictionary<BasicType, List<BasicType>> m_DeviceTypeToNotice = new Dictionary<BasicType, List<BasicType>>()
        {
            {
                BasicType.Cylinder,
                new List<BasicType>()
                {
                    BasicType.SimpleDoorLock,
                    BasicType.Motor,
                    BasicType.ReadHandHeldReader,
                    BasicType.HandHeldReader,
                    BasicType.HandHeldReaderAckuManagement
                }
            },

            {
                BasicType.Motor,
                new List<BasicType>()
                {
                    BasicType.SimpleDoorLock,
                    BasicType.HandHeldReader,
                    BasicType.HandHeldReaderAckuManagement
                }
            }
        };

        /// <summary>
        /// Devices of all controllers are copied into a local list under the SyncRoot lock, and the
        /// type filter runs after the lock is released. The dictionary indexer runs once per
        /// device, so a senderType other than Cylinder or Motor throws KeyNotFoundException, unless
        /// there are no devices at all, in which case the result is empty.
        /// </summary>
        private List<IBasicDevice> GetDevicesToNoticeFromSenderType(BasicType senderType)
        {
            List<IBasicDevice> lDevicesFromController = new List<IBasicDevice>();
            lock(((ICollection)m_ControllerList).SyncRoot)
            {
                foreach (var controller in m_ControllerList.Values)
                {
                    lDevicesFromController.AddRange(controller.Devices);
                }
            }
            return (from d in lDevicesFromController
                    where m_DeviceTypeToNotice[senderType].Contains(d.DeviceProperties.Type)
                    select d).ToList();
        }

        /// <summary>
        /// Returns the list object itself rather than a snapshot, so callers see later additions
        /// and removals.
        /// </summary>
        public List<Device> Devices
        {
            get { return m_Devices; }
        }

        private void AddDeviceToDevicesList(Device deviceAdded)
        {
            // Null devices and devices already held with the same Urn and Id are ignored.
            // IsDeviceSaved takes m_LockDevices on its own, before the add takes it again.
            if (deviceAdded != null && !IsDeviceSaved(deviceAdded))
            {
                lock (m_LockDevices)
                {
                    m_Devices.Add(deviceAdded);
                }
                if (logger.IsInfoEnabled)
                    logger.Info("DeviceEngine AddDeviceToDevicesList Device added : " +
                                 deviceAdded.Name + " TypeOf : " + deviceAdded.BasicType.ToString());
            }

        }
        /// <summary>
        /// Removes every entry with this Urn, whatever its Id. A null or empty urn does nothing,
        /// and the info log is written even when no entry matched.
        /// </summary>
        private void RemoveDeviceToDevicesList(string urn)
        {
            if (!string.IsNullOrEmpty(urn))
            {
                lock (m_LockDevices)
                {
                    m_Devices.RemoveAll(d => d.Urn == urn);
                }
                if (logger.IsInfoEnabled)
                    logger.Info("DeviceEngine RemoveDeviceToDevicesList Device removed urn : " + urn);
            }

        }

        /// <summary>
        /// A device counts as saved only when both Urn and Id match. For example, Urn "a" with Id 2
        /// is not saved when the list holds Urn "a" with Id 1, so it is added as a second entry,
        /// and a later removal of "a" drops both.
        /// </summary>
        private bool IsDeviceSaved(Device device)
        {
            if (device == null)
                return false;
            bool deviceFound = false;
            lock (m_LockDevices)
            {
                deviceFound = m_Devices.Any(d => d.Urn == device.Urn && d.Id == device.Id);
            }

            return deviceFound;
        }

    }
}
