using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    /// <summary>
    /// The Device Engine manage all the DeviceController in the Gateway
    /// </summary>
    public partial class DeviceEngine:ASubscriber,IDeviceEngine
    {
        #region Comportement

        /// <summary>
        /// Method to call when one property is changed on a device
        /// </summary>
        /// <param name="sender">The device who's property is change</param>
        /// <param name="propertyName">Name of the property who is changed</param>
        /// <param name="propertyValue">Current value of the property</param>
        /// <param name="fieldBusMessageType">processing type of the frame</param>
        private void OnPropertyChanged(IBasicDevice sender, string propertyName, object propertyValue, FieldBusMessageType fieldBusMessageType)
        {
            // Changes with no sender, no property name or a null value are dropped without being
            // reported, since nothing could be formatted for them.
            if (sender != null && !string.IsNullOrEmpty(propertyName) && propertyValue != null)
            {
                // The registration lists are read and changed under the dictionary's SyncRoot, the
                // same lock taken by the unsubscribe handler, so a list is never iterated while an
                // entry is being removed from it.
                lock (((System.Collections.ICollection)m_RegisteredDeviceGatewayMessages).SyncRoot)
                {
                    if (m_RegisteredDeviceGatewayMessages.TryGetValue(sender.Urn, out var gatewayMessageList))
                    {
                        foreach (var gatewayMessage in gatewayMessageList)
                        {
							// A registration matches when its property equals the changed name,
							// when it asks for one of the two tariff measures and the change is
							// "Count", or when it asks for "Any". Each test checks the
							// property for null first.
							if ((gatewayMessage[PROPERTY] != null &&
								gatewayMessage[PROPERTY].ToString() == propertyName) ||
								((gatewayMessage[PROPERTY] != null && (gatewayMessage[PROPERTY].ToString() == MeasureDataType.ActiveEnergyTariff01.ToString() || gatewayMessage[PROPERTY].ToString() == MeasureDataType.ActiveEnergyTariff02.ToString())) && propertyName == "Count") ||
								(gatewayMessage[PROPERTY] != null && gatewayMessage[PROPERTY].ToString() == "Any"))
							{
								// Doubles and ints are formatted with the invariant culture so the
								// "value" string uses a dot decimal separator whatever the gateway
								// locale is. Enums are cast to int, so subscribers receive the
								// numeric value rather than the member name.
								string strValue = string.Empty;
								if (propertyValue is double)
									strValue = ((double) propertyValue).ToString(NumberFormatInfo.InvariantInfo);
								else if (propertyValue is int || propertyValue is Enum)
									strValue = ((int) propertyValue).ToString(NumberFormatInfo.InvariantInfo);
								else
									strValue = propertyValue.ToString();

								// The response is built from the registered request, so it carries
								// that request's parameters. An "Any" registration is answered
								// with the concrete property name, letting the subscriber tell
								// which property changed.
								var deviceReadResponseMessage = new DeviceReadResponseMessage(gatewayMessage);
								if (deviceReadResponseMessage.Parameters[PROPERTY].ToString() == "Any")
									deviceReadResponseMessage.Parameters[PROPERTY] = propertyName;
								deviceReadResponseMessage.DeviceId = sender.Urn;
								// The type name, the formatted string and the raw object are all
								// sent, so a consumer can either parse "value" or use "RawData"
								// directly.
								deviceReadResponseMessage.Parameters.Add("type", propertyValue.GetType().Name);
								deviceReadResponseMessage.Parameters.Add("value", strValue);
								deviceReadResponseMessage.Parameters.Add("MessageType", fieldBusMessageType);
								deviceReadResponseMessage.Parameters.Add("RawData", propertyValue);
								FireMessage(deviceReadResponseMessage);
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Method to call when a device need to start a timer
        /// </summary>
        /// <param name="sender">The device who's want to start the timer</param>
        /// <param name="delay">Timer delay</param>
        /// <returns>Message's id start the timer with the specific delay</returns>
        private Guid OnStartTimer(IBasicDevice sender, TimeSpan delay)
        {
            var messageId = Guid.Empty;
            // A zero or negative delay starts no timer, and Guid.Empty is returned so the caller
            // can tell that nothing was scheduled.
            if (sender != null && delay.Ticks > 0)
            {
                var endOfTimerMessage = new EndOfTimerMessage(sender.Urn);
                var schedulerDelayMessage = new SchedulerDelayMessage(delay.TotalSeconds, endOfTimerMessage);
                // The scheduler message id is what the device keeps to cancel the timer later
                // through OnCancelTimer.
                messageId = schedulerDelayMessage.Id;
                FireMessage(schedulerDelayMessage);
            }

            return messageId;
        }

        /// <summary>
        /// Method to call when a device need to cancel timer
        /// </summary>
        /// <param name="sender">The device who's want to cancel the timer</param>
        /// <param name="schedulerDelayMessageId">Message's id of the starting timer message</param>
        private void OnCancelTimer(IBasicDevice sender, Guid schedulerDelayMessageId)
        {
            // Guid.Empty is the "no timer" id returned by OnStartTimer, so there is nothing to
            // cancel for it.
            if (sender != null && schedulerDelayMessageId != Guid.Empty)
            {
                var sequenceUnsubscriptionMessage = new SequenceUnsubscriptionMessage(schedulerDelayMessageId);
                FireMessage(sequenceUnsubscriptionMessage);
            }
        }

        /// <summary>
        /// Treat the DeviceUnsubscribeMessage to stop the current subscribe and notification command
        /// </summary>
        /// <param name="deviceUnsubscribeMessage">Received message</param>
        private void TreatDeviceUnsubscribeMessage(DeviceUnsubscribeMessage deviceUnsubscribeMessage)
        {
            if (deviceUnsubscribeMessage != null)
            {
                lock (((System.Collections.ICollection)m_RegisteredDeviceGatewayMessages).SyncRoot)
                {
                    if (m_RegisteredDeviceGatewayMessages.TryGetValue(deviceUnsubscribeMessage.DeviceId, out var gatewayMessageList))
                    {
                        // Only the registration whose id matches the correlation id is removed. If
                        // none matches, Find returns null and Remove(null) leaves the list
                        // unchanged.
                        gatewayMessageList.Remove(gatewayMessageList.Find(message => message.Id == deviceUnsubscribeMessage.CorrelationId));
                        // When the last registration for a device is gone, the handler is detached
                        // from that device in every controller and the empty entry is dropped, so
                        // later changes are no longer formatted for nobody.
                        if (gatewayMessageList.Count == 0)
                        {
                            // The controller lock is taken inside the registration lock here; any
                            // other code taking both locks must use the same order to avoid a
                            // deadlock.
                            lock (((System.Collections.ICollection)m_ControllerList).SyncRoot)
                            {
                                foreach (var controller in m_ControllerList.Values)
                                {
                                    var device = controller[deviceUnsubscribeMessage.DeviceId];
                                    if (device != null)
                                        device.PropertyChanged -= OnPropertyChanged;
                                }
                            }
                            m_RegisteredDeviceGatewayMessages.Remove(deviceUnsubscribeMessage.DeviceId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treat incoming field bus messages
        /// </summary>
        /// <param name="fieldBusMessage">Received message</param>
        public void TreatFieldBusMessage(IFieldBusMessage fieldBusMessage)
        {
            if (fieldBusMessage != null)
            {
                var result = false;
                ADeviceController myController;
                // Only the lookup holds the lock; the controller handles the message outside it,
                // so a slow controller does not block other engine threads.
                lock (((System.Collections.ICollection)m_ControllerList).SyncRoot)
                {
                    result = m_ControllerList.TryGetValue(fieldBusMessage.FBType, out myController);
                }

                if (result)
                {
                    myController.TreatFieldBusMessage(fieldBusMessage);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("DeviceEngine SendFieldBusMessage m_ControllerList doesn't contains " + fieldBusMessage.FBType);
                    }
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("DeviceEngine SendFieldBusMessage fieldBusMessage null");
                }
            }
        }

        /// <summary>
        /// Treat incoming generic message to pass to each controller and each device
        /// </summary>
        /// <param name="fieldBusMessage">Received message</param>
        public void TreatFieldBusMessage(IGatewayMessage fieldBusMessage)
        {
            if (fieldBusMessage != null)
            {
                List<ADeviceController> controllers;
                lock (((System.Collections.ICollection)m_ControllerList).SyncRoot)
                {
                    // The controllers are copied to a list under the lock, so every controller can
                    // be called without holding the lock, and changes to the dictionary do not
                    // break the loop.
                    controllers = m_ControllerList.Values.ToList();
                }
                foreach (var deviceController in controllers)
                {
                    deviceController.TreatFieldBusMessage(fieldBusMessage);
                }
            }
        }

        /// <summary>
        /// Treat a extended notification to display on clients only on camera is provided
        /// </summary>
        /// <param name="gatewayMessage">Received message</param>
        public void TreatExtendedNotificationMessage(ExtendedNotificationMessage gatewayMessage)
        {
            // A notification with no buttons is ignored, because the user would have no way to
            // answer it.
            if (gatewayMessage != null && gatewayMessage.Buttons != null && gatewayMessage.Buttons.Count > 0)
            {
                var title = gatewayMessage["Title"] == null ? DEFAULTMSGTITLE : gatewayMessage["Title"];
                var message = gatewayMessage["Message"] == null ? string.Empty : gatewayMessage["Message"];

                // Info is used when Severity is missing or cannot be parsed as an integer. A parse
                // failure is logged only at debug level.
                var severity = (int) Severity.Info;
                object severityObject = null;
                gatewayMessage.Parameters.TryGetValue("Severity", out severityObject);
                if (severityObject != null)
                {
                    try
                    {
                        severity = int.Parse(severityObject.ToString());
                    }
                    catch (Exception e)
                    {
                        if (logger.IsDebugEnabled)
                            logger.Debug("DeviceEngine TreatExtendedNotificationMessage can't parse severity", e);
                    }
                }

                // Only one camera displayed is supported for the moment
                var cameraId = "";
                // Only the first camera id is used. An empty string means no camera, so no
                // snapshot is requested.
                if (gatewayMessage.CamerasID.Count > 0)
                    cameraId = gatewayMessage.CamerasID[0];
                HomeServer.FireClientExtendedNotification(gatewayMessage.NotificationCreation, title, message, cameraId, gatewayMessage.Id, gatewayMessage.Buttons, (Severity)severity, NotificationType.Undefined, string.Empty);
                if (!string.IsNullOrEmpty(cameraId))
                {
                    // The snapshot is keyed by the notification id, so it can be matched with the
                    // notification already sent to clients.
                    m_HomeServer.TakeCameraSnapshot(cameraId, gatewayMessage.Id);
                }
            }
        }

        /// <summary>
        /// Treat the extended notification done to hide the notification description on clients
        /// </summary>
        /// <param name="gatewayMessage">Received message</param>
        public void TreatExtendedNotificationDoneMessage(ExtendedNotificationDoneMessage gatewayMessage)
        {
            if (gatewayMessage != null)
            {
                HomeServer.FireClientExtendedNotificationDone(gatewayMessage.NotificationId);
            }
        }

        /// <summary>
        /// Treat a notification to display on client only on camera is provided
        /// </summary>
        /// <param name="clientNotificationMessage">Received message</param>
        public void TreatClientNotificationMessage(ClientNotificationMessage clientNotificationMessage)
        {
            if (clientNotificationMessage != null)
            {
                HomeServer.FireClientNotification(clientNotificationMessage.NotificationDateTime, clientNotificationMessage.NotificationTitle, clientNotificationMessage.NotificationMessage, clientNotificationMessage.NotificationCameraUrn, clientNotificationMessage.NotificationTimeOut, clientNotificationMessage.Severity);
            }
        }

        /// <summary>
        /// Treat the timer delay terminated
        /// </summary>
        /// <param name="endOfTimerMessage">Received message</param>
        public void TreatEndOfTimerMessage(EndOfTimerMessage endOfTimerMessage)
        {
            // Only a missing device id is rejected here; an id that is not found gives a null
            // device, and nothing is done for it.
            if (endOfTimerMessage != null && endOfTimerMessage.DeviceId != string.Empty)
            {
                // The cast assumes that any device receiving an end of timer implements
                // ITimerService; another device type would throw.
                var timerService = (ITimerService)this[endOfTimerMessage.DeviceId];
                if (timerService != null)
                {
                    timerService.SetTimerState(TimerState.TimerOff);
                }
            }
        }

        /// <summary>
        /// Treat the day has changed event, when they call the function FireDayHasChanged in SchedulerEngine
        /// </summary>
        /// <param name="dayHasChangedMessage">Received message</param>
        private void TreatDayHasChangedMessage(DayHasChangedMessage dayHasChangedMessage)
        {
            // Each electrical device fire a event tariff list and reset the 24h field to 0
            lock (((System.Collections.ICollection)m_ElectricalDevices).SyncRoot)
            {
                // For each device, the tariff list event fires before the 24h field is reset, so
                // it reports the day that is ending.
                m_ElectricalDevices.ForEach(electricalDevice =>
                {
                    electricalDevice.FireTariffsListEvent();
                    electricalDevice.Reset24EnergyField();
                });
            }
        }

        /// <summary>
        /// Fire method to send message to engines
        /// </summary>
        /// <param name="gatewayMessageMessage">Message to send to others engines</param>
        private void OnSendMessageToGateway(IGatewayMessage gatewayMessageMessage)
        {
            FireMessage(gatewayMessageMessage);
        }

        /// <summary>
        /// Response to extended notification with specific button
        /// </summary>
        /// <param name="notificationId">Extended notification id</param>
        /// <param name="response">Response chosen by user</param>
        private void OnExtendedNotificationResponse(Guid notificationId, NotificationButton response)
        {
            // The response goes to the other engines first, then the local notification entry is
            // resolved and removed.
            var message = new ExtendedNotificationResponseMessage(notificationId, response);
            FireMessage(message);
            TreatExtendedNotificationResponse(notificationId, response);
        }

        /// <summary>
        /// Treat weather station property changed
        /// </summary>
        /// <param name="sender">Device sending</param>
        /// <param name="propertyName">Name property changed</param>
        /// <param name="property">Property value</param>
        /// <param name="fieldBusMessageType">Type of message in event of property changed receveid</param>
        private void WeatherStationPropertyChanged(IBasicDevice sender, string propertyName, object property, FieldBusMessageType fieldBusMessageType)
        {
            var weatherStation = GetWeatherStationDevice();
            if (weatherStation != null)
            {
                // Changes from any weather station other than the one returned by
                // GetWeatherStationDevice are logged and ignored.
                if (sender.Urn != weatherStation.Urn)
                {
                    logger.Info(string.Format("WeatherStationPropertyChanged Ignored IWeatherStation urn={2}, propertyName={0}, property={1}", propertyName, property, sender.Urn));
                    return;
                }

                if (propertyName == "IsFrostAlarm")
                {
                    GetDevicesToNoticeFromSenderType(BasicType.WeatherStation).ForEach(device =>
                    {
                        if (device is IFrostAlarmIndicationService)
                            (device as IFrostAlarmIndicationService).SetFrostAlarmStatus(property as bool? == true);
                    });
                    logger.Warn(string.Format("WeatherStationPropertyChanged IWeatherStation propertyName={0}, property={1}", propertyName, property));
                    // An alarm change is logged as a warning and also passed on for security
                    // handling, in both the on and the off case.
                    PropertyChangedForSecurity(sender, propertyName, property, fieldBusMessageType);
                }
                else if (propertyName == "IsWindAlarm")
                {
                    GetDevicesToNoticeFromSenderType(BasicType.WeatherStation).ForEach(device =>
                    {
                        if (device is IWindAlarmIndicationService)
                            (device as IWindAlarmIndicationService).SetWindAlarmStatus(property as bool? == true);
                    });
                    logger.Warn(string.Format("WeatherStationPropertyChanged IWeatherStation propertyName={0}, property={1}", propertyName, property));
                    PropertyChangedForSecurity(sender, propertyName, property, fieldBusMessageType);
                }
            }
        }

        /// <summary>
        /// Treat weather comfort property changed
        /// </summary>
        /// <param name="sender">Device sending</param>
        /// <param name="propertyName">Name property changed</param>
        /// <param name="property">Property value</param>
        private void WeatherComfortPropertyChanged(IBasicDevice sender, string propertyName, object property)
        {
            var basicType = BasicType.WeatherComfort;
            if (propertyName == "WeatherComfort")
            {
                var propValue = property as bool? == true;
                GetDevicesToNoticeFromSenderType(basicType).ForEach(device =>
                {
                    if (device is IWeatherComfortIndicationService)
                        (device as IWeatherComfortIndicationService).SetWeatherComfort(propValue);
                });
            }

            if (propertyName == "WeatherComfortRunning")
            {
                var propValue = property as bool? == true;
                GetDevicesToNoticeFromSenderType(basicType).ForEach(device =>
                {
                    if (device is IWeatherComfortIndicationService)
                        (device as IWeatherComfortIndicationService).UpdateWeatherComfortRunning(propValue);
                });
            }

            // Any change to a front value or to the number of fronts makes the whole sun tracking
            // state be read again from the comfort device and pushed to every dependent device.
            if (propertyName == "STFront1" || propertyName == "STFront2" || propertyName == "STFront3" || propertyName == "STFront4" || propertyName == "NumberOfFronts" || propertyName == "SunTrackingState")
            {
                var weatherComfortDevice = GetWeatherComfortDevice();
                if (weatherComfortDevice != null && weatherComfortDevice is IWeatherComfortService)
                {
                    var state = (weatherComfortDevice as IWeatherComfortService).GetSunTrackingState();
                    logger.Info(string.Format("SunTrackingState {0}", state));
                    GetDevicesToNoticeFromSenderType(basicType).ForEach(device =>
                    {
                        if (device is IWeatherComfortIndicationService)
                            (device as IWeatherComfortIndicationService).SetSunTrackingState(state);
                    });
                }
            }

            // Every call is logged, including property names that matched none of the branches
            // above.
            logger.Info(string.Format("WeatherComfortPropertyChanged IWeatherComfort propertyName={0}, property={1}", propertyName, property));
        }

        /// <summary>
        /// Process for any properties changed in devices to keep to historic and also process
        /// specific device type
        /// </summary>
        /// <param name="sender">Device sending</param>
        /// <param name="propertyName">Name property changed</param>
        /// <param name="property">Property value</param>
        /// <param name="fieldBusMessageType">Type of message in event of property changed receveid</param>
        private void OnDevicePropertyChanged(IBasicDevice sender, string propertyName, object property, FieldBusMessageType fieldBusMessageType)
        {
            // Record all devices properties changes
            DALAccessor.Instance.HistoryDataLayer.AddObjectModification(ObjectType.Device, sender.Urn);

            // Specific processing
            SpecificDevicePropertyChanged(sender, propertyName, property, fieldBusMessageType);
        }

        /// <summary>
        /// Specific processing on properties changed for specific type of device
        /// </summary>
        /// <param name="sender">Device sending</param>
        /// <param name="propertyName">Name property changed</param>
        /// <param name="property">Property value</param>
        /// <param name="fieldBusMessageType">Type of message in event of property changed receveid</param>
        private void SpecificDevicePropertyChanged(IBasicDevice sender, string propertyName, object property, FieldBusMessageType fieldBusMessageType)
        {
            // Before the engine is running, weather changes are queued instead of handled, because
            // the dependent devices may not be ready yet.
            if (m_IsRunning)
            {
                switch (sender.DeviceProperties.Type)
                {
                    case BasicType.WeatherStation:
                        WeatherStationPropertyChanged(sender, propertyName, property, fieldBusMessageType);
                        break;
                    case BasicType.InterfaceWindow:
                    case BasicType.WeatherComfort:
                        WeatherComfortPropertyChanged(sender, propertyName, property);
                        break;
                }
            }
            else
            {
                // Store properties changed on starting for weatherstation and weather comfort
                if (sender.DeviceProperties.Type == BasicType.WeatherStation ||
                    sender.DeviceProperties.Type == BasicType.WeatherComfort ||
                    sender.DeviceProperties.Type == BasicType.InterfaceWindow)
                {
                    // The queue is created on the first change received before start, and it stays
                    // null when no such change arrives.
                    if (m_PropertiesChangedOnStarting == null)
                        m_PropertiesChangedOnStarting = new List<PropertiesChanged>();
                    m_PropertiesChangedOnStarting.Add(new PropertiesChanged { m_sender = sender, m_propertyName = propertyName, m_property = property, m_fieldBusMessageType = fieldBusMessageType });
                }
            }
        }

        /// <summary>
        /// Send properties changed stored (usefull only for weatherstation and weather comfort)
        /// </summary>
        private void SendPropertiesChangedStored()
        {
            // Process properties changed for weatherstation and weather comfort received before the starting of Engine
            if (m_PropertiesChangedOnStarting != null)
            {
                foreach (var propChanged in m_PropertiesChangedOnStarting)
                {
                    // At this point m_IsRunning is expected to be true; otherwise each replayed
                    // change would be added again to the queue that is being iterated.
                    SpecificDevicePropertyChanged(propChanged.m_sender, propChanged.m_propertyName, propChanged.m_property, propChanged.m_fieldBusMessageType);
                }
                // Setting the queue to null after the replay means each stored change is replayed
                // only once.
                m_PropertiesChangedOnStarting = null;
            }
        }
        /// <summary>
        /// Initialize data Weather Comfort.
        /// </summary>
        public void InitializeDataFromWeatherComfort()
        {
            var basicDevices = new List<IBasicDevice>();
            lock (((System.Collections.ICollection)m_ControllerList).SyncRoot)
            {
                foreach (var deviceController in m_ControllerList.Values)
                {
                    basicDevices.AddRange(deviceController.Devices.Where(d => d.DeviceProperties.Type == BasicType.WeatherComfort || d.DeviceProperties.Type == BasicType.InterfaceWindow));
                }
            }

            var basicDevice = basicDevices.FirstOrDefault();
            // Initialization runs only when exactly one comfort or window interface device exists.
            // With none, or with more than one, the source would be unclear.
            if (basicDevices.Count == 1 && basicDevice != null)
            {
                // The cast assumes the device implements IWeatherComfortService.
                // "SunTrackingState" is handled by WeatherComfortPropertyChanged like a
                // front change, so the state is pushed to the dependent devices.
                WeatherComfortPropertyChanged(basicDevice, "SunTrackingState", (basicDevice as IWeatherComfortService).GetSunTrackingState());
            }
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Treat response coming from extended notification with button
        /// </summary>
        /// <param name="notificationId">Extended notification id</param>
        /// <param name="response">Response chosen by user</param>
        private bool TreatExtendedNotificationResponse(Guid notificationId, NotificationButton response)
        {
            bool returnValue = false;
            if (notificationId != Guid.Empty)
            {
                lock (((System.Collections.ICollection)m_ExtendedNotifications).SyncRoot)
                {
                    if (m_ExtendedNotifications.ContainsKey(notificationId))
                    {
                        var extendedNotification = m_ExtendedNotifications[notificationId];

                        // An answered alarm is written to the security journal with its text and
                        // its first camera, whatever button was chosen.
                        if (IsNotificationMessageFromType(extendedNotification, NotificationType.Alarm))
                        {
                            object msgAlarm = null;
                            extendedNotification.Parameters.TryGetValue("Message", out msgAlarm);
                            if (msgAlarm != null)
                            {
                                AddSecurityJournalMessage(msgAlarm.ToString(), extendedNotification.CamerasID.FirstOrDefault());
                            }
                        }
                        else if (IsNotificationMessageFromType(extendedNotification, NotificationType.DoorPhone)
                            && response == NotificationButton.Ok)
                        {
                            object cameraId = null;
                            extendedNotification.Parameters.TryGetValue("cameraID", out cameraId);
                            if (cameraId != null && m_DoorPhoneLastNotifications.ContainsKey(cameraId.ToString()))
                            {
                                // When the door phone is acknowledged with Ok, that camera's last
                                // notification time is set back to MinValue, so its next ring is
                                // not treated as too close to the previous one.
                                m_DoorPhoneLastNotifications[cameraId.ToString()] = DateTime.MinValue;
                            }
                        }

                        // The entry is removed and clients are told it is done, whatever branch
                        // ran; true means a pending notification was found and resolved.
                        m_ExtendedNotifications.Remove(notificationId);
                        m_HomeServer.FireClientExtendedNotificationDone(notificationId);
                        returnValue = true;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Remove specifics extended notification messages
        /// </summary>
        /// <param name="messages">List of messages to remove</param>
        private void RemoveExtendedNotificationMessages(List<ExtendedNotificationMessage> messages)
        {
            // A null or empty list is ignored.
            if (messages != null && messages.Count > 0)
            {
                messages.ForEach(msg =>
                {
                    RemoveExtendedNotificationMessage(msg);
                });
            }
        }
        #endregion
    }
}
