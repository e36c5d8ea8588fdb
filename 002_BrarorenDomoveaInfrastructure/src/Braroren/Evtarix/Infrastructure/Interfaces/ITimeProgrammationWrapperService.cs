/*
 * Declares the contract for time programmation: week models, the programmation of a day,
 * derogation states at day, hour and step-action level, and the next steps from a given time.
 * Every operation comes as a pair: a blocking method, and an Async twin that takes the same
 * arguments plus a callback and an optional synchronizeToUiThread flag that defaults to false.
 * When the blocking method returns a value, its twin hands that value back through
 * GenericAsyncServiceResult of the same type. When the blocking method is void, its twin reports
 * through GenericAsyncServiceResponse.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Common.Services;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    /// <summary>
    /// Adding an operation here means adding both signatures. In the Async one, the callback goes
    /// before synchronizeToUiThread so that the flag can stay optional.
    /// </summary>
    public interface ITimeProgrammationWrapperService
    {
        List<WeekModelItem> GetWeekModels();
        void GetWeekModelsAsync(Action<GenericAsyncServiceResult<List<WeekModelItem>>> callback, bool synchronizeToUiThread = false);
        /// <summary>
        /// Day and hour states come back as a DerogationState value, while a step action is queried
        /// only as a yes-or-no answer. Each query takes the calendar day alongside the item being
        /// checked.
        /// </summary>
        DerogationState GetDayState(DateTime day, DayProgrammationItem dayProgrammationItem);
        void GetDayStateAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResult<DerogationState>> callback, bool synchronizeToUiThread = false);
        DerogationState GetHourState(DateTime day, HourProgrammationItem hourProgrammationItem);
        void GetHourStateAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResult<DerogationState>> callback, bool synchronizeToUiThread = false);
        bool IsStepActionDerogate(DateTime day, StepActionItem stepAction);
        void IsStepActionDerogateAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResult<bool>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// The three Derogate methods and the three Activate methods below mirror each other: the
        /// same granularity, the same arguments and no return value.
        /// </summary>
        void DerogateDay(DateTime day, DayProgrammationItem dayProgrammationItem);
        void DerogateDayAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void DerogateHour(DateTime day, HourProgrammationItem hourProgrammationItem);
        void DerogateHourAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void DerogateStepAction(DateTime day, StepActionItem stepAction);
        void DerogateStepActionAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void ActivateDay(DateTime day, DayProgrammationItem dayProgrammationItem);
        void ActivateDayAsync(DateTime day, DayProgrammationItem dayProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void ActivateHour(DateTime day, HourProgrammationItem hourProgrammationItem);
        void ActivateHourAsync(DateTime day, HourProgrammationItem hourProgrammationItem, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        void ActivateStepAction(DateTime day, StepActionItem stepAction);
        void ActivateStepActionAsync(DateTime day, StepActionItem stepAction, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// GetIntervalProgrammation below takes the same pair of begin and end bounds and returns a
        /// dictionary from DateTime to WeekModelItem.
        /// </summary>
        void SetPeriodForWeekModel(WeekModelItem weekModel, DateTime beginDate, DateTime endDate);
        void SetPeriodForWeekModelAsync(WeekModelItem weekModel, DateTime beginDate, DateTime endDate, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        Dictionary<DateTime, WeekModelItem> GetIntervalProgrammation(DateTime beginDate, DateTime endDate);
        void GetIntervalProgrammationAsync(DateTime beginDate, DateTime endDate, Action<GenericAsyncServiceResult<Dictionary<DateTime, WeekModelItem>>> callback, bool synchronizeToUiThread = false);

        DayProgrammationItem GetDayProgrammation(DateTime day);
        void GetDayProgrammationAsync(DateTime day, Action<GenericAsyncServiceResult<DayProgrammationItem>> callback, bool synchronizeToUiThread = false);
        /// <summary>
        /// Takes a start time, a count and a flag for skipping derogated steps, and returns a list
        /// of StepPrograms. The Async form keeps that parameter order ahead of the callback.
        /// </summary>
        List<StepPrograms> GetNextSteps(DateTime from, int count, bool ignoreDerogatedSteps);
        void GetNextStepsAsync(DateTime from, int count, bool ignoreDerogatedSteps, Action<GenericAsyncServiceResult<List<StepPrograms>>> callback, bool synchronizeToUiThread = false);
    }
}
