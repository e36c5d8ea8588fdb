/*
 * Stores, updates and removes week models and reads and removes program exceptions through the
 * data layer singleton, running the data work of every public method inside TryCatch. Removal
 * protects the default week read from the first program calendar, moves the current week to the
 * default when it is among the removed ids, deletes history, day links and week rows in that
 * order, then raises a remove event. Adding enforces a combined cap of 50 week models and inserts
 * each week separately so its generated id can be used to store its day programs. Updates rewrite
 * the week rows and then replace all of their day links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Messaging;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using DALAccessor = Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using log4net;

// ReSharper disable once CheckNamespace
namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {
        /// <summary>
        /// Strips the default week id from the caller's list in place, so the caller sees the list
        /// without it after the call returns.
        /// </summary>
        public void RemoveWeekModelsByIds(List<int> ids)
        {
            // A null or empty list does nothing and raises no event.
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            // preserve default WeekModel
            int weekModelDefaultId = GetDefaultWeekId();
            // Every occurrence is taken out, so the default week is kept even if the caller passes
            // the default id more than once.
            ids.RemoveAll(id => id == weekModelDefaultId);

            // If the default week was the only id passed, for example default 3 and ids {3, 3},
            // the list is now empty and nothing is removed or announced.
            if (ids.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                // if current week day is to remove => set current week day to default week day
                int weekModelCurrentId = GetCurrentWeekId();
                // The current week is moved to the default before any deletion. With no calendar
                // both helpers return 0, and 0 has already been stripped from ids, so this branch
                // cannot fire in that case.
                if (ids.Contains(weekModelCurrentId))
                {
                    UpdateCurrentWeek(weekModelDefaultId, weekModelDefaultId);
                }

                // get data to generate event
                List<WeekModelDO> affectedWeekModels = DALAccessor.DALAccessor.Instance.DataLayer.
                    WeekModelCRUD.GetByIds(ids);

                // remove all history about week programs
                DALAccessor.DALAccessor.Instance.DataLayer.WeekHistoryCRUD.RemoveByWeekIds(ids);

                // remove all programs associated to weeks : week's days become empty
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Clear(ids);

                // remove week
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.RemoveByIds(ids);

                // The weeks are reported with an empty day grouping because their program links
                // were cleared above; only the week rows read before deletion carry data into the
                // event.
                Dictionary<WeekModelDO, Dictionary<int, List<int>>> emptyWeeks = affectedWeekModels.ToDictionary(
                    dataObject => dataObject, dataObject => GroupProgramIdsByDay(new List<WeekModelProgramDO>()));

                // The converted week models are cast to ITimeProgramBO because the change event
                // takes the general time program type.
                List<ITimeProgramBO> businessObjects = ObjectConverter.ConvertFromDictionaryWeekModelDO(emptyWeeks)
                    .ConvertAll(w => (ITimeProgramBO)w);

                // Raised only after all three deletions have run inside the same TryCatch body.
                FireTimeProgramItemsChanged(ChangeActionEvent.RemoveEvent, businessObjects);
            });
        }

        /// <summary>
        /// Takes the default week from the first calendar only and returns 0 when there is no
        /// calendar, so removal then strips only id 0.
        /// </summary>
        private int GetDefaultWeekId()
        {
            List<ProgramCalendarBO> calendars = GetAllProgramCalendars();
            if (calendars == null || calendars.Count == 0)
            {
                return 0;
            }

            return calendars[0].DefaultWeek;
        }

        /// <summary>
        /// Reads the current week from the first calendar in the same way as GetDefaultWeekId, with
        /// 0 when there is no calendar.
        /// </summary>
        private int GetCurrentWeekId()
        {
            List<ProgramCalendarBO> calendars = GetAllProgramCalendars();
            if (calendars == null || calendars.Count == 0)
            {
                return 0;
            }

            return calendars[0].CurrentWeek;
        }


        /// <summary>
        /// Adds week models whose day programs are given as ids and returns the stored weeks with
        /// their day programs read back from the data layer.
        /// </summary>
        public List<WeekModelBO> AddWeekModels(List<WeekModelBO> weekModels)
        {
            if (weekModels == null || weekModels.Count == 0)
            {
                return new List<WeekModelBO>();
            }

            // The cap counts existing and new weeks together: 48 stored plus 3 new gives 51 and
            // throws before anything is written, while 47 plus 3 gives 50 and is allowed.
            int afterAddElementCount = GetWeekModelsCount() + weekModels.Count;
            if (afterAddElementCount > 50)
            {
                throw new TimeProgramMaxElementReachedException("AddWeekModels error : max count of week models is " +
                                                                50);
            }

            return TryCatch(() =>
            {
                Dictionary<WeekModelDO, Dictionary<int, List<int>>> addedWeekModels = new Dictionary<WeekModelDO, Dictionary<int, List<int>>>();

                // insert week models
                foreach (var weekModel in weekModels)
                {
                    // Each week is converted and inserted on its own, so the first row returned by
                    // Add is the one just inserted and its Id can key the day links.
                    List<WeekModelDO> weekModelsDo = ObjectConverter.ConvertFromListWeekModelBO(new List<WeekModelBO> { weekModel });

                    if (weekModelsDo != null && weekModelsDo.Count > 0)
                    {
                        List<WeekModelDO> weekModelsAdded = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.
                            Add(weekModelsDo);

                        // A week whose ProgramIdsByDays is null is still inserted by the Add
                        // above, but it gets no day links and is left out of the returned list.
                        if (weekModelsAdded != null && weekModelsAdded.Count > 0 &&
                            weekModel.ProgramIdsByDays != null)
                        {
                            WeekModelDO weekModelAdded = weekModelsAdded[0];
                            foreach (var programsByDay in weekModel.ProgramIdsByDays)
                            {
                                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.AddProgramsToDay(
                                    weekModelAdded.Id,
                                    programsByDay.Key,
                                    programsByDay.Value);
                            }

                            // The day grouping is read back from storage after the links are
                            // added, so the result holds what was stored rather than the input
                            // map.
                            addedWeekModels.Add(weekModelAdded, GetTimeProgramIdsByWeekModelId(weekModelAdded.Id));
                        }
                    }
                }

                return ObjectConverter.ConvertFromDictionaryWeekModelDO(addedWeekModels);
            });
        }

        /// <summary>
        /// Same flow as the id-based overload, but days carry full TimeProgramBO objects and the
        /// result holds full programs per day.
        /// </summary>
        public List<WeekModelWithDataBO> AddWeekModels(List<WeekModelWithDataBO> weekModels)
        {
            if (weekModels == null || weekModels.Count == 0)
            {
                return new List<WeekModelWithDataBO>();
            }

            // Same combined limit of 50 as the id-based overload, checked before any insert.
            int afterAddElementCount = GetWeekModelsCount() + weekModels.Count;
            if (afterAddElementCount > 50)
            {
                throw new TimeProgramMaxElementReachedException("AddWeekModels error : max count of week models is " +
                                                                50);
            }

            return TryCatch(() =>
            {
                Dictionary<WeekModelDO, Dictionary<int, List<TimeProgramBO>>> addedWeekModels =
                    new Dictionary<WeekModelDO, Dictionary<int, List<TimeProgramBO>>>();

                // insert week models
                foreach (var weekModel in weekModels)
                {
                    List<WeekModelDO> weekModelsDo =
                        ObjectConverter.ConvertFromListWeekModelBO(new List<WeekModelWithDataBO> { weekModel });

                    if (weekModelsDo != null && weekModelsDo.Count > 0)
                    {
                        List<WeekModelDO> weekModelsAdded = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.
                            Add(weekModelsDo);

                        if (weekModelsAdded != null && weekModelsAdded.Count > 0)
                        {
                            WeekModelDO weekModelAdded = weekModelsAdded[0];
                            // Unlike the id-based overload, a week with a null ProgramsByDays map
                            // is still added to the result, with whatever day grouping the
                            // read-back finds.
                            if (weekModel.ProgramsByDays != null)
                            {
                                foreach (var programsByDay in weekModel.ProgramsByDays)
                                {
                                    // Only the program Ids are stored; other fields of the
                                    // TimeProgramBO objects passed in are not written here.
                                    DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.AddProgramsToDay(
                                        weekModelAdded.Id,
                                        programsByDay.Key,
                                        programsByDay.Value.ConvertAll(t => t.Id));
                                }
                            }

                            addedWeekModels.Add(weekModelAdded,
                                GetTimeProgramsByWeekModelId(weekModelAdded.Id));
                        }
                    }
                }

                return ObjectConverter.ConvertFromDictionaryWeekModelDO(addedWeekModels);
            });
        }

        /// <summary>
        /// Updates week rows, then replaces every day link of the given weeks. Clear must run
        /// before Add, or the old links would remain next to the new ones. Each week needs a
        /// non-null ProgramsByDays, since it is enumerated without a check.
        /// </summary>
        public void UpdateWeekModels(List<WeekModelWithDataBO> weekModels)
        {
            if (weekModels == null || weekModels.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                // update week models names
                List<WeekModelDO> weekModelsDo = ObjectConverter.ConvertFromListWeekModelBO(weekModels);

                // Set receives all converted weeks at once; a week whose links are rebuilt below
                // must already exist for its Id to be meaningful.
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.Set(weekModelsDo);

                // remove all week model program
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Clear(weekModels.ConvertAll(t => t.Id));

                // Links of all weeks are collected into one list so the data layer Add is called
                // once. A week with empty day lists ends up with no links.
                List<WeekModelProgramDO> weekModelsProgram = new List<WeekModelProgramDO>();

                // ADD all week model program
                foreach (var week in weekModels)
                {
                    foreach (var programsByDay in week.ProgramsByDays)
                    {
                        weekModelsProgram.AddRange(programsByDay.Value.ConvertAll(program => new WeekModelProgramDO
                        {
                            DayOfWeek = programsByDay.Key,
                            TimeProgramId = program.Id,
                            WeekModelId = week.Id
                        }));
                    }
                }

                // If Add fails after Clear has run, the weeks are left with no day links, because
                // the two calls are separate data layer operations.
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Add(weekModelsProgram);
            });
        }

        /// <summary>
        /// Id-based twin of the update above: same Set, Clear and Add order, with each program id
        /// copied straight into a link row.
        /// </summary>
        public void UpdateWeekModels(List<WeekModelBO> weekModels)
        {
            if (weekModels == null || weekModels.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                // update week models names
                List<WeekModelDO> weekModelsDo = ObjectConverter.ConvertFromListWeekModelBO(weekModels);

                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.Set(weekModelsDo);

                // remove all week model program
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Clear(weekModels.ConvertAll(t => t.Id));

                List<WeekModelProgramDO> weekModelsProgram = new List<WeekModelProgramDO>();

                // ADD all week model program
                foreach (var week in weekModels)
                {
                    // ProgramIdsByDays is enumerated without a null check, so each week must
                    // supply the map, even if empty.
                    foreach (var programsByDay in week.ProgramIdsByDays)
                    {
                        weekModelsProgram.AddRange(programsByDay.Value.ConvertAll(programId => new WeekModelProgramDO
                        {
                            DayOfWeek = programsByDay.Key,
                            TimeProgramId = programId,
                            WeekModelId = week.Id
                        }));
                    }
                }

                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Add(weekModelsProgram);
            });
        }

        /// <summary>
        /// A null result from the data layer becomes an empty list instead of being passed to the
        /// converter.
        /// </summary>
        public List<ProgramExceptionBO> GetAllProgramExceptions()
        {
            return TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptions = DALAccessor.DALAccessor.Instance.DataLayer.
                    ProgramExceptionCRUD.Get();   

                if (exceptions != null)
                {
                    return ObjectConverter.ConvertFromListProgramExceptionDO(exceptions);
                }

                return new List<ProgramExceptionBO>();
            });
        }

        /// <summary>
        /// Null or empty ids return an empty list without querying the data layer.
        /// </summary>
        public List<ProgramExceptionBO> GetProgramExceptionsByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<ProgramExceptionBO>();
            }

            return TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptions = DALAccessor.DALAccessor.Instance.DataLayer.
                    ProgramExceptionCRUD.GetByIds(ids);

                // Unlike GetAllProgramExceptions, the GetByIds result goes to the converter
                // without a null check.
                return ObjectConverter.ConvertFromListProgramExceptionDO(exceptions);
            });
        }

        /// <summary>
        /// Only a null target is short-circuited; an empty string is still sent to the data layer
        /// as a filter.
        /// </summary>
        public List<ProgramExceptionBO> GetProgramExceptionsByTarget(TimeProgramType type, string target)
        {
            if (target == null)
            {
                return new List<ProgramExceptionBO>();
            }

            return TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptions = DALAccessor.DALAccessor.Instance.DataLayer.
                    ProgramExceptionCRUD.GetByTarget (type,target);
                return ObjectConverter.ConvertFromListProgramExceptionDO(exceptions);
            });
        }

        /// <summary>
        /// Has no guard; the day is passed unchanged to GetByDay and the result is converted
        /// directly.
        /// </summary>
        public List<ProgramExceptionBO> GetProgramExceptionsByDay(DateTime day)
        {
            return TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptions = DALAccessor.DALAccessor.Instance.DataLayer.
                    ProgramExceptionCRUD.GetByDay(day);

                return ObjectConverter.ConvertFromListProgramExceptionDO(exceptions);
            });
        }

        /// <summary>
        /// A null type list returns an empty list, while an empty list is still passed to the data
        /// layer query.
        /// </summary>
        public List<ProgramExceptionBO> GetProgramExceptionsByDayAndTimeProgramType(DateTime day, List<TimeProgramType> types)
        {
            if (types == null)
            {
                return new List<ProgramExceptionBO>();
            }

            return TryCatch(() =>
            {
                List<ProgramExceptionDO> exceptions = DALAccessor.DALAccessor.Instance.DataLayer.
                    ProgramExceptionCRUD.GetByDayAndAutomationTypes(day, types);

                return ObjectConverter.ConvertFromListProgramExceptionDO(exceptions);
            });
        }

        /// <summary>
        /// Removes every stored program exception, with no filter and no change event.
        /// </summary>
        public void RemoveAllProgramExceptions()
        {
            TryCatch(() =>
            {
                DALAccessor.DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.RemoveAll();
            });
        }

        /// <summary>
        /// The date is passed unchanged to RemoveByEndDate; which exceptions match is decided
        /// entirely by that data layer call.
        /// </summary>
        public void RemoveProgramExceptionsByEndDate(DateTime date)
        {
            TryCatch(() =>
            {
                DALAccessor.DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.RemoveByEndDate(date);
            });
        }
    }
}
