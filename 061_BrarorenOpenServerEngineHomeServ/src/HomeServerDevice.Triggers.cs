/*
 * Exposes the home server's scheduling operations to callers. These cover per-instance trigger
 * exceptions, sequence modes, pending notifications, cyclic triggers with their sequence actions,
 * and scheduled triggers that start sequences or change house status. Most methods forward one
 * call to DALAccessor.Instance.DataLayer or to an engine taken from m_Core, log any failure to
 * loggerScheduling and rethrow it. The Create methods chain two steps: they store the trigger
 * first, then attach an action keyed on that trigger's Id, and the scheduled variants finally
 * raise an "added" event. The Fire methods invoke the delegate fields only when a subscriber
 * exists.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;

using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;

using log4net;

using Braroren.Open.Common.Enumerations;

using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// The engine public class.
    /// </summary>
    public partial class HomeServerDevice
    {
        #region Scheduling
        /// <summary>
        /// Change the state on the specific instance of a trigger
        /// </summary>
        public TriggerExceptionBO SetInstanceState(Guid triggerId, DateTime dateTime, DateTime userDateTime, TriggerExceptionType triggerExceptionType)
        {
            // Stays null when triggerExceptionType is NONE, so callers get null after a plain
            // reset of the instance.
            TriggerExceptionBO triggerExceptionBO = null;

            // Only DALException is caught here; any other exception leaves the method without
            // being logged.
            try
            {
                // Removing before adding makes a new type replace the previous exception for this
                // trigger and dateTime instead of adding a second one.
                DALAccessor.Instance.DataLayer.RemoveTriggerException(triggerId, dateTime);

                // NONE means only the removal above happens, which returns the instance to its
                // unmodified state.
                if (triggerExceptionType != TriggerExceptionType.NONE)
                {
                    // dateTime identifies which occurrence of the trigger is affected;
                    // userDateTime is stored alongside it as given.
                    triggerExceptionBO = DALAccessor.Instance.DataLayer.AddTriggerException(triggerId, dateTime, userDateTime, triggerExceptionType);
                }
            }
            catch (DALException dalExc)
            {
                // Logged under the scheduling logger, then the same exception object is rethrown
                // to the caller.
                loggerScheduling.Error("HomeServerMonitoring SetInstanceState", dalExc);
                throw dalExc;
            }

            // Returns the stored exception as the DAL built it, or null for NONE.
            return triggerExceptionBO;
        }

        /// <summary>
        /// Fire event informing a change ocurred in internal data
        /// </summary>
        /// <param name="triggerExceptionBO"></param>
        public void FireTriggerExceptionChangeEvent(ChangeActionEvent changeActionEvent, TriggerExceptionBO triggerExceptionBO)
        {
            // With no subscriber nothing runs at all, including the FireScheduledInstanceChanged
            // call below.
            if (m_TriggerExceptionChange != null)
            {
                // The thread hash code in the debug text lets log readers tell which thread raised
                // the change.
                if (loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("Trigger Exception Change " + Thread.CurrentThread.GetHashCode());

                // Handlers run synchronously on the calling thread; if one throws, the remaining
                // handlers and FireScheduledInstanceChanged are skipped.
                m_TriggerExceptionChange(changeActionEvent, triggerExceptionBO);
                // Fire an additional event to centralize actions on scheduledInstance
                FireScheduledInstanceChanged(changeActionEvent, triggerExceptionBO);
            }
        }

        /// <summary>
        /// Reads the state of one sequence occurrence, identified by sequence, pattern and date,
        /// from the scheduler engine.
        /// </summary>
        public SequenceInstanceBO GetSequenceInstanceState(int sequenceID, string patternID, DateTime dateTime)
        {
            // Null is returned as-is when the scheduler engine finds no matching instance.
            SequenceInstanceBO sequenceInstanceBO = null;

            // m_Core is cast directly to ISchedulerEngine here, whereas the sequence and device
            // engines are looked up by key; a failed cast is not a DALException and is not caught.
            try
            {
                // The call is delegated to the core; this method adds only logging around it.
                sequenceInstanceBO = ((ISchedulerEngine)m_Core).GetSequenceInstanceState(sequenceID, patternID, dateTime);
            }
            catch (DALException dalExc)
            {
                // Logged and rethrown so callers still see the DAL failure.
                loggerScheduling.Error("HomeServerMonitoring GetSequenceInstanceState", dalExc);
                throw dalExc;
            }

            // Whatever the engine returned, including null, is passed straight back.
            return sequenceInstanceBO;
        }

        /// <summary>
        /// Changes the mode through the engine registered under the "SequenceEngine" key; it does
        /// not raise SequenceModeChange itself, which FireSequenceModeChangeEvent does separately.
        /// </summary>
        public void SetSequenceMode(int sequenceID, SequenceMode sequenceMode)
        {
            // A missing "SequenceEngine" entry or a wrong type fails outside the DALException
            // handler and goes unlogged.
            try
            {
                ((ISequenceEngine)m_Core["SequenceEngine"]).SetSequenceMode(sequenceID, sequenceMode);
            }
            catch (DALException dalExc)
            {
                // Only DAL failures reach this log line before being rethrown.
                loggerScheduling.Error("HomeServerMonitoring SetSequenceMode", dalExc);
                throw dalExc;
            }
        }

        /// <summary>
        /// Fire event informing a change ocurred in internal data
        /// </summary>
        /// <param name="sequenceID"></param>
        /// <param name="sequenceMode"></param>
        public void FireSequenceModeChangeEvent(int sequenceID, SequenceMode sequenceMode)
        {
            // Skipped when nobody subscribed, so firing with no listeners is harmless.
            if (m_SequenceModeChange != null)
            {
                // The debug text includes sequence id, mode and thread hash to trace which caller
                // changed which sequence.
                if (loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("Sequence Mode Change " + sequenceID + " " + sequenceMode + " " + Thread.CurrentThread.GetHashCode());

                // Handlers receive the same id and mode the caller passed; no lookup or validation
                // is done.
                m_SequenceModeChange(sequenceID, sequenceMode);
            }
        }

        /// <summary>
        /// Get the sequence mode for the scheduling service
        /// </summary>
        /// <param name="sequenceID"></param>
        public SequenceMode GetSequenceMode(int sequenceID)
        {
            // Normal is only the initial value; the engine's answer replaces it, or the rethrown
            // exception ends the call.
            SequenceMode sequenceMode = SequenceMode.Normal;

            // Reads from the same "SequenceEngine" entry that SetSequenceMode writes to.
            try
            {
                // The value comes straight from the engine, so it reflects the latest
                // SetSequenceMode on that engine.
                sequenceMode = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceMode(sequenceID);
            }
            catch (DALException dalExc)
            {
                // DAL errors are logged, then rethrown unchanged.
                loggerScheduling.Error("HomeServerMonitoring GetSequenceMode", dalExc);
                throw dalExc;
            }

            // Returns the engine's mode for this sequence.
            return sequenceMode;
        }

        /// <summary>
        /// Builds one flat list of client-facing notifications from the messages registered with
        /// both the sequence engine and the device engine.
        /// </summary>
        public List<ExtendedNotificationData> GetSequenceNotifications()
        {
            // An empty list is returned when neither engine has registered messages.
            List<ExtendedNotificationData> sequenceNotifications = new List<ExtendedNotificationData>();
            // The output order is the sequence engine's messages first, then the device engine's,
            // because AddRange appends to the first list.
            try
            {
                // first the sequence notifications
                List<ExtendedNotificationMessage> extendedNotifications = ((ISequenceEngine)m_Core["SequenceEngine"]).GetRegisteredNotifications();
                // add the device notifications
                extendedNotifications.AddRange(((IDeviceEngine)m_Core["DeviceEngine"]).GetRegisteredNotifications());
                // create a ExtendedNotificationData from each message
                extendedNotifications.ForEach(extendedMessage =>
                {
                    // create a new Extended notification message
                    ExtendedNotificationData notificationMessage = new ExtendedNotificationData();
                    //default value for title
                    notificationMessage.Title = (extendedMessage["Title"] == null ? DEFAULTMSGTITLE : extendedMessage["Title"]);
                    // A missing Message becomes an empty string, while a missing Title falls back
                    // to DEFAULTMSGTITLE.
                    notificationMessage.Message = (extendedMessage["Message"] == null ? string.Empty : extendedMessage["Message"]);
                    // parameters["Severity"] is not always NotificationSeverity (for example MediaMsg)
                    int severity = 2;
                    // Severity starts at 2 and keeps that value when the "Severity" key is
                    // missing, holds null, or cannot be parsed as an integer.
                    object severityValue = null;
                    // TryGetValue leaves severityValue null when the key is absent, which the next
                    // check relies on.
                    extendedMessage.Parameters.TryGetValue("Severity", out severityValue);

                    // Only a present value is parsed; an absent one keeps the default of 2.
                    if (severityValue != null)
                    {
                        // Parsing goes through ToString, so a boxed int 3 and a string "3" both
                        // give 3.
                        try
                        {
                            // A value whose text is not numeric, such as an enum value that prints
                            // its name, makes int.Parse throw, and severity stays 2.
                            severity = int.Parse(severityValue.ToString());
                        }
                        catch (Exception ex)
                        {
                            // Parse failures are logged only at debug level and never stop the
                            // conversion of the other messages.
                            if (loggerScheduling.IsDebugEnabled)
                                loggerScheduling.Debug("HomeServerMonitoring GetSequenceNotifications", ex);
                        }
                    }

                    if (extendedMessage.CamerasID.Count > 0)
                    {
                        string cameraId = extendedMessage.CamerasID[0];

                        try
                        {
                            // get camera
                            CameraBO cameraBO = DALAccessor.Instance.DataLayer.GetCameraByID(int.Parse(cameraId));
                            string cameraUrn = cameraBO.Urn;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // notification kind
                    if (extendedMessage.CamerasID != null && extendedMessage.CamerasID.Count > 0)
                        notificationMessage.CameraID = extendedMessage.CamerasID[0];

                    // get the notification type if one
                    object notifType = (int)NotificationType.GENERAL;
                    // TryGetValue overwrites notifType with null when the key is missing, so the
                    // else branch sets GENERAL explicitly instead of relying on the initial value.
                    if (extendedMessage.Parameters.TryGetValue("NotificationType", out notifType))
                    {
                        // The cast unboxes the stored object, so it must hold a NotificationType
                        // or its underlying integer; any other type throws InvalidCastException,
                        // which the DALException handler does not catch.
                        notificationMessage.NotificationType = (NotificationType)notifType;
                    }
                    else
                    {
                        // Messages without a "NotificationType" entry are shown as GENERAL.
                        notificationMessage.NotificationType = NotificationType.GENERAL;
                    }
                    //notification severity
                    notificationMessage.NotificationSeverity = (Severity)severity;
                    //notification buttons
                    notificationMessage.NotificationButtons = extendedMessage.Buttons;
                    //notification Id
                    notificationMessage.NotificationId = extendedMessage.Id;
                    //date
                    notificationMessage.Date = extendedMessage.NotificationCreation;

                    // Each message yields exactly one entry; no filtering or deduplication by Id
                    // is done.
                    sequenceNotifications.Add(notificationMessage);
                });
            }
            catch (DALException dalExc)
            {
                // Only DAL failures are logged and rethrown here; other exceptions from the
                // engines or the cast propagate without logging.
                loggerScheduling.Error("HomeServerMonitoring GetSequenceMode", dalExc);
                throw dalExc;
            }

            // Returns the converted list, possibly empty.
            return sequenceNotifications;
        }
        #region Cyclic
        /// <summary>
        /// Get all cyclic triggers
        /// </summary>
        /// <returns></returns>
        public List<CyclicTriggerBO> GetCyclicTriggers()
        {
            // The empty list is replaced by the DAL result, so the caller gets whatever the DAL
            // returns.
            List<CyclicTriggerBO> cyclicTriggers = new List<CyclicTriggerBO>();

            // Unlike the sequence methods above, every exception type is caught, logged and
            // rethrown in the cyclic and scheduled methods.
            try
            {
                cyclicTriggers = DALAccessor.Instance.DataLayer.GetCyclicTriggers();
            }
            catch (Exception exception)
            {
                // Logged under the scheduling logger before the same exception is rethrown.
                loggerScheduling.Error("HomeServerMonitoring GetCyclicTriggers", exception);
                throw exception;
            }

            return cyclicTriggers;
        }

        /// <summary>
        /// Remove cyclic triggers
        /// </summary>
        /// <param name="cyclicTriggersId"></param>
        public int RemoveCyclicTriggers(List<Guid> cyclicTriggersId)
        {
            // The count comes from the DAL; zero is returned when none of the given ids were
            // removed.
            int numberOfCyclicTriggersRemoved = 0;

            try
            {
                // The whole id list is handed to the DAL in one call; how empty or unknown ids are
                // treated depends on the DAL.
                numberOfCyclicTriggersRemoved = DALAccessor.Instance.DataLayer.RemoveCyclicTriggers(cyclicTriggersId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring RemoveCyclicTriggers", exception);
                throw exception;
            }

            return numberOfCyclicTriggersRemoved;
        }


        /// <summary>
        /// Saves changes to an existing cyclic trigger; no change event is raised here.
        /// </summary>
        public void SetCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            try
            {
                // The object is passed as-is, with no null check, unlike SetScheduledTrigger.
                DALAccessor.Instance.DataLayer.SetCyclicTrigger(cyclicTrigger);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring SetCyclicTrigger", exception);
                throw exception;
            }

        }
        /// <summary>
        /// Add cyclic trigger
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public CyclicTriggerBO AddCyclicTrigger(TimeSpan timeSpan, int target)
        {
            // The freshly built object is discarded once the DAL returns, so the DAL result is
            // what callers receive.
            CyclicTriggerBO cyclicTriggerBO = new CyclicTriggerBO();

            try
            {
                // Only the delay and the target are supplied; the DAL creates the stored trigger,
                // including its Id.
                cyclicTriggerBO = DALAccessor.Instance.DataLayer.AddCyclicTrigger(timeSpan, target);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddCyclicTrigger", exception);
                throw exception;
            }

            return cyclicTriggerBO;
        }


        /// <summary>
        /// Add cyclic trigger
        /// </summary>
        /// <param name="cyclicTrigger"></param>
        /// <returns></returns>
        public CyclicTriggerBO AddCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            // Overload that stores a ready-built trigger object.
            try
            {
                // The parameter is reassigned to the DAL's result, so the returned object may not
                // be the instance the caller passed in.
                cyclicTrigger = DALAccessor.Instance.DataLayer.AddCyclicTrigger(cyclicTrigger);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddCyclicTrigger", exception);
                throw exception;
            }

            return cyclicTrigger;
        }

        /// <summary>
        /// Get the cyclic actions
        /// </summary>
        /// <returns></returns>
        public List<SequenceTriggeredActionBO> GetCyclicActions()
        {
            // The empty list is only a placeholder until the DAL's result replaces it.
            List<SequenceTriggeredActionBO> cyclicActions = new List<SequenceTriggeredActionBO>();

            try
            {
                // Returns the sequence actions attached to cyclic triggers.
                cyclicActions = DALAccessor.Instance.DataLayer.GetCyclicActions();
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetCyclicActions", exception);
                throw exception;
            }

            return cyclicActions;
        }

        /// <summary>
        /// Get a cyclic action
        /// </summary>
        /// <param name="triggerId"></param>
        /// <param name="sequenceId"></param>
        /// <returns></returns>
        public SequenceTriggeredActionBO GetCyclicAction(Guid triggerId, int sequenceId)
        {
            // The placeholder object is replaced by the DAL result, which is returned as given.
            SequenceTriggeredActionBO cyclicAction = new SequenceTriggeredActionBO();

            try
            {
                // An action is identified by the pair of trigger Id and sequence id.
                cyclicAction = DALAccessor.Instance.DataLayer.GetCyclicAction(triggerId, sequenceId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetCyclicAction", exception);
                throw exception;
            }

            return cyclicAction;
        }

        /// <summary>
        /// Links a sequence to a cyclic trigger with the given action; CreateCyclicSequence uses it
        /// with BEGIN.
        /// </summary>
        public SequenceTriggeredActionBO AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionBO sequenceTriggeredActionBO = new SequenceTriggeredActionBO();

            try
            {
                // The DAL builds and returns the stored link object.
                sequenceTriggeredActionBO = DALAccessor.Instance.DataLayer.AddCyclicAction(triggerId, sequenceId, sequenceAction);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddCyclicAction", exception);
                throw exception;
            }

            return sequenceTriggeredActionBO;
        }

        /// <summary>
        /// Removes the link between one cyclic trigger and one sequence; the trigger itself is left
        /// in place.
        /// </summary>
        public int RemoveCyclicAction(Guid triggerId, int sequenceId)
        {
            int numberOfCyclicActionsRemoved = 0;

            try
            {
                // The returned count tells the caller whether any link matched.
                numberOfCyclicActionsRemoved = DALAccessor.Instance.DataLayer.RemoveCyclicAction(triggerId, sequenceId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring RemoveCyclicAction", exception);
                throw exception;
            }

            return numberOfCyclicActionsRemoved;
        }


        /// <summary>
        /// CreateCyclicSequence
        /// </summary>
        /// <param name="cyclicTriggerBO"></param>
        /// <returns>CyclicTriggerBO</returns>
        public CyclicTriggerBO CreateCyclicSequence(int sequenceId, CyclicTriggerBO cyclicTriggerBO)
        {
            // Stays null when the guard fails, so callers get null without any DAL call.
            CyclicTriggerBO addedCyclicTrigger = null;

            // Sequence ids must be positive; zero or negative ids and a null trigger are rejected
            // silently.
            if ((sequenceId > 0) && (cyclicTriggerBO != null))
            {
                // First, add cyclic trigger
                addedCyclicTrigger = AddCyclicTrigger(cyclicTriggerBO.CyclicDelay, cyclicTriggerBO.Target);

                // Then, add cyclic action
                if (addedCyclicTrigger != null)
                    AddCyclicAction(addedCyclicTrigger.Id, sequenceId, SequenceAction.BEGIN);
            }

            // Only CyclicDelay and Target of the input are used, and no event is raised. If
            // AddCyclicAction throws, the trigger already stored remains and the exception
            // propagates.
            return addedCyclicTrigger;
        }

        #endregion

        #region Scheduled

        /// <summary>
        /// Get all scheuled triggers
        /// </summary>
        /// <returns></returns>
        public List<ScheduledTriggerBO> GetScheduledTriggers()
        {
            // Replaced by the DAL result; callers receive the DAL's list.
            List<ScheduledTriggerBO> scheduledTriggers = new List<ScheduledTriggerBO>();

            try
            {
                // Returns all scheduled triggers as the DAL loads them.
                scheduledTriggers = DALAccessor.Instance.DataLayer.GetScheduledTriggers();
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetScheduledTriggers", exception);
                throw exception;
            }

            return scheduledTriggers;
        }

        /// <summary>
        /// Remove scheduled triggers
        /// </summary>
        /// <param name="scheduledTriggersId"></param>
        /// <returns></returns>
        public int RemoveScheduledTriggers(List<Guid> scheduledTriggersId)
        {
            // Zero is returned when the DAL removes nothing.
            int numberOfScheduledTriggersRemoved = 0;

            try
            {
                // All ids go to the DAL in a single call.
                numberOfScheduledTriggersRemoved = DALAccessor.Instance.DataLayer.RemoveScheduledTriggers(scheduledTriggersId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring RemoveScheduledTriggers", exception);
                throw exception;
            }

            return numberOfScheduledTriggersRemoved;
        }

        /// <summary>
        /// Set a scheduled trigger
        /// </summary>
        /// <param name="scheduledTrigger"></param>
        public void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {
            // A null trigger is ignored silently rather than rejected.
            try
            {
                if (scheduledTrigger != null)
                {
                    // The caller's own object loses its exception list before saving, so the list
                    // is not sent with the trigger; per-instance exceptions are changed through
                    // SetInstanceState instead.
                    scheduledTrigger.TriggerExceptions = null;
                    // Saves the remaining trigger fields; no TriggerChange event is raised here.
                    DALAccessor.Instance.DataLayer.SetScheduledTrigger(scheduledTrigger);
                }
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring SetScheduledTrigger", exception);
                throw exception;
            }

        }
        /// <summary>
        /// Add scheduled trigger
        /// </summary>
        /// <returns></returns>
        public ScheduledTriggerBO AddScheduledTrigger(ScheduledTriggerBO triggerToAdd)
        {
            // Stores a complete trigger object built by the caller.
            try
            {
                // The DAL's return value is not used; the method returns the caller's own
                // instance.
                DALAccessor.Instance.DataLayer.AddScheduledTrigger(triggerToAdd);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddScheduledTrigger", exception);
                throw exception;
            }

            // The Create methods read Id from this same object to attach their actions.
            return triggerToAdd;
        }

        /// <summary>
        /// Add scheduled trigger
        /// </summary>
        /// <returns></returns>
        public ScheduledTriggerBO AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target)
        {
            // Overload that lets the DAL build the trigger from its individual recurrence fields.
            ScheduledTriggerBO scheduledTriggerBO = null;

            try
            {
                // All recurrence parameters are forwarded unchanged; this method does no
                // validation of ranges or combinations.
                scheduledTriggerBO = DALAccessor.Instance.DataLayer.AddScheduledTrigger(beginDate, endDate, ephemeride, recursivity, step, rankDay, interval, numberOfExecutions, datePart, daysOfWeek, hourOffset, minuteOffset, target);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddScheduledTrigger", exception);
                throw exception;
            }

            // Null is returned only if the DAL itself returns null.
            return scheduledTriggerBO;
        }

        /// <summary>
        /// Get the scheduled actions
        /// </summary>
        /// <returns></returns>
        public List<SequenceTriggeredActionBO> GetScheduledActions()
        {
            // Placeholder replaced by the DAL's list of sequence actions tied to scheduled
            // triggers.
            List<SequenceTriggeredActionBO> scheduledActions = new List<SequenceTriggeredActionBO>();

            try
            {
                scheduledActions = DALAccessor.Instance.DataLayer.GetScheduledActions();
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetScheduledActions", exception);
                throw exception;
            }

            return scheduledActions;
        }

        /// <summary>
        /// Get a scheduled action
        /// </summary>
        /// <param name="triggerId"></param>
        /// <param name="sequenceId"></param>
        /// <returns></returns>
        public SequenceTriggeredActionBO GetScheduledAction(Guid triggerId, int sequenceId)
        {
            // Placeholder replaced by the DAL result for the given trigger and sequence pair.
            SequenceTriggeredActionBO scheduledAction = new SequenceTriggeredActionBO();

            try
            {
                // The lookup is keyed on both the trigger Id and the sequence id.
                scheduledAction = DALAccessor.Instance.DataLayer.GetScheduledAction(triggerId, sequenceId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetScheduledAction", exception);
                throw exception;
            }

            return scheduledAction;
        }

        /// <summary>
        /// Remove scheduled action
        /// </summary>
        /// <param name="triggerId"></param>
        /// <param name="sequenceId"></param>
        /// <returns></returns>
        public int RemoveScheduledAction(Guid triggerId, int sequenceId)
        {
            // Zero when no link between this trigger and sequence existed.
            int numberOfScheduledActionsRemoved = 0;

            try
            {
                // Only the link is removed; the scheduled trigger itself stays stored.
                numberOfScheduledActionsRemoved = DALAccessor.Instance.DataLayer.RemoveScheduledAction(triggerId, sequenceId);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring RemoveScheduledAction", exception);
                throw exception;
            }

            return numberOfScheduledActionsRemoved;
        }

        /// <summary>
        /// Links a sequence to a scheduled trigger with a caller-chosen action, unlike the fixed
        /// BEGIN used for cyclic triggers.
        /// </summary>
        public SequenceTriggeredActionBO AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionBO sequenceTriggeredActionBO = null;

            try
            {
                // Returns the link object as the DAL stored it.
                sequenceTriggeredActionBO = DALAccessor.Instance.DataLayer.AddScheduledAction(triggerId, sequenceId, sequenceAction);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddScheduledAction", exception);
                throw exception;
            }

            return sequenceTriggeredActionBO;
        }

        /// <summary>
        /// Get all scheduled houstatus
        /// </summary>
        /// <returns></returns>
        public List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus()
        {
            // Placeholder replaced by the DAL's list of house-status actions tied to scheduled
            // triggers.
            List<HouseStatusTriggeredActionBO> scheduledHouseStatus = new List<HouseStatusTriggeredActionBO>();

            try
            {
                // Each entry pairs a scheduled trigger with a house status value.
                scheduledHouseStatus = DALAccessor.Instance.DataLayer.GetScheduledHouseStatus();
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring GetScheduledHouseStatus", exception);
                throw exception;
            }

            return scheduledHouseStatus;
        }

        /// <summary>
        /// Remove a scheduled house status
        /// </summary>
        /// <param name="triggerId"></param>
        /// <param name="houseStatus"></param>
        /// <returns></returns>
        public int RemoveScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            // Zero when no link for this trigger and house status existed.
            int numberOfScheduledHouseStatusRemoved = 0;

            try
            {
                // Only the link is removed; the scheduled trigger is left in place.
                numberOfScheduledHouseStatusRemoved = DALAccessor.Instance.DataLayer.RemoveScheduledHouseStatus(triggerId, houseStatus);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring RemoveScheduledAction", exception);
                throw exception;
            }

            return numberOfScheduledHouseStatusRemoved;
        }

        /// <summary>
        /// Attaches a house status change to an existing scheduled trigger.
        /// </summary>
        public HouseStatusTriggeredActionBO AddScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            HouseStatusTriggeredActionBO houseStatusTriggeredActionBO = null;

            try
            {
                // No event is raised here; CreateScheduledHouseStatus fires it after the link is
                // stored.
                houseStatusTriggeredActionBO = DALAccessor.Instance.DataLayer.AddScheduledHouseStatus(triggerId, houseStatus);
            }
            catch (Exception exception)
            {
                loggerScheduling.Error("HomeServerMonitoring AddScheduledHouseStatus", exception);
                throw exception;
            }

            return houseStatusTriggeredActionBO;
        }

        /// <summary>
        /// CreateScheduledHouseStatus
        /// </summary>
        /// <param name="scheduledTriggerBO"></param>
        /// <returns></returns>
        public ScheduledTriggerBO CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerBO scheduledTriggerBO)
        {
            // Null is returned when the guard below fails.
            ScheduledTriggerBO addedScheduledTrigger = null;

            // House status values start at zero, so the guard is greater than minus one, unlike
            // the positive-only sequence ids.
            if ((houseStatus > -1) && (scheduledTriggerBO != null))
            {
                // First, add scheduled trigger
                addedScheduledTrigger = this.AddScheduledTrigger(scheduledTriggerBO);

                // Then, add scheduled action
                if (addedScheduledTrigger != null)
                {
                    // Uses the Id on the caller's object, since AddScheduledTrigger returns that
                    // same instance.
                    AddScheduledHouseStatus(addedScheduledTrigger.Id, houseStatus);

                    // The event fires only after both inserts succeed; if AddScheduledHouseStatus
                    // throws, the trigger stays stored and no event is raised.
                    FireHouseStatusTriggerAddedEvent(houseStatus, addedScheduledTrigger);
                }
            }

            // Returns the trigger object that was passed in, now stored.
            return addedScheduledTrigger;
        }


        /// <summary>
        /// CreateScheduledSequence
        /// </summary>
        /// <param name="scheduledTriggerBO"></param>
        /// <returns></returns>
        public ScheduledTriggerBO CreateScheduledSequence(int sequenceId, ScheduledTriggerBO scheduledTriggerBO, SequenceAction sequenceAction)
        {
            // Null is returned when the sequence id or the trigger is invalid.
            ScheduledTriggerBO addedScheduledTrigger = null;

            // Sequence ids must be positive, matching the guard in CreateCyclicSequence.
            if ((sequenceId > 0) && (scheduledTriggerBO != null))
            {
                // First, add scheduled trigger
                addedScheduledTrigger = this.AddScheduledTrigger(scheduledTriggerBO);

                // Then, add scheduled action
                if (addedScheduledTrigger != null)
                {
                    // The action is the caller's choice, so a schedule can begin or end a
                    // sequence.
                    AddScheduledAction(addedScheduledTrigger.Id, sequenceId, sequenceAction);

                    // Subscribers learn of the new trigger only after both the trigger and its
                    // action are stored.
                    FireSequenceTriggerAddedEvent(sequenceId, addedScheduledTrigger);
                }
            }

            // Returns the same trigger object the caller supplied.
            return addedScheduledTrigger;
        }


        /// <summary>
        /// Fire event informing a change ocurred in internal data
        /// </summary>
        /// <param name="scheduledTriggerBO"></param>
        public void FireTriggerChangeEvent(ChangeActionEvent changeActionEvent, ScheduledTriggerBO scheduledTriggerBO)
        {
            // Invokes the TriggerChange event directly; it is skipped when no handler is attached.
            if (TriggerChange != null)
            {
                if (loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("Scheduled Trigger Change " + Thread.CurrentThread.GetHashCode());

                // Handlers run synchronously, so a slow handler delays the caller.
                TriggerChange(changeActionEvent, scheduledTriggerBO);
            }
        }

        /// <summary>
        /// Fire event informing a change ocurred in internal data
        /// </summary>
        /// <param name="sequenceId"></param>
        /// <param name="scheduledTriggerBO"></param>
        public void FireSequenceTriggerAddedEvent(int sequenceId, ScheduledTriggerBO scheduledTriggerBO)
        {
            // Raised by CreateScheduledSequence; skipped when nobody listens.
            if (m_SequenceTriggerAdded != null)
            {
                if (loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("Sequence Trigger Added " + Thread.CurrentThread.GetHashCode());

                // Passes the sequence id together with the stored trigger so handlers can link
                // them.
                m_SequenceTriggerAdded(sequenceId, scheduledTriggerBO);
            }
        }


        /// <summary>
        /// Fire event informing a change ocurred in internal data
        /// </summary>
        /// <param name="houseStatusId"></param>
        /// <param name="scheduledTriggerBO"></param>
        public void FireHouseStatusTriggerAddedEvent(int houseStatusId, ScheduledTriggerBO scheduledTriggerBO)
        {
            // Raised by CreateScheduledHouseStatus; skipped without subscribers.
            if (m_HouseStatusTriggerAdded != null)
            {
                if (loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("HouseStatus Trigger Added " + Thread.CurrentThread.GetHashCode());

                // Handlers receive the house status value and the stored trigger.
                m_HouseStatusTriggerAdded(houseStatusId, scheduledTriggerBO);
            }
        }
        #endregion
        #endregion
    }
}
