/*
 * Implements the scheduling part of the home server device: it starts, stops, skips and
 * reactivates sequences, and reports upcoming sequence and house status runs, sequence states and
 * daily sun times. The sequence and scheduler engines are fetched by name from m_Core on each call
 * and are never cached. The sequence engine maps trigger GUIDs to sequence or house status IDs,
 * and the scheduler engine turns those GUIDs into scheduled task instances, which are then paired
 * back with their IDs. Sequence records and the server's coordinates come from the DALAccessor
 * data layer. Most methods log failures through loggerScheduling and rethrow them, so callers
 * still see every engine or data error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using DateTime = System.DateTime;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Métier du device root
    /// </summary>
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        #region Implémentation m_EnergyGatheringChange l'interface IDeviceConfiguration

        #region IScheduling

        #region Scheduling Events

        /// <summary>
        /// Subscribers are added and removed under lock(this), the same lock used by the two events
        /// below, so concurrent subscriptions cannot overwrite each other's delegate changes.
        /// </summary>
        public event TriggerAddedEventHandler SequenceTriggerAdded
        {
            add { lock (this) { m_SequenceTriggerAdded += value; } }
            remove { lock (this) { m_SequenceTriggerAdded -= value; } }
        }
        /// <summary>
        /// Scheduling Event Triggers
        /// </summary>
        public event TriggerAddedEventHandler HouseStatusTriggerAdded
        {
            // Uses the same lock(this) pattern as SequenceTriggerAdded, but stores into its own
            // delegate field.
            add { lock (this) { m_HouseStatusTriggerAdded += value; } }
            remove { lock (this) { m_HouseStatusTriggerAdded -= value; } }
        }
        /// <summary>
        /// Scheduling Event Instances
        /// </summary>
        public event Action<Instance> ScheduledInstanceChanged
        {
            // The public event forwards to the InstanceChange delegate, so subscribing here is the
            // same as subscribing to InstanceChange directly.
            add { lock (this) { InstanceChange += value; } }
            remove { lock (this) { InstanceChange -= value; } }
        }

        #endregion

        #region Execute Sequence Actions

        /// <summary>
        /// Méthode qui passe les séquences en "STOP", "START" ou "SKIP"
        /// </summary>
        /// <param name="action"></param>
        /// <param name="sequenceID"></param>        
        public void ExecuteSequenceAction(SequenceAction action, int sequenceID)
        {
            // STOP, START and SKIP become status changes on the sequence engine. REACTIVATE
            // instead re-arms the sequence's next scheduled instance through
            // GetNextSequenceLaunchDate and SetInstanceState.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling ExecuteSequenceAction");

            string headerUuid = Guid.NewGuid().ToString();
            DateTime headerTimestamp = DateTime.Now;

            try
            {
                // START maps to SequenceStatus.EXECUTING, not to a START status. An action value
                // that no case handles falls through with no effect and no error.
                switch (action)
                {
                    case SequenceAction.STOP:
                        ((ISequenceEngine)m_Core["SequenceEngine"]).ChangeSequenceStatus(sequenceID, SequenceStatus.STOP);
                        break;
                    case SequenceAction.START:
                        ((ISequenceEngine)m_Core["SequenceEngine"]).ChangeSequenceStatus(sequenceID, SequenceStatus.EXECUTING);
                        break;
                    case SequenceAction.SKIP:
                        ((ISequenceEngine)m_Core["SequenceEngine"]).ChangeSequenceStatus(sequenceID, SequenceStatus.SKIP);
                        break;
                    case SequenceAction.REACTIVATE:
                        //get next trigger date
                        SequenceInstanceBO nextSeqInst = GetNextSequenceLaunchDate(sequenceID);
                        // GetNextSequenceLaunchDate always returns an object but copies the
                        // scheduler's result into ScheduledTaskInstance as it is, so that property
                        // is the one that needs the null check. When it is null, nothing is
                        // reactivated.
                        if ((nextSeqInst != null) && (nextSeqInst.ScheduledTaskInstance != null))
                        {
                            Guid patternId = nextSeqInst.ScheduledTaskInstance.PatternId;
                            // Both dates start at MaxValue and exceptionType starts at SKIP. These
                            // values are kept when no trigger exception exists, except that
                            // scheduledDate is then taken from the instance.
                            DateTime scheduledDate = DateTime.MaxValue;
                            DateTime userDate = DateTime.MaxValue;
                            TriggerExceptionType exceptionType = TriggerExceptionType.SKIP;
                            // There are three cases. With no exception, the plain scheduled date
                            // is used. With an exception other than SKIP or MOVEDONE, the
                            // exception's date and user date are used, and a MOVE is passed on as
                            // MOVEDONE. With a SKIP or MOVEDONE exception, nothing is assigned.
                            if (nextSeqInst.ScheduledTaskInstance.TriggerException == null)
                            {
                                scheduledDate = nextSeqInst.ScheduledTaskInstance.ScheduledDateTime;
                            }
                            else if ((nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionType != TriggerExceptionType.SKIP)
                                && (nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionType != TriggerExceptionType.MOVEDONE))
                            {
                                scheduledDate = nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
                                userDate = nextSeqInst.ScheduledTaskInstance.TriggerException.UserDateTime;
                                if (nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionType == TriggerExceptionType.MOVE)
                                {
                                    exceptionType = TriggerExceptionType.MOVEDONE;
                                }
                            }
                            // This repeats the condition above, so SetInstanceState runs only for
                            // the first two cases; an instance already skipped or already moved is
                            // left alone. Example: a MOVE exception at 08:30 leads to
                            // SetInstanceState(patternId, 08:30, its user date, MOVEDONE).
                            if (nextSeqInst.ScheduledTaskInstance.TriggerException == null
                                || ((nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionType != TriggerExceptionType.SKIP) &&
                                    (nextSeqInst.ScheduledTaskInstance.TriggerException.ExceptionType != TriggerExceptionType.MOVEDONE)))
                            {
                                //change sequence instance state to pending
                                SetInstanceState(patternId, scheduledDate, userDate, exceptionType);
                            }
                        }

                        break;
                }
            }
            catch (Exception e)
            {
                // The error is logged under the scheduling logger and then rethrown, so a failed
                // status change still reaches the caller.
                loggerScheduling.Error("HomeServerScheduling ExecuteSequenceAction", e);
                throw e;
            }            
        }

        #endregion

        #region Sequence Instances

        /// <summary>
        /// Méthode qui retourne la liste des évènements "Séquences" 
        /// </summary>
        /// <param name="filterType"></param>
        /// <param name="filterValue"></param>
        /// <returns></returns>
        public List<SequenceBO> GetSequences(ItemFilterType filterType, string filterValue)
        {
            // filterType chooses all sequences, one sequence by ID, or the sequences of a group.
            // filterValue is parsed as an int only for ID and GROUP, and any other filter type
            // returns an empty list.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetSequences");

            List<SequenceBO> tmpList = new List<SequenceBO>();
            try
            {
                switch (filterType)
                {
                    case ItemFilterType.All:
                        tmpList.AddRange(DALAccessor.Instance.DataLayer.GetSequences());
                        break;
                    // If the ID does not parse or the lookup fails, the error is logged and
                    // swallowed, and the method returns an empty list instead of throwing.
                    case ItemFilterType.ID:
                        try
                        {
                            tmpList.Add(DALAccessor.Instance.DataLayer.GetSequenceByID(int.Parse(filterValue)));
                        }
                        catch (Exception e)
                        {
                            loggerScheduling.Error("HomeServerScheduling GetSequences", e);
                        }
                        break;
                    case ItemFilterType.GROUP:
                        try
                        {
                            // GROUP replaces tmpList with the data layer's list rather than adding
                            // to it. If parsing or the lookup fails, tmpList stays as the empty
                            // list created above.
                            tmpList = DALAccessor.Instance.DataLayer.GetGroupSequences(Int32.Parse(filterValue));
                        }
                        catch (Exception e)
                        {
                            loggerScheduling.Error("HomeServerScheduling GetSequences", e);
                        }
                        break;
                }

                tmpList.ForEach(sequence => {
                    SequenceData sequenceData = new SequenceData();
                    sequenceData.ID = sequence.ID.ToString();
                    sequenceData.Name = sequence.Name;
                    sequenceData.ListGroupsID = sequence.ListParentID;
                    sequenceData.Description = sequence.Description;
                    sequenceData.Icon = sequence.Icon;
                    sequenceData.Visible = sequence.Visible;
                });
            }
            catch (Exception e)
            {
                // Only failures outside the ID and GROUP inner handlers reach this point, such as
                // a failing GetSequences call for All. Those are logged and rethrown.
                loggerScheduling.Error("HomeServerScheduling GetSequences", e);
                throw e;
            }

            return tmpList;
        }


        public string CreateSequenceSnapshot(string name, string icon, ContainerType containerType, string containerID)
        {
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling CreateSequenceSnapshot");

            return "";
        }

        #endregion
        #region Sequence Scheduling

        /// <summary>
        /// Méthode qui retourne le prochain évènement du scheduler
        /// </summary>
        /// <returns></returns>
        public List<SequenceInstanceBO> GetNextScheduledSequence(int count)
        {
            // Pairs pending scheduler instances with the sequences their triggers belong to, and
            // returns at most count of them.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetNextScheduledSequence");

            List<SequenceInstanceBO> seqInstanceList = new List<SequenceInstanceBO>();
            try
            {
                // seqTrigRel maps each trigger GUID to its sequence ID. Its keys are passed to the
                // scheduler so that only sequence triggers are asked about.
                Dictionary<Guid, int> seqTrigRel = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceTriggerRelations();
                Dictionary<Guid, ScheduledTaskInstanceBO> pendingInstances = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextScheduledTasks(count, new List<Guid>(seqTrigRel.Keys));
                foreach (Guid guid in pendingInstances.Keys)
                {
                    // Any instance whose GUID is not in the relation map is dropped, because no
                    // sequence ID can be attached to it.
                    if (seqTrigRel.ContainsKey(guid))
                    {
                        SequenceInstanceBO seqInst = new SequenceInstanceBO(seqTrigRel[guid], pendingInstances[guid]);
                        seqInstanceList.Add(seqInst);
                    }
                }
                // The list is cut to its first count entries in the order the pendingInstances
                // keys were enumerated; no sorting is done here. Example: with count 3 and 5
                // matches, entries 0, 1 and 2 are returned.
                if (seqInstanceList.Count > count)
                {
                    SequenceInstanceBO[] seqInstanceArray = new SequenceInstanceBO[count];
                    for (int i = 0; i < count; i++)
                    {
                        seqInstanceArray[i] = seqInstanceList[i];
                    }
                    return new List<SequenceInstanceBO>(seqInstanceArray);
                }
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetNextScheduledSequence", e);
                throw e;
            }
            return seqInstanceList;
        }

        /// <summary>
        /// Méthode qui retourne le prochain évènement du scheduler
        /// </summary>
        /// <returns></returns>
        public List<ScheduledHouseStatusInstanceBO> GetNextScheduledHouseStatus(int count)
        {
            // Works like GetNextScheduledSequence, but uses the house status trigger relations and
            // pairs each instance with a house status ID.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetNextScheduledHouseStatus");

            List<ScheduledHouseStatusInstanceBO> hsInstanceList = new List<ScheduledHouseStatusInstanceBO>();
            try
            {
                Dictionary<Guid, int> hsTrigRel = ((ISequenceEngine)m_Core["SequenceEngine"]).GetHouseStatusTriggerRelations();
                Dictionary<Guid, ScheduledTaskInstanceBO> pendingInstances = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextScheduledTasks(count, new List<Guid>(hsTrigRel.Keys));
                foreach (Guid guid in pendingInstances.Keys)
                {
                    // Instances whose trigger has no house status entry are skipped.
                    if (hsTrigRel.ContainsKey(guid))
                    {
                        ScheduledHouseStatusInstanceBO hsInst = new ScheduledHouseStatusInstanceBO(hsTrigRel[guid], pendingInstances[guid]);
                        hsInstanceList.Add(hsInst);
                    }
                }
                // This trims to count the same way GetNextScheduledSequence does.
                if (hsInstanceList.Count > count)
                {
                    ScheduledHouseStatusInstanceBO[] hsInstanceArray = new ScheduledHouseStatusInstanceBO[count];
                    for (int i = 0; i < count; i++)
                    {
                        hsInstanceArray[i] = hsInstanceList[i];
                    }
                    return new List<ScheduledHouseStatusInstanceBO>(hsInstanceArray);
                }
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetNextScheduledHouseStatus", e);
                throw e;
            }
            return hsInstanceList;
        }

        /// <param name="sequenceID"></param>
        /// <param name="enable"></param>
        public void EnableSequence(int sequenceID, bool enable)
        {
        }

        /// <summary>
        /// Méthode qui retourne la prochaine date de lancement d'un état de la maison
        /// </summary>
        /// <param name="houseStatus"></param>
        /// <returns></returns>
        public ScheduledHouseStatusInstanceBO GetNextHouseStatusLaunchDate(int houseStatus)
        {
            // Always returns a new object. HouseStatus is set only after the scheduler call
            // succeeds, and any failure is logged and rethrown.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetNextHouseStatusLaunchDate");

            ScheduledHouseStatusInstanceBO scheduledHouseStatusInstance = new ScheduledHouseStatusInstanceBO();
            DateTime nextLaunchDate = DateTime.MaxValue;
            try
            {
                // Despite the name seqIds, this list holds the trigger GUIDs of the house status,
                // which are passed as they are to the scheduler.
                List<Guid> seqIds = ((ISequenceEngine)m_Core["SequenceEngine"]).GetHouseStatusTriggers(houseStatus);
                scheduledHouseStatusInstance.ScheduledTaskInstance = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextLaunchDate(seqIds);
                scheduledHouseStatusInstance.HouseStatus = houseStatus;
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetNextHouseStatusLaunchDate", e);
                throw e;
            }
            return scheduledHouseStatusInstance;
        }

        /// <summary>
        /// Méthode qui retourne la prochaine date de lancement d'une séquence
        /// </summary>
        /// <param name="sequenceID"></param>
        /// <returns></returns>
        public SequenceInstanceBO GetNextSequenceLaunchDate(int sequenceID)
        {
            // REACTIVATE in ExecuteSequenceAction depends on this method. The result is never
            // null, but its ScheduledTaskInstance is whatever the scheduler returned for the
            // sequence's triggers.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetNextSequenceLaunchDate");

            SequenceInstanceBO seqInstance = new SequenceInstanceBO();
            try
            {
                // The sequence's trigger GUIDs are the scheduler's only input. SequenceId is set
                // after the lookup, so a failure leaves no half-filled result behind.
                List<Guid> seqIds = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceTriggers(sequenceID);
                seqInstance.ScheduledTaskInstance = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextLaunchDate(seqIds);
                seqInstance.SequenceId = sequenceID;
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetNextSequenceLaunchDate", e);
                throw e;
            }
            return seqInstance;
        }

        #endregion

        #region History


        /// <summary>
        /// Return astrologic informations for a specified day
        /// </summary>
        /// <param name="dateEphe">Day to get ephemerides</param>
        /// <returns>Ephemerides information ended by validated state</returns>
        public EphemerideData GetEphemerides(DateTime dateEphe)
        {
            // Reads the server's longitude and latitude, lets TimeExtendedInfo compute that day's
            // times, and copies only the midnight, noon, sunrise and sunset times along with the
            // requested date.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetEphemerides");

            // Instanciate container
            EphemerideData eph = new EphemerideData();

            try
            {
                // The server record is read again on every call, so the range overload reads it
                // once per day in the range.
                ServerBO serverBO = DALAccessor.Instance.DataLayer.GetExDServer();

                // Get calculated data if found
                TimeInfoContainer time = TimeExtendedInfo.GetTimeInfo(dateEphe, serverBO.Longitude, serverBO.Latitude);

                eph.Date = dateEphe;
                eph.MidnightTime = time.MidnightTime;
                eph.NoonTime = time.NoonTime;
                eph.SunriseTime = time.SunriseTime;
                eph.SunsetTime = time.SunsetTime;
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetEphemerides", e);
                throw e;
            }

            return eph;
        }

        /// <summary>
        /// Both ends of the range are included, and each step adds one day while keeping the time
        /// of day of since. Example: since = day 1 at 00:00 and to = day 3 at 00:00 gives 3
        /// entries. If since is later than to, an empty list is returned.
        /// </summary>
        public List<EphemerideData> GetEphemerides(DateTime since, DateTime to)
        {
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetEphemerides");

            List<EphemerideData> evtList = new List<EphemerideData>();
            while (since <= to)
            {
                // An exception on any day comes out of the single-day overload, already logged
                // there, and ends the whole range with no partial list.
                evtList.Add(GetEphemerides(since));
                since = since.AddDays(1);
            }
            return evtList;
        }

        #endregion

        #region Sequence Status

        /// <summary>
        /// Delegates to GetSequenceState, so an EXTERNAL_EMERGENCY status is reported here as STOP
        /// as well.
        /// </summary>
        public SequenceStatus GetSequenceStatus(int seqID)
        {
            // get XDSequenceStateData
            SequenceStateData ssd = GetSequenceState(seqID);
            // return Status
            return ssd.Status;
        }

        /// <summary>
        /// Writes the status straight to the sequence engine, with no logging and no catch, so any
        /// error reaches the caller unlogged.
        /// </summary>
        public void SetSequenceStatus(int seqID, SequenceStatus status)
        {
            // Modification en mémoire 
            ((ISequenceEngine)m_Core["SequenceEngine"]).ChangeSequenceStatus(seqID, status);
        }

        public SequenceStateData GetSequenceState(int sequenceID)
        {
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetSequenceState");

            SequenceStateData ssd = new SequenceStateData();
            try
            {
                ssd.SequenceID = sequenceID;
                ssd.Status = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceStatus(sequenceID);
                // Callers never see EXTERNAL_EMERGENCY from this method; it is always turned into
                // STOP.
                if (ssd.Status == SequenceStatus.EXTERNAL_EMERGENCY)
                    ssd.Status = SequenceStatus.STOP;
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetSequenceState", e);
                throw e;
            }
            return ssd;
        }

        public bool GetSequenceEnableState(int sequenceID)
        {
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetSequenceEnableState");

            bool turnOnState = false;
            try
            {
                // turnOnState is either assigned here or left behind by a rethrown exception, so
                // its false default is never actually returned.
                turnOnState = ((ISequenceEngine)m_Core["SequenceEngine"]).GetEnableState(sequenceID);
            }
            catch (Exception e)
            {
                loggerScheduling.Error("HomeServerScheduling GetSequenceEnableState", e);
                throw e;
            }
            return turnOnState;
        }

        #region Scheduling Events

        /// <summary>
        /// Create the event to notify the device for sequence changed state
        /// </summary>
        /// <param name="sequenceID">Sequence id</param>
        /// <param name="newSequenceState">Sequence new state</param>
        public void FireSequenceStatusChangeEvent(int sequenceID, SequenceStatus newSequenceState)
        {
            // Direct subscribers are called only when at least one is attached, and they are
            // called before the automation properties are built.
            if (m_SequenceStatusChange != null)
            {
                if(loggerScheduling.IsDebugEnabled)
                    loggerScheduling.Debug("Sequence Status Change " + sequenceID + " " + newSequenceState + " " + Thread.CurrentThread.GetHashCode());
                m_SequenceStatusChange(sequenceID, newSequenceState);
            }

            // Manage automation properties (used to reflect states on the admin UI tester page) 
            AutomationProperties automationProperties = new AutomationProperties();
            automationProperties.Id = sequenceID;
            automationProperties.Type = AutomationItemType.Sequence;
            // Both values are stored as the integer value of their enum written as a string.
            // SequenceMode is read again through GetSequenceMode at the moment the event fires.
            automationProperties.Properties.Add("SequenceStatus", ((int)newSequenceState).ToString());
            automationProperties.Properties.Add("SequenceMode", ((int)GetSequenceMode(sequenceID)).ToString());

            FireAutomationPropertiesChanged(automationProperties);
        }

        #endregion

        #endregion

        #region Scheduling DataContract

        /// <summary>
        /// Retourne la liste des séquences renseignées
        /// </summary>
        /// <returns>Liste de SequenceClientData</returns>
        public List<SequenceClientData> GetClientSequences()
        {
            // Builds on GetSequences with the All filter, where the empty filterValue is ignored.
            // Only ID, Name, Description and Icon are copied; visibility and parent groups are
            // left out.
            if (loggerScheduling.IsDebugEnabled )
                loggerScheduling.Debug("IScheduling GetClientSequences");

            List<SequenceClientData> sequenceList = new List<SequenceClientData>();

            try
            {
                // List all sequences
                List<SequenceBO> seqList = GetSequences(ItemFilterType.All, "");
                foreach (SequenceBO currentSeq in seqList)
                {
                    SequenceClientData outSequence = new SequenceClientData();
                    outSequence.ID = currentSeq.ID;
                    outSequence.Name = currentSeq.Name;
                    outSequence.Description = currentSeq.Description;
                    outSequence.Icon = currentSeq.Icon;
                    sequenceList.Add(outSequence);
                }
            }
            catch (Exception e)
            {
                // Errors from GetSequences are logged a second time here before being rethrown.
                loggerScheduling.Error("HomeServerScheduling GetClientSequences", e);
                throw e;
            }
            return sequenceList;
        }

        #endregion

        #region Sequence & House Status Scheduling

        /// <summary>
        /// Retrieve delayed sequence instance list
        /// </summary>
        /// <param name="sequenceID">sequence Id</param>
        /// <param name="count">max instance number</param>
        /// <returns>List of sequence instance</returns>
        public List<SequenceInstanceBO> GetSequenceInstances(int sequenceID, int count)
        {
            // Only a positive sequenceID is looked up; any other value returns an empty list
            // without calling either engine. count is passed on to the scheduler without being
            // checked.
            List<SequenceInstanceBO> sequenceInstances = new List<SequenceInstanceBO>();
            if (sequenceID > 0)
            {
                try
                {
                    List<Guid> triggers = ((ISequenceEngine)m_Core["SequenceEngine"]).GetSequenceTriggers(sequenceID);
                    // The scheduler is given all of the sequence's trigger GUIDs and count. Each
                    // returned instance is wrapped with the same sequenceID, in the order the
                    // scheduler returned them.
                    List<ScheduledTaskInstanceBO> instances = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextStartDateTime(triggers, count);
                    instances.ForEach(instance => sequenceInstances.Add(new SequenceInstanceBO(sequenceID, instance)));
                }
                catch (Exception e)
                {
                    loggerScheduling.Error("HomeServerScheduling GetSequenceInstances", e);
                    throw e;
                }
            }
            return sequenceInstances;
        }

        /// <summary>
        /// Retrieve delayed house status instance list
        /// </summary>
        /// <param name="houseStatus">house status Id</param>
        /// <param name="count">max instance number</param>
        /// <returns>List of house status delayed instances</returns>
        public List<ScheduledHouseStatusInstanceBO> GetHouseStatusInstances(int houseStatus, int count)
        {
            List<ScheduledHouseStatusInstanceBO> houseStatusInstances = new List<ScheduledHouseStatusInstanceBO>();
            // Unlike sequences, house status 0 is accepted. A negative house status, or a count of
            // zero or less, returns an empty list without calling either engine.
            if (houseStatus > -1 && count > 0)
            {
                try
                {
                    List<Guid> triggers = ((ISequenceEngine)m_Core["SequenceEngine"]).GetHouseStatusTriggers(houseStatus);
                    List<ScheduledTaskInstanceBO> instances = ((ISchedulerEngine)m_Core["SchedulerEngine"]).GetNextStartDateTime(triggers, count);
                    // Each scheduler instance is paired with the requested house status ID,
                    // keeping the scheduler's order.
                    instances.ForEach(instance => houseStatusInstances.Add(new ScheduledHouseStatusInstanceBO(houseStatus, instance)));
                }
                catch (Exception e)
                {
                    loggerScheduling.Error("HomeServerScheduling GetHouseStatusInstances", e);
                    throw e;
                }
            }
            return houseStatusInstances;
        }
        #endregion

        #endregion

        #endregion
    }
}
