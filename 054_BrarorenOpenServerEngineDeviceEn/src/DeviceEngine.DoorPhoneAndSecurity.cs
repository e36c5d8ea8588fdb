/*
 * Part of the device engine that turns door phone bell rings and security or weather alarm signals
 * into extended notifications for clients, and removes those notifications again. Three shared
 * maps hold the state: bell Urn to its door phone cameras, camera Urn to the time of its last door
 * phone notification, and notification Id to the stored ExtendedNotificationMessage. The
 * property-change handlers store a new message and fire it through m_HomeServer. Removals,
 * triggered by a device change, a timeout or a cleared alarm, delete the stored message, write a
 * journal entry for security messages, fire a response and tell m_HomeServer the notification is
 * done. Where locks nest, the bell map is locked before the last-notification map or the stored
 * notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

using log4net;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using System.Net.NetworkInformation;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    /// <summary>
    /// Device Engine
    /// </summary>
    public partial class DeviceEngine : ASubscriber, IDeviceEngine
    {
        #region Private member methodes

        /// <summary>
        /// Removes from storage and from Home Monitoring service the message with the id <paramref name="message"/>
        /// <para>Performs a JournalMessage when the message parameter is a security message</para>
        /// </summary>
        /// <param name="message"></param>
        private void RemoveExtendedNotificationMessage(ExtendedNotificationMessage message)
        {
            // A null message does nothing, so callers can pass the result of a Find that matched
            // nothing.
            if (message != null)
            {
                // No lock is taken here; each caller in this file already holds the SyncRoot of
                // m_ExtendedNotifications when it calls this method.
                m_ExtendedNotifications.Remove(message.Id);
                // Security messages are journaled when they are removed, not when they are raised.
                bool isSecurityMessage = IsNotificationMessageFromType(message, NotificationType.Security);
                if (isSecurityMessage)
                {
                    object msg = null;
                    message.Parameters.TryGetValue("Message", out msg);
                    if (msg != null)
                    {
                        // The first entry in CamerasID is the Urn of the device that raised the
                        // alarm, or null if the list is empty. Message texts that
                        // AddSecurityJournalMessage does not map produce no journal entry.
                        AddSecurityJournalMessage(msg.ToString(), message.CamerasID.FirstOrDefault());
                    }
                }

                // The button sent back tells the notification manager how the notification ended:
                // Cancel for security messages, Confirm for all others.
                NotificationButton notificationButton = isSecurityMessage ? NotificationButton.Cancel : NotificationButton.Confirm;

                // send back the notification Id to remove it in Clients
                ExtendedNotificationResponseMessage gatewayExtendedNotificationResponse = new ExtendedNotificationResponseMessage(message.Id, notificationButton);

                //send back notification to notification mngr
                FireMessage(gatewayExtendedNotificationResponse);

                // Clients are told the notification is finished only after the response has been
                // fired.
                m_HomeServer.FireClientExtendedNotificationDone(message.Id);
            }
        }

        /// <summary>
        /// Determines whether the specified message is of the specified type
        /// </summary>
        /// <param name="message"></param>
        /// <param name="notificationType"></param>
        /// <returns></returns>
        private bool IsNotificationMessageFromType(ExtendedNotificationMessage message, Common.Enumerations.NotificationType notificationType)
        {
            // The out parameter overwrites this initial value. The result is true only when the
            // "NotificationType" key exists, holds a defined NotificationType and equals the
            // requested type. A missing key gives false.
            object value = Common.Enumerations.NotificationType.Camera;
            return (message.Parameters.TryGetValue("NotificationType", out value)
              && Enum.IsDefined(typeof(Common.Enumerations.NotificationType), value)
              && (Common.Enumerations.NotificationType)value == notificationType);
        }

        /// <summary>
        /// Adds a new DoorPhone Camera
        /// </summary>
        /// <param name="cameraBOV4"></param>
        private void AddDoorPhone(CameraBOV4 cameraBOV4)
        {
            // Only cameras flagged as door phones that name a bell are tracked. Any other camera
            // is ignored.
            if (cameraBOV4 != null && cameraBOV4.IsDoorPhone && !String.IsNullOrEmpty(cameraBOV4.BellUrn))
            {
                // The bell map lock is taken before the last-notification map lock, the same order
                // the ring handler uses.
                lock ((m_BellDoorPhoneAssociation as ICollection).SyncRoot)
                {
                    if (!m_BellDoorPhoneAssociation.ContainsKey(cameraBOV4.BellUrn))
                    {
                        m_BellDoorPhoneAssociation.Add(cameraBOV4.BellUrn, new List<CameraBOV4>());
                    }

                    lock ((m_DoorPhoneLastNotifications as ICollection).SyncRoot)
                    {
                        // DateTime.MinValue makes the first ring pass the interval check in
                        // PropertyChangedForDoorPhone. Dictionary.Add throws if this Urn is
                        // already tracked, and then the camera is not added to the bell's list.
                        m_DoorPhoneLastNotifications.Add(cameraBOV4.Urn, DateTime.MinValue);
                    }

                    m_BellDoorPhoneAssociation[cameraBOV4.BellUrn].Add(cameraBOV4);
                }
            }
        }

        /// <summary>
        /// Removes a DoorPhone Camera
        /// <para>A removal is supposed to be a global removal</para>
        /// </summary>
        /// <param name="camera"></param>
        private void RemoveDoorPhone(CameraBO camera)
        {
            // The argument is a plain CameraBO, so the tracked CameraBOV4 is looked up by Urn
            // across every bell's list. Its BellUrn and IsDoorPhone values are used below.
            CameraBOV4 cameraBOV4 = null;
            lock ((m_BellDoorPhoneAssociation as ICollection).SyncRoot)
            {
                foreach (string k in m_BellDoorPhoneAssociation.Keys)
                {
                    List<CameraBOV4> bellCameras = m_BellDoorPhoneAssociation[k];
                    cameraBOV4 = bellCameras.Find(cam => cam.Urn == camera.Urn);
                    if (cameraBOV4 != null)
                    {
                        break;
                    }
                }
            }

            // A camera that is not found in any bell list leaves every map unchanged, and its
            // stored messages stay as well.
            if (cameraBOV4 != null && cameraBOV4.IsDoorPhone && !String.IsNullOrEmpty(cameraBOV4.BellUrn))
            {
                // The lock was released after the search, so the bell key is checked again before
                // it is used.
                lock ((m_BellDoorPhoneAssociation as ICollection).SyncRoot)
                {
                    if (m_BellDoorPhoneAssociation.ContainsKey(cameraBOV4.BellUrn))
                    {
                        if (m_BellDoorPhoneAssociation[cameraBOV4.BellUrn].Contains(cameraBOV4))
                        {
                            m_BellDoorPhoneAssociation[cameraBOV4.BellUrn].Remove(cameraBOV4);
                        }

                        // A bell with no cameras left is dropped, so a later ring from it matches
                        // no key and fires nothing.
                        if (m_BellDoorPhoneAssociation[cameraBOV4.BellUrn].Count == 0)
                        {
                            m_BellDoorPhoneAssociation.Remove(cameraBOV4.BellUrn);
                        }

                        // Removes a stored notification that lists this camera, together with its
                        // response and done signal, while the bell map is still locked.
                        RemoveStoredDoorPhoneMessage(cameraBOV4.Urn);
                        lock ((m_DoorPhoneLastNotifications as ICollection).SyncRoot)
                        {
                            m_DoorPhoneLastNotifications.Remove(cameraBOV4.Urn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates a DoorPhone Camera
        /// <para>A removal is supposed to be a global modification</para>
        /// </summary>
        /// <param name="cameraBOV4"></param>
        private void UpdateDoorPhone(CameraBOV4 cameraBOV4)
        {
            // An update is done as a removal plus a re-add, all under one bell map lock. The
            // camera is matched by Urn, so the new object replaces the old instance and any change
            // to BellUrn or IsDoorPhone takes effect.
            if (cameraBOV4 != null)
            {
                CameraBOV4 cameraToRemove;
                lock ((m_BellDoorPhoneAssociation as ICollection).SyncRoot)
                {
                    foreach (string k in m_BellDoorPhoneAssociation.Keys)
                    {
                        List<CameraBOV4> bellCameras = m_BellDoorPhoneAssociation[k];
                        cameraToRemove = bellCameras.Find(cam => cam.Urn == cameraBOV4.Urn);
                        if (cameraToRemove != null)
                        {
                            // The bell key may be removed here while its Keys are being
                            // enumerated. The break below ends the loop before the enumerator
                            // moves on.
                            m_BellDoorPhoneAssociation[k].Remove(cameraToRemove);
                            if (m_BellDoorPhoneAssociation[k].Count == 0)
                            {
                                m_BellDoorPhoneAssociation.Remove(k);
                            }

                            lock ((m_DoorPhoneLastNotifications as ICollection).SyncRoot)
                            {
                                if (m_DoorPhoneLastNotifications.ContainsKey(cameraToRemove.Urn))
                                {
                                    // Clearing the entry resets the throttle, so after an update
                                    // the next ring notifies at once.
                                    m_DoorPhoneLastNotifications.Remove(cameraToRemove.Urn);
                                }
                            }

                            // A camera sits in at most one bell list, since AddDoorPhone and this
                            // method each add it to one, so the search can stop at the first
                            // match.
                            break;
                        }
                    }

                    // Runs even when the camera was not tracked, so a stale notification for this
                    // Urn can still be cleared.
                    RemoveStoredDoorPhoneMessage(cameraBOV4.Urn);
                    // Example: a camera moved from bell A to bell B was taken out of A's list
                    // above, and A was dropped if it became empty. Here it is added to B's list,
                    // and B's list is created if needed. A camera that is no longer a door phone
                    // is simply not re-added.
                    if (cameraBOV4.IsDoorPhone && !String.IsNullOrEmpty(cameraBOV4.BellUrn))
                    {
                        if (!m_BellDoorPhoneAssociation.ContainsKey(cameraBOV4.BellUrn))
                        {
                            m_BellDoorPhoneAssociation.Add(cameraBOV4.BellUrn, new List<CameraBOV4>());
                        }

                        m_BellDoorPhoneAssociation[cameraBOV4.BellUrn].Add(cameraBOV4);

                        lock ((m_DoorPhoneLastNotifications as ICollection).SyncRoot)
                        {
                            if (!m_DoorPhoneLastNotifications.ContainsKey(cameraBOV4.Urn))
                            {
                                // The entry was removed above if it existed, so the camera
                                // normally starts again at DateTime.MinValue.
                                m_DoorPhoneLastNotifications.Add(cameraBOV4.Urn, DateTime.MinValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DoorPhone Bell's needed value
        /// </summary>
        /// <param name="sender">IBasicDevice sender</param>
        /// <param name="propertyName">Property Name</param>
        /// <param name="property">Property value</param>
        /// <param name="fieldBusMessageType">FieldBusMessageType from device</param>
        private void PropertyChangedForDoorPhone(IBasicDevice sender, string propertyName, object property, FieldBusMessageType fieldBusMessageType)
        {
            // Only a Period message carrying true counts as a ring. Any sender whose Urn is a key
            // in the bell map is treated as a bell.
            if (sender != null
                && fieldBusMessageType == FieldBusMessageType.Period
                && property.GetType() == typeof(bool)
                && (bool)property)
            {
                /* This camera has been implicitely detected as DoorPhone Bell
                 * lets fire the notification to all the associated doorphones
                 */
                lock ((m_BellDoorPhoneAssociation as ICollection).SyncRoot)
                {
                    if (m_BellDoorPhoneAssociation.ContainsKey(sender.Urn))
                    {
                        List<CameraBOV4> list = m_BellDoorPhoneAssociation[sender.Urn];
                        list.ForEach
                        (
                            (cameraBOV4) =>
                            {
                                bool doFire = true;

                                lock ((m_DoorPhoneLastNotifications as ICollection).SyncRoot)
                                {
                                    DateTime now = System.DateTime.Now;
                                    DateTime lastNotification = DateTime.MinValue;

                                    // If the Urn is missing, the value stays at default(DateTime),
                                    // which is DateTime.MinValue, so the camera fires and the
                                    // indexer below adds the entry.
                                    m_DoorPhoneLastNotifications.TryGetValue(cameraBOV4.Urn, out lastNotification);
                                    // Example with a 30 s interval: after a notification at
                                    // 10:00:00, a ring at 10:00:20 is suppressed and a ring at
                                    // 10:00:31 fires. A suppressed ring does not move the stored
                                    // time, so the window is not extended.
                                    if (now > lastNotification + cameraBOV4.NotificationInterval)
                                    {
                                        m_DoorPhoneLastNotifications[cameraBOV4.Urn] = now;
                                    }
                                    else
                                    {
                                        doFire = false;
                                    }

                                }
                                if (doFire)
                                {
                                    // Fired outside the last-notification lock but still inside
                                    // the bell map lock, so the bell's list cannot change during
                                    // the loop.
                                    FireDoorphoneClientNotification(cameraBOV4);
                                }
                            }
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Treats time out message
        /// </summary>
        /// <param name="gatewayMessage"></param>
        private void TreatTimeOutMessage(TimeOutMessage gatewayMessage)
        {
            // A timeout matches a stored notification through its CorrelationId.
            if (gatewayMessage != null)
            {
                lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                {
                    if (m_ExtendedNotifications.ContainsKey(gatewayMessage.CorrelationId))
                    {
                        m_ExtendedNotifications.Remove(gatewayMessage.CorrelationId);

                        // A timeout only removes the message and tells clients. Unlike
                        // RemoveExtendedNotificationMessage, it fires no response and writes no
                        // journal entry.
                        m_HomeServer.FireClientExtendedNotificationDone(gatewayMessage.CorrelationId);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all stored extended notifications messages for doorphone
        /// </summary>
        /// <param name="cameraUrn"></param>
        private void RemoveStoredDoorPhoneMessage(string cameraUrn)
        {
            // Only the first stored message whose CamerasID contains the Urn is removed, whatever
            // its NotificationType.
            if (!String.IsNullOrEmpty(cameraUrn))
            {
                lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                {
                    // The values are copied so the match is taken from a snapshot rather than from
                    // the dictionary that the removal changes.
                    List<ExtendedNotificationMessage> queuedMessages = new List<ExtendedNotificationMessage>(m_ExtendedNotifications.Values);
                    ExtendedNotificationMessage toRemove = queuedMessages.Find
                    (
                        message =>
                        message.CamerasID.Contains(cameraUrn)
                    );
                    // A null result, meaning no match, is a no-op in
                    // RemoveExtendedNotificationMessage.
                    RemoveExtendedNotificationMessage(toRemove);
                }
            }
        }

        /// <summary>
        /// Process IBasicDevice property changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        /// <param name="property"></param>
        /// <param name="fieldBusMessageType"></param>
        private void PropertyChangedForSecurity(IBasicDevice sender, string propertyName, object property, FieldBusMessageType fieldBusMessageType)
        {
            // process only if it is an IGlobalAlarmControl
            if (sender != null && sender is IGlobalAlarmControl && fieldBusMessageType == FieldBusMessageType.Period && property.GetType() == typeof(bool) && (bool)property)
            {
                // From here on the sender is known to be an IGlobalAlarmControl reporting true on
                // a Period message.
                IGlobalAlarmControl alarmPosteDevice = sender as IGlobalAlarmControl;

                // not all the IGlobalAlarmControl properties are considered
                if (alarmPosteDevice != null &&
                    propertyName != "AlarmState" &&
                    propertyName != "StateG1" &&
                    propertyName != "StateG2" &&
                    propertyName != "StateG3" &&
                    propertyName != "StateG4")
                {
                    // not all are considered
                    if (propertyName == "IsDoorOpened" && alarmPosteDevice.GetState() != AlarmState.Disarmed)
                    {
                        // IsDoorOpened raises a notification only while the alarm is Disarmed. In
                        // any other state it is dropped without storing anything.
                        return;
                    }
                    // Create the ExtendedNotificationMessage
                    ExtendedNotificationMessage extendedNotificationMessage = new ExtendedNotificationMessage();
                    // "Message" holds the property name, which is later used for journaling and
                    // for matching weather alarms. "NotificationType" is what
                    // IsNotificationMessageFromType checks.
                    extendedNotificationMessage.Parameters.Add("Title", "");
                    extendedNotificationMessage.Parameters.Add("Message", propertyName);
                    extendedNotificationMessage.Parameters.Add("NotificationType", Common.Enumerations.NotificationType.Security);
                    extendedNotificationMessage.Parameters.Add("Severity", Common.Enumerations.Severity.High);

                    // The device Urn is stored in CamerasID so RemoveStoredSecurityMessage and
                    // RemoveAllStoredSecurityMessages can find this message by device.
                    extendedNotificationMessage.CamerasID.Add((alarmPosteDevice as IBasicDevice).Urn);

                    lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                    {
                        // Store the ExtendedNotificationMessage
                        m_ExtendedNotifications.Add(extendedNotificationMessage.Id, extendedNotificationMessage);
                    }

                    // Add the notification to notification queue
                    m_HomeServer.FireClientExtendedNotification(DateTime.Now, string.Empty, propertyName, (alarmPosteDevice as IBasicDevice).Urn, extendedNotificationMessage.Id, new List<NotificationButton>(), Severity.High, NotificationType.Security, string.Empty);
                }
            }
            else if (sender != null && sender is IWeatherStation && fieldBusMessageType == FieldBusMessageType.Period && property.GetType() == typeof(bool))
            {
                // This branch is reached only when the first test failed. Because that test also
                // requires true, a false value from a device that is both an alarm control and a
                // weather station also lands here. True raises a security notification, and false
                // clears one.
                if ((bool)property)
                {
                    // Create the ExtendedNotificationMessage
                    ExtendedNotificationMessage extendedNotificationMessage = new ExtendedNotificationMessage();
                    extendedNotificationMessage.Parameters.Add("Title", "");
                    extendedNotificationMessage.Parameters.Add("Message", propertyName);
                    extendedNotificationMessage.Parameters.Add("NotificationType", Common.Enumerations.NotificationType.Security);
                    extendedNotificationMessage.Parameters.Add("Severity", Common.Enumerations.Severity.High);

                    // Unlike the alarm branch, every property name from the weather station is
                    // accepted.
                    extendedNotificationMessage.CamerasID.Add(sender.Urn);

                    lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                    {
                        // Store the ExtendedNotificationMessage
                        m_ExtendedNotifications.Add(extendedNotificationMessage.Id, extendedNotificationMessage);
                    }

                    // Add the notification to notification queue
                    m_HomeServer.FireClientExtendedNotification(DateTime.Now, string.Empty, propertyName, sender.Urn, extendedNotificationMessage.Id, new List<NotificationButton>(), Severity.High, NotificationType.Security, string.Empty);
                }
                else
                {
                    // Clearing happens under the same lock used to store the message.
                    lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                    {
                        // The match uses the "Message" value alone, not the device Urn, and only
                        // the first match is removed. Example: IsWindAlarm set to true stores a
                        // message; when it goes false, that message is removed, an IsWindAlarm
                        // journal entry is written and a Cancel response is fired.
                        ExtendedNotificationMessage toRemove = m_ExtendedNotifications.Values.FirstOrDefault(n => n.Parameters.FirstOrDefault(p => p.Key == "Message").Value.ToString() == propertyName);
                        if (toRemove != null)
                            RemoveExtendedNotificationMessage(toRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first stored extended notification message for security
        /// </summary>
        /// <param name="securityDeviceUrn"></param>
        private void RemoveStoredSecurityMessage(string securityDeviceUrn)
        {
            // Empty or null Urns are ignored. Only the first security message that lists this
            // device is removed.
            if (!String.IsNullOrEmpty(securityDeviceUrn))
            {
                lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                {
                    List<ExtendedNotificationMessage> queuedMessages = new List<ExtendedNotificationMessage>(m_ExtendedNotifications.Values);

                    // find the first (supposed to be the only) ExtendedNotificationMessage
                    ExtendedNotificationMessage toRemove = queuedMessages.Find
                    (message =>
                        message.CamerasID.Contains(securityDeviceUrn) &&
                        IsNotificationMessageFromType(message, NotificationType.Security)
                    );
                    RemoveExtendedNotificationMessage(toRemove);
                }
            }
        }

        /// <summary>
        /// Removes all stored extended notifications messages for security
        /// </summary>
        /// <param name="securityDeviceUrn"></param>
        private void RemoveAllStoredSecurityMessages(string securityDeviceUrn)
        {
            // Same filter as RemoveStoredSecurityMessage, but every match is collected and passed
            // on at once.
            if (!String.IsNullOrEmpty(securityDeviceUrn))
            {
                lock ((m_ExtendedNotifications as ICollection).SyncRoot)
                {
                    List<ExtendedNotificationMessage> queuedMessages = new List<ExtendedNotificationMessage>(m_ExtendedNotifications.Values);

                    // find all the ExtendedNotificationMessages
                    List<ExtendedNotificationMessage> toRemove = queuedMessages.FindAll
                    (
                        message =>
                        message.CamerasID.Contains(securityDeviceUrn) &&
                        IsNotificationMessageFromType(message, NotificationType.Security)
                    );
                    RemoveExtendedNotificationMessages(toRemove);
                }
            }
        }

        /// <summary>
        /// Removes all stored extended notifications messages for security
        /// </summary>
        private void RemoveAllStoredSecurityMessages()
        {
            // Collects every stored security message, whatever device raised it.
            lock ((m_ExtendedNotifications as ICollection).SyncRoot)
            {
                List<ExtendedNotificationMessage> queuedMessages = new List<ExtendedNotificationMessage>(m_ExtendedNotifications.Values);

                // find all the ExtendedNotificationMessages
                List<ExtendedNotificationMessage> toRemove = queuedMessages.FindAll
                (
                    message =>
                    IsNotificationMessageFromType(message, NotificationType.Security)
                );
                RemoveExtendedNotificationMessages(toRemove);
            }
        }

        /// <summary>
        /// Add the security journal message
        /// </summary>
        /// <param name="notificationMessage">Notification message</param>
        /// <param name="notificationDeviceUrn">Device urn</param>
        private void AddSecurityJournalMessage(string notificationMessage, string notificationDeviceUrn)
        {
            //Specifing the security journalID message from notification message value
            JournalTypeID securityJournalID;
            // The property name stored as "Message" selects the journal type. Names are matched
            // exactly and are case-sensitive.
            switch (notificationMessage)
            {
                case "IsAlert":
                    securityJournalID = JournalTypeID.IsAlert;
                    break;
                case "IsSilentAlert":
                    securityJournalID = JournalTypeID.IsSilentAlert;
                    break;
                case "IsAnomaly":
                    securityJournalID = JournalTypeID.IsAnomaly;
                    break;
                case "IsDiscretePreAlarm":
                    securityJournalID = JournalTypeID.IsDiscretePreAlarm;
                    break;
                case "IsFullPreAlarm":
                    securityJournalID = JournalTypeID.IsFullPreAlarm;
                    break;
                case "IsIntrusion":
                    securityJournalID = JournalTypeID.IsIntrusion;
                    break;
                case "IsIntrusionConfirmed":
                    securityJournalID = JournalTypeID.IsIntrusionConfirmed;
                    break;
                case "IsTechnicalAlarm":
                    securityJournalID = JournalTypeID.IsTechnicalAlarm;
                    break;
                case "IsFireAlarm":
                    securityJournalID = JournalTypeID.IsFireAlarm;
                    break;
                case "IsFrostAlarm":
                    securityJournalID = JournalTypeID.IsFrostAlarm;
                    break;
                case "IsWindAlarm":
                    securityJournalID = JournalTypeID.IsWindAlarm;
                    break;
                default:
                    // Any other name, such as IsDoorOpened, writes no journal entry.
                    return;
            }

            // The entry uses the current local time, the UserAction category, High severity and
            // the device Urn, and is already marked Seen.
            OnAddJournalMessageRequested(new JournalItemData(JournalItemType.System
                , System.DateTime.Now //real time
                , JournalCategory.UserAction
                , Severity.High
                , notificationDeviceUrn
                , string.Empty
                , securityJournalID
                , string.Empty
                , AlertState.Seen
                ));
        }

        #endregion

        #region Public member methods

        /// <summary>
        /// Gets the registered notifications
        /// </summary>
        /// <returns></returns>
        public List<ExtendedNotificationMessage> GetRegisteredNotifications()
        {
            List<ExtendedNotificationMessage> list;
            lock ((m_ExtendedNotifications as ICollection).SyncRoot)
            {
                // The copy is made under the lock, so callers can enumerate it while notifications
                // are added or removed. The message objects themselves are the same instances that
                // are stored.
                list = new List<ExtendedNotificationMessage>(m_ExtendedNotifications.Values);
            }

            return list;
        }

        #endregion

    }
}
