/*
 * Keeps the time program schedule in step with the data layer by hooking handlers onto its change
 * events and rebuilding the scheduler tasks when programs, weeks, steps, exceptions or house
 * status change. GetNextSteps picks today's week model, where a week-type program exception for
 * today overrides the first calendar's default week. It then resolves the current house status
 * into program states and collects the next steps of active, non-anticipated programs. Steps are
 * grouped by date and sent as one scheduler message per date, each message id stored in
 * m_RegisteredSchedulerTimeTasks and each step in m_StepsSent. Deleting a device, group, sequence
 * or camera instead strips step actions that target it and then drops steps left without actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Braroren.Open.Server.Engine.EngineInterface;
using System.Globalization;
using System.Linq;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using DALAccessor = Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Log = log4net;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.DAL.DALExceptions;
namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    #region class TimeProgramEngine
    /// <summary>
    /// <see cref="T:TimeProgramEngine"/> logic class
    /// </summary>
    public partial class TimeProgramEngine : Framework.Messaging.ASubscriber, IEngine, ITimeProgramEngine,
        ITimeProgramConfiguration, ITimeProgramRuntime
    {
        /// <summary>
        /// Subscribe to DAL Events that are handled by this engine service
        /// </summary>
        private void InitializeDALEvents()
        {
            // Every handler attaches to the DataLayer singleton, so UninitializeDALEvents must
            // mirror this list entry for entry; a handler left attached keeps the singleton
            // holding this engine and calling it after shutdown.
            DALAccessor.DALAccessor.Instance.DataLayer.DeviceChanged += new DataSourceChangedEventHandler<DeviceBO>(DeviceChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.GroupChanged += new DataSourceChangedEventHandler<GroupBO>(GroupChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.SequenceChanged += new DataSourceChangedEventHandler<SequenceBO>(SequenceChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.CameraChanged += new DataSourceChangedEventHandler<CameraBO>(CameraChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.HouseStatusChanged += new DataSourceChangedEventHandler<HouseStatusBO>(HouseStatusChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.ItemChanged += new ItemChangedEventHandler<HouseStatusProgramDO>(HouseStatusProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.ItemChanged += new ItemChangedEventHandler<ProgramExceptionDO>(ProgramExceptionItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged += new ItemChangedEventHandler<WeekModelDO>(WeekModelItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.ItemChanged += new ItemChangedEventHandler<WeekModelProgramDO>(WeekModelProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged += new ItemChangedEventHandler<TimeProgramDO>(TimeProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.ItemChanged += new ItemChangedEventHandler<TimeProgramRDeviceDO>(TimeProgramRDeviceItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.StepCRUD.ItemChanged += new ItemChangedEventHandler<StepDO>(StepItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.StepActionCRUD.ItemChanged += new ItemChangedEventHandler<StepActionDO>(StepActionItemChangedDAL);
        }

        /// <summary>
        /// Unsubscribe to DAL Events that are handled by this engine service
        /// </summary>
        private void UninitializeDALEvents()
        {
            // Unsubscribing with a new delegate works because delegate equality compares target
            // object and method, so this removes the instance added in InitializeDALEvents.
            DALAccessor.DALAccessor.Instance.DataLayer.DeviceChanged -= new DataSourceChangedEventHandler<DeviceBO>(DeviceChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.GroupChanged -= new DataSourceChangedEventHandler<GroupBO>(GroupChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.SequenceChanged -= new DataSourceChangedEventHandler<SequenceBO>(SequenceChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.CameraChanged -= new DataSourceChangedEventHandler<CameraBO>(CameraChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.HouseStatusChanged -= new DataSourceChangedEventHandler<HouseStatusBO>(HouseStatusChanged);
            DALAccessor.DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.ItemChanged -= new ItemChangedEventHandler<HouseStatusProgramDO>(HouseStatusProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.ItemChanged -= new ItemChangedEventHandler<ProgramExceptionDO>(ProgramExceptionItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged -= new ItemChangedEventHandler<WeekModelDO>(WeekModelItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.ItemChanged -= new ItemChangedEventHandler<WeekModelProgramDO>(WeekModelProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged -= new ItemChangedEventHandler<TimeProgramDO>(TimeProgramItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.ItemChanged -= new ItemChangedEventHandler<TimeProgramRDeviceDO>(TimeProgramRDeviceItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.StepCRUD.ItemChanged -= new ItemChangedEventHandler<StepDO>(StepItemChangedDAL);
            DALAccessor.DALAccessor.Instance.DataLayer.StepActionCRUD.ItemChanged -= new ItemChangedEventHandler<StepActionDO>(StepActionItemChangedDAL);
        }

        /// <summary>
        /// Only cleans program exceptions; unlike step or time program changes, no schedule rebuild
        /// follows a step action change.
        /// </summary>
        private void StepActionItemChangedDAL(ChangeActionEvent action, List<StepActionDO> items)
        {
            CleanProgramExceptions(action, items);
        }

        private void StepItemChangedDAL(ChangeActionEvent action, List<StepDO> items)
        {
            // Exceptions are cleaned first because GetNextSteps reads today's program exceptions
            // in GetCurrentWeek, so the rebuild sees the cleaned set.
            CleanProgramExceptions(action, items);
            GetNextSteps(true);
        }

        private void TimeProgramItemChangedDAL(ChangeActionEvent action, List<TimeProgramDO> items)
        {
            CleanProgramExceptions(action, items);
            GetNextSteps(true);
        }

        private void TimeProgramRDeviceItemChangedDAL(ChangeActionEvent action, List<TimeProgramRDeviceDO> items)
        {
            // Only cleans program exceptions; the schedule is not rebuilt here.
            CleanProgramExceptions(action, items);
        }

        private void WeekModelItemChangedDAL(ChangeActionEvent action, List<WeekModelDO> items)
        {
            CleanProgramExceptions(action, items);
            GetNextSteps(true);
        }

        private void WeekModelProgramItemChangedDAL(ChangeActionEvent action, List<WeekModelProgramDO> items)
        {      
            // Passing true makes GetNextSteps call RemoveAllSchedulerTimeTasks before rebuilding,
            // so the new schedule replaces the tasks already registered instead of adding to them.
            GetNextSteps(true);
        }

        private void ProgramExceptionItemChangedDAL(ChangeActionEvent action, List<ProgramExceptionDO> items)
        {
            GetNextSteps(true);
        }

        private void HouseStatusProgramItemChangedDAL(ChangeActionEvent action, List<HouseStatusProgramDO> items)
        {         
            GetNextSteps(true);
        }

        /// <summary>
        /// Fired from DAL Event indecating that source was modified or removed or added and causes
        /// the updating of list of steps
        /// </summary>
        /// <param name="sourceEvent">Source event type</param>
        /// <param name="source">changed source</param>
        private void HouseStatusChanged(ChangeActionEvent sourceEvent, HouseStatusBO source)
        {         
            // Any house status event, whatever its kind, rebuilds the schedule, since the house
            // status decides which programs count as active.
            GetNextSteps(true);
        }

        /// <summary>
        /// Camera changes from DAL, if Camera was deleted, delete StepActions using it
        /// </summary>
        /// <param name="actionEvent">event action</param>
        /// <param name="camera">Camera that trigger event</param>
        private void CameraChanged(ChangeActionEvent actionEvent, CameraBO camera)
        {
            // Only deletion matters; added or modified cameras leave step actions untouched.
            if (actionEvent == ChangeActionEvent.Deleted)
            {
                // Cameras and devices are matched by Urn, while groups and sequences are matched
                // by their numeric ID as text, so the target string must use the same form the
                // step actions store.
                RemoveStepActionsByTarget(ItemType.Camera, camera.Urn);
                // Removing actions can leave a step with none, so empty steps are purged only
                // after the removal.
                RemoveEmptySteps();
            }
        }

        /// <summary>
        /// Sequence changes from DAL, if Sequence was Removed, remove StepActions using it.
        /// </summary>
        /// <param name="actionEvent">action Event</param>
        /// <param name="sequence">Sequence that trigger event</param>
        private void SequenceChanged(ChangeActionEvent actionEvent, SequenceBO sequence)
        {
            if (actionEvent == ChangeActionEvent.Deleted)
            {
                // InvariantCulture keeps the ID text independent of the thread culture, so id 42
                // always becomes "42" and matches the stored target.
                RemoveStepActionsByTarget(ItemType.Sequence, sequence.ID.ToString(CultureInfo.InvariantCulture));
                RemoveEmptySteps();
            }
        }

        /// <summary>
        /// Group change event from DAL, if group was deleted, remove StepActions, and step. 
        /// </summary>
        /// <param name="actionEvent">action Event</param>
        /// <param name="group">Group that trigger event</param>
        private void GroupChanged(ChangeActionEvent actionEvent, GroupBO group)
        {
            if (actionEvent == ChangeActionEvent.Deleted)
            {                
                RemoveStepActionsByTarget(ItemType.Group, group.ID.ToString(CultureInfo.InvariantCulture));
                RemoveEmptySteps();
            }
        }

        /// <summary>
        /// Remove StepAction on device remove, remove Step if empty.
        /// </summary>
        /// <param name="actionEvent">action Event</param>
        /// <param name="device">device that trigger event</param>
        private void DeviceChanged(ChangeActionEvent actionEvent, DeviceBO device)
        {
            if (actionEvent == ChangeActionEvent.Deleted)
            {
                RemoveStepActionsByTarget(ItemType.Device, device.Urn);
                RemoveEmptySteps();   
            }
        }

        /// <summary>
        /// Verify current setting from data source, calculate active timetable and next steps to
        /// execute
        /// </summary>
        /// <param name="removeSchedulerTimeTasks">Remove all schedulertimetask from this engine</param>
        private void GetNextSteps(bool removeSchedulerTimeTasks)
        {
            // With false, tasks already registered stay in place and the rebuilt ones are added
            // alongside them.
            if (removeSchedulerTimeTasks)
            {
                RemoveAllSchedulerTimeTasks();
            }

            // A return inside this lambda leaves only the lambda, ending the rebuild without
            // firing anything; if tasks were removed above, the engine then has no scheduled steps
            // at all.
            TryCatch(() =>
            {        
                // Null when no program calendar exists, in which case nothing is scheduled.
                WeekModelBO currentWeek = GetCurrentWeek();
                if (currentWeek == null)
                {
                    return;
                }

                int currentHouseStatusId = GetCurrentHouseStatusId();

                // Maps each program state to the ids of time programs tied to the current house
                // status; it is consulted again per program below.
                Dictionary<ProgramState, List<int>> timeProgramsStates = GetTimeProgramIdsByHouseStatusId(currentHouseStatusId);

                // Narrows the programs to those belonging to the current week model; a null result
                // aborts the rebuild.
                List<int> timeProgramIds = GetTimeProgramIdsByStates(currentWeek.Id, timeProgramsStates);

                if (timeProgramIds == null)
                {
                    return;
                }

                List<StepSent> stepsToSend = new List<StepSent>();

                List<TimeProgramBO> timeProgramsWithoutData = GetTimeProgramsWithoutDataByIds(timeProgramIds);

                // Two filters apply: the program's own State must be Active, and its house-status
                // state from timeProgramsStates must not be Anticipated. For example, an Active
                // program 7 mapped to Anticipated is skipped and adds no steps.
                timeProgramsWithoutData
                    .FindAll(program => program.State == ProgramState.Active)
                    .ForEach(program =>
                        {
                            ProgramState programState = GetTimeProgramState(timeProgramsStates, program.Id);

                            if (programState == ProgramState.Anticipated)
                            {
                                return;
                            }

                            // RegisterNextSteps appends to the shared list through ref, so steps
                            // from all programs accumulate before any message is sent.
                            RegisterNextSteps(program.Id, programState, ref stepsToSend);
                        });

                // Sending once at the end lets steps from different programs that fall on the same
                // date share a single message.
                FireSchedulerTimeMessage(stepsToSend);
            });
        }

        /// <summary>
        /// Group the steps by date and, for each date, send a SchedulerTimeMessage carrying
        /// a PlayStepsMessage for the steps of that date
        /// </summary>
        /// <param name="stepsToSend">steps to send message </param>
        private void FireSchedulerTimeMessage(List<StepSent> stepsToSend)
        {
            // Example: steps (1, 08:00), (2, 08:00) and (3, 18:00) form two groups, giving one
            // message carrying [1, 2] for 08:00 and one carrying [3] for 18:00.
            IEnumerable<IGrouping<DateTime, StepSent>> stepsGroupedByDate = stepsToSend.GroupBy(step => step.Date);

            foreach (var stepGroup in stepsGroupedByDate)
            {
                DateTime dateToWait = stepGroup.Key;

                List<int> stepsIdGeneratedByDate = stepGroup.Select(step => step.Id).ToList();

                PlayStepsMessage playStepsMessage = new PlayStepsMessage(stepsIdGeneratedByDate);

                SchedulerTimeMessage schedulerTimeMessageStart = new SchedulerTimeMessage(dateToWait, playStepsMessage);

                // List<T> exposes SyncRoot only through ICollection, hence the cast; other code
                // locking the same SyncRoot cannot touch the list while the id is added.
                lock (((ICollection)m_RegisteredSchedulerTimeTasks).SyncRoot)
                {
                    // The task id is recorded before FireMessage, so it is already registered when
                    // the message goes out.
                    m_RegisteredSchedulerTimeTasks.Add(schedulerTimeMessageStart.Id);
                }

                // Each step is recorded with the date it was scheduled for, the same pair shape
                // that GetNextSteps collects.
                stepsIdGeneratedByDate.ForEach(next => m_StepsSent.Add(new StepSent(next, dateToWait)));

                FireMessage(schedulerTimeMessageStart);
            }
        }

        /// <summary>
        /// Send a SchedulerTimeMessage with a StartRecordingMessage at each DateStart of the time programs
        /// not recording immediately, and a SchedulerTimeMessage with an EndRecordingMessage at each DateEnd
        /// </summary>
        /// <param name="timeProgramToSend">time programs to send message </param>
        private void FireSchedulerTimeMessage(List<TimeProgramSent> timeProgramToSend)
        {
            // Start messages are scheduled only for programs that do not record immediately.
            List<TimeProgramSent> timeProgramToSchedule = timeProgramToSend.FindAll(timeprogram => !timeprogram.RecordImmediately);

            IEnumerable<IGrouping<DateTime, TimeProgramSent>> timeProgramGroupedByDateStart = timeProgramToSchedule.GroupBy(timeProgram => timeProgram.DateStart);

            foreach (var timeProgramGroup in timeProgramGroupedByDateStart)
            {
                DateTime dateStart = timeProgramGroup.Key;

                List<int> timeProgramsIdGeneratedByGroup = timeProgramGroup.Select(timeProgram => timeProgram.Id).ToList();

                StartRecordingMessage startRecordingMessage = new StartRecordingMessage(timeProgramsIdGeneratedByGroup);

                SchedulerTimeMessage schedulerTimeMessageStart = new SchedulerTimeMessage(dateStart, startRecordingMessage);

                FireMessage(schedulerTimeMessageStart);
            }

            // End messages are grouped over the full list, so programs that record immediately
            // still get one. Example: A (start 10:00, end 11:00) and immediate B (end 11:00) give
            // a start message [A] at 10:00 and an end message [A, B] at 11:00.
            IEnumerable<IGrouping<DateTime, TimeProgramSent>> timeProgramGroupedByDateEnd = timeProgramToSend.GroupBy(timeProgram => timeProgram.DateEnd);

            foreach (var timeProgramGroup in timeProgramGroupedByDateEnd)
            {
                DateTime dateEnd = timeProgramGroup.Key;

                List<int> timeProgramsIdGeneratedByGroup = timeProgramGroup.Select(timeProgram => timeProgram.Id).ToList();

                EndRecordingMessage endRecordingMessage = new EndRecordingMessage(timeProgramsIdGeneratedByGroup);

                SchedulerTimeMessage schedulerTimeMessageEnd = new SchedulerTimeMessage(dateEnd, endRecordingMessage);

                FireMessage(schedulerTimeMessageEnd);
            }
        }

        /// <summary>
        /// Only the first program calendar is consulted; null means there is no calendar, and
        /// GetNextSteps stops on it.
        /// </summary>
        private WeekModelBO GetCurrentWeek()
        {
            List<ProgramCalendarBO> programCalendars = GetAllProgramCalendars();

            if (programCalendars == null || programCalendars.Count == 0)
            {
                return null;
            }

            //Find a week that must be actived by the Program Exception Manager
            List<ProgramExceptionBO> exceptions = GetProgramExceptionsByDayAndTimeProgramType(DateTime.Today, new List<TimeProgramType> { TimeProgramType.Week });

            List<int> weekModelIds = GetAllWeekModelIds();

            //check weekModelIds
            ProgramExceptionBO programExceptionForToday = exceptions.FirstOrDefault(exception =>
            {
                int weekId = int.Parse(exception.Target);
                return weekModelIds.Contains(weekId);
            });

            // Example: an exception targeting "5" with week 5 present gives 5; with no matching
            // exception the calendar's DefaultWeek, for instance 2, is used.
            int weekModelId = programExceptionForToday != null ? int.Parse(programExceptionForToday.Target) : programCalendars[0].DefaultWeek;

            // Persisting only on a change means the week history records actual switches, not
            // every rebuild.
            if (programCalendars[0].CurrentWeek != weekModelId)
            {
                UpdateCurrentWeek(weekModelId, programCalendars[0].DefaultWeek);
            }

            // First throws if no week model comes back for the id, for instance when DefaultWeek
            // names a missing week.
            return GetWeekModelsByIds(new List<int> { weekModelId }, false).First();
        }

        private void UpdateCurrentWeek(int weekModelId, int defaultWeekId)
        {
            // The calendar is marked Active with the new current week before the switch is written
            // to history.
            UpdateProgramCalendars(weekModelId, defaultWeekId, CalendarState.Active);

            UpdateWeekHistory(weekModelId);
        }

        private void UpdateWeekHistory(int weekModelId)
        {
            List<WeekHistoryBO> weekHistories = new List<WeekHistoryBO>();

            // The history entry uses the local DateTime.Now as its timestamp, while the exception
            // lookup works from DateTime.Today.
            weekHistories.Add(new WeekHistoryBO() { HistoryDate = DateTime.Now, WeekId = weekModelId });

            AddWeekHistories(weekHistories);
        }
    }
    #endregion
}
