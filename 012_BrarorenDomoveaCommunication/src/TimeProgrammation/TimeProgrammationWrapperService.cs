using Braroren.Domovea.Business.TimeProgrammation;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Events.TimeProgrammation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Collections;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Framework.NetUtils.Ephemeride;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TimeProgramItem = Braroren.Domovea.Business.TimeProgrammation.Model.TimeProgramItem;

namespace Braroren.Domovea.Communication.TimeProgrammation
{
    /// <summary>
    /// The time programmation wrapper service
    /// </summary>
    public class TimeProgrammationWrapperService : CommunicationServiceBase, ITimeProgrammationWrapperService
    {
        #region Fields
        private readonly object m_Locker = new object();

        private WeekModelItem m_DefaultWeek = null;
        private List<WeekModelItem> m_WeekModels = null;
        private List<TimeProgramItem> m_TimePrograms = null;
        private List<ProgramExceptionItem> m_ProgramExceptions = null;
        private List<HouseStatusProgramsItem> m_HouseStatusPrograms = null;

        private TimeProgramServantProxy m_TimeProgramServant = null;
        #endregion

        #region Constants
        const int TimeProgramItemTypeValue = 1;
        const int HouseStatusProgramsItemTypeValue = 6;
        static readonly TimeSpan StartDay = new TimeSpan(0, 0, 0);
        static readonly TimeSpan EndDay = new TimeSpan(23, 59, 59);
        #endregion

        #region services
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly IServerWrapperService m_ServerWrapperService;
        private readonly IClockService m_ClockService;
        private readonly IDeviceWrapperService m_DeviceWrapperService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionWrapperService">The session wrapper service</param>
        /// <param name="serverWrapperService">The server wrapper service</param>
        /// <param name="clockService">The clock service</param>
        /// <param name="deviceWrapperService">The device wrapper service</param>
        public TimeProgrammationWrapperService(ISessionWrapperService sessionWrapperService, IServerWrapperService serverWrapperService, IClockService clockService, IDeviceWrapperService deviceWrapperService)
        {
            AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "TimeProgrammationService.ctor");
            AssertArgumentNotNull(serverWrapperService, "serverWrapperService", "TimeProgrammationService.ctor");
            AssertArgumentNotNull(clockService, "clockService", "TimeProgrammationService.ctor");
            AssertArgumentNotNull(deviceWrapperService, "deviceWrapperService", "TimeProgrammationService.ctor");

            m_SessionWrapperService = sessionWrapperService;
            m_ServerWrapperService = serverWrapperService;
            m_ClockService = clockService;
            m_DeviceWrapperService = deviceWrapperService;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the default week
        /// </summary>
        private WeekModelItem DefaultWeek
        {
            // Unlike the other caches this is not taken under m_Locker. Loading it also fills
            // WeekModels.
            get { return m_DefaultWeek ?? (m_DefaultWeek = LoadDefaultWeekModel()); }
        }

        /// <summary>
        /// Gets all week models
        /// </summary>
        private List<WeekModelItem> WeekModels
        {
            get
            {
                lock (m_Locker)
                {
                    // Loading happens on first access under the lock, so concurrent callers
                    // trigger only one server request. A null from the loader makes the next
                    // access reload.
                    return m_WeekModels ?? (m_WeekModels = LoadWeekModels());
                }
            }
        }

        /// <summary>
        /// Gets all exceptions
        /// </summary>
        private List<ProgramExceptionItem> ProgramExceptions
        {
            get
            {
                lock (m_Locker)
                {
                    return m_ProgramExceptions ?? (m_ProgramExceptions = LoadProgramExceptions());
                }
            }
        }

        /// <summary>
        /// Gets all time programs
        /// </summary>
        private List<TimeProgramItem> TimePrograms
        {
            get
            {
                lock (m_Locker)
                {
                    return m_TimePrograms ?? (m_TimePrograms = LoadTimePrograms());
                }
            }
        }

        /// <summary>
        /// Gets all the houses status
        /// </summary>
        private List<HouseStatusProgramsItem> HouseStatusPrograms
        {
            get
            {
                lock (m_Locker)
                {
                    return m_HouseStatusPrograms ?? (m_HouseStatusPrograms = LoadHouseStatusPrograms());
                }
            }
        }

        /// <summary>
        /// Gets the time program servant related to the current session
        /// </summary>
        private TimeProgramServantProxy TimeProgramServant
        {
            // Cached after the first non-null result. Without a session it returns null, and the
            // loaders then throw NullReferenceException.
            get { return m_TimeProgramServant ?? (m_TimeProgramServant = m_SessionWrapperService.Session != null ? m_SessionWrapperService.Session.TimeProgramServant : null); }
        }

        /// <summary>
        /// Gets the server servant related to the current session
        /// </summary>
        private ServerServantProxy ServerServant
        {
            get { return m_SessionWrapperService != null && m_SessionWrapperService.Session != null ? m_SessionWrapperService.Session.ServerServant : null; }
        }
        #endregion

        #region Private methods

        #region helpers
        /// <summary>
        /// Check if there is an exception of the specified type for the specified target
        /// </summary>
        /// <param name="type">The type of exception to check</param>
        /// <param name="date">The date when the exception is expected</param>
        /// <param name="target">The target</param>
        private bool HasExceptions(TargetType type, DateTime date, int target)
        {
            return GetDayException(type, date, target) != null;
        }

        /// <summary>
        /// Get a program associated step and its state from the house status programs program states
        /// </summary>
        /// <param name="stepId">The step identifier to search</param>
        private ProgramState GetHouseStatusProgramsStepState(int stepId)
        {
            ProgramsByStateItem stateItem = HouseStatusPrograms.SelectMany(hsp => hsp.ProgramsByState).FirstOrDefault(ps => ps.Programs.SingleOrDefault(tp => tp.StepIds.Contains(stepId)) != null);
            return stateItem != null ? stateItem.State : ProgramState.None;
        }

        /// <summary>
        /// Get a time program and its state from the house status programs from his id
        /// </summary>
        /// <param name="programId">The program id to search</param>
        private ProgramState GetHouseStatusProgramState(int programId)
        {
            // SingleOrDefault throws if one state group lists the same program id twice.
            ProgramsByStateItem stateItem = HouseStatusPrograms.SelectMany(hsp => hsp.ProgramsByState).FirstOrDefault(ps => ps.Programs.SingleOrDefault(p => p.Id == programId) != null);
            return stateItem != null ? stateItem.State : ProgramState.None;
        }

        /// <summary>
        /// Gets all exceptions in the specified interval and matching the specified type
        /// </summary>
        /// <param name="type">The type of exception to filter</param>
        /// <param name="beginDate">The start date of the interval</param>
        /// <param name="endDate">The end date of the interval</param>
        private List<ProgramExceptionItem> GetIntervalExceptions(TargetType type, DateTime beginDate, DateTime endDate)
        {
            return ProgramExceptions.FindAll(exception => exception.Type == type && exception.IsInInterval(beginDate, endDate));
        }

        /// <summary>
        /// Get all exceptions in the specified day and matching the specified type
        /// </summary>
        /// <param name="type">The type of exception to filter</param>
        /// <param name="date">The day to filter.</param>
        private List<ProgramExceptionItem> GetDayExceptions(TargetType type, DateTime date)
        {
            return ProgramExceptions.FindAll(exception => exception.Type == type && exception.IsInDay(date));
        }

        /// <summary>
        /// Get all exceptions in the specified day and matching the specified type
        /// </summary>
        /// <param name="type">The type of exception to filter</param>
        /// <param name="date">The day to filter.</param>
        /// <param name="target">Only the exception having the specified target</param>
        private ProgramExceptionItem GetDayException(TargetType type, DateTime date, int target)
        {
            return ProgramExceptions.FindAll(exception => exception.Type == type && exception.Target == target && exception.IsInDay(date)).FirstOrDefault();
        }

        /// <summary>
        /// Get the next exception relative to the specified one 
        /// </summary>
        /// <param name="type">The type of exception to return</param>
        /// <param name="date">The date of the exception ti return</param>
        private ProgramExceptionItem GetNextException(TargetType type, DateTime date)
        {
            return ProgramExceptions.SingleOrDefault(exception => exception.Type == type && exception.BeginDate == date);
        }

        /// <summary>
        /// Get the previous exception relative to the specified one 
        /// </summary>
        /// <param name="type">The type of exception to return</param>
        /// <param name="date">The date of the exception ti return</param>
        private ProgramExceptionItem GetPreviousException(TargetType type, DateTime date)
        {
            return ProgramExceptions.SingleOrDefault(exception => exception.Type == type && exception.EndDate == date);
        }

        /// <summary>
        /// Get a step associated to the specified identifier
        /// </summary>
        /// <param name="stepId">The step identifier to search</param>
        private StepItem GetStep(int stepId)
        {
            return TimePrograms.SelectMany(program => program.Steps).SingleOrDefault(step => step.Id == stepId);
        }

        /// <summary>
        /// Get a step action associated to the specified identifier
        /// </summary>
        /// <param name="stepActionId">The step action identifier to search</param>
        private StepActionItem GetStepAction(int stepActionId)
        {
            return TimePrograms.SelectMany(program => program.Steps).SelectMany(step => step.Actions).SingleOrDefault(stepAction => stepAction.Id == stepActionId);
        }

        /// <summary>
        /// Gets the weekmodel planning for the specified day
        /// </summary>
        /// <param name="day">The day</param>
        private WeekModelItem GetWeekModelForDay(DateTime day)
        {
            List<ProgramExceptionItem> exceptions = GetDayExceptions(TargetType.Calendar, day);
            if (exceptions.Count == 0)
                return DefaultWeek;
            int weekModelId = exceptions.First().Target;
            return WeekModels.SingleOrDefault(weekModel => weekModel.Id == weekModelId);
        }

        /// <summary>
        /// Get all programs related to the specified day
        /// </summary>
        /// <param name="day">The day</param>
        private IEnumerable<TimeProgramItem> GetProgramsByDay(DateTime day)
        {
            WeekModelItem weekModel = GetWeekModelForDay(day);
            if (weekModel != null)
            {
                List<int> programIds;
                if (weekModel.Planning.TryGetValue(day.DayOfWeek, out programIds))
                {
                    List<TimeProgramItem> timePrograms = TimePrograms.FindAll(timeProgram => programIds.Contains(timeProgram.Id));
                    foreach (var timeProgram in timePrograms)
                    {
                        timeProgram.HouseStatusProgramState = GetHouseStatusProgramState(timeProgram.Id);
                    }
                    return timePrograms;
                }
            }
            return new List<TimeProgramItem>();
        }

        /// <summary>
        /// Check if the day in the specified step has all steps actions derogate, if yes derogate it else do nothing
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="step">The step</param>
        private void DerogateStep(DateTime day, StepItem step)
        {
            // A Step exception already covers every action, so adding another would duplicate it.
            if (HasExceptions(TargetType.Step, day, step.Id)) // The step is already derogate
                return;

            List<int> stepActionIds = step.Actions.ConvertAll(stepAction => stepAction.Id);
            List<ProgramExceptionItem> actionExceptions = GetDayExceptions(TargetType.StepAction, day)
                                                                .FindAll(exception => stepActionIds.Contains(exception.Target));

            ProgramExceptionItem stepException = new ProgramExceptionItem
            {
                BeginDate = day.Date,
                EndDate = day.Date,
                Type = TargetType.Step,
                Target = step.Id
            };
            AddAndDeleteExceptions(new List<ProgramExceptionItem> { stepException }, actionExceptions);
        }

        /// <summary>
        /// Check if the day in the specified step has exception and suppress them
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="step">The step</param>
        private void ActivateStep(DateTime day, StepItem step)
        {
            List<ProgramExceptionItem> exceptionForReactivation = new List<ProgramExceptionItem>();
            List<int> stepActionIds = step.Actions.ConvertAll(stepAction => stepAction.Id);
            List<ProgramExceptionItem> actionExceptions = GetDayExceptions(TargetType.StepAction, day)
                                                                .FindAll(exception => stepActionIds.Contains(exception.Target));
            if (actionExceptions.Count > 0)
            {
                exceptionForReactivation.AddRange(actionExceptions);
            }

            ProgramExceptionItem stepException = GetDayException(TargetType.Step, day, step.Id);
            if (stepException != null)
            {
                exceptionForReactivation.Add(stepException);
            }

            DeleteExceptions(exceptionForReactivation);
        }

        /// <summary>
        /// Set a correct derogation state on a DayProgrammationItem depending on its Steps state
        /// </summary>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        private void SetDayProgrammationState(DayProgrammationItem dayProgrammationItem)
        {
            IEnumerable<DerogationState> states = dayProgrammationItem.Hours.Select(hour => hour.State);
            int count = states.Count(state => state == DerogationState.Derogate);
            if (count == dayProgrammationItem.Hours.Count)
            {
                dayProgrammationItem.State = DerogationState.Derogate;
            }
            else
            {
                dayProgrammationItem.State = count == 0 ? DerogationState.Activate : DerogationState.Mixte;
            }
        }

        /// <summary>
        /// Set a correct derogation state on a HourProgrammationItem depending on its Steps state
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        private void SetHourProgrammationState(DateTime day, HourProgrammationItem hourProgrammationItem)
        {
            hourProgrammationItem.Steps.ForEach(step => SetStepState(day, step));
            IEnumerable<bool> states = hourProgrammationItem.Steps.Select(step => step.IsDerogate);
            int count = states.Count(state => state == true);
            if (count == hourProgrammationItem.Steps.Count)
            {
                hourProgrammationItem.State = DerogationState.Derogate;
            }
            else
            {
                hourProgrammationItem.State = count == 0 ? DerogationState.Activate : DerogationState.Mixte;
            }
        }

        /// <summary>
        /// Set a correct derogation state on a StepItem depending on its StepActions state
        /// </summary>
        /// <param name="day">The day</param> 
        /// <param name="stepItem">The StepItem on wich we want to control its derogation state</param>
        private void SetStepState(DateTime day, StepItem stepItem)
        {
            if (HasExceptions(TargetType.Step, day, stepItem.Id))
            {
                stepItem.IsDerogate = true;
                stepItem.Actions.ForEach(action => action.IsDerogate = true);

            }
            else
            {
                stepItem.IsDerogate = false;
                stepItem.Actions.ForEach(action => SetStepActionState(day, action));
            }
            // Every action of the step gets the state of the house-status group holding the step,
            // or None when no group holds it.
            stepItem.Actions.ForEach(action => action.HouseStatusProgramState = GetHouseStatusProgramsStepState(stepItem.Id));
        }

        /// <summary>
        /// Set a correct derogation state on a StepActionItem
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="stepActionItem">The StepActionItem</param>
        private void SetStepActionState(DateTime day, StepActionItem stepActionItem)
        {
            stepActionItem.IsDerogate = IsStepActionDerogate(day, stepActionItem);
        }

        /// <summary>
        /// Creates a HourProgrammationItem with the specified parameters
        /// </summary>
        /// <param name="hour">The hour</param>
        /// <param name="type">The type</param>
        /// <param name="steps">The list of steps</param>
        private HourProgrammationItem CreateHourProgrammation(TimeSpan hour, TimeSpan originalTimeOffset, StepType type, List<StepItem> steps)
        {
            return new HourProgrammationItem() { Steps = steps.ConvertAll(step => new StepItem(step)), Time = hour, Type = type, OriginalTimeOffset = originalTimeOffset };
        }
        #endregion

        #region Derogation

        /// <summary>
        /// Creates the program exceptions from the specified period.
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns>IEnumerable&lt;ProgramExceptionItem&gt;.</returns>
        private static IEnumerable<ProgramExceptionItem> CreateProgramExceptionsFromPeriod(Dictionary<DateTime, int> period)
        {
            // GroupAdjacentBy follows the dictionary's enumeration order, so an exception only
            // spans dates that come one after another in that order.
            var exceptionsPeriods = period.Where(pair => pair.Value > 0).GroupAdjacentBy(pair => pair.Value, pair => pair.Key);
            return exceptionsPeriods.Select(newPeriod => ProgramExceptionItem.Create(TargetType.Calendar, newPeriod.Key, newPeriod.ToList()));
        }

        /// <summary>
        /// Sets the default week model period
        /// </summary>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        private void SetDefaultWeekModelPeriod(DateTime beginDate, DateTime endDate)
        {
            Dictionary<DateTime, int> currentPeriod;
            List<ProgramExceptionItem> existingExceptions = GetIntervalExceptions(TargetType.Calendar, beginDate, endDate);
            // The exceptions ending the day before and starting the day after are looked up so
            // that rebuilt pieces can be joined with them. SingleOrDefault throws if two Calendar
            // exceptions share that end or begin date.
            ProgramExceptionItem beforeException = GetPreviousException(TargetType.Calendar, beginDate.AddDays(-1));
            ProgramExceptionItem afterException = GetNextException(TargetType.Calendar, endDate.AddDays(1));

            // With no Calendar exception overlapping the interval, the default week already
            // applies, so nothing is sent to the server.
            if (existingExceptions.Count == 0)
                return;

            if (existingExceptions.Count == 1)
            {
                currentPeriod = existingExceptions[0].GetExceptionPeriod();
            }
            else
            {

                // Several exceptions are flattened into one date map. DistinctBy keeps the first
                // entry for a date, so overlapping exceptions cannot make ToDictionary fail on a
                // duplicate key.
                currentPeriod = existingExceptions.Select(exception => exception.GetExceptionPeriod()).SelectMany(period => period).DistinctBy(item => item.Key).ToDictionary(pair => pair.Key, pair => pair.Value);
            }

            List<DateTime> interval = CalendarHelper.Interval(beginDate, endDate);
            interval.ForEach(date =>
            {
                if (currentPeriod.ContainsKey(date))
                {
                    // -1 marks the date for the default week. CreateProgramExceptionsFromPeriod
                    // drops non-positive values, so these dates lose their exception. Dates in the
                    // interval without an entry already use the default week and are not added.
                    currentPeriod[date] = -1;
                }
            });
            IEnumerable<ProgramExceptionItem> exceptionsFromPeriod = CreateProgramExceptionsFromPeriod(currentPeriod);
            List<ProgramExceptionItem> obseleteItems;
            List<ProgramExceptionItem> exceptionsToAdd = AggregateProgramExceptions(exceptionsFromPeriod, beforeException, afterException, out obseleteItems);
            // Neighbours absorbed into a merged exception are deleted along with the old
            // overlapping ones, in the same server call.
            existingExceptions.AddRange(obseleteItems);
            AddAndDeleteExceptions(exceptionsToAdd, existingExceptions);
        }

        /// <summary>
        /// Sets the specified model week for the period
        /// </summary>
        /// <param name="weekModelId">The week model identifier</param>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        private void SetNonDefaultWeekModelPeriod(int weekModelId, DateTime beginDate, DateTime endDate)
        {
            Dictionary<DateTime, int> currentPeriod;
            List<ProgramExceptionItem> existingExceptions = GetIntervalExceptions(TargetType.Calendar, beginDate, endDate);
            ProgramExceptionItem beforeException = GetPreviousException(TargetType.Calendar, beginDate.AddDays(-1));
            ProgramExceptionItem afterException = GetNextException(TargetType.Calendar, endDate.AddDays(1));

            // Nothing overlaps the interval, so one new exception is created. It is stretched over
            // an adjacent exception of the same model, and that neighbour is deleted. Example:
            // model 3 already on 1–4 and 3 set on 5–8 gives a single exception 1–8.
            if (existingExceptions.Count == 0)
            {
                ProgramExceptionItem exceptionToAdd = new ProgramExceptionItem
                {
                    Type = TargetType.Calendar,
                    Target = weekModelId
                };
                bool isApplyBefore = beforeException != null && beforeException.Target == weekModelId;
                bool isApplyAfter = afterException != null && afterException.Target == weekModelId;
                List<ProgramExceptionItem> exceptionsToDelete = new List<ProgramExceptionItem>();
                if (isApplyBefore)
                {
                    exceptionsToDelete.Add(beforeException);
                    exceptionToAdd.BeginDate = beforeException.BeginDate;
                }
                else
                {
                    exceptionToAdd.BeginDate = beginDate;
                }
                if (isApplyAfter)
                {
                    exceptionsToDelete.Add(afterException);
                    exceptionToAdd.EndDate = afterException.EndDate;
                }
                else
                {
                    exceptionToAdd.EndDate = endDate;
                }
                AddAndDeleteExceptions(new List<ProgramExceptionItem> { exceptionToAdd }, exceptionsToDelete);
                return;
            }


            if (existingExceptions.Count == 1)
            {
                var existingException = existingExceptions.First();
                // A single overlapping exception that already targets this model leaves nothing to
                // change when it covers the whole interval.
                if (existingException.Target == weekModelId && existingException.BeginDate <= beginDate.Date && existingException.EndDate >= endDate.Date)
                {
                    return;
                }
                currentPeriod = existingException.GetExceptionPeriod();
            }
            else
            {

                currentPeriod = existingExceptions.Select(exception => exception.GetExceptionPeriod()).SelectMany(period => period).DistinctBy(item => item.Key).ToDictionary(pair => pair.Key, pair => pair.Value);
            }

            List<DateTime> interval = CalendarHelper.Interval(beginDate, endDate);
            // Every date of the interval is written with the new model id, overriding whatever the
            // overlapping exceptions held there.
            interval.ForEach(date =>
                {
                    if (currentPeriod.ContainsKey(date))
                    {
                        currentPeriod[date] = weekModelId;
                        return;
                    }
                    currentPeriod.Add(date, weekModelId);
                });
            IEnumerable<ProgramExceptionItem> exceptionsFromPeriod = CreateProgramExceptionsFromPeriod(currentPeriod);
            List<ProgramExceptionItem> obseleteItems;
            List<ProgramExceptionItem> exceptionsToAdd = AggregateProgramExceptions(exceptionsFromPeriod, beforeException, afterException, out obseleteItems);
            existingExceptions.AddRange(obseleteItems);
            AddAndDeleteExceptions(exceptionsToAdd, existingExceptions);
        }

        /// <summary>
        /// Aggregates the program exceptions.
        /// </summary>
        /// <param name="sourceItems">The source items.</param>
        /// <param name="beforeException">The before exception.</param>
        /// <param name="afterException">The after exception.</param>
        /// <returns>IEnumerable&lt;ProgramExceptionItem&gt;.</returns>
        private List<ProgramExceptionItem> AggregateProgramExceptions(IEnumerable<ProgramExceptionItem> sourceItems, ProgramExceptionItem beforeException, ProgramExceptionItem afterException, out List<ProgramExceptionItem> obseleteItems)
        {
            obseleteItems = new List<ProgramExceptionItem>();
            List<ProgramExceptionItem> orderedExceptions = sourceItems.OrderBy(exception => exception.BeginDate).ToList();

            // With nothing to add, the neighbours are not merged and obseleteItems stays empty.
            if (orderedExceptions.Count == 0)
            {
                return new List<ProgramExceptionItem>();
            }

            ProgramExceptionItem firstException = orderedExceptions.First();
            ProgramExceptionItem lastException = orderedExceptions.Last();

            if (beforeException != null && beforeException.Target == firstException.Target)
            {
                // The exception object from the source sequence is changed in place. The returned
                // list holds those same objects.
                firstException.BeginDate = beforeException.BeginDate;
                obseleteItems.Add(beforeException);
            }

            if (afterException != null && afterException.Target == lastException.Target)
            {
                lastException.EndDate = afterException.EndDate;
                obseleteItems.Add(afterException);
            }
            return orderedExceptions;
        }
        #endregion

        /// <summary>
        /// Update calendar
        /// </summary>
        /// <param name="exceptions">The exceptions</param>
        private void UpdateCalendar(List<ProgramExceptionItem> exceptions)
        {
            List<ProgramExceptionItem> calendarExceptions = exceptions.FindAll(exception => exception.Type == TargetType.Calendar);
            if (calendarExceptions.Count == 0)
            {
                return;
            }

            DateTime beginDate = DateTime.MaxValue;
            DateTime endDate = DateTime.MinValue;

            calendarExceptions.ForEach(exception =>
            {
                if (exception.BeginDate < beginDate)
                    beginDate = exception.BeginDate;

                if (exception.EndDate > endDate)
                    endDate = exception.EndDate;
            });
            CalendarPeriodUpdatedPayload payload = new CalendarPeriodUpdatedPayload
            {
                BeginDate = beginDate,
                EndDate = endDate
            };
            EventAggregator.GetEvent<CalendarPeriodUpdatedEvent>().Publish(payload);
        }

        /// <summary>
        /// Updates the steps
        /// </summary>
        /// <param name="exceptions">List of exception to process</param>
        private void UpdateSteps(List<ProgramExceptionItem> exceptions)
        {
            List<ProgramExceptionItem> impactedExceptions = exceptions.FindAll(exception => exception.Type == TargetType.Step || exception.Type == TargetType.StepAction);
            if (impactedExceptions.Count == 0)
            {
                return;
            }

            // Exceptions are grouped by begin date. This assumes Step and StepAction exceptions
            // cover a single day, as the ones created here do.
            Dictionary<DateTime, List<int>> updatedSteps = impactedExceptions.GroupBy(exception => exception.BeginDate, exception => FindStepTarget(exception))
            .ToDictionary(group => group.Key, group => group.Distinct().ToList());

            foreach (KeyValuePair<DateTime, List<int>> pair in updatedSteps)
            {
                KeyValuePair<DateTime, List<int>> item = pair;
                item.Value.ForEach(stepId =>
                {
                    // GetStep returns null when the step is no longer cached, and SetStepState
                    // then throws NullReferenceException.
                    StepItem step = GetStep(stepId);
                    SetStepState(item.Key, step);
                    StepUpdatedPayload payload = new StepUpdatedPayload { Day = item.Key, Step = step };
                    EventAggregator.GetEvent<StepUpdatedEvent>().Publish(payload);
                });
            }
        }

        /// <summary>
        /// Finds the step target from an exception
        /// </summary>
        /// <param name="exception">The exception</param>
        private int FindStepTarget(ProgramExceptionItem exception)
        {
            switch (exception.Type)
            {
                case TargetType.Step:
                    return exception.Target;

                case TargetType.StepAction:
                    StepActionItem stepAction = GetStepAction(exception.Target);
                    return stepAction.StepId;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Sets the default model
        /// </summary>
        /// <param name="weekId">The week identifier</param>
        private WeekModelItem SetDefaultWeek(int weekId)
        {
            if (!WeekModels.Exists(week => week.Id == weekId))
            {
                ThrowHelper.ThrowInvalidOperationException("unable to load the default week");
            }
            WeekModels.ForEach(week => week.IsDefault = week.Id == weekId);
            return WeekModels.SingleOrDefault(week => week.IsDefault);
        }
        
        /// <summary>
        /// Updates a week model
        /// </summary>
        /// <param name="updatedWeek">The updated week model</param>
        private void UpdateWeek(WeekModelItem updatedWeek)
        {
            WeekModelItem editedWeek = WeekModels.SingleOrDefault(week => week.Id == updatedWeek.Id);
            if (editedWeek == null)
            {
                return;
            }
            editedWeek.Color = updatedWeek.Color;
            editedWeek.Name = updatedWeek.Name;
            editedWeek.Planning = updatedWeek.Planning;
        }

        /// <summary>
        /// Updates house status
        /// </summary>
        /// <param name="updatedHouseStatusProgram">The updated house status</param>
        private void UpdateHouseStatus(HouseStatusProgramsItem updatedHouseStatusProgram)
        {
            HouseStatusProgramsItem editedHouseStatusProgram = HouseStatusPrograms.SingleOrDefault(hs => hs.Id == updatedHouseStatusProgram.Id);
            if (editedHouseStatusProgram == null)
            {
                HouseStatusPrograms.Add(updatedHouseStatusProgram);
                return;
            }

            editedHouseStatusProgram.ProgramsByState = updatedHouseStatusProgram.ProgramsByState;
            editedHouseStatusProgram.ProgramsIdsByState = updatedHouseStatusProgram.ProgramsIdsByState;
        }

        /// <summary>
        /// Computes the which time  the step is in the specified day
        /// </summary>
        private TimeSpan ComputeStepTime(DateTime day, TimeSpan time, StepType type)
        {
            // For fixed steps the stored time is the time of day itself. For sunrise and sunset
            // steps it is an offset added to that day's sun time.
            if (type == StepType.Fixed)
            {
                return time;
            }
            // Sun times are computed on the client from the server's longitude and latitude, then
            // moved to server time before the offset is added.
            TimeInfoContainer info = TimeExtendedInfo.GetTimeInfo(day.Date, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
            TimeSpan concreteTime;
            switch (type)
            {
                case StepType.Sunrise:
                    var localSunrise = ConvertLocalTimeToServerTime(info.SunriseTime);
                    // Example: sunrise at 07:12 server time with a step offset of -00:30 gives
                    // 06:42. A sunset at 21:40 with +03:00 gives 24:40, which EnsureDayLimit pulls
                    // back to 23:59:59.
                    concreteTime = time.Add(localSunrise.TimeOfDay);
                    return EnsureDayLimit(concreteTime);

                case StepType.Sunset:
                    var localSunset = ConvertLocalTimeToServerTime(info.SunsetTime);
                    concreteTime = time.Add(localSunset.TimeOfDay);
                    return EnsureDayLimit(concreteTime);

                default:
                    // Any step type other than Fixed, Sunrise or Sunset is placed at midnight.
                    return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Moves a client-computed sun time from the client's time zone into the server's. Example:
        /// server UtcOffset 60 and a local base offset of 0 shift 06:30 to 07:30. The per-year
        /// table then applies its own delta on top, when it holds the resulting year.
        /// </summary>
        private DateTime ConvertLocalTimeToServerTime(DateTime dateTime)
        {
            // A date of DateTime.MaxValue is returned as is, because adding minutes to it would go
            // past the last representable date.
            if (dateTime.Date == DateTime.MaxValue.Date)
                return dateTime;

            var tzInfo = TimeExtendedInfo.GetTimeInfo(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day), m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude).TimeZoneUsed;
            // Only the base offset of the local zone is used here. Any daylight-saving difference
            // is left to the per-year ApplyDelta step below.
            double localDateTimeOffset = tzInfo.BaseUtcOffset.TotalMinutes;
            // The cast assumes the server properties object is a ServerInfoDataV3; any other type
            // throws InvalidCastException here.
            double serverDateTimeOffset = m_ServerWrapperService.ServerProperties.UtcOffset;

            DateTime result = dateTime;
            // Shifting a value near DateTime.MinValue or MaxValue throws
            // ArgumentOutOfRangeException. In that case the unshifted (or partly shifted) value is
            // logged and returned, so one bad date does not abort the whole day's computation.
            try
            {
                result = dateTime.AddMinutes(serverDateTimeOffset - localDateTimeOffset);

                if (m_ServerWrapperService.TimeZoneInformation.ContainsKey(result.Year))
                    result = m_ServerWrapperService.TimeZoneInformation[result.Year].ApplyDelta(result, tzInfo);
            }
            catch (ArgumentOutOfRangeException exc)
            {
                Logger.Debug("Cannot ConvertLocalTimeToServerTime " + exc.Message);
            }

            return result;
        }

        /// <summary>
        /// Ensures the day limit.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>TimeSpan.</returns>
        private static TimeSpan EnsureDayLimit(TimeSpan time)
        {
            if (time <= StartDay)
            {
                return StartDay;
            }
            else
            {
                if (time >= EndDay)
                {
                    return EndDay;
                }
            }
            return time;
        }

        /// <summary>
        /// Clear data
        /// </summary>
        private void ClearData()
        {
            m_TimeProgramServant = null;
            m_TimePrograms = null;
            m_DefaultWeek = null;
            m_WeekModels = null;
            m_ProgramExceptions = null;
            m_HouseStatusPrograms = null;
        }
        #endregion

        #region Loader
        /// <summary>
        /// Load Default Week Model
        /// </summary>
        private WeekModelItem LoadDefaultWeekModel()
        {
            // Loading the default week also loads WeekModels and sets IsDefault on every cached
            // model. It throws InvalidOperationException if the calendar names an unknown week.
            ProgramCalendar programCalendar = TimeProgramServant.GetProgramCalendar();
            return SetDefaultWeek(programCalendar.DefaultWeek);
        }

        /// <summary>
        /// Load Week Models
        /// </summary>
        private List<WeekModelItem> LoadWeekModels()
        {
            return TimeProgramServant.GetAllWeekModels().ConvertAll(TimeProgrammationObjectConverter.ConvertFromWeekModel);
        }

        /// <summary>
        /// Load Time programs
        /// </summary>
        private List<TimeProgramItem> LoadTimePrograms()
        {
            // The type values 1 and 6 select which kind of item the server returns. IncludeData
            // asks for the full contents, which the Cast and OfType below rely on.
            GetTimeProgramItems getTimeProgram = new GetTimeProgramItems
            {
                Type = TimeProgramItemTypeValue,
                Criterias = new List<Criteria>
				{
					new Criteria("IncludeData", Serializer.Serialize(true))
				}
            };

            List<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItem> timePrograms = TimeProgramServant.GetTimeProgramItems(new List<GetTimeProgramItems> { getTimeProgram });
            // Cast throws InvalidCastException if any returned item is not a TimeProgramWithData.
            return timePrograms.Cast<TimeProgramWithData>().Select(TimeProgrammationObjectConverter.ConvertFromTimeProgramWidthData).ToList();
        }

        /// <summary>
        /// Loads the House status
        /// </summary>
        private List<HouseStatusProgramsItem> LoadHouseStatusPrograms()
        {
            GetTimeProgramItems getTimeProgram = new GetTimeProgramItems
            {
                Type = HouseStatusProgramsItemTypeValue,
                Criterias = new List<Criteria>
				{
					new Criteria("IncludeData", Serializer.Serialize(true))
				}
            };

            List<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItem> housesStatus = TimeProgramServant.GetTimeProgramItems(new List<GetTimeProgramItems> { getTimeProgram });
            // OfType quietly drops returned items of any other type.
            return housesStatus.OfType<HouseStatusProgramsWithData>().Select(TimeProgrammationObjectConverter.ConvertHouseStatusProgramsModel).ToList();
        }

        /// <summary>
        /// Load exceptions
        /// </summary>
        private List<ProgramExceptionItem> LoadProgramExceptions()
        {
            // System exceptions are never cached, so no derogation or calendar logic here sees
            // them. The event handlers apply the same filter.
            return TimeProgramServant.GetAllProgramExceptions().ConvertAll(TimeProgrammationObjectConverter.ConvertFromException).FindAll(exception => exception.Type != TargetType.System);
        }
        #endregion

        #region addSuppressException
        /// <summary>
        /// Adds the specified exception
        /// </summary>
        /// <param name="exception">The exception</param>
        private void AddException(ProgramExceptionItem exception)
        {
            AddExceptions(new List<ProgramExceptionItem> { exception });
        }

        /// <summary>
        /// Adds the specified exceptions
        /// </summary>
        /// <param name="exceptions">The exceptions</param>
        private void AddExceptions(List<ProgramExceptionItem> exceptions)
        {
            if (exceptions == null || exceptions.Count == 0)
                return;
            TimeProgramServant.AddProgramExceptions(exceptions.ConvertAll(TimeProgrammationObjectConverter.ConvertToException));
        }

        /// <summary>
        /// Removes the specified exception
        /// </summary>
        /// <param name="exception">The exception</param>
        private void DeleteException(ProgramExceptionItem exception)
        {
            DeleteExceptions(new List<ProgramExceptionItem> { exception });
        }

        /// <summary>
        /// Removes the specified exceptions
        /// </summary>
        /// <param name="exceptions">The exceptions</param>
        private void DeleteExceptions(List<ProgramExceptionItem> exceptions)
        {
            // Only exceptions with a positive Id are sent for removal. Items never stored on the
            // server are skipped without error.
            if (exceptions == null || exceptions.Count == 0)
                return;
            List<int> idsToDelete = exceptions.FindAll(exception => exception.Id > 0).ConvertAll(item => item.Id);
            TimeProgramServant.RemoveProgramExceptions(idsToDelete);
        }

        /// <summary>
        /// Adds and remove exceptions in one shot
        /// </summary>
        /// <param name="addExceptions">The exceptions to add</param>
        /// <param name="removeExceptions">The exceptions to remove</param>
        private void AddAndDeleteExceptions(List<ProgramExceptionItem> addExceptions, List<ProgramExceptionItem> removeExceptions)
        {
            // If either list is null nothing is sent. Empty lists are still sent in a single call.
            if (addExceptions == null || removeExceptions == null)
                return;
            List<ProgramException> exceptionsWCFToAdd = addExceptions.ConvertAll(TimeProgrammationObjectConverter.ConvertToException);
            // As in DeleteExceptions, only positive Ids can be removed.
            List<int> idsToDelete = removeExceptions.FindAll(exception => exception.Id > 0).ConvertAll(item => item.Id);
            TimeProgramServant.AddAndRemoveExceptions(exceptionsWCFToAdd, idsToDelete);
        }
        #endregion

        #region Interface Implementation

        #region WeekModel
        /// <summary>
        /// Gets all week models
        /// </summary>
        public List<WeekModelItem> GetWeekModels()
        {
            return WeekModels;
        }

        /// <summary>
        /// Gets all week models asynchronously
        /// </summary>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetWeekModelsAsync(Action<GenericAsyncServiceResult<List<WeekModelItem>>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(GetWeekModels, callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }
        #endregion

        #region Derogation
        /// <summary>
        /// Gets the day state
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        public DerogationState GetDayState(DateTime day, DayProgrammationItem dayProgrammationItem)
        {
            AssertArgumentNotNull(dayProgrammationItem, "dayProgrammationItem", "TimeProgrammationWrapperService.GetDayState");
            dayProgrammationItem.Hours.ForEach(item => SetHourProgrammationState(day, item));
            SetDayProgrammationState(dayProgrammationItem);
            return dayProgrammationItem.State;
        }

        /// <summary>
        /// Gets the day state asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetDayStateAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResult<DerogationState>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetDayState(day, dayProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Gets the hour state
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        public DerogationState GetHourState(DateTime day, HourProgrammationItem hourProgrammationItem)
        {
            AssertArgumentNotNull(hourProgrammationItem, "hourProgrammationItem", "TimeProgrammationWrapperService.GetHourState");
            SetHourProgrammationState(day, hourProgrammationItem);
            return hourProgrammationItem.State;
        }

        /// <summary>
        /// Gets the hour state asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetHourStateAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResult<DerogationState>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetHourState(day, hourProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Checks if the specified step action is derogate
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="stepAction">The step action</param>
        public bool IsStepActionDerogate(DateTime day, StepActionItem stepAction)
        {
            AssertArgumentNotNull(stepAction, "stepAction", "TimeProgrammationWrapperService.IsStepActionDerogate");
            // An action is derogated by its own exception or by one on its whole step, both
            // matched on the date part only.
            return HasExceptions(TargetType.StepAction, day.Date, stepAction.Id) || HasExceptions(TargetType.Step, day.Date, stepAction.StepId);
        }

        /// <summary>
        /// Checks if the specified step action is derogate asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="stepAction">The step action</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void IsStepActionDerogateAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResult<bool>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => IsStepActionDerogate(day, stepAction), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Derogates the entire day
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        public void DerogateDay(DateTime day, DayProgrammationItem dayProgrammationItem)
        {
            AssertArgumentNotNull(dayProgrammationItem, "dayProgrammationItem", "TimeProgrammationWrapperService.DerogateDay");
            if (dayProgrammationItem.Hours.Count == 0)
                return;
            dayProgrammationItem.Hours.ForEach(hourItem => DerogateHour(day, hourItem));
        }

        /// <summary>
        /// Derogates the entire day asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void DerogateDayAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => DerogateDay(day, dayProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Derogates the entire hour
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        public void DerogateHour(DateTime day, HourProgrammationItem hourProgrammationItem)
        {
            AssertArgumentNotNull(hourProgrammationItem, "hourProgrammationItem", "TimeProgrammationWrapperService.DerogateHour");
            if (hourProgrammationItem.Steps.Count == 0)
                return;
            hourProgrammationItem.Steps.ForEach(step => DerogateStep(day, step));
        }

        /// <summary>
        /// Derogates the entire hour asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void DerogateHourAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => DerogateHour(day, hourProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Derogates the specified step action
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="stepAction">The step action</param>
        public void DerogateStepAction(DateTime day, StepActionItem stepAction)
        {
            AssertArgumentNotNull(stepAction, "stepAction", "TimeProgrammationWrapperService.DerogateStepAction");
            if (IsStepActionDerogate(day, stepAction))
                return;

            // GetStep throws if two steps share the id, and returns null if none matches. In that
            // case step.Actions throws NullReferenceException.
            StepItem step = GetStep(stepAction.StepId);
            List<int> stepActionsIds = step.Actions.ConvertAll(action => action.Id);
            List<ProgramExceptionItem> stepActionDerogations = GetDayExceptions(TargetType.StepAction, day).
                                                                          FindAll(exception => stepActionsIds.Contains(exception.Target));

            // When this is the last action of the step not yet derogated for the day, its
            // action-level exceptions are replaced by one Step exception. Example: a step with 3
            // actions and 2 already derogated gets one Step exception, and the 2 action exceptions
            // are removed.
            if (stepActionDerogations.Count == stepActionsIds.Count - 1)
            {
                var stepExceptionToAdd = new ProgramExceptionItem
                {
                    BeginDate = day.Date,
                    EndDate = day.Date,
                    Type = TargetType.Step,
                    Target = stepAction.StepId,
                };
                AddAndDeleteExceptions(new List<ProgramExceptionItem> { stepExceptionToAdd }, stepActionDerogations);
            }
            else
            {
                var exceptionToAdd = new ProgramExceptionItem
                {
                    BeginDate = day.Date,
                    EndDate = day.Date,
                    Type = TargetType.StepAction,
                    Target = stepAction.Id
                };

                AddException(exceptionToAdd);
            }
        }

        /// <summary>
        /// Derogates the specified step action asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="stepAction">The step action</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void DerogateStepActionAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => DerogateStepAction(day, stepAction), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Activates the entire day (one more step the entire day is set to active)
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        public void ActivateDay(DateTime day, DayProgrammationItem dayProgrammationItem)
        {
            AssertArgumentNotNull(dayProgrammationItem, "dayProgrammationItem", "TimeProgrammationWrapperService.ActivateDay");
            if (dayProgrammationItem.Hours.Count == 0)
                return;
            dayProgrammationItem.Hours.ForEach(hourItem => ActivateHour(day, hourItem));
        }

        /// <summary>
        /// Activates the entire day (one more step the entire day is set to active) asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="dayProgrammationItem">The DayProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void ActivateDayAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => ActivateDay(day, dayProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Activates the entire hour (one more step the entire hour is set to active)
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        public void ActivateHour(DateTime day, HourProgrammationItem hourProgrammationItem)
        {
            AssertArgumentNotNull(hourProgrammationItem, "hourProgrammationItem", "TimeProgrammationWrapperService.ActivateHour");
            if (hourProgrammationItem.Steps.Count == 0)
                return;
            hourProgrammationItem.Steps.ForEach(step => ActivateStep(day, step));
        }

        /// <summary>
        /// Activates the entire hour (one more step the entire hour is set to active) asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="hourProgrammationItem">The HourProgrammationItem</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void ActivateHourAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => ActivateHour(day, hourProgrammationItem), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Activates the specified step action
        /// </summary>
        /// <param name="stepAction">The step action</param>
        public void ActivateStepAction(DateTime day, StepActionItem stepAction)
        {
            AssertArgumentNotNull(stepAction, "stepAction", "TimeProgrammationWrapperService.ActivateStepAction");

            // A Step exception covers all actions. To reactivate one action, it is replaced by
            // action-level exceptions for every other action of the step, so only this action
            // becomes active.
            ProgramExceptionItem stepException = GetDayException(TargetType.Step, day, stepAction.StepId);
            if (stepException != null)
            {
                List<int> stepActionsIds = GetStep(stepAction.StepId).Actions.ConvertAll(action => action.Id);
                List<int> existingDerogations = GetDayExceptions(TargetType.StepAction, day)
                                                .FindAll(exception => stepActionsIds.Contains(exception.Target))
                                                .ConvertAll(exception => exception.Id);

                IEnumerable<int> missingInclude = stepActionsIds.Except(existingDerogations)
                                                            .Where(id => id != stepAction.Id);

                List<ProgramExceptionItem> actionExceptionList = missingInclude.Select(id => new ProgramExceptionItem
                {
                    Type = TargetType.StepAction,
                    Target = id,
                    BeginDate = day.Date,
                    EndDate = day.Date
                }).ToList();
                // Adding the per-action exceptions and removing the Step exception happen in one
                // server call, so the step is never seen fully active in between.
                AddAndDeleteExceptions(actionExceptionList, new List<ProgramExceptionItem> { stepException });
            }
            else
            {
                // Without a Step exception, only this action's own exception for the day needs to
                // go. If there is none, the action is already active.
                ProgramExceptionItem stepActionException = GetDayException(TargetType.StepAction, day, stepAction.Id);
                if (stepActionException == null)
                {
                    return;
                }
                DeleteException(stepActionException);
            }
        }

        /// <summary>
        /// Activates the specified step action asynchronously
        /// </summary>
        /// <param name="stepAction">The step action</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void ActivateStepActionAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => ActivateStepAction(day, stepAction), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }
        #endregion

        #region Calendrier
        /// <summary>
        /// Sets the specified period for a week model
        /// </summary>
        /// <param name="weekModel">The week model</param>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        public void SetPeriodForWeekModel(WeekModelItem weekModel, DateTime beginDate, DateTime endDate)
        {
            AssertArgumentNotNull(weekModel, "weekModel", "TimeProgrammationWrapperService.SetPeriodForWeekModel");
            if (beginDate > endDate)
            {
                ThrowHelper.ThrowArgumentException("beginDate", "beginDate greater than endDate");
            }
            // List.Contains uses the model's equality, so the instance passed in must match a
            // cached model.
            if (!WeekModels.Contains(weekModel))
            {
                ThrowHelper.ThrowArgumentException("weekModel", "weekModel not exists");
            }
            if (weekModel.IsDefault)
            {
                SetDefaultWeekModelPeriod(beginDate, endDate);
            }
            else
            {
                SetNonDefaultWeekModelPeriod(weekModel.Id, beginDate, endDate);
            }
        }

        /// <summary>
        /// Sets the specified period for a week model asynchronously
        /// </summary>
        /// <param name="weekModel">The week model</param>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void SetPeriodForWeekModelAsync(WeekModelItem weekModel, DateTime beginDate, DateTime endDate, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => SetPeriodForWeekModel(weekModel, beginDate, endDate), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Gets the week models for a period for each day
        /// </summary>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        public Dictionary<DateTime, WeekModelItem> GetIntervalProgrammation(DateTime beginDate, DateTime endDate)
        {
            if (beginDate > endDate)
            {
                ThrowHelper.ThrowArgumentException("beginDate", "beginDate greater than endDate");
            }

            List<DateTime> interval = CalendarHelper.Interval(beginDate, endDate);
            // Each day is resolved on its own. Days with no Calendar exception map to the default
            // week, and unknown model ids map to null.
            return interval.ToDictionary(day => day, GetWeekModelForDay);
        }

        /// <summary>
        /// Gets the week models for a period for each day asynchronously
        /// </summary>
        /// <param name="beginDate">The begin date</param>
        /// <param name="endDate">The end date</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetIntervalProgrammationAsync(DateTime beginDate, DateTime endDate, Action<GenericAsyncServiceResult<Dictionary<DateTime, WeekModelItem>>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetIntervalProgrammation(beginDate, endDate), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }
        #endregion

        #region Planning
        /// <summary>
        /// Gets the hours and steps by day
        /// </summary>
        /// <param name="day">The day</param>
        public DayProgrammationItem GetDayProgrammation(DateTime day)
        {
            List<TimeProgramItem> programs = GetProgramsByDay(day).ToList();
            if (programs.Count == 0)
            {
                // A day without programs gets no hours and is reported as Activate, not computed
                // from its hours.
                return new DayProgrammationItem { Hours = new List<HourProgrammationItem>(), State = DerogationState.Activate };
            }

            // Steps without actions are left out. Steps sharing type and stored time form one hour
            // entry, whose displayed time is the concrete time for this day. Hours are then sorted
            // by that time.
            List<HourProgrammationItem> hours = programs
                .SelectMany(program => program.Steps)
                .Where(step => step.Actions.Count > 0)
                .GroupBy(
                step => new { step.Type, step.Time },
                step => step,
                (key, group) =>
                {
                    TimeSpan concreteTime = ComputeStepTime(day, key.Time, key.Type);
                    HourProgrammationItem hourProgrammationItem = CreateHourProgrammation(concreteTime, key.Time, key.Type, group.ToList());
                    SetHourProgrammationState(day, hourProgrammationItem);
                    return hourProgrammationItem;
                })
                .OrderBy(hourItem => hourItem.Time).ToList();
            DayProgrammationItem dayProgrammationItem = new DayProgrammationItem { Hours = hours };
            SetDayProgrammationState(dayProgrammationItem);
            return dayProgrammationItem;
        }

        /// <summary>
        /// Gets the hours and steps by day asynchronously
        /// </summary>
        /// <param name="day">The day</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetDayProgrammationAsync(DateTime day, Action<GenericAsyncServiceResult<DayProgrammationItem>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetDayProgrammation(day), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Gets the next x steps beginning from the specified time
        /// </summary>
        /// <param name="from">The time the step must be gte to</param>
        /// <param name="count">The number of steps to get</param>
        public List<StepPrograms> GetNextSteps(DateTime from, int count, bool ignoreDerogatedSteps)
        {
            List<StepPrograms> stepsPrograms = new List<StepPrograms>();
            // Subtracting dates gives 365 or 366 days, depending on whether the year starting at
            // "from" crosses a 29 February.
            int daysCount = (from.AddYears(1) - from).Days + 1;
            // Up to daysCount + 1 days are scanned: a year from "from" plus one or two extra days.
            // Example: a 365-day year gives daysCount 366, so indexes 0 to 366 are tried. The loop
            // stops early once enough steps are collected.
            for (int index = 0; index <= daysCount; index++)
            {
                // Only the first day keeps the caller's time of day, so steps already past on that
                // day are skipped. Every later day starts at midnight, so all of its steps
                // qualify.
                DateTime day = index == 0 ? from : from.AddDays(index).Date;

                stepsPrograms.AddRange(GetNextStepsConcrete(day, count, ignoreDerogatedSteps));
                if (stepsPrograms.Count >= count)
                {
                    // A single day can add up to count entries, so the running list may go past
                    // count. It is cut back to exactly count, in day order.
                    stepsPrograms = stepsPrograms.GetRange(0, count);
                    break;
                }
            }
            return stepsPrograms;
        }

        /// <summary>
        /// Gets the next x steps beginning from the specified time
        /// </summary>
        /// <param name="from">The time the step must be gte to</param>
        /// <param name="count">The number of steps to get</param>
        private IEnumerable<StepPrograms> GetNextStepsConcrete(DateTime from, int count, bool ignoreDerogatedSteps)
        {
            List<TimeProgramItem> programs = GetProgramsByDay(from).ToList();
            if (programs.Count == 0)
            {
                return new List<StepPrograms>();
            }

            // Each step is paired with its program, so the result can list every program sharing
            // an execution time.
            return programs.SelectMany(program => program.Steps
                .Select(step => new { Step = step, Program = program }))
                .OrderBy(item =>
                        {
                            if (item.Step.Type == StepType.Sunrise || item.Step.Type == StepType.Sunset)
                            {
                                // Sunrise and sunset steps are sorted by their concrete time for
                                // this day, not by their stored offset. A plain offset would not
                                // order them against fixed steps.
                                return from.Date + ComputeStepTime(from.Date, item.Step.Time, item.Step.Type);
                            }
                            return from.Date + item.Step.Time;
                        })
                .Where(item => (ignoreDerogatedSteps || !HasExceptions(TargetType.Step, from, item.Step.Id)))
                .Where(item =>
                        {
                            if (item.Step.Type == StepType.Sunrise)
                            {
                                // The computed time is clamped to the same day by EnsureDayLimit,
                                // so the date test here only matters if that clamp changes.
                                DateTime sunriseStepTime = from.Date + ComputeStepTime(from.Date, item.Step.Time, item.Step.Type);
                                return from <= sunriseStepTime && from.Date == sunriseStepTime.Date;
                            }

                            if (item.Step.Type == StepType.Sunset)
                            {
                                DateTime sunsetStepTime = from.Date + ComputeStepTime(from.Date, item.Step.Time, item.Step.Type);
                                return from <= sunsetStepTime && from.Date == sunsetStepTime.Date;
                            }
                            // Fixed steps compare their stored time directly with the time of day
                            // of "from". On later days "from" is midnight, so every fixed step
                            // passes.
                            return from.TimeOfDay <= item.Step.Time;
                        })
                .Where(item => item.Step.Actions.Any(IsStepActionIsRelatedToAVisibleItem))
                .GroupBy(
                    item => ComputeStepTime(from.Date, item.Step.Time, item.Step.Type),
                    item => item.Program)
                .Take(count)
                .Select(group => new StepPrograms { DayOfExecution = from, Time = group.Key, Programs = group.ToList() })
                .ToList();
        }

        /// <summary>
        /// Check if the related device or sequence of a step action are visible
        /// </summary>
        /// <param name="action">The step action</param>
        private bool IsStepActionIsRelatedToAVisibleItem(StepActionItem action)
        {
            // Scenes always count as visible. Devices and sequences count only if the lookup
            // succeeds; a failing lookup is logged and treated as not visible.
            switch (action.Type)
            {
                case StepActionType.Scene:
                    return true;
                case StepActionType.Device:
                    bool deviceExists = false;
                    try
                    {
                        deviceExists = m_DeviceWrapperService.GetDeviceByUrn(action.Target) != null;
                    }
                    catch (Exception exc)
                    {
                        Logger.Warn("Cannot get device by URN: " + action.Target + " - " + exc.Message, LoggerType.FileOnly);
                    }
                    return deviceExists;
                case StepActionType.Sequence:
                    bool sequenceExists = false;
                    try
                    {
                        sequenceExists = m_DeviceWrapperService.GetSequenceById(action.Target) != null;
                    }
                    catch (Exception exc)
                    {
                        Logger.Warn("Cannot get sequence by Id: " + action.Target + " - " + exc.Message, LoggerType.FileOnly);
                    }
                    return sequenceExists;
                case StepActionType.None:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets the sunset
        /// </summary>
        /// <param name="date">The date</param>
        private DateTime GetSunset(DateTime date)
        {
            // When connected the server's ephemerides are used, otherwise the sun time is computed
            // on the client from the server coordinates.
            if (m_SessionWrapperService.IsConnected)
            {
                EphemerideInfoData ephemerideData = ServerServant.GetEphemerides(date);
                return Serializer.Deserialize<DateTime>(ephemerideData.SunsetTime);
            }
            else
            {
                TimeInfoContainer info = TimeExtendedInfo.GetTimeInfo(date.Date, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                return info.SunsetTime;
            }
        }

        /// <summary>
        /// Gets the sunrise
        /// </summary>
        /// <param name="date">The date</param>
        private DateTime GetSunrise(DateTime date)
        {
            if (m_SessionWrapperService.IsConnected)
            {
                EphemerideInfoData ephemerideData = ServerServant.GetEphemerides(date);
                return Serializer.Deserialize<DateTime>(ephemerideData.SunriseTime);
            }
            else
            {
                TimeInfoContainer info = TimeExtendedInfo.GetTimeInfo(date.Date, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                return info.SunriseTime;
            }
        }

        /// <summary>
        /// Gets the next x steps beginning from the specified time asynchronously
        /// </summary>
        /// <param name="from">The time the step must be gte to</param>
        /// <param name="count">The number of steps to get</param>
        /// <param name="callback">The callback</param>
        /// <param name="synchronizeToUiThread">true to synchronize the result to the ui thread, else false</param>
        public void GetNextStepsAsync(DateTime from, int count, bool ignoreDerogatedSteps, Action<GenericAsyncServiceResult<List<StepPrograms>>> callback, bool synchronizeToUiThread = false)
        {
            // When disconnected nothing is scheduled and the callback is never called.
            if (m_SessionWrapperService.IsConnected)
            {
                ExecuteGenericAsyncServiceRequestAction(() => GetNextSteps(from, count, ignoreDerogatedSteps), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
            }
        }
        #endregion
        #endregion

        #region Abstract Members Implementation

        /// <summary>
        /// Subscribes to server events
        /// </summary>
        private void SubscribeToServerEvents()
        {
            if (TimeProgramServant == null)
                return;
            TimeProgramServant.ProgramExceptionsAdded += OnProgramExceptionsAdded;
            TimeProgramServant.ProgramExceptionsRemoved += OnProgramExceptionsRemoved;
            TimeProgramServant.ProgramExceptionsUpdated += OnProgramExceptionsUpdated;

            TimeProgramServant.TimeProgramsAdded += OnItemsChanged<TimeProgram>;
            TimeProgramServant.TimeProgramsRemoved += OnItemsChanged<TimeProgram>;
            TimeProgramServant.TimeProgramsUpdated += OnItemsChanged<TimeProgram>;

            TimeProgramServant.StepsAdded += OnItemsChanged<Step>;
            TimeProgramServant.StepsRemoved += OnItemsChanged<Step>;
            TimeProgramServant.StepsUpdated += OnItemsChanged<Step>;

            TimeProgramServant.WeekModelsAdded += OnWeekModelsAdded;
            TimeProgramServant.WeekModelsRemoved += OnWeekModelsRemoved;
            TimeProgramServant.WeekModelsUpdated += OnWeekModelsUpdated;

            TimeProgramServant.ProgramCalendarsUpdated += OnProgramCalendarsUpdated;

            TimeProgramServant.HouseStatusProgramsAdded += OnHouseStatusProgramsAdded;
            TimeProgramServant.HouseStatusProgramsRemoved += OnHouseStatusProgramsRemoved;
            TimeProgramServant.HouseStatusProgramsUpdated += OnHouseStatusProgramsUpdated;

            TimeProgramServant.StepsPlayed += OnStepsPlayed;
        }

        /// <summary>
        /// Unsubscribes from server events
        /// </summary>
        private void UnsubscribeFromServerEvents()
        {
            if (TimeProgramServant == null)
                return;
            TimeProgramServant.ProgramExceptionsAdded -= OnProgramExceptionsAdded;
            TimeProgramServant.ProgramExceptionsRemoved -= OnProgramExceptionsRemoved;
            TimeProgramServant.ProgramExceptionsUpdated -= OnProgramExceptionsUpdated;

            TimeProgramServant.TimeProgramsAdded -= OnItemsChanged<TimeProgram>;
            TimeProgramServant.TimeProgramsRemoved -= OnItemsChanged<TimeProgram>;
            TimeProgramServant.TimeProgramsUpdated -= OnItemsChanged<TimeProgram>;

            TimeProgramServant.StepsAdded -= OnItemsChanged<Step>;
            TimeProgramServant.StepsRemoved -= OnItemsChanged<Step>;
            TimeProgramServant.StepsUpdated -= OnItemsChanged<Step>;

            TimeProgramServant.WeekModelsAdded -= OnWeekModelsAdded;
            TimeProgramServant.WeekModelsRemoved -= OnWeekModelsRemoved;
            TimeProgramServant.WeekModelsUpdated -= OnWeekModelsUpdated;

            TimeProgramServant.ProgramCalendarsUpdated -= OnProgramCalendarsUpdated;

            TimeProgramServant.HouseStatusProgramsAdded -= OnHouseStatusProgramsAdded;
            TimeProgramServant.HouseStatusProgramsRemoved -= OnHouseStatusProgramsRemoved;
            TimeProgramServant.HouseStatusProgramsUpdated -= OnHouseStatusProgramsUpdated;

            TimeProgramServant.StepsPlayed -= OnStepsPlayed;
        }

        private void OnStepsPlayed(object sender, TimeProgramItemsEventArgs<Step> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;


            List<int> playedSteps = e.Data.ConvertAll(step => step.Id);
            // The time stamp is the client clock at the moment the event is handled.
            EventAggregator.GetEvent<StepsPlayedEvent>().Publish(new StepsPlayedPayload { Date = m_ClockService.CurrentTime, PlayedStepIds = playedSteps });
        }

        /// <summary>
        /// Invoqued for each event from TimeProgramServant 
        /// </summary>
        /// <typeparam name="T">The type of the item that returned by the event</typeparam>
        private void OnItemsChanged<T>(object sender, TimeProgramItemsEventArgs<T> e) where T : Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItem
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            // The time program cache is dropped, not patched, so the next access reloads it from
            // the server. Any added, removed or updated program or step triggers this.
            if (m_TimePrograms != null)
            {
                m_TimePrograms.Clear();
                m_TimePrograms = null;
            }

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.TimePrograms
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        /// <summary>
        /// Occurs when programCalendar is updated on the server
        /// </summary>
        private void OnProgramCalendarsUpdated(object sender, TimeProgramItemsEventArgs<ProgramCalendar> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            // SingleOrDefault throws if the event carries more than one calendar.
            ProgramCalendar programCalendar = e.Data.SingleOrDefault();
            if (programCalendar == null)
                return;

            // SetDefaultWeek flags the cached models, then the default week and the exceptions are
            // dropped, so both reload on next access.
            SetDefaultWeek(programCalendar.DefaultWeek);
            m_DefaultWeek = null;
            m_ProgramExceptions = null;

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.ProgramCalendar
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        /// <summary>
        /// Occurs when week models are updated on the server
        /// </summary>
        private void OnWeekModelsUpdated(object sender, TimeProgramItemsEventArgs<WeekModel> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<WeekModelItem> updatedWeeks = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertFromWeekModel);

            updatedWeeks.ForEach(UpdateWeek);

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.WeekModels,
                UpdatedItems = new List<TimeProgrammationItemBase>(updatedWeeks)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        /// <summary>
        /// Occurs when week models are removed from the server
        /// </summary>
        private void OnWeekModelsRemoved(object sender, TimeProgramItemsEventArgs<WeekModel> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<WeekModelItem> removedWeeks = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertFromWeekModel);

            List<int> removedWeekIds = removedWeeks.ConvertAll(week => week.Id);
            // Removed models leave the cache. Calendar exceptions that point at them then resolve
            // to no model in GetWeekModelForDay.
            WeekModels.RemoveAll(week => removedWeekIds.Contains(week.Id));

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.WeekModels,
                RemovedItems = new List<TimeProgrammationItemBase>(removedWeeks)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        /// <summary>
        /// Occurs when week models are added to the server
        /// </summary>
        private void OnWeekModelsAdded(object sender, TimeProgramItemsEventArgs<WeekModel> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<WeekModelItem> addedWeeks = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertFromWeekModel);

            WeekModels.AddRange(addedWeeks);

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.WeekModels,
                AddedItems = new List<TimeProgrammationItemBase>(addedWeeks)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        private void OnHouseStatusProgramsUpdated(object sender, TimeProgramItemsEventArgs<HouseStatusProgramsWithData> e)
        {
            // Unlike the other handlers, an empty list still publishes a change event.
            if (e == null || e.Data == null)
                return;

            List<HouseStatusProgramsItem> updatedHousesStatus = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertHouseStatusProgramsModel);
            updatedHousesStatus.ForEach(UpdateHouseStatus);

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.HouseStatusPrograms,
                UpdatedItems = new List<TimeProgrammationItemBase>(updatedHousesStatus)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        private void OnHouseStatusProgramsRemoved(object sender, TimeProgramItemsEventArgs<HouseStatusProgramsWithData> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<HouseStatusProgramsItem> removedHousesStatus = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertHouseStatusProgramsModel);

            // Only the program ids listed in the event are taken out of each matching state. The
            // house status itself stays unless a state list becomes empty.
            foreach (HouseStatusProgramsItem hsp in removedHousesStatus)
            {
                HouseStatusProgramsItem hs = HouseStatusPrograms.FirstOrDefault(h => h.Id == hsp.Id);
                if (hs != null)
                {
                    foreach (var stateId in hsp.ProgramsIdsByState)
                    {
                        var programsCollec = hs.ProgramsByState.FirstOrDefault(h => h.State == stateId.State);
                        if (programsCollec != null)
                        {
                            programsCollec.Programs.RemoveAll(tp => stateId.ProgramIds.Contains(tp.Id));
                        }
                        var programIdsCollec = hs.ProgramsIdsByState.FirstOrDefault(p => p.State == stateId.State);
                        if (programIdsCollec != null)
                        {
                            programIdsCollec.ProgramIds.RemoveAll(tp => stateId.ProgramIds.Contains(tp));
                        }
                    }
                }
            }

            // A house status is removed once any one of its states has no programs left.
            List<HouseStatusProgramsItem> emptyHousesStatus = HouseStatusPrograms.Where(hsp => hsp.ProgramsByState.Any(ps => ps.Programs.Count == 0)).ToList();
            List<int> removedStatusIds = emptyHousesStatus.ConvertAll(s => s.Id);
            HouseStatusPrograms.RemoveAll(houseStatus => removedStatusIds.Contains(houseStatus.Id));

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.HouseStatusPrograms,
                RemovedItems = new List<TimeProgrammationItemBase>(removedHousesStatus)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        private void OnHouseStatusProgramsAdded(object sender, TimeProgramItemsEventArgs<HouseStatusProgramsWithData> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<HouseStatusProgramsItem> addedHousesStatus = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertHouseStatusProgramsModel);
            List<HouseStatusProgramsItem> editedHousesStatus = new List<HouseStatusProgramsItem>();

            foreach (HouseStatusProgramsItem hsp in addedHousesStatus)
            {
                HouseStatusProgramsItem hs = HouseStatusPrograms.FirstOrDefault(h => h.Id == hsp.Id);
                if (hs == null)
                {
                    // New house statuses are cached but not listed in AddedItems. Only existing
                    // ones that gained programs or ids are reported.
                    HouseStatusPrograms.Add(hsp);
                }
                else
                {
                    foreach (var state in hsp.ProgramsByState)
                    {
                        ProgramsByStateItem programByState = hs.ProgramsByState.FirstOrDefault(ps => ps.State == state.State);

                        if (programByState != null)
                        {

                            // Programs already present by id in the state are skipped, so repeated
                            // events do not add duplicates. States missing from the cached item
                            // are not created.
                            var programsToAdd = state.Programs.Where(timeProgram => programByState.Programs.FirstOrDefault(p => p.Id == timeProgram.Id) == null);
                            foreach (var timeProgram in programsToAdd)
                            {
                                programByState.Programs.Add(timeProgram);
                                if (!editedHousesStatus.Contains(hsp))
                                    editedHousesStatus.Add(hsp);
                            }
                        }
                    }

                    foreach (var stateId in hsp.ProgramsIdsByState)
                    {
                        ProgramIdsByStateItem programIdsByState = hs.ProgramsIdsByState.FirstOrDefault(p => p.State == stateId.State);

                        if (programIdsByState != null)
                        {

                            var programIdsToAdd = stateId.ProgramIds.Where(timeProgramId => !programIdsByState.ProgramIds.Contains(timeProgramId));
                            foreach (var timeProgramId in programIdsToAdd)
                            {
                                programIdsByState.ProgramIds.Add(timeProgramId);
                                if (!editedHousesStatus.Contains(hsp))
                                    editedHousesStatus.Add(hsp);
                            }
                        }
                    }
                }
            }

            // Send event for the associated presenter
            ConfigurationChangedPayload payload = new ConfigurationChangedPayload
            {
                Type = TimeProgrammationType.HouseStatusPrograms,
                AddedItems = new List<TimeProgrammationItemBase>(editedHousesStatus)
            };
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Publish(payload);
        }

        /// <summary>
        /// Occurs when program exceptions are removed
        /// </summary>
        private void OnProgramExceptionsRemoved(object sender, TimeProgramItemsEventArgs<ProgramException> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<int> deletedExceptionsIds = e.Data.ConvertAll(item => item.Id);
            List<ProgramExceptionItem> impactedExceptions =
                ProgramExceptions.FindAll(item => deletedExceptionsIds.Contains(item.Id));

            // Ids not in the cache mean nothing changed locally, so no events are published.
            if (impactedExceptions.Count == 0)
                return;

            // Suppress from memory
            ProgramExceptions.RemoveAll(item => deletedExceptionsIds.Contains(item.Id));

            // The removed exceptions are passed on, so their steps are recomputed and now read as
            // active.
            UpdateCalendar(impactedExceptions);
            UpdateSteps(impactedExceptions);
        }

        /// <summary>
        /// Occurs when program exceptions are added
        /// </summary>
        private void OnProgramExceptionsAdded(object sender, TimeProgramItemsEventArgs<ProgramException> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            List<ProgramExceptionItem> newExceptions = e.Data.ConvertAll(TimeProgrammationObjectConverter.ConvertFromException)
                .FindAll(exception => exception.Type != TargetType.System);
            if (newExceptions.Count == 0)
                return;
            // Cache first, then events, so listeners reading state see the new exceptions.
            ProgramExceptions.AddRange(newExceptions);
            UpdateCalendar(newExceptions);
            UpdateSteps(newExceptions);
        }

        /// <summary>
        /// Occurs when a program exceptions is updated (added and removed in one shot)
        /// </summary>
        private void OnProgramExceptionsUpdated(object sender, TimeProgramItemsEventArgs<ProgramException> e)
        {
            if (e == null || e.Data == null || e.Data.Count == 0)
                return;

            // Updated exceptions keep their ids. Old versions are found by id and replaced by the
            // new ones.
            List<int> deletedExceptionsIds = e.Data.ConvertAll(item => item.Id);
            List<ProgramExceptionItem> oldExceptions =
                ProgramExceptions.FindAll(item => deletedExceptionsIds.Contains(item.Id));

            // If none of the ids are cached, the update is ignored and the new versions are not
            // added.
            if (oldExceptions.Count == 0)
                return;

            // Suppress from memory
            ProgramExceptions.RemoveAll(item => deletedExceptionsIds.Contains(item.Id));
            List<ProgramExceptionItem> newExceptions = e.Data
                .ConvertAll(TimeProgrammationObjectConverter.ConvertFromException)
                .FindAll(exception => exception.Type != TargetType.System);


            // When every new version is a System exception, the old ones are removed from the
            // cache without any event being published.
            if (newExceptions.Count == 0)
            {
                return;
            }

            ProgramExceptions.AddRange(newExceptions);
            UpdateCalendar(newExceptions);
            UpdateSteps(newExceptions);
        }

        protected override void OnCommunicationConnected(object sender)
        {
            // Subscribing reads TimeProgramServant, which fetches the servant from the current
            // session when it is not yet cached.
            SubscribeToServerEvents();
        }

        protected override void OnCommunicationDisconnected(object sender)
        {
            // Handlers are detached before ClearData drops the servant reference. Otherwise the
            // getter would fetch the servant from the session and could miss the one the handlers
            // were attached to.
            UnsubscribeFromServerEvents();
            ClearData();
        }

        protected override void OnCommunicationLost(object sender)
        {
            UnsubscribeFromServerEvents();
            ClearData();
        }

        protected override void OnServerClosing(object sender)
        {
            UnsubscribeFromServerEvents();
            ClearData();
        }
        #endregion
    }
}
