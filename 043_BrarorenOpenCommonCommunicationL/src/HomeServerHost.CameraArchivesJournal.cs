/*
 * Exposes the home server device to socket clients for scheduling, history (camera archives and
 * journal) and notifications, and pushes device events back to them. Each request method locks
 * m_device for the device call, converts between wire contracts and device or business objects,
 * and reports failures as an ErrorDataContract built by ErrorContractFactory instead of throwing.
 * The private On* handlers do the reverse: they map device data to callback contracts and hand
 * them to FireEvent with a callback contract type and an event name string. Clients receive
 * history events only after SubscribeHistoryEvent and stop after UnsubscribeHistoryEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using System.ServiceModel;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using log4net;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
   public partial class HomeServerHost : ASocketHost,
      IMonitoringServiceContractV7,
      IMonitoringServiceContractV6,
      IMonitoringServiceContractV5,
      IMonitoringServiceContractV4,
      IConfigurationServiceContractV6,
      IConfigurationServiceContractV5,
      IConfigurationServiceContractV4,
      IMonitoringServiceContractV3,
      IMonitoringServiceContractV2,      
      IConfigurationServiceContractV3,
      IConfigurationServiceContractV2,
      ISchedulingServiceContractV2,
      IHistoryServiceContractV2,
      IDeviceServiceContractV3,
      ISecurityDeviceServiceContract
   {
      #region ISchedulingServiceContract

      /// <summary>
      /// Copies every field of the incoming trigger contract into a ScheduledTriggerBO and stores
      /// it on the device under the device lock. A null argument returns INVALID_PARAMETER without
      /// touching the device. A failure while building or storing the trigger is logged and turned
      /// into an error contract. The return inside the lock releases it on exit.
      /// </summary>
      public ErrorDataContract SetScheduledTrigger(ScheduledTriggerDataContract scheduledTriggerDataContract)
      {
         if (scheduledTriggerDataContract != null)
         {
            try
            {
               lock (m_device)
               {
                  ScheduledTriggerBO scheduledTriggerBO = new ScheduledTriggerBO(scheduledTriggerDataContract.Id, scheduledTriggerDataContract.BeginDate,
                     scheduledTriggerDataContract.EndDate,
                     scheduledTriggerDataContract.EphemerideMode,
                     scheduledTriggerDataContract.Recursivity,
                     scheduledTriggerDataContract.Step,
                     scheduledTriggerDataContract.RankDay,
                     scheduledTriggerDataContract.Interval,
                     scheduledTriggerDataContract.NumberOfExecutions,
                     scheduledTriggerDataContract.Activated,
                     scheduledTriggerDataContract.DatePart,
                     scheduledTriggerDataContract.DaysOfWeek,
                     scheduledTriggerDataContract.HourOffset,
                     scheduledTriggerDataContract.MinuteOffset, scheduledTriggerDataContract.Target, null);

                  m_device.SetScheduledTrigger(scheduledTriggerBO);

                  return new ErrorDataContract(ErrorCode.OK, "OK");
               }
            }
            catch (Exception ex)
            {
               logger.Error("HomeServerHost SetScheduledTrigger", ex);
               return ErrorDataContract.ErrorContractFactory(ex);
            }
         }
         else
         {
            return new ErrorDataContract(ErrorCode.INVALID_PARAMETER);
         }
      }

      /// <summary>
      /// Returns the device's pending sequence notifications as wire contracts, each with the
      /// camera ID, date, message, buttons, notification ID, title and severity. Errors travel in
      /// the result's Error field rather than as a thrown exception.
      /// </summary>
      public ExtendedNotificationsDataContract GetSequenceNotifications()
      {
         ExtendedNotificationsDataContract notifications = new ExtendedNotificationsDataContract();
         try
         {
            lock (m_device)
            {
               List<Server.Devices.AbstractDevices.ADataContract.ExtendedNotificationData> extNots = m_device.GetSequenceNotifications();
               // The list is created before copying, so a failure part way through returns the
               // entries already added together with the error.
               notifications.ExtendedNotications = new List<ExtendedNotificationDataContract>();
               extNots.ForEach(extNotif =>
               {
                  var extNot = new ExtendedNotificationDataContract();
                  extNot.CameraID = extNotif.CameraID;
                  extNot.Date = extNotif.Date;
                  extNot.Message = extNotif.Message;
                  extNot.NotificationButtons = extNotif.NotificationButtons;
                  extNot.NotificationId = extNotif.NotificationId;
                  extNot.Title = extNotif.Title;
                  extNot.NotificationSeverity = extNotif.NotificationSeverity;
                  notifications.ExtendedNotications.Add(extNot);
               });
               notifications.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
         }
         catch (Exception ex)
         {
            logger.Error("HomeServerHost GetSequenceNotifications", ex);
            notifications.Error = ErrorDataContract.ErrorContractFactory(ex);
         }
         return notifications;
      }
      #endregion

      #region IHistoryServiceContract

      /// <summary>
      /// Reads the archives matching the filter while holding the device lock and turns them into
      /// CameraArchiveBO objects. It builds the wire contracts after the lock is released, turning
      /// ID and CameraUrn into strings. Error is set only after every item has been added. If a
      /// step throws, the result has the error from ErrorContractFactory and Items may hold only
      /// part of the list.
      /// </summary>
      public CameraArchiveListDataContract GetCameraArchives(CameraArchiveFilterType filterType, string filterValue)
      {
         var lr = new CameraArchiveListDataContract();
         List<CameraArchiveBO> cameraArchiveList = new List<CameraArchiveBO>();
         try
         {
            lr.Items = new List<CameraArchiveDataContract>();
            lock (m_device)
            {
               cameraArchiveList = m_device.GetCameraArchives(filterType, filterValue).ConvertAll(archive =>
               {
                  return new CameraArchiveBO(archive.ID, archive.CameraUrn, archive.Date, archive.CameraName);
               });
            }
            foreach (var archive in cameraArchiveList)
            {
               lr.Items.Add(new CameraArchiveDataContract(archive.ID.ToString(),
                                                         archive.CameraUrn.ToString(),
                                                         archive.Date,
                                                         archive.CameraName));
            }
            lr.Error = new ErrorDataContract();
         }
         catch (Exception ex)
         {
            lr.Error = ErrorDataContract.ErrorContractFactory(ex);
         }
         return lr;
      }

      /// <summary>
      /// Passes the archive IDs straight to the device under the lock. Any exception from the
      /// device, including one caused by a bad list, comes back as an error contract.
      /// </summary>
      public ErrorDataContract ClearCameraArchivesbyId(List<int> archives)
      {
         try
         {
            lock(m_device)
            {
               m_device.ClearCameraArchivesbyId(archives);
            }
            return new ErrorDataContract();
         }
         catch(Exception ex)
         {
            return ErrorDataContract.ErrorContractFactory(ex);
         }
      }

      /// <summary>
      /// Removes the archives that match the filter type and value, holding the device lock for the
      /// call.
      /// </summary>
      public ErrorDataContract ClearCameraArchives(CameraArchiveFilterType filterType, string filterValue)
      {
         try
         {
            lock (m_device)
            {
               m_device.ClearCameraArchives(filterType, filterValue);
            }
            return new ErrorDataContract();
         }
         catch (Exception ex)
         {
            return ErrorDataContract.ErrorContractFactory(ex);
         }
      }


      /// <summary>
      /// Fetches the journal entries under the device lock and builds the contracts after releasing
      /// it, so the lock is held only for the device query. As in GetCameraArchives, Error is set
      /// last, and a failure can leave Items partly filled.
      /// </summary>
      public JournalEntryListDataContract GetJournalItems(JournalItemFilterType filterType, string filterValue)
      {
         JournalEntryListDataContract list = new JournalEntryListDataContract();
         List<Server.Devices.AbstractDevices.ADataContract.JournalEntryData> journalItems = new List<Server.Devices.AbstractDevices.ADataContract.JournalEntryData> () ;
         try
         {
            list.Items = new List<JournalEntryDataContract>();
            lock (m_device)
            {
               journalItems = m_device.GetJournalItems(filterType, filterValue);
            }
            foreach (var item in journalItems)
            {
               list.Items.Add(new JournalEntryDataContract(item.ID, item.JournalType, item.Date, item.Category,
                  item.Severity, item.Source, item.InfoCameraArchiveID, item.InfoTextID, item.InfoTextValue));
            }
            list.Error = new ErrorDataContract();
         }
         catch (Exception ex)
         {
            list.Error = ErrorDataContract.ErrorContractFactory(ex);
         }
         return list;
      }

      /// <summary>
      /// Clears the journal entries that match the filter, holding the device lock, and reports the
      /// outcome as an error contract.
      /// </summary>
      public ErrorDataContract ClearJournalItems(JournalItemFilterType filterType, string filterValue)
      {
         try
         {
            lock (m_device)
            {
               m_device.ClearJournalItems(filterType, filterValue);
            }
            return new ErrorDataContract();
         }
         catch (Exception ex)
         {
            return ErrorDataContract.ErrorContractFactory(ex);
         }
      }


      /// <summary>
      /// Rebuilds each alert as a device JournalEntryData, keeping its ID, type, date, source,
      /// category, severity and info fields, then acknowledges the whole batch in one device call.
      /// Conversion and acknowledgement both run under the lock. A null alerts argument or a null
      /// Items list throws inside the try and is returned as an error contract.
      /// </summary>
      public ErrorDataContract AcknowledgeAlerts(JournalEntryListDataContract alerts)
      {
         try
         {
            lock (m_device)
            {
               List<Server.Devices.AbstractDevices.ADataContract.JournalEntryData> entries = new List<Server.Devices.AbstractDevices.ADataContract.JournalEntryData>();
               foreach (var alert in alerts.Items)
               {
                  entries.Add(new Server.Devices.AbstractDevices.ADataContract.JournalEntryData(
                     alert.ID, alert.Type, alert.Date, alert.Source, alert.Category, alert.Severity,
                     alert.InfoCameraArchiveID, alert.InfoTextID, alert.InfoTextValue));
               }
               m_device.AcknowledgeAlerts(entries);
            }
            return new ErrorDataContract();
         }
         catch (Exception ex)
         {
            return ErrorDataContract.ErrorContractFactory(ex);
         }
      }

      /// <summary>
      /// The asynchronous stream pair has to exist to implement the contract, but on this host it
      /// always throws. Archive images are served through GetArchiveImageChunk.
      /// </summary>
      public IAsyncResult BeginGetArchiveImage(string cameraArchiveID, AsyncCallback callback, object state)
      {
         throw new NotSupportedException("Only used on client side");
      }

      public Stream EndGetArchiveImage(IAsyncResult r)
      {
         throw new NotSupportedException("Only used on client side");
      }

      /// <summary>
      /// Returns the archive image bytes from m_device.GetArchiveImage in one chunk with IsLast
      /// set, so a client gets the whole image from a single call. Unlike the other request
      /// methods, nothing here catches exceptions, so a device failure reaches the caller.
      /// </summary>
      public ImageChunkDataContract GetArchiveImageChunk(string cameraArchiveID, int offset, int length)
      {
         var result = new ImageChunkDataContract() { IsLast = true };
         result.ChunkBytes = m_device.GetArchiveImage(cameraArchiveID);
         return result;
      }

      /// <summary>
      /// Sends the button the user chose back to the device for the extended notification with that
      /// ID, holding the device lock.
      /// </summary>
      public ErrorDataContract SendExtendedNotificationResponse(Guid notificationId, NotificationButton responseButton)
      {
         try
         {
            lock (m_device)
            {
               m_device.SendExtendedNotificationResponse(notificationId, responseButton);
            }
            return new ErrorDataContract();
         }
         catch (Exception ex)
         {
            return ErrorDataContract.ErrorContractFactory(ex);
         }
      }
      #endregion

      #region ISocketHostContract

      /// <summary>
      /// Registers the calling client for history events through SubscribeClientToEvent with
      /// EventKind.history.
      /// </summary>
      public void SubscribeHistoryEvent()
      {
         SubscribeClientToEvent(EventKind.history);
      }

      /// <summary>
      /// Reverses SubscribeHistoryEvent for the calling client.
      /// </summary>
      public void UnsubscribeHistoryEvent()
      {
         UnsubscribeClientToEvent(EventKind.history);
      }

      #endregion ISocketHostContract

      #region Event handling

      /// <summary>
      /// Sends a sequence mode change as a SequenceModeDataContract with the ID turned into a
      /// string. Negative IDs are dropped, but zero is sent. OnSequenceStatusChange, by contrast,
      /// also drops zero.
      /// </summary>
      private void OnSequenceModeChange(int sequenceID, SequenceMode sequenceMode)
      {
         if (sequenceID >= 0)
         {
            var result = new SequenceModeDataContract() { SequenceID = sequenceID.ToString(), Mode = sequenceMode };
            // The event is named by the callback contract type and a literal name, so renaming a
            // callback member means changing this string too.
            FireEvent(typeof(ISchedulingCallbackContract), "SequenceModeChangeEvent", result);
         }
      }

      /// <summary>
      /// Maps a device notification, including its timeout, to a NotificationDataContract and
      /// raises ServerNotificationEvent. A null notification raises nothing.
      /// </summary>
      private void OnServerNotification(Server.Devices.AbstractDevices.ADataContract.NotificationData notification)
      {
         if (notification != null)
         {
            var data = new NotificationDataContract();
            data.CameraID = notification.CameraID;
            data.Date = notification.Date;
            data.Message = notification.Message;
            data.Title = notification.Title;
            data.TimeOut = notification.TimeOut;
            data.NotificationSeverity = notification.NotificationSeverity;
            FireEvent(typeof(IMonitoringCallbackContract), "ServerNotificationEvent", data);
         }
      }

      /// <summary>
      /// Like OnServerNotification, but the V2 contract also carries the buttons, notification ID
      /// and notification type, and the event goes out on IMonitoringCallbackContractV2.
      /// </summary>
      private void OnServerExtendedNotificationV2(Server.Devices.AbstractDevices.ADataContract.ExtendedNotificationData extendedNotification)
      {
         if (extendedNotification != null)
         {
            var data = new ExtendedNotificationDataContractV2();
            data.CameraID = extendedNotification.CameraID;
            data.Date = extendedNotification.Date;
            data.Message = extendedNotification.Message;
            data.Title = extendedNotification.Title;
            data.NotificationButtons = extendedNotification.NotificationButtons;
            data.NotificationId = extendedNotification.NotificationId;
            data.NotificationSeverity = extendedNotification.NotificationSeverity;
            data.NotificationType = extendedNotification.NotificationType;
            FireEvent(typeof(IMonitoringCallbackContractV2), "ServerExtendedNotificationEventV2", data);
         }
      }

      /// <summary>
      /// Only the notification ID is sent, so clients can close the matching extended notification.
      /// </summary>
      private void OnServerExtendedNotificationDone(Guid notificationId)
      {
         FireEvent(typeof(IMonitoringCallbackContract), "ServerExtendedNotificationDoneEvent", notificationId);
      }

      /// <summary>
      /// Forwards the change action, object type and value of a server content change. A null
      /// change raises no event.
      /// </summary>
      private void OnServerContentChange(Server.Devices.AbstractDevices.ADataContract.ServerContentChangeData serverContent)
      {
         if (serverContent != null)
         {
            var data = new ServerContentChangeDataContract();
            data.ChangeAction = serverContent.ChangeAction;
            data.ChangeObjectType = serverContent.ChangeObjectType;
            data.ChangeValue = serverContent.ChangeValue;
            FireEvent(typeof(IMonitoringCallbackContract), "ServerContentChangeEvent", data);
         }
      }

      /// <summary>
      /// Passes the house status value unchanged as the event payload.
      /// </summary>
      private void OnHouseStatusChange(HouseStatusState houseStatus)
      {
         FireEvent(typeof(IMonitoringCallbackContract), "HouseStatusChangeEvent", houseStatus);
      }

      /// <summary>
      /// Raises SequenceStatusChangeEvent only for IDs above zero, so zero and negative IDs are
      /// dropped. The numeric ID is kept as an int here, not turned into a string.
      /// </summary>
      private void OnSequenceStatusChange(int sequenceID, SequenceStatus sequenceState)
      {
         if (sequenceID > 0)
         {
            var result = new SequenceStateDataContract() { SequenceID = sequenceID, Status = sequenceState, Error = new ErrorDataContract(ErrorCode.OK, "OK") };
            // The guard skips building the debug string when debug logging is off. The thread hash
            // code shows which thread raised the event.
            if (logger.IsDebugEnabled)
            {
               logger.Debug("OnSequenceStatusChange " + result.SequenceID + " " + result.Status + " " + Thread.CurrentThread.GetHashCode());
            }
            FireEvent(typeof(ISchedulingCallbackContract), "SequenceStatusChangeEvent", result);
         }
      }

      /// <summary>
      /// Copies the trigger exception into a contract marked OK. The change action is passed to
      /// FireEvent as a separate argument, not stored inside the contract. A null exception raises
      /// nothing.
      /// </summary>
      private void OnTriggerExceptionChange(ChangeActionEvent changeAction, TriggerExceptionBO triggerException)
      {
         if (triggerException != null)
         {
            var result = new TriggerExceptionDataContract()
            {
               ExceptionDateTime = triggerException.ExceptionDateTime,
               ExceptionType = triggerException.ExceptionType,
               Id = triggerException.Id,
               TriggerId = triggerException.TriggerId,
               UserDateTime = triggerException.UserDateTime,
               Error = new ErrorDataContract(ErrorCode.OK, "OK")
            };
            if (logger.IsDebugEnabled)
            {
               logger.Debug("OnTriggerExceptionChange " + Thread.CurrentThread.GetHashCode());
            }
            FireEvent(typeof(ISchedulingCallbackContract), "TriggerExceptionChangeEvent", changeAction, result);
         }
      }

      /// <summary>
      /// Sends the full trigger, with its exceptions, as TriggerChangeEvent. Nothing is sent for a
      /// null trigger or for ChangeActionEvent.NONE.
      /// </summary>
      private void OnScheduledTriggerChange(ChangeActionEvent changeActionEvent, ScheduledTriggerBO scheduledTriggerBO)
      {
         if (scheduledTriggerBO != null && changeActionEvent != ChangeActionEvent.NONE)
         {
            var result = new ScheduledTriggerDataContract()
            {
               Id = scheduledTriggerBO.Id,
               BeginDate = scheduledTriggerBO.BeginDate,
               EndDate = scheduledTriggerBO.EndDate,
               EphemerideMode = scheduledTriggerBO.EphemerideMode,
               Recursivity = scheduledTriggerBO.Recursivity,
               Step = scheduledTriggerBO.Step,
               RankDay = scheduledTriggerBO.RankDay,
               Interval = scheduledTriggerBO.Interval,
               NumberOfExecutions = scheduledTriggerBO.NumberOfExecutions,
               Activated = scheduledTriggerBO.Activated,
               DatePart = scheduledTriggerBO.DatePart,
               DaysOfWeek = scheduledTriggerBO.DaysOfWeek,
               HourOffset = scheduledTriggerBO.HourOffset,
               MinuteOffset = scheduledTriggerBO.MinuteOffset,
               Target = scheduledTriggerBO.Target,
            };

            // A null TriggerExceptions collection becomes an empty list, so clients always get a
            // non-null list. For example, a trigger with no exceptions arrives with zero entries.
            List<TriggerExceptionDataContract> exceptions = new List<TriggerExceptionDataContract>();
            if (scheduledTriggerBO.TriggerExceptions != null)
            {
               foreach (TriggerExceptionBO te in scheduledTriggerBO.TriggerExceptions)
               {
                  TriggerExceptionDataContract trigExcData = new TriggerExceptionDataContract();
                  trigExcData.Id = te.Id;
                  trigExcData.TriggerId = te.TriggerId;
                  trigExcData.ExceptionDateTime = te.ExceptionDateTime;
                  trigExcData.UserDateTime = te.UserDateTime;
                  trigExcData.ExceptionType = te.ExceptionType;
                  exceptions.Add(trigExcData);
               }
            }
            result.TriggerExceptions = exceptions;
            // The change action goes in Modification because, unlike TriggerExceptionChangeEvent,
            // this event passes FireEvent only the contract.
            result.Modification = changeActionEvent;
            result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            if (logger.IsDebugEnabled)
            {
               logger.Debug("OnTriggerExceptionChange " + Thread.CurrentThread.GetHashCode());
            }
            FireEvent(typeof(ISchedulingCallbackContract), "TriggerChangeEvent", result);
         }
      }


      #endregion Event Handling
   }
}
