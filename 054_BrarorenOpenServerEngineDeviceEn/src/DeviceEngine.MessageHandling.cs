/*
 * Handles the device engine's incoming gateway messages and the removal of devices. TreatMessage
 * copies each batch and sends every message, by its runtime type, to one handler, with
 * MarkLastMessageTreat before it and AckLastMessageTreat after it. Handlers find devices by URN
 * through the engine indexer or the controllers. They read or set members by name, pass calls to
 * controllers or the home server, and answer through FireMessage. State shared across handlers
 * includes m_ControllerList, m_RegisteredDeviceGatewayMessages and m_SipCamerasForIss; the first
 * two are locked through their ICollection.SyncRoot while read or changed here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.EngineMessage.System;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using ResetServerMessage = Braroren.Open.Server.Engine.EngineMessage.System.ResetServerMessage;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    using Open.Common.BusinessLayer.BusinessObjects;
    using Open.Server.DAL.DALAccessor;

    public partial class DeviceEngine : ASubscriber, IDeviceEngine
    {
        #region Methods

        /// <summary>
        /// Acts only when the device's URN matches an entry in m_SipCamerasForIss and that entry is
        /// an IPCamera; otherwise nothing happens.
        /// </summary>
        private void RefreshSipCamera(IBasicDevice basicDevice, AObjectBO deviceBO)
        {
            // The "as IPCamera" cast gives null for a matching entry of another type, so such an
            // entry is treated like no match.
            var sipCamera = m_SipCamerasForIss.FirstOrDefault(cam => basicDevice.Urn == cam.Urn) as IPCamera;

            if (sipCamera != null)
            {
                // Notifications are dropped first, then the registration thread is launched again,
                // so the cameras register anew from the current list.
                UnregisterIssNotifications();
                RegistrationThreadLauncher();
            }
        }

        /// <summary>
        /// Passes the new field bus state on to the home server; when m_HomeServer is null the
        /// change is only logged and reaches no one else.
        /// </summary>
        public void OnFieldBusConnectionStateModification(FieldBusConnectionState connectionState)
        {
            if (m_HomeServer != null)
            {
                // Informe le system des changemnet d'état de la FieldBus PLC
                m_HomeServer.FireFieldBusConnectionStateChange(connectionState);
            }
            else
            {
                logger.Error("ERROR : the HomeServer doesnt exist and can notifiy the connection state modification");
            }
        }

        /// <summary>
        /// Undoes a device's wiring in the engine: SIP camera entries, controllers, groups, event
        /// handlers, security manager and door phone data. A null BO does nothing. Any exception is
        /// logged at the end, so cleanup steps done before the failure stay done.
        /// </summary>
        private void RemoveDevice(AObjectBO dev)
        {
            if (dev != null)
            {
                try
                {
                    // recupere l'urn quelque soit le type de BO
                    var urnProperty = dev.GetType().GetProperty("Urn");
                    // The URN is read by reflection so that any BO type with a public Urn property
                    // works; a BO without one skips all URN-based cleanup but still reaches the
                    // door phone step below.
                    if (urnProperty != null)
                    {
                        // A non-string Urn makes this cast throw; the exception is caught and
                        // logged by the handler at the end of the method.
                        var deviceUrn = (string)urnProperty.GetValue(dev, null);
                        // When the engine has no device for this URN, device is null and the
                        // controller, group and handler cleanup below is skipped.
                        IBasicDevice device = this[deviceUrn];

                        if (device != null)
                        {
                            // Supprime les instances de camera
                            if (device is IIPCamera && dev is CameraBOV4)
                            {
                                // The cast cannot fail here because the enclosing check already
                                // required a CameraBOV4.
                                var cameraBO = (CameraBOV4)dev;

                                // Entries are matched by the camera's ID against the BO's ID.
                                // After each step, an empty list unregisters the notifications; if
                                // the list starts empty the body never runs and nothing is
                                // unregistered.
                                for (var i = 0; i < m_SipCamerasForIss.Count; i++)
                                {
                                    var camRemove = m_SipCamerasForIss[i];
                                    if (camRemove.Camera != null && camRemove.Camera.ID == cameraBO.ID)
                                    {
                                        m_SipCamerasForIss.Remove(camRemove);
                                    }

                                    if (m_SipCamerasForIss.Count == 0)
                                    {
                                        UnregisterIssNotifications();
                                    }
                                }
                            }

                            // Detaches the device from every controller before it is taken out of
                            // its groups.
                            RemoveDeviceInControllers(device);

                            // Group removal needs the BO as a DeviceBO; other BO types leave group
                            // membership untouched.
                            var absDevice = dev as DeviceBO;

                            if (absDevice != null)
                            {
                                m_GroupedDeviceManager.RemoveDeviceFromGroups(device, absDevice);
                            }

                            // Handlers are detached only when m_DeviceRemoved is set. Otherwise the device
                            // keeps its PropertyChanged and timer subscriptions.
                            if (m_DeviceRemoved != null)
                            {
                                // Listeners hear about the removal by URN before this engine's own
                                // handlers are detached.
                                m_DeviceRemoved(deviceUrn);

                                // OnDevicePropertyChanged is always detached here. Of the
                                // type-specific handlers, only the first matching branch runs, so
                                // a device that is both an ITimerService and an IBinarySensor only
                                // loses its timer handlers.
                                device.PropertyChanged -= OnDevicePropertyChanged;

                                if (device is ITimerService)
                                {
                                    device.StartTimer -= OnStartTimer;
                                    device.CancelTimer -= OnCancelTimer;
                                }
                                else if (device is IBinarySensor || device is IAlarmSensor)
                                {
                                    device.PropertyChanged -= PropertyChangedForDoorPhone;
                                }
                                else if (device is IGlobalAlarmControl)
                                {
                                    device.PropertyChanged -= PropertyChangedForSecurity;
                                }
                                else if (device is IWeatherComfort || device is IWeatherComfort531)
                                {
                                    //Met à null les propriétés linkés des volet en d'suppr du WC
                                    ResetLinkedPropertiesFromShuttersDevices();
                                    
                                }
                                else if (device is IWeatherStation)
                                {
                                    // Re-Initialise les propriétés de lien depuis indépendamment des propriété portée
                                    ReinitLinkedPropertiesFromWeatherAlarmDevices(device);
                                }

                            }
                        }

                        // Runs whether or not m_DeviceRemoved is set; a null device fails the type
                        // test, so nothing happens for it.
                        if (device is ISecurityDevice)
                        {
                            ((ISecurityDevice)device).SecurityManager = null;
                        }

                        if (device != null)
                        {
                            // The DevicePropertiesChanged handler is detached for every found
                            // device, independent of m_DeviceRemoved.
                            device.DeviceProperties.DevicePropertiesChanged -=
                                Device_OnPropertiesChanged;
                        }
                    }
                    // Door phone cleanup depends only on the BO's type, so it runs even when no
                    // device was found for the URN.
                    if (dev is CameraBO)
                    {
                        RemoveDoorPhone((CameraBO)dev);
                    }
                }
                catch (Exception ex)
                {
                    // Logging here stops an exception from leaving the method; the removal then
                    // ends partly done.
                    logger.Error("DeviceEngine Remove Device", ex);
                }
            }
        }

        /// <summary>
        /// Exact type tests (==) match only that class, while "is" tests also match derived types.
        /// The tests run in order, so a message that implements IFieldBusMessage goes to the field
        /// bus handler even if it also derives from a later-tested class. Unknown types match
        /// nothing but are still acknowledged.
        /// </summary>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // The loop runs over a copy, so changes the caller makes to its list during treatment
            // don't affect this pass.
            var gatewayMessagesToTreat = new List<IGatewayMessage>(gatewayMessages);
            gatewayMessagesToTreat.ForEach(gatewayMessage =>
                                               {
                                                   // Each message is marked before it is handled and
                                                   // acknowledged after it. An exception from a handler
                                                   // leaves ForEach, so the rest of the batch is not
                                                   // treated and that mark is not acknowledged.
                                                   MarkLastMessageTreat(gatewayMessage);

                                                   var messageType = gatewayMessage.GetType();
                                                   if (messageType == typeof(DeviceActionMessage))
                                                   {
                                                       TreatDeviceActionMessage((DeviceActionMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DeviceCallMethodMessage))
                                                   {
                                                       TreatDeviceCallMethodMessage((DeviceCallMethodMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DeviceReadMessage))
                                                   {
                                                       TreatDeviceReadMessage((DeviceReadMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DeviceSubscribeMessage))
                                                   {
                                                       TreatDeviceSubscribeMessage((DeviceSubscribeMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DeviceUnsubscribeMessage))
                                                   {
                                                       TreatDeviceUnsubscribeMessage((DeviceUnsubscribeMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is IFieldBusMessage)
                                                   {
                                                       TreatFieldBusMessage((IFieldBusMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is CameraActionMessage)
                                                   {
                                                       TreatCameraActionMessage((CameraActionMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is ExtendedNotificationMessage)
                                                   {
                                                       TreatExtendedNotificationMessage((ExtendedNotificationMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is ExtendedNotificationDoneMessage)
                                                   {
                                                       TreatExtendedNotificationDoneMessage((ExtendedNotificationDoneMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is ClientNotificationMessage)
                                                   {
                                                       TreatClientNotificationMessage((ClientNotificationMessage)gatewayMessage);
                                                   }
                                                   else if (gatewayMessage is EndOfTimerMessage)
                                                   {
                                                       TreatEndOfTimerMessage((EndOfTimerMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(SequenceUnsubscriptionMessage))
                                                   {
                                                       // Sequence unsubscriptions go to
                                                       // TreatFieldBusMessage as plain gateway messages,
                                                       // without the IFieldBusMessage cast used above.
                                                       TreatFieldBusMessage(gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(SequenceStatusChangedMessage))
                                                   {
                                                       var sequenceStatusChangedMessage = (SequenceStatusChangedMessage)gatewayMessage;
                                                       object status;
                                                       object sequenceId;
                                                       // Both parameters must exist with exact types; for
                                                       // example, a sequenceID boxed as a long fails "is
                                                       // Int32", and no event is fired.
                                                       if (sequenceStatusChangedMessage.Parameters.TryGetValue("status", out status) && sequenceStatusChangedMessage.Parameters.TryGetValue("sequenceID", out sequenceId) && status is SequenceStatus && sequenceId is Int32)
                                                       {
                                                           // Uses the HomeServer property here rather than the
                                                           // m_HomeServer field used elsewhere in this file.
                                                           HomeServer.FireSequenceStatusChangeEvent((int)sequenceId, (SequenceStatus)status);
                                                       }
                                                   }
                                                   else if (messageType == typeof(TimeOutMessage))
                                                   {
                                                       TreatTimeOutMessage((TimeOutMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DeviceListReadMessage))
                                                   {
                                                       TreatReadListDeviceMessage((DeviceListReadMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DevicePropertyListReadMessage))
                                                   {
                                                       TreatPropertyDeviceListDeviceMessage((DevicePropertyListReadMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(DayHasChangedMessage))
                                                   {
                                                       TreatDayHasChangedMessage((DayHasChangedMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(SecurityBlockingDoneMessage))
                                                   {
                                                       TreatSecurityMessage((SecurityBlockingDoneMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(ResetServerMessage))
                                                   {
                                                       TreatResetServerMessage((ResetServerMessage)gatewayMessage);
                                                   }
                                                   else if (messageType == typeof(RestartServerMessage))
                                                   {
                                                       TreatRestartServerMessage((RestartServerMessage)gatewayMessage);
                                                   }
                                                   // Reached for every message that did not throw,
                                                   // including those no branch matched.
                                                   AckLastMessageTreat();

                                               });
        }

        /// <summary>
        /// Builds a map from URN to property name to current value. For example, a request
        /// {"urn:a": ["Level", "Foo"]}, where the device has Level = 3 and no Foo, gives {"urn:a":
        /// {"Level": 3}}. An unknown URN gets an empty inner map, and an unknown property is left
        /// out.
        /// </summary>
        private void TreatPropertyDeviceListDeviceMessage(DevicePropertyListReadMessage devicePropertyListReadMessage)
        {
            if (devicePropertyListReadMessage != null)
            {
                var devicePropertiesValue = new Dictionary<string, Dictionary<string, object>>();
                // The request's dictionary is locked while its keys and lists are read, so other
                // code that locks the same SyncRoot cannot change it during the walk.
                lock (((ICollection)devicePropertyListReadMessage.DeviceProperties).SyncRoot)
                {
                    foreach (var deviceUrn in devicePropertyListReadMessage.DeviceProperties.Keys)
                    {
                        var device = this[deviceUrn];
                        devicePropertiesValue.Add(deviceUrn, new Dictionary<string, object>());
                        devicePropertyListReadMessage.DeviceProperties[deviceUrn].ForEach(deviceProperty =>
                                                                                              {
                                                                                                  // A null device makes every property lookup null, so
                                                                                                  // the URN keeps only its empty inner map.
                                                                                                  var propertyInfo = device == null ? null : device.GetType().GetProperty(deviceProperty);
                                                                                                  if (propertyInfo != null)
                                                                                                  {
                                                                                                      var propertyValue = propertyInfo.GetValue(device, null);
                                                                                                      devicePropertiesValue[deviceUrn].Add(deviceProperty, propertyValue);
                                                                                                  }
                                                                                              }
                            );

                    }
                }

                // The response is sent even when every inner map is empty; a null request sends
                // nothing.
                var deviceListReadMessageResponse = new DevicePropertyListReadResponseMessage(devicePropertiesValue);
                FireMessage(deviceListReadMessageResponse);
            }
        }

        /// <summary>
        /// Passes a device list read to the controller named by TargetField. An unknown target is
        /// ignored without a reply.
        /// </summary>
        private void TreatReadListDeviceMessage(DeviceListReadMessage deviceListReadMessage)
        {
            bool bLock;
            ADeviceController targetController;
            // Only the lookup is done under the lock; the controller's own handling runs after it
            // is released, so that work does not hold m_ControllerList.
            lock (((ICollection)m_ControllerList).SyncRoot)
            {
                bLock = m_ControllerList.TryGetValue(deviceListReadMessage.TargetField, out targetController);
            }

            if (bLock)
            {
                targetController.TreatFieldBusMessage(deviceListReadMessage);
            }
        }

        private void TreatCameraActionMessage(CameraActionMessage cameraActionMessage)
        {
            // Only a non-empty CameraId triggers a snapshot, always with Guid.Empty. A null
            // message is logged, and only at debug level.
            if (cameraActionMessage != null)
            {
                if (!String.IsNullOrEmpty(cameraActionMessage.CameraId))
                {
                    m_HomeServer.TakeCameraSnapshot(cameraActionMessage.CameraId, Guid.Empty);
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("DeviceEngine TreatCameraActionMessage cameraActionMessage null");
                }
            }
        }

        /// <summary>
        /// Reads one value from a device and answers with its text form and type name. PROPERTY
        /// wins over METHOD when both are present, and each must be exactly a String. An unknown
        /// device gets a DeviceNotFoundMessage carrying the request Id. A device that is not an
        /// ABasicDevice, or a null result, gets no answer.
        /// </summary>
        private void TreatDeviceReadMessage(
            DeviceReadMessage deviceReadMessage)
        {
            IBasicDevice device = this[deviceReadMessage.DeviceId];

            if (device != null)
            {
                if (device is ABasicDevice)
                {
                    var absDevice = (ABasicDevice)device;

                    object readValue = null;
                    if (deviceReadMessage.Parameters.ContainsKey(PROPERTY) &&
                        deviceReadMessage.Parameters[PROPERTY].GetType() == typeof(String))
                    {
                        readValue = absDevice.GetPropertyValue((String)deviceReadMessage.Parameters[PROPERTY]);
                    }
                    else if (deviceReadMessage.Parameters.ContainsKey(METHOD) &&
                             deviceReadMessage.Parameters[METHOD].GetType() == typeof(String))
                    {
                        readValue = absDevice.Invoke((String)deviceReadMessage.Parameters[METHOD], null);
                    }

                    if (readValue != null)
                    {
                        DeviceReadResponseMessage deviceReadResponse = new DeviceReadResponseMessage(deviceReadMessage);
                        // Enums are sent as their integer value, so an enum member with value 2
                        // gives "2" and not its name.
                        if (readValue is Enum)
                        {
                            deviceReadResponse.Parameters.Add("value", ((int)readValue).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                        }
                        else if (readValue is Double)
                        {
                            // The invariant format keeps the decimal point culture-free; for
                            // example, 0.5 stays "0.5" and not "0,5" under a French culture.
                            deviceReadResponse.Parameters.Add("value", ((Double)readValue).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                        }
                        else
                        {
                            deviceReadResponse.Parameters.Add("value", readValue.ToString());
                        }

                        // The CLR type name is sent next to the value, for example "Double" or
                        // "Boolean".
                        deviceReadResponse.Parameters.Add("type", readValue.GetType().Name);
                        FireMessage(deviceReadResponse);
                    }
                    
                }
            }
            else
            {
                FireMessage(new DeviceNotFoundMessage(deviceReadMessage.Id));
            }
        }

        /// <summary>
        /// Applies one property set or one method call, with a single string argument, to every
        /// listed device. A null or empty DevicesId list does nothing. PROPERTY is tried before
        /// METHOD. Devices that are unknown or not ABasicDevice are skipped without a log entry.
        /// </summary>
        private void TreatDeviceActionMessage(
            DeviceActionMessage deviceActionMessage)
        {
            if ((deviceActionMessage.DevicesId != null) &&
                (deviceActionMessage.DevicesId.Count > 0))
            {
                object memberName = null;
                var param = deviceActionMessage.Parameters;
                if (deviceActionMessage.Parameters.TryGetValue(PROPERTY, out memberName) && memberName.GetType() == typeof(String))
                {
                    if (deviceActionMessage.Parameters[PROPERTY] is String)
                    {
                        // A message holding only the member name has no argument, so nothing is
                        // applied and no log entry is written.
                        if (deviceActionMessage.Parameters.Count > 1)
                        {
                            Object paramValue;
                            // The argument must be under the "Param" key and be exactly a String;
                            // any other type is logged as an error and no device is touched.
                            if (deviceActionMessage.Parameters.TryGetValue("Param", out paramValue) && paramValue.GetType() == typeof(String))
                            {
                                deviceActionMessage.DevicesId.ForEach(
                                    deviceId =>
                                    {
                                        var device = this[deviceId];

                                        if (device != null)
                                        {
                                            // fait la distinction entre les oderons, le screenservice, les widgets et des écrans de controle.
                                            // les seul devices qui on des propriétés sont les sys_ODERON qui héritent de ABasicDevice.
                                            if (device is ABasicDevice)
                                            {
                                                device.SetPropertyValue((String)memberName, (String)paramValue);
                                            }
                                        }
                                    });
                            }
                            else
                            {
                                logger.Error("DeviceEngine TreatDeviceActionMessage Parameter not set or bad type");
                            }
                        }
                    }
                    else
                    {
                        logger.Error("DeviceEngine TreatDeviceActionMessage Property name is not a string");
                    }
                }
                else if (param.TryGetValue(METHOD, out memberName) && memberName.GetType() == typeof(String))
                {
                    // In the METHOD branch, a missing argument is logged with the method-name
                    // message, unlike the PROPERTY branch, which stays silent.
                    if (param.Count > 1)
                    {
                        Object paramValue;
                        if (param.TryGetValue("Param", out paramValue) && paramValue.GetType() == typeof(String))
                        {
                            deviceActionMessage.DevicesId.ForEach(
                                deviceId =>
                                {
                                    var device = this[deviceId];

                                    if (device != null)
                                    {
                                        if (device is ABasicDevice)
                                        {
                                            device.Invoke((String)memberName, (String)paramValue);
                                        }
                                    }
                                });
                        }
                        else
                        {
                            logger.Error("DeviceEngine TreatDeviceActionMessage Parameter not set or bad type");
                        }
                    }
                    else
                    {
                        logger.Error("DeviceEngine TreatDeviceActionMessage Unable to find the method name in parameters");
                    }
                }
            }
        }

        private void TreatDeviceCallMethodMessage(DeviceCallMethodMessage deviceCallMethodMessage)
        {
            if (deviceCallMethodMessage != null)
            {
                // Device and DevicesCollection share one path; any other item type is ignored.
                switch (deviceCallMethodMessage.Type)
                {
                    case ItemType.Device:
                    case ItemType.DevicesCollection:
                        SendDeviceCallMethodMessage(deviceCallMethodMessage);
                        break;
                    case ItemType.Camera:
                        SendCameraCallMethodMessage(deviceCallMethodMessage);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A snapshot takes the URN itself, while Move and Zoom take the numeric ID looked up from
        /// the URN. An empty URN ends the method before any action.
        /// </summary>
        private void SendCameraCallMethodMessage(DeviceCallMethodMessage deviceCallMethodMessage)
        {
            var urn = deviceCallMethodMessage.Urn;

            //ID is not sent by ISS so we need to convert it
            var cameraId = GetCameraId(urn);

            if (string.IsNullOrEmpty(urn))
            {
                return;
            }

            string param;
            switch (deviceCallMethodMessage.Method)
            {
                case "TakeCameraSnapshot":
                    m_HomeServer.TakeCameraSnapshot(urn,Guid.Empty);
                    break;

                case "Move":
                    // MethodParameters are keyed by argument position. Argument 0 is parsed as an
                    // integer and cast to the action enum; a non-numeric value makes Int32.Parse
                    // throw.
                    if (deviceCallMethodMessage.MethodParameters.TryGetValue(0, out param))
                    {
                        m_HomeServer.VideoCameraMove(
                            cameraId,
                            (PanTiltZoomAction)Int32.Parse(param));
                    }
                    break;

                case "Zoom":
                    if (deviceCallMethodMessage.MethodParameters.TryGetValue(0, out param))
                    {
                        m_HomeServer.VideoCameraZoom(
                            cameraId,
                            (ZoomAction)Int32.Parse(param));
                    }
                    break;

                default:
                    // Other method names are wrapped in a CameraActionMessage built from the URN
                    // and handled by TreatCameraActionMessage.
                    var cameraActionMessage = new CameraActionMessage(urn);
                    TreatCameraActionMessage(cameraActionMessage);
                    break;
            }
        }

        /// <summary>
        /// Sends a named method call to one device as a DeviceAction. An empty URN, or a device
        /// that is missing or not an ABasicDevice, ends the call silently.
        /// </summary>
        private void SendDeviceCallMethodMessage(DeviceCallMethodMessage deviceCallMethodMessage)
        {
            var urn = deviceCallMethodMessage.Urn;

            if (string.IsNullOrEmpty(urn))
            {
                return;
            }

            var device = this[urn] as ABasicDevice;

            if (device == null)
            {
                return;
            }

            var action = new DeviceAction
             {
                 DeviceId = urn,
                 MethodName = deviceCallMethodMessage.Method,
                 Parameters = deviceCallMethodMessage.MethodParameters
             };

            var deviceSecurity = device as ISecurityDevice;

            // Security devices take their own send path; the return keeps SendAction from also
            // being called for them.
            if (deviceSecurity != null)
            {
                deviceSecurity.SendSecurityAction(action);
                return;
            }

            device.SendAction(action);
        }

        /*
         * warning: for now device properties are not stored so this is ok to retrieve them from db
         * if one day they are stored this must be revamped
         */
        private int GetCameraId(string urn)
        {
            // Looks the camera up through the data layer by URN; an unknown URN gives 0.
            var camera = DALAccessor.Instance.DataLayer.GetCameraByUrn(urn);

            return camera == null ? 0 : camera.ID;
        }

        /// <summary>
        /// Records who wants property changes from a device. The first subscriber for a URN
        /// searches the controllers, attaches OnPropertyChanged once and creates the subscriber
        /// list. Later subscribers for the same URN are added to that list. A URN no controller
        /// knows gets a DeviceNotFoundMessage.
        /// </summary>
        private void TreatDeviceSubscribeMessage(DeviceSubscribeMessage deviceSubscribeMessage)
        {
            if (deviceSubscribeMessage != null)
            {
                // This lock is taken before the controller list lock; other code that takes both
                // should keep the same order, or the two threads can block each other.
                lock (((ICollection)m_RegisteredDeviceGatewayMessages).SyncRoot)
                {
                    var foundDevice = false;
                    if (!m_RegisteredDeviceGatewayMessages.ContainsKey(deviceSubscribeMessage.DeviceId))
                    {
                        lock (((ICollection)m_ControllerList).SyncRoot)
                        {
                            // pour chaque controleur on cherche si le device souscrit existe
                            foreach (var deviceController in m_ControllerList.Values)
                            {
                                var device = deviceController[deviceSubscribeMessage.DeviceId];

                                // si il est trouvé on joute le listener et on l'ajoute a la listes des device enregistré
                                if (device != null)
                                {
                                    device.PropertyChanged += OnPropertyChanged;
                                    m_RegisteredDeviceGatewayMessages.Add(deviceSubscribeMessage.DeviceId, new List<DeviceSubscribeMessage>());
                                    foundDevice = true;
                                    // Stopping at the first controller that knows the device keeps
                                    // OnPropertyChanged from being attached more than once.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foundDevice = true;
                    }

                    // The Contains check stops a message that is already in the list from being
                    // added twice, so a duplicate subscription is not recorded again.
                    if (foundDevice && !m_RegisteredDeviceGatewayMessages[deviceSubscribeMessage.DeviceId].Contains(deviceSubscribeMessage))
                    {
                        m_RegisteredDeviceGatewayMessages[deviceSubscribeMessage.DeviceId].Add(deviceSubscribeMessage);
                    }
                    else if (!foundDevice)
                    {
                        FireMessage(new DeviceNotFoundMessage(deviceSubscribeMessage.Id));
                    }
                }
            }
        }

        #endregion
    }
}
