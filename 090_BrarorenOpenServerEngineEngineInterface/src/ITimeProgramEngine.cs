/*
 * Combines the client-facing configuration and the house status runtime queries with direct
 * management of the time program entities. Time programs, steps, week models and program
 * exceptions share one pattern: get all, get by int ids, add a list and receive a list back,
 * update a list, and remove all or by ids. Steps can also be fetched, added and removed by time
 * program id. Program calendars are only read and updated, and week histories are only read.
 * Ephemerides are read for one date or for a date range.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The time program engine: time programs, steps, week models and histories, calendars,
    /// exceptions, house statuses and ephemerides.
    /// </summary>
    public interface ITimeProgramEngine : ITimeProgramConfiguration, ITimeProgramRuntime
    {
        /// <summary>
        /// Fired with the step each time a step is played.
        /// </summary>
        event Action<StepBO> StepPlayed;

        #region TimePrograms

        List<TimeProgramBO> GetAllTimePrograms();

        List<TimeProgramBO> GetTimeProgramsByIds(List<int> ids);

        /// <summary>
        /// The Add methods return a list of the same type they receive, whereas the Update and
        /// Remove methods return nothing.
        /// </summary>
        List<TimeProgramBO> AddTimePrograms(List<TimeProgramBO> timePrograms);

        void UpdateTimePrograms(List<TimeProgramBO> timePrograms);

        void RemoveAllTimePrograms();

        void RemoveTimeProgramsByIds(List<int> ids);

        bool CanAddTimeProgramRecording();

        void SendTimeProgramsRecording(List<TimeProgramBO> timePrograms);

        /// <summary>
        /// Devices are named by URN strings, the same key the IDeviceEngine indexer takes.
        /// </summary>
        void AddTimeProgramRDevices(int timeProgamId, List<string> deviceUrn);

        #endregion

        #region Steps

        List<StepBO> GetAllSteps();

        List<StepBO> GetStepsByIds(List<int> ids);

        List<StepBO> GetStepByTimeProgramId(int timeProgramId);

        List<StepBO> AddStepsByTimeProgramId(List<StepBO> steps, int timeProgramId);

        void UpdateSteps(List<StepBO> steps);

        void RemoveAllSteps();

        void RemoveStepsByIds(List<int> ids);

        void RemoveStepsByTimeProgramIds(List<int> timeProgramIds);

        void PlayStep(int id);

        #endregion

        #region WeekModels and WeekHistories

        /// <summary>
        /// GetAllWeekModels takes withData and GetWeekModelsByIds takes includeData, yet both
        /// return WeekModelWithDataBO whichever way the flag is set.
        /// </summary>
        List<WeekModelWithDataBO> GetAllWeekModels(bool withData);

        List<WeekModelWithDataBO> GetWeekModelsByIds(List<int> ids, bool includeData);

        List<WeekModelWithDataBO> AddWeekModels(List<WeekModelWithDataBO> weekModels);

        void UpdateWeekModels(List<WeekModelWithDataBO> weekModels);

        void RemoveAllWeekModels();

        void RemoveWeekModelsByIds(List<int> ids);

        List<WeekHistoryBO> GetAllWeekHistories();

        List<WeekHistoryBO> GetWeekHistoriesByWeekModelId(int weekModelId);

        List<WeekHistoryBO> GetWeekHistoriesByWeekModelIdAndDates(int weekModelId, DateTime sinceDate, DateTime toDate);

        #endregion

        #region ProgramCalendars and ProgramExceptions

        List<ProgramCalendarBO> GetAllProgramCalendars();

        void UpdateProgramCalendars(List<ProgramCalendarBO> programCalendars);

        List<ProgramExceptionBO> GetAllProgramExceptions();

        List<ProgramExceptionBO> GetProgramExceptionsByIds(List<int> ids);

        List<ProgramExceptionBO> AddProgramExceptions(List<ProgramExceptionBO> programExceptions);

        void UpdateProgramExceptions(List<ProgramExceptionBO> programExceptions);

        void RemoveAllProgramExceptions();

        void RemoveProgramExceptionsByIds(List<int> ids);

        #endregion

        #region HouseStatuses and Ephemeris

        void UpdateHouseStatuses(List<HouseStatusProgramsWithDataBO> houseStatuses);

        /// <summary>
        /// Returns a list for a date range, while GetEphemeris returns a single EphemerideData for
        /// one date.
        /// </summary>
        List<EphemerideData> GetAllEphemeris(DateTime since, DateTime to);

        EphemerideData GetEphemeris(DateTime date);

        #endregion
    }
}
