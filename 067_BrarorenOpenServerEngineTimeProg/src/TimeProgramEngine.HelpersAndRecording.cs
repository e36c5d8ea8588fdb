/*
 * Private helpers and recording calls of the time-program engine. Today's program list comes from
 * a week model: forbidden entries are dropped and forced ones appended. RegisterNextSteps picks
 * the earliest pending steps of a program, resolving sun-relative hours through the ephemeris and
 * skipping steps already in m_StepsSent. The cleanup helpers delete exceptions and histories
 * through DAL calls, and the TryCatch wrappers log, time and map exceptions. StartRecording stores
 * its device subscriptions in m_subscribeMessages so that EndRecording can later unsubscribe them
 * by correlation id.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using System.Collections.Generic;
using System.Diagnostics;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using System.Collections;
using Braroren.Framework.NetUtils.Ephemeride;
using System.Xml.Serialization;
using System.Linq;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;


namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {
        #region Private Methods

        /// <summary>
        /// Takes today's programs from the week model, keyed by DayOfWeek, then drops any forbidden
        /// program by Id and appends forced ones not already present. Example: day [1,2,3],
        /// forbidden [2], forced [3,5] gives [1,3,5]. When the day has no entry the result is null,
        /// and forced programs are not added.
        /// </summary>
        private List<TimeProgramBO> GetTimePrograms(int weekModelId, Dictionary<ProgramState, List<TimeProgramBO>> timeProgramsStates)
        {
            // TryGetValue below overwrites these lists with the stored list, or with null when the
            // key is absent, which is why the null checks further down are needed.
            var dayPrograms = new List<TimeProgramBO>();
            var forcedPrograms = new List<TimeProgramBO>();
            var forbiddenPrograms = new List<TimeProgramBO>();
            // DayOfWeek casts Sunday to 0 through Saturday to 6, so the week-model dictionary must
            // use the same numbering.
            var currentDayId = (int)DateTime.Today.DayOfWeek;
            Dictionary<int, List<TimeProgramBO>> programs = GetTimeProgramsByWeekModelId(weekModelId);
            programs.TryGetValue(currentDayId, out dayPrograms);
            timeProgramsStates.TryGetValue(ProgramState.Forced, out forcedPrograms);
            timeProgramsStates.TryGetValue(ProgramState.Forbidden, out forbiddenPrograms);

            if (forbiddenPrograms != null && dayPrograms != null)
            {
                // The list taken from the dictionary is edited in place rather than copied.
                dayPrograms.RemoveAll(program => forbiddenPrograms.Exists(forbidden => forbidden.Id == program.Id));
            }

            if (forcedPrograms != null && dayPrograms != null)
            {
                forcedPrograms.ForEach(forced =>
                                            {
                                                if (dayPrograms.Exists(programs => programs.Id == forced.Id))
                                                    return;

                                                dayPrograms.Add(forced);
                                            });
            }

            return dayPrograms;
        }

        /// <summary>
        /// Id-only twin of GetTimePrograms with the same rules. Example: day ids [4,7], forbidden
        /// [7], forced [4,9] gives [4,9]. It returns null when today has no entry.
        /// </summary>
        private List<int> GetTimeProgramIdsByStates(int weekModelId, Dictionary<ProgramState, List<int>> timeProgramIdsStates)
        {
            var dayProgramIds = new List<int>();
            var forcedProgramIds = new List<int>();
            var forbiddenProgramIds = new List<int>();
            var currentDayId = (int)DateTime.Today.DayOfWeek;
            Dictionary<int, List<int>> programs = GetTimeProgramIdsByWeekModelId(weekModelId);
            programs.TryGetValue(currentDayId, out dayProgramIds);
            timeProgramIdsStates.TryGetValue(ProgramState.Forced, out forcedProgramIds);
            timeProgramIdsStates.TryGetValue(ProgramState.Forbidden, out forbiddenProgramIds);

            if (forbiddenProgramIds != null && dayProgramIds != null)
            {
                dayProgramIds.RemoveAll(programId => forbiddenProgramIds.Exists(forbiddenId => forbiddenId == programId));
            }

            if (forcedProgramIds != null && dayProgramIds != null)
            {
                forcedProgramIds.ForEach(forcedProgramId =>
                {
                    if (dayProgramIds.Exists(programId => programId == forcedProgramId))
                        return;

                    dayProgramIds.Add(forcedProgramId);
                });
            }

            return dayProgramIds;
        }

        /// <summary>
        /// Appends to stepsToSend the pending steps of one program that share the earliest hour at
        /// or after now. A Default-state program is skipped entirely when any Channel or Group
        /// exception for today is Idle. Forced and Forbidden states bypass that check and keep
        /// disabled steps.
        /// </summary>
        private void RegisterNextSteps(int programId, ProgramState programState, ref List<StepSent> stepsToSend)
        {
            List<ProgramExceptionBO> exceptions = GetProgramExceptionsByDayAndTimeProgramType(DateTime.Today,
                                                                               new List<TimeProgramType>
                                                                                   {
                                                                                       TimeProgramType.Channel,
                                                                                       TimeProgramType.Group
                                                                                   });

            if (programState == ProgramState.Default && exceptions.Exists(exception => exception.State == ExceptionState.Idle))
                return;

            // Now is captured once, and the time of day drops milliseconds, so a step due in the
            // current second still counts as pending.
            var currentDate = DateTime.Now;
            var currentTime = new TimeSpan(currentDate.Hour, currentDate.Minute, currentDate.Second);
            // This first ordering is on stored hours; the sort after ephemeris resolution is the
            // one the loop relies on.
            List<StepBO> steps = GetStepByTimeProgramId(programId).OrderBy(step => step.Hour).ToList();

            var nextStepsId = new List<int>();

            if (programState == ProgramState.Default)
                steps.RemoveAll(step => step.State == StepActionState.Disable);

            // Rewrites Hour on sun-relative steps into absolute times of day, which can move them
            // anywhere in the list.
            GetEphemerisBySteps(ref steps);

            // Re-sorting is required because the loop stops at the first later hour; a misplaced
            // step would be missed.
            steps.Sort(CompareStepHour);
            
            foreach (StepBO step in steps)
            {
                if (IsStepOutOfDay(step.Hour))
                    continue;

                // m_StepsSent holds steps already scheduled, so a step is never queued twice while
                // it stays there.
                if (m_StepsSent.Count(sentStep => sentStep.Id == step.Id) != 0)
                    continue;

                if (programState == ProgramState.Default && step.State != StepActionState.Enable)
                    continue;

                if (step.Mode == StepMode.DoNothing)
                    continue;

                if (step.Hour < currentTime)
                    continue;

                // After the first pick currentTime equals that step's hour, so only steps at the
                // same hour pass. Example: now 10:00, steps 09:00, 10:30 A, 10:30 B, 11:00 selects
                // A and B, then breaks at 11:00.
                if (step.Hour > currentTime && nextStepsId.Count != 0)
                    break;

                nextStepsId.Add(step.Id);
                currentTime = step.Hour;
            }

            if (nextStepsId.Count == 0)
                return;

            // The wait target is today's date at the chosen hour.
            var dateToWait = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, currentTime.Hours, currentTime.Minutes, currentTime.Seconds);

            
            // A ref parameter cannot be captured by a lambda, so a local copy is used; it points
            // to the same list, so additions reach the caller.
            var toSend = stepsToSend;
            nextStepsId.ForEach(next =>
                                    {
                                        // Steps already queued by an earlier call, for example
                                        // from another program sharing the step, are not added
                                        // again.
                                        if (toSend.Count(sended => sended.Id == next) != 0)
                                            return;

                                        toSend.Add(new StepSent(next, dateToWait));
                                    });
        }
        
        /// <summary>
        /// True for a negative span or one of a full day or more. Example: sunset 21:30 plus an
        /// offset of 03:00 gives 24:30, so the step is skipped.
        /// </summary>
        private bool IsStepOutOfDay(TimeSpan span)
        {
            return span.TotalSeconds < 0 || span.TotalDays >= 1;
        }

        private int CompareStepHour(StepBO first, StepBO second)
        {
            return first.Hour.CompareTo(second.Hour);
        }

        /// <summary>
        /// Daylight steps become sunrise plus their stored Hour, and Nightlight steps become sunset
        /// plus it, so the stored Hour acts as an offset that may be negative. Example: sunrise
        /// 07:12:00 with -00:30:00 gives 06:42:00. It returns early when no step is sun-relative,
        /// so no ephemeris lookup is made.
        /// </summary>
        private void GetEphemerisBySteps(ref List<StepBO> steps)
        {
            if (steps.Count(step => step.Mode == StepMode.Daylight || step.Mode == StepMode.Nightlight) == 0)
                return;

            EphemerideData ephemeride = GetEphemeris(DateTime.Today);
            steps.FindAll(
                s => s.Mode == StepMode.Daylight || s.Mode == StepMode.Nightlight)
                .ForEach(step =>
                             {
                                 TimeSpan ephemeridHour = step.Mode == StepMode.Daylight ? new TimeSpan( ephemeride.SunriseTime.Hour, ephemeride.SunriseTime.Minute, ephemeride.SunriseTime.Second ) : new TimeSpan( ephemeride.SunsetTime.Hour, ephemeride.SunsetTime.Minute, ephemeride.SunsetTime.Second );
                                    step.Hour = ephemeridHour.Add( step.Hour );
                             });
        }

        /// <summary>
        /// Keeps only hour, minute and second of today's sunset; GetDaySunrise does the same for
        /// sunrise.
        /// </summary>
        private TimeSpan GetDaySunset()
        {
            DateTime sunsetTime = GetEphemeris(DateTime.Today).SunsetTime;
            return new TimeSpan(sunsetTime.Hour, sunsetTime.Minute, sunsetTime.Second);
        }

        private TimeSpan GetDaySunrise()
        {
            DateTime sunriseTime = GetEphemeris(DateTime.Today).SunriseTime;
            return new TimeSpan(sunriseTime.Hour, sunriseTime.Minute, sunriseTime.Second);
        }

        /// <summary>
        /// Publishes each message through FireMessage in list order.
        /// </summary>
        private void FireCallMethod(List<IGatewayMessage> messages)
        {
            messages.ForEach(FireMessage);
        }

        /// <summary>
        /// Unsubscribes every registered scheduler task while holding the list's SyncRoot, then
        /// empties the list and forgets the steps those tasks were waiting to play.
        /// </summary>
        private void RemoveAllSchedulerTimeTasks()
        {
            lock (((ICollection)m_RegisteredSchedulerTimeTasks).SyncRoot)
            {
                if (logger.IsDebugEnabled)
                    logger.DebugFormat("TimeProgramEngine RemoveAllSchedulerTimeTasks Count: {0}", m_RegisteredSchedulerTimeTasks.Count);

                m_RegisteredSchedulerTimeTasks.ForEach(guid =>
                                                            {
                                                                // Each unsubscription carries the guid under which
                                                                // the scheduler task was registered.
                                                                var unsubscription = new SequenceUnsubscriptionMessage(guid);
                                                                FireMessage(unsubscription);
                                                            });
                m_RegisteredSchedulerTimeTasks.Clear();
                // Steps whose tasks were still ahead are no longer waiting, so the next plan takes them again.
                m_StepsSent.RemoveAll(step => step.Date > DateTime.Now);
            }
        }

        /// <summary>
        /// Only the first calendar decides; a null or empty result counts as disabled.
        /// </summary>
        private bool IsCalendarEnabled()
        {
            List<ProgramCalendarBO> calendars = GetAllProgramCalendars();

            if (calendars == null || calendars.Count == 0)
                return false;

            return calendars[0].State == CalendarState.Enable;
        }

        private void CleanWeekHistories()
        {
            // Adds the current day-of-month minus one, then goes back a month. Example: on day 10,
            // adding 9 gives day 19, then one month back gives day 19 of the previous month,
            // clamped by AddMonths when that month is shorter.
            DateTime cleanWeekHistoriesDate = DateTime.Today.AddDays( DateTime.Today.Day - 1 ).AddMonths( -1 );

            // Histories from the fixed lower bound up to that date are removed.
            RemoveWeekHistoriesByDates( new DateTime( 2000, 01, 01 ), cleanWeekHistoriesDate );
        }

        private void CleanProgramExceptions()
        {
            // Exceptions are removed by end date, using yesterday as the limit.
            DateTime endDateToClean = DateTime.Today.AddDays(-1);

            RemoveProgramExceptionsByEndDate(endDateToClean);            
        }

        /// <summary>
        /// Acts only on Delete changes, removing the exceptions that target the deleted items. The
        /// Case branches are keyed on the list type, and the cast goes through object because T is
        /// generic. Lists of any other type fall to the empty Default.
        /// </summary>
        private void CleanProgramExceptions<T>(ChangeActionEvent action, List<T> items)
        {
            if (action != ChangeActionEvent.Delete)
                return;

            new SwitchObject(items)
                .Case<List<TimeProgramDO>>(() => CleanProgramExceptionsByTimeProgramFilter((List<TimeProgramDO>)(object)items))
                .Case<List<StepDO>>(() => CleanProgramExceptionsByStepFilter((List<StepDO>)(object)items))
                .Case<List<StepActionDO>>(() => CleanProgramExceptionByActionFilter((List<StepActionDO>)(object)items))
                .Case<List<WeekModelDO>>(() => CleanProgramExceptionByWeekModelFilter((List<WeekModelDO>)(object)items))
                .Default(() => { });
        }

        private void RemoveProgramException(TimeProgramType type, List<string> items)
        {
            // One DAL removal is made per target, so an empty list does nothing.
            items.ForEach(target => RemoveProgramExceptionByTypeAndTarget(type, target));
        }

        private void CleanProgramExceptionsByTimeProgramFilter(List<TimeProgramDO> items)
        {
            // Targets are passed as the item Id in string form, together with the type that
            // matches the deleted kind; the three filters below follow the same pattern.
            RemoveProgramException(TimeProgramType.Program, items.ConvertAll(item => item.Id.ToString()));
        }

        private void CleanProgramExceptionsByStepFilter(List<StepDO> items)
        {
            RemoveProgramException(TimeProgramType.Step, items.ConvertAll(item => item.Id.ToString()));
        }

        private void CleanProgramExceptionByActionFilter(List<StepActionDO> items)
        {
            RemoveProgramException(TimeProgramType.Action, items.ConvertAll(item => item.Id.ToString()));
        }

        private void CleanProgramExceptionByWeekModelFilter(List<WeekModelDO> items)
        {
            RemoveProgramException(TimeProgramType.Week, items.ConvertAll(item => item.Id.ToString()));
        }

        /// <summary>
        /// Returns the Id of the first program whose StepIds contains the step, or 0 when none
        /// does.
        /// </summary>
        private int GetTimeProgramIdByStep(int stepId)
        {
            var ids = GetAllTimePrograms().FindAll(program => program.StepIds.Contains(stepId)).ConvertAll(program => program.Id);
            if (ids.Count == 0)
                return 0;

            return ids[0];
        }

        private ProgramState GetTimeProgramState(Dictionary<ProgramState, List<TimeProgramBO>> timeProgramsStates, int id)
        {
            // Projects each state's programs to their Ids so that the id-based overload can
            // decide.
            Dictionary<ProgramState, List<int>> programs = timeProgramsStates.ToDictionary(pair => pair.Key,
                                                                                           pair =>
                                                                                           pair.Value.ConvertAll(
                                                                                               program => program.Id));

            return GetTimeProgramState(programs, id);
        }

        /// <summary>
        /// Returns the first state whose list holds the id, in dictionary enumeration order, and
        /// Default when no list does.
        /// </summary>
        private ProgramState GetTimeProgramState(Dictionary<ProgramState, List<int>> timeProgramsStates, int id)
        {
            var states =
                timeProgramsStates.Where(pair => pair.Value.Contains(id))
                    .Select(t => t.Key)
                    .ToList();
            if (states.Count != 0)
                return states[0];

            return ProgramState.Default;
        }

        /// <summary>
        /// A step that belongs to no program resolves to id 0, which yields Default unless some
        /// state list contains 0.
        /// </summary>
        private ProgramState GetTimeProgramStateByStep(Dictionary<ProgramState, List<int>> timeProgramsStates, int stepId)
        {
            var timeProgramId = GetTimeProgramIdByStep(stepId);
            return GetTimeProgramState(timeProgramsStates, timeProgramId);
        }
        
        /// <summary>
        /// Runs the action, logging entry and elapsed time only when debug is on.
        /// ThreadAbortException is rethrown without logging. Any other exception is logged, then
        /// replaced by the mapped exception when ExceptionMapper returns one; otherwise it is
        /// rethrown with its stack intact.
        /// </summary>
        private static void TryCatch(Action method)
        {
            Stopwatch watch = null;

            try
            {
                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("Enter TryCatch() for method {0}", method.Method.Name);
                    watch = Stopwatch.StartNew();
                }

                method.Invoke();

                if (logger.IsDebugEnabled && watch != null)
                {
                    watch.Stop();
                    logger.DebugFormat("TryCatch() for method {0} process in {1:## ##0} ms", method.Method.Name, watch.ElapsedMilliseconds);
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error("TimeProgramEngine error", ex);
                Exception mappedEx = ExceptionConverter.ExceptionMapper(ex);
                if (mappedEx != null)
                    throw mappedEx;
                else
                    throw;
            }
        }

        /// <summary>
        /// Generic form of TryCatch that returns the delegate's result, with the same logging and
        /// exception mapping.
        /// </summary>
        private static T TryCatch<T>(Func<T> method)
        {
            Stopwatch watch = null;
            T result;
            try
            {
                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat("Enter TryCatch() for method {0}", method.Method.Name);
                    watch = Stopwatch.StartNew();
                }

                result = method.Invoke();

                if (logger.IsDebugEnabled && watch != null)
                {
                    watch.Stop();
                    logger.DebugFormat("TryCatch() for method {0} process in {1:## ##0} ms", method.Method.Name, watch.ElapsedMilliseconds);
                }

                return result;                
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Error("TimeProgramEngine error", ex);
                Exception mappedEx = ExceptionConverter.ExceptionMapper(ex);
                if (mappedEx != null)
                    throw mappedEx;
                else
                    throw;
            }
        }
        
        #endregion //Private Methods

        #region ITimeProgramRuntime Members

        /// <summary>
        /// Sends one subscription per device registered for the program, each with Property set to
        /// Any, and keeps it in m_subscribeMessages. The program is marked Recording and saved only
        /// when at least one device is listed.
        /// </summary>
        public void StartRecording(TimeProgramBO timeProgram)
        {
            List<string> deviceIds = m_TimeProgramRDeviceSubscribeMessage[timeProgram.Id];
            if (deviceIds.Count > 0)
            {
                foreach (var deviceId in deviceIds)
                {
                    var deviceMessage = new DeviceSubscribeMessage();
                    deviceMessage.DeviceId = deviceId;
                    deviceMessage.Parameters.Add("Property", "Any");
                    m_subscribeMessages.Add(deviceMessage);
                    FireMessage(deviceMessage);
                };

                timeProgram.RecordingMode = RecordingMode.Recording;
                UpdateTimePrograms(new List<TimeProgramBO> { timeProgram });              
            }
        }

        /// <summary>
        /// Unsubscribes every stored subscription, not only this program's, because
        /// m_subscribeMessages is not keyed by program.
        /// </summary>
        public void EndRecording(TimeProgramBO timeProgram)
        {
            if (m_subscribeMessages.Count > 0)
            {
                foreach (var deviceMessage in m_subscribeMessages)
                {
                    var message = new DeviceUnsubscribeMessage();
                    message.DeviceId = deviceMessage.DeviceId;
                    // The correlation id ties each unsubscription to the subscription message it
                    // cancels.
                    message.CorrelationId = deviceMessage.Id;
                    message.Parameters.Add("Property", "Any");
                    FireMessage(message);
                }

                m_subscribeMessages.Clear();
            }

            // Resets the generator's last commands and forgets this program's device list before
            // removing all recording devices.
            m_TimeProgramGenerator.LastDeviceCommand.Clear();
            m_TimeProgramRDeviceSubscribeMessage.Remove(timeProgram.Id);
            RemoveAllTimeProgramRDevices();
        }

        /// <summary>
        /// Sets each returned program to UnRecording with a fixed error description key, then saves
        /// them all in one update call.
        /// </summary>
        public void InitializeTimeProgramsRecording()
        {
            var programs = GetTimeProgramsByUnRecordingMode(RecordingMode.UnRecording);
            foreach (var program in programs)
            {
                program.RecordingMode = RecordingMode.UnRecording;
                program.Description = "K_TIME_PROGRAM_RECORD_ERROR_UNEXPECTED";
            }

            UpdateTimePrograms(programs);
        }

        #endregion
    }
}
