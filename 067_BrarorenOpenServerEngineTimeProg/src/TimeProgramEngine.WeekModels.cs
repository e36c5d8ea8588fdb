using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using DALAccessor = Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using log4net;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
	/// <summary>
    /// Main class of the TimeProgram module. This module deals with the manipulation of time programs.
    /// A time program is a definition of a particular execution of the Batibox, evolving in time.
    /// 
    /// This class is mainly responsible for the manipulation of the week models
    /// 
    /// </summary>

    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {

        #region WeekModel methods

        /// <summary>
        /// Gets all week models.
        /// </summary>
        /// <returns>List of WeekModelWithDataBO</returns>
        public List<WeekModelWithDataBO> GetAllWeekModels(bool withData)
        {
            return TryCatch(() =>
            {
                                                  
                    // A null result from the store is treated as "no week models", never as an
                    // error.
                    List<WeekModelDO> weekModelDOs = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.Get();
                    if (weekModelDOs == null)
                        return new List<WeekModelWithDataBO>();


                    // All links are read once up front and filtered in memory per week model,
                    // instead of one store query per week model.
                    List<WeekModelProgramDO> timeProgramsByWeeks = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Get();
                    Dictionary<WeekModelDO, Dictionary<int, List<TimeProgramBO>>> timeProgramsByWeekModelByDay;

                    // With data, each day maps to full TimeProgramBO objects; without, only
                    // program ids are kept and each converted model is wrapped in a
                    // WeekModelWithDataBO so both branches return the same type.
                    if (withData)
                        {
                            //Build all weeks with all programs, for optimization reasons
                            List<TimeProgramBO> timePrograms = GetAllTimePrograms();

                            // Keyed by the WeekModelDO instance, so ToDictionary throws on a
                            // duplicate key only if WeekModelDO defines equality and the store
                            // returns two equal entries; reference equality never collides here.
                            timeProgramsByWeekModelByDay = weekModelDOs.ToDictionary(
                                dataObject => dataObject,
                                dataObject =>
                                {
                                    // Linear scan of every week/program link for each week model:
                                    // cost is weeks × links, accepted in exchange for a single
                                    // read of the link table.
                                    List<WeekModelProgramDO> timeProgramsByWeek = timeProgramsByWeeks.FindAll(
                                        timeProgramsByWeek => timeProgramsByWeek.WeekModelId == dataObject.Id);

                                    return GroupProgramsByDay(timeProgramsByWeek, timePrograms);
                                }
                                );
                            return ObjectConverter.ConvertFromDictionaryWeekModelDO(timeProgramsByWeekModelByDay);
                        }
                        else
                        {
                            Dictionary<WeekModelDO, Dictionary<int, List<int>>> timeProgramIdsByWeekModelByDay = weekModelDOs.ToDictionary(
                                dataObject => dataObject,
                                dataObject =>
                                {
                                    List<WeekModelProgramDO> timeProgramsByWeek = timeProgramsByWeeks.FindAll(
                                        timeProgramsByWeek => timeProgramsByWeek.WeekModelId == dataObject.Id);

                                    return GroupProgramIdsByDay(timeProgramsByWeek);
                                }
                                );
                            return ObjectConverter.ConvertFromDictionaryWeekModelDO(timeProgramIdsByWeekModelByDay).ConvertAll(
                                weekModel =>
                                {
                                    return new WeekModelWithDataBO(weekModel);
                                });
                        }
            });

        }

        /// <summary>
        /// Converts the data objects of WeekModelProgramDO into business objects TimeProgramBO and group them by days.
        /// </summary>
        /// <param name="weekModelPrograms">List of WeekModelProgramDO</param>
        /// <param name="allPrograms">List of TimeProgramBO</param>
        /// <returns>dictionary containing days as key and list of TimeProgramBO as value</returns>
        private static Dictionary<int, List<TimeProgramBO>> GroupProgramsByDay(IEnumerable<WeekModelProgramDO> weekModelPrograms, List<TimeProgramBO> allPrograms)
        {
            // Days with no linked programs get no key at all; consumers must treat a missing day
            // as empty, not expect keys 0..6.
            var weekModelProgramsGroupedByDay = weekModelPrograms.GroupBy(
                weekModelProgram => weekModelProgram.DayOfWeek)
                .ToDictionary(g => g.Key, g => g.ToList());

            // Same grouping as GroupProgramIdsByDay, but each link is resolved to its
            // TimeProgramBO. Example: links (day 1, program 7), (day 1, program 9), (day 3,
            // program 7) give {1: [P7, P9], 3: [P7]}.
            return weekModelProgramsGroupedByDay.ToDictionary(
                pair => pair.Key,
                pair => pair.Value.ConvertAll(
                    item => allPrograms.Find(
                        program => item.TimeProgramId == program.Id)));
        }

        /// <summary>
        /// Groups the programs id by day.
        /// </summary>
        /// <param name="weekModelPrograms">List of WeekModelProgramDO</param>
        /// <returns>dictionary containing days as key and list of programs id</returns>
        private static Dictionary<int, List<int>> GroupProgramIdsByDay(IEnumerable<WeekModelProgramDO> weekModelPrograms)
        {
            var weekModelProgramsGroupedByDay = weekModelPrograms.GroupBy(
                weekModelProgram => weekModelProgram.DayOfWeek)
                .ToDictionary(g => g.Key, g => g.ToList());
            // Example: links (day 2, id 5), (day 2, id 8) give {2: [5, 8]}; order within a day
            // follows the order the links were read in.
            return weekModelProgramsGroupedByDay.ToDictionary(pair => pair.Key, pair =>
                                                                                pair.Value.ConvertAll(
                                                                                    item => item.TimeProgramId));
        }

        /// <summary>
        /// Gets the count of week models.
        /// </summary>
        /// <returns>an int that represents the count of week models</returns>
        private int GetWeekModelsCount()
        {
            return DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.GetCount();
        }

        /// <summary>
        /// Gets the week models with the specified Ids.
        /// </summary>
        /// <param name="ids">The Ids of the week models.</param>
        /// <param name="includeData">if set to true data of week model is included.</param>
        /// <returns>
        /// A list of week model business objects
        /// </returns>
        public List<WeekModelWithDataBO> GetWeekModelsByIds(List<int> ids, bool includeData)
        {
            // Empty or null id list returns an empty list before any store access, and outside
            // TryCatch.
            if (ids == null || ids.Count == 0)
                return new List<WeekModelWithDataBO>();

            return TryCatch(() =>
            {

                List<WeekModelDO> weekModelDOs = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.GetByIds(ids);
                if (weekModelDOs == null)
                    return new List<WeekModelWithDataBO>();


                // Reads every link, not just those of the requested ids; FindAll below keeps only
                // links of the week models returned by GetByIds.
                List<WeekModelProgramDO> timeProgramsByWeeks = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.Get();
                Dictionary<WeekModelDO, Dictionary<int, List<TimeProgramBO>>> timeProgramsByWeekModelByDay;

                if (includeData)
                {
                    //Build all weeks with all programs, for optimization reasons
                    List<TimeProgramBO> timePrograms = GetAllTimePrograms();

                    timeProgramsByWeekModelByDay = weekModelDOs.ToDictionary(
                        dataObject => dataObject,
                        dataObject =>
                        {
                            List<WeekModelProgramDO> timeProgramsByWeek = timeProgramsByWeeks.FindAll(
                                timeProgramsByWeek => timeProgramsByWeek.WeekModelId == dataObject.Id);

                            return GroupProgramsByDay(timeProgramsByWeek, timePrograms);
                        }
                        );
                    return ObjectConverter.ConvertFromDictionaryWeekModelDO(timeProgramsByWeekModelByDay);
                }
                else
                {
                    Dictionary<WeekModelDO, Dictionary<int, List<int>>> timeProgramIdsByWeekModelByDay = weekModelDOs.ToDictionary(
                        dataObject => dataObject,
                        dataObject =>
                        {
                            List<WeekModelProgramDO> timeProgramsByWeek = timeProgramsByWeeks.FindAll(
                                timeProgramsByWeek => timeProgramsByWeek.WeekModelId == dataObject.Id);

                            return GroupProgramIdsByDay(timeProgramsByWeek);
                        }
                        );
                    return ObjectConverter.ConvertFromDictionaryWeekModelDO(timeProgramIdsByWeekModelByDay).ConvertAll(
                        weekModel =>
                        {
                            return new WeekModelWithDataBO(weekModel);
                        });
                }
            });
           
        }

        private List<int> GetAllWeekModelIds()
        {
            return TryCatch(() =>
            {
                List<WeekModelDO> weekModelDOs = DALAccessor.DALAccessor.Instance.DataLayer.WeekModelCRUD.Get();
                // Unlike the public readers, a null result from Get is not checked here, so
                // ConvertAll would throw inside TryCatch.
                return weekModelDOs.ConvertAll(dataObject => dataObject.Id);
            });
           
        }

        /// <summary>
        /// Retrieves the programs mapped by a specific week model identifier.
        /// </summary>
        /// <param name="weekModelId">The week model identifier.</param>
        /// <returns>A list of time program encapsulated by a hash table where the index is the day of the week.</returns>
        private Dictionary<int, List<TimeProgramBO>> GetTimeProgramsByWeekModelId(int weekModelId)
        {
            // Ids of zero or below are treated as "no week model" and give an empty map without a
            // store call.
            if (weekModelId <= 0)
                return new Dictionary<int, List<TimeProgramBO>>();

            Dictionary<int, List<WeekModelProgramDO>> weekModelPrograms =
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.GetProgramsByWeek(weekModelId);
            // A null map from the store is returned as an empty map so callers can enumerate
            // without a null check.
            if (weekModelPrograms == null)
                return new Dictionary<int, List<TimeProgramBO>>();

            // Resolves program ids one day at a time through GetTimeProgramsByIds, so one lookup
            // is made per day present in the week.
            Dictionary<int, List<TimeProgramBO>> weekModelProgramBOs = weekModelPrograms.ToDictionary(
                pair => pair.Key,
                pair => GetTimeProgramsByIds(pair.Value.ConvertAll(item => item.TimeProgramId)));

            return weekModelProgramBOs;
        }

        /// <summary>
        /// Retrieves the program ids mapped by a specific week model identifier.
        /// </summary>
        /// <param name="weekModelId">The week model identifier.</param>
        /// <returns>A list of time program ids encapsulated by a hash table where the index is the day of the week.</returns>
        private Dictionary<int, List<int>> GetTimeProgramIdsByWeekModelId(int weekModelId)
        {
            if (weekModelId <= 0)
                return new Dictionary<int, List<int>>();

            Dictionary<int, List<WeekModelProgramDO>> weekModelPrograms =
                DALAccessor.DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.GetProgramsByWeek(weekModelId);
            if (weekModelPrograms == null)
                return new Dictionary<int, List<int>>();

            Dictionary<int, List<int>> weekModelProgramBOs = weekModelPrograms.ToDictionary(
                pair => pair.Key, pair => pair.Value.ConvertAll(item => item.TimeProgramId));

            return weekModelProgramBOs;
        }

        /// <summary>
        /// Removes all the week models stored.
        /// </summary>
        public void RemoveAllWeekModels()
        {
            // Ids are collected through GetAllWeekModels without program data, so time programs
            // are not loaded just to delete.
            List<int> weeksIds = GetAllWeekModels(false).ConvertAll(week => week.Id);
            RemoveWeekModelsByIds(weeksIds);
        }

        #endregion
    }
}
