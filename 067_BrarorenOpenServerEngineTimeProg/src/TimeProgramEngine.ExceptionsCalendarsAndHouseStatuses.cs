using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using log4net;



namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// The Engine for TimeProgram.
    /// </summary>
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {

        #region ITimeProgramEngine implementation


        #region Removes

        /// <summary>
        /// Removes Program Exceptions by ids.
        /// </summary>
        /// <param name="ids">Program Exceptions ids to remove.</param>
        public void RemoveProgramExceptionsByIds(List<int> ids)
        {
            // Null or empty input is a no-op, so the DAL is never called with nothing to remove.
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            TryCatch(() => DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.RemoveByIds(ids));
        }

        /// <summary>
        /// Removes Program Exception by type and target.
        /// </summary>
        /// <param name="type">The automation type for wich it is written.</param>
        /// <param name="target">Target string identifier.</param>
        public void RemoveProgramExceptionByTypeAndTarget(TimeProgramType type, string target)
        {
            // With no target, nothing is removed; the DAL is not asked to match on type alone.
            if (string.IsNullOrEmpty(target))
            {
                return;
            }

            TryCatch(() => DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.RemoveByTarget(type, target));
        }

        #endregion


        #region Adders & Updaters

        /// <summary>
        /// Adds program exceptions.
        /// </summary>
        /// <param name="programExceptions">List of programs exceptions to add.</param>
        /// <returns>Returns a list of ProgramExceptionBO corresponding to the newlly added ProgramExceptionBO.</returns>
        public List<ProgramExceptionBO> AddProgramExceptions(List<ProgramExceptionBO> programExceptions)
        {
            // Null or empty input returns a new empty list rather than null, matching the result
            // of an add where every item was a duplicate.
            if (programExceptions == null || programExceptions.Count == 0)
            {
                return new List<ProgramExceptionBO>();
            }

            return TryCatch(() =>
            {
                // Collects duplicates first so the list being iterated is left unchanged during
                // the scan. Each candidate costs one DAL query, so N exceptions means N lookups
                // before the add.
                var ignoredExceptions = new List<ProgramExceptionBO>();
                programExceptions.ForEach(exception =>
                {
                    List<ProgramExceptionDO> existings = DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.GetFromBeginDateToEndDateByAutomationTypes(exception.BeginDate,
                                                                                                                                                        exception.EndDate,
                                                                                                                                                        new List<TimeProgramType> { exception.Type });

                    // An exception is skipped when any stored exception of the same type
                    // overlapping its date range already has the same target; the dates come from
                    // the DAL query, the target check is done here.
                    if (existings.Count(ex => ex.Target == exception.Target) > 0)
                    {
                        ignoredExceptions.Add(exception);
                    }
                });

                if (TimeProgramEngine.logger.IsDebugEnabled)
                {
                    TimeProgramEngine.logger.DebugFormat("{0} exceptions ignored during add operation", ignoredExceptions.Count);
                }
                // Removal happens after the loop because removing from programExceptions while
                // ForEach enumerates it would throw. This mutates the caller's list: on return it
                // holds only the exceptions that were sent to the DAL.
                ignoredExceptions.ForEach(ignoredException => programExceptions.Remove(ignoredException));

                List<ProgramExceptionDO> exceptionsDO = ObjectConverter.ConvertFromListProgramExceptionBO(programExceptions);
                List<ProgramExceptionDO> ret = DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.Add(exceptionsDO);
                // The returned list reflects what the DAL reports as added, so it excludes ignored
                // duplicates and may be shorter than the input; if every input was a duplicate, an
                // empty list is passed to Add.
                return ObjectConverter.ConvertFromListProgramExceptionDO(ret);
            });
        }

        /// <summary>
        /// Updates existing program exceptions with ones provided.
        /// </summary>
        /// <param name="programExceptions">List of programs exceptions to update.</param>
        public void UpdateProgramExceptions(List<ProgramExceptionBO> programExceptions)
        {
            if (programExceptions == null || programExceptions.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptionsDO = ObjectConverter.ConvertFromListProgramExceptionBO(programExceptions);
                // Set receives the converted list as is; no existence check is made here, so the
                // outcome for unknown ids depends on the DAL.
                DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.Set(exceptionsDO);
            });
        }

        #endregion


        #region Getters

        /// <summary>
        /// Gets the timeprogram item corresponding to the provided program exception.
        /// </summary>
        /// <param name="programException">The program exception.</param>
        /// <returns>Returns and ITimeProgramBO object corresponding to the provided program</returns>
        public ITimeProgramBO GetProgramExceptionItem(ProgramExceptionBO programException)
        {
            ITimeProgramBO ret = null;
            if (programException != null &&
                !string.IsNullOrEmpty(programException.Target))
            {
                // Target holds a serialized int id; a target that does not deserialize to an int
                // fails here, outside any TryCatch.
                int id = m_Serializer.Deserialize<int>(programException.Target);

                // Types without a case below leave ret null, as does an id with no matching item,
                // since each lookup uses FirstOrDefault.
                switch (programException.Type)
                {
                    case TimeProgramType.Week:
                        // The false flag is passed unchanged to GetWeekModelsByIds; the lookup is
                        // made by a single id in a one-element list.
                        ret = GetWeekModelsByIds(new List<int> { id }, false).FirstOrDefault();
                        break;
                    case TimeProgramType.Step:
                        ret = GetStepsByIds(new List<int> { id }).FirstOrDefault();
                        break;
                    case TimeProgramType.Action:
                        ret = GetStepActionsByIds(new List<int> { id }).FirstOrDefault();
                        break;
                    case TimeProgramType.Program:
                        ret = GetTimeProgramsByIds(new List<int> { id }).FirstOrDefault();
                        break;
                }
            }
            return ret;
        }

        #endregion


        #endregion


        #region ITimeProgramConfiguration implementation

        /// <summary>
        /// Retrieves all program calendars from DAL
        /// </summary>
        /// <returns>List of ProgramCalendarBO</returns>
        public List<ProgramCalendarBO> GetAllProgramCalendars()
        {
            return TryCatch(() =>
            {

                List<ProgramCalendarDO> calendarsDO = DALAccessor.Instance.DataLayer.ProgramCalendarCRUD.Get();

                // A null result from the DAL is mapped to an empty list so callers never receive
                // null.
                if (calendarsDO == null)
                {
                    return new List<ProgramCalendarBO>();
                }

                return ObjectConverter.ConvertFromListProgramCalendarDO(calendarsDO);
            });
        }

        /// <summary>
        /// Update instance with all input parameters
        /// </summary>
        /// <param name="currentWeek">Current week</param>
        /// <param name="defaultWeek">Default Week</param>
        /// <param name="state">CalendarState</param>
        public void UpdateProgramCalendars(int currentWeek, int defaultWeek, CalendarState state)
        {
            TryCatch(() =>
            {
                // Calendar fields are passed as separate values rather than as an object; no range
                // check is done on the week numbers here.
                DALAccessor.Instance.DataLayer.ProgramCalendarCRUD.UpdateCalendar(currentWeek,
                                                                                  defaultWeek, 
                                                                                  state);
            });
        }

        /// <summary>
        /// Update instance with all input parameters
        /// </summary>
        /// <param name="programCalendars">List of calendars</param>
        public void UpdateProgramCalendars(List<ProgramCalendarBO> programCalendars)
        {
            // Each calendar is written by its own call, and so in its own TryCatch, so a failure
            // on one does not stop the rest. A null list throws here because there is no guard,
            // unlike AddProgramCalendars.
            programCalendars.ForEach(calendar => UpdateProgramCalendars(calendar.CurrentWeek,
                                                                        calendar.DefaultWeek,
                                                                        calendar.State));
        }

        /// <summary>
        /// Add new program calendars
        /// </summary>
        /// <param name="calendars">List of calendars</param>
        public void AddProgramCalendars(List<ProgramCalendarBO> calendars)
        {
            if (calendars == null || calendars.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                List<ProgramCalendarDO> calendarsDO = ObjectConverter.ConvertFromListProgramCalendarBO(calendars);
                DALAccessor.Instance.DataLayer.ProgramCalendarCRUD.Add(calendarsDO);
            });
        }

        #endregion


        #region ITimeProgramRuntime implementation

        /// <summary>
        /// Gets all house statuses from DAL and by corresponding time programs if 
        /// requested.
        /// </summary>
        /// <param name="withData">Flag indicating if the associatd data have to be returned.</param>
        /// <returns>Returns a list of house statuses with the data of their time programs if withData flag is setted to true.
        /// Otherwise, only the ids of the associated time programs are returned.</returns>
        public List<HouseStatusProgramsWithDataBO> GetAllHouseStatuses(bool withData)
        {
            return TryCatch(() =>
            {
                List<HouseStatusProgramDO> dataObjects = DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.Get();

                if (withData)
                {
                    // Both branches group the same rows by house status; only the shape of each
                    // value differs, full TimeProgramBO lists or just their ids.
                    return ObjectConverter.ConvertFromDictionaryHouseStatusProgramDO(GetHouseStatusesWithDataBO(dataObjects));
                }
                else
                {
                    return ObjectConverter.ConvertFromDictionaryHouseStatusProgramDO(GetHouseStatusesBO(dataObjects));
                }
            });
        }

        /// <summary>
        /// Gets house statuses from BO with all complete associated data:
        ///     BO(0, Dictionary of (State, List of TimeProgramBO))
        /// </summary>
        /// <param name="dataObjects">DAL objct repreenting a house status.</param>
        /// <returns>Returns a dictionnary of house statuses associated with dictionaries of states and their correspondent time programs.</returns>
        private Dictionary<int, Dictionary<ProgramState, List<TimeProgramBO>>> GetHouseStatusesWithDataBO(IEnumerable<HouseStatusProgramDO> dataObjects)
        {
            // Grouping keeps one entry per HouseStatusId, so ToDictionary cannot meet duplicate
            // keys. The rows in a group are not used: each key triggers a fresh DAL lookup by
            // house status id.
            return dataObjects
                    .GroupBy(dataObject => dataObject.HouseStatusId)
                    .ToDictionary(g => g.Key, g => GetTimeProgramsByHouseStatusId(g.Key));
        }

        /// <summary>
        /// Gets house statuses from BO with all complete associated data:
        ///     BO(0, Dictionary of (State, List of TimeProgramId))
        /// </summary>
        /// <param name="dataObjects">DAL objct repreenting a house status.</param>
        /// <returns>Returns a dictionnary of house statuses associated with dictionaries of states and their correspondent time programs ids.</returns>
        private Dictionary<int, Dictionary<ProgramState, List<int>>> GetHouseStatusesBO(IEnumerable<HouseStatusProgramDO> dataObjects)
        {
            return dataObjects
                    .GroupBy(dataObject => dataObject.HouseStatusId)
                    .ToDictionary(g => g.Key, g => GetTimeProgramIdsByHouseStatusId(g.Key));
        }

        /// <summary>
        /// Gets house statuses by provided Ids from BO.
        /// </summary>
        /// <param name="ids">List of house statuses ids.</param>
        /// <param name="withData">If true, returns datas associated to the provided houses statuses, otherwise
        /// only the ids of the associated time programs will be returned.</param>
        /// <returns>Returns a list of house statuses with the data of their time programs if withData flag is setted to true.
        /// Otherwise, only the ids of the associated time programs are returned.</returns>
        public List<HouseStatusProgramsWithDataBO> GetHouseStatusesByIds(List<int> ids, bool withData)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<HouseStatusProgramsWithDataBO>();
            }

            return TryCatch(() =>
            {
                // The per-status lists are flattened into rows so the same grouping helpers as
                // GetAllHouseStatuses can be reused. Ids the DAL returns nothing for produce no
                // entry in the result.
                List<HouseStatusProgramDO> dataObjects = DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.GetProgramsByHouseStatuses(ids).SelectMany(houseStatus => houseStatus.Value).ToList();
                if (withData)
                {
                    return ObjectConverter.ConvertFromDictionaryHouseStatusProgramDO(GetHouseStatusesWithDataBO(dataObjects));
                }
                return ObjectConverter.ConvertFromDictionaryHouseStatusProgramDO(GetHouseStatusesBO(dataObjects));
            });
        }

        /// <summary>
        /// Gets time programs by house status id from DAL.
        /// </summary>
        /// <param name="houseStatusId">House status id.</param>
        /// <returns>Returns a dictionnary of time programs by house status.</returns>
        private Dictionary<ProgramState, List<TimeProgramBO>> GetTimeProgramsByHouseStatusId(int houseStatusId)
        {
            // A negative id yields an empty state map without querying the DAL.
            if (houseStatusId < 0)
            {
                return new Dictionary<ProgramState, List<TimeProgramBO>>();
            }

            Dictionary<ProgramState, List<HouseStatusProgramDO>> houseStatusPrograms = DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.GetProgramsByHouseStatus(houseStatusId);
            if (houseStatusPrograms == null)
            {
                return new Dictionary<ProgramState, List<TimeProgramBO>>();
            }

            var states = new Dictionary<ProgramState, List<TimeProgramBO>>();
            // One GetTimeProgramsByIds call per state. Dictionary.Add is safe from duplicate keys
            // here because the source is itself keyed by ProgramState.
            houseStatusPrograms.ToList().ForEach(programsByHouseStatus => states.Add(programsByHouseStatus.Key, GetTimeProgramsByIds(programsByHouseStatus.Value.ConvertAll(t => t.TimeProgramId))));

            return states;
        }

        /// <summary>
        /// Gets time programs ids by house status id from DAL.
        /// </summary>
        /// <param name="houseStatusId">House status id.</param>
        /// <returns>Returns a dictionnary of time programs ids by house status.</returns>
        private Dictionary<ProgramState, List<int>> GetTimeProgramIdsByHouseStatusId(int houseStatusId)
        {
            // Derived from the full lookup, so ids are those of programs actually returned; an id
            // whose program is not found by GetTimeProgramsByIds is dropped rather than kept as a
            // bare id. Example: state rows with ids 3 and 7 where only 3 resolves give a list
            // holding only 3.
            return GetTimeProgramsByHouseStatusId(houseStatusId).ToDictionary(state => state.Key, programs => programs.Value.ConvertAll(program => program.Id));
        }

        #endregion
    }
}
