/*
 * Converts between the data-layer objects (DO) and business objects (BO) of the time program
 * engine: time programs and their device links, steps, step actions, week history, week models,
 * program exceptions, program calendars and house-status program links. Each single-object method
 * builds a fresh target object by copying fields. Each list or dictionary method runs the matching
 * single-object method over every element through ConvertAll or Select, so output order follows
 * input or dictionary enumeration order. Toward BO, child data such as step ids, step actions or
 * programs per day arrives as a separate argument and is attached. Toward DO, those collections
 * are not written, and parent ids are passed in to fill the foreign-key fields.
 */
namespace Braroren.Open.Server.Engine.TimeProgramEngine.Tools
{
    #region Using

    using System.Collections.Generic;

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
    using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
    using System.Linq;
    #endregion

    /// <summary>
    /// Stateless helper: no fields, so calls are independent and may come in any order; a null
    /// input list or dictionary is not checked and fails on the first call made on it.
    /// </summary>
    internal static class ObjectConverter
    {
        #region TimeProgram

        /// <summary>
        /// Each key is a time program row and its value holds the ids of that program's steps;
        /// every pair becomes one BO, and an empty dictionary gives an empty list.
        /// </summary>
        public static List<TimeProgramBO> ConvertFromListTimeProgramDO(Dictionary<TimeProgramDO, List<int>> dataObjects)
        {
            return dataObjects.Select(pair => ConvertFromTimeProgramDO(pair.Key, pair.Value)).ToList();
        }

        /// <summary>
        /// Each program gets its own new empty step-id list, so adding ids to one BO later never
        /// changes another.
        /// </summary>
        public static List<TimeProgramBO> ConvertFromListTimeProgramDO(List<TimeProgramDO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromTimeProgramDO(dataObject, new List<int>()));
        }
     
        /// <summary>
        /// The stepdIds list is stored by reference, not copied, so later changes the caller makes
        /// to that list show up in the returned BO.
        /// </summary>
        public static TimeProgramBO ConvertFromTimeProgramDO(TimeProgramDO dataObject, List<int> stepdIds)
        {
            return new TimeProgramBO
                    {
                        Id = dataObject.Id,
                        Name = dataObject.Name,
                        Icon = dataObject.Icon,
                        Description = dataObject.Description,
                        State = dataObject.State,
                        RecordingMode = dataObject.RecordingMode,
                        StepIds = stepdIds
                    };
        }

        /// <summary>
        /// Builds one BO per program-to-device link with an explicit loop; the Id, TimeProgramId
        /// and DeviceUrn values are copied unchanged, and an empty input gives an empty list.
        /// </summary>
        public static List<TimeProgramRDeviceBO> ConvertFromListTimeProgramRDeviceDO(List<TimeProgramRDeviceDO> dataObject)
        {
            var listTimeProgramRDevice = new List<TimeProgramRDeviceBO>();

            foreach (var deviceDo in dataObject)
            {
             listTimeProgramRDevice.Add(new TimeProgramRDeviceBO
                                            {
                                                Id = deviceDo.Id,
                                                TimeProgramId = deviceDo.TimeProgramId,
                                                DeviceUrn = deviceDo.DeviceUrn
                                            });   
            }

            return listTimeProgramRDevice;
        }

        #endregion

        #region Step

        /// <summary>
        /// Each key is a step row and its value is that step's actions, which must already be
        /// converted to BO, for example by ConvertFromListStepActionBO's counterpart
        /// ConvertFromListStepActionDO.
        /// </summary>
        public static List<StepBO> ConvertFromListStepDO(Dictionary<StepDO, List<StepActionBO>> dataObjects)
        {
            return dataObjects.Select(pair => ConvertFromStepDO(pair.Key, pair.Value)).ToList();
        }

        /// <summary>
        /// The step's TimeProgramId is not read here; the reverse conversion takes the program id
        /// as an argument instead, and stepActions is kept by reference.
        /// </summary>
        public static StepBO ConvertFromStepDO(StepDO dataObject, List<StepActionBO> stepActions)
        {
            return new StepBO
                    {
                        Id = dataObject.Id,
                        Mode = dataObject.Mode,
                        Hour = dataObject.Hour,
                        State = dataObject.State,
                        StepActions = stepActions
                    };
        }

        #endregion

        #region StepAction

        public static List<StepActionBO> ConvertFromListStepActionDO(List<StepActionDO> dataObjects)
        {
            // ConvertAll keeps input order, so the n-th action row becomes the n-th BO.
            return dataObjects.ConvertAll(dataObject => ConvertFromStepActionDO(dataObject));
        }

        public static StepActionBO ConvertFromStepActionDO(StepActionDO dataObject)
        {
            return new StepActionBO
                    {
                        Id = dataObject.Id,
                        Method = dataObject.Method,
                        Target = dataObject.Target,
                        Param = dataObject.Param,
                        State = dataObject.State,
                        Type = dataObject.Type,
                    };
        }

        #endregion

        #region Convert from BO

        #region TimeProram

        /// <summary>
        /// StepIds of each BO are not written out; steps are stored separately through
        /// ConvertFromListStepBO with the program's id.
        /// </summary>
        public static List<TimeProgramDO> ConvertFromListTimeProgramBO(List<TimeProgramBO> businessObjects)
        {
            return businessObjects.ConvertAll(businessObject => ConvertFromTimeProgramBO(businessObject));
        }

        public static TimeProgramDO ConvertFromTimeProgramBO(TimeProgramBO businessObject)
        {
            return new TimeProgramDO
                    {
                        Id = businessObject.Id,
                        Name = businessObject.Name,
                        Icon = businessObject.Icon,
                        Description = businessObject.Description,
                        State = businessObject.State,
                        RecordingMode = businessObject.RecordingMode
                    };
        }

        #endregion

        #region Step

        /// <summary>
        /// Every step in the batch gets the same timeProgramId, for example three steps converted
        /// with 7 all come out with TimeProgramId 7, so the list must belong to one program.
        /// </summary>
        public static List<StepDO> ConvertFromListStepBO(List<StepBO> businessObjects, int timeProgramId)
        {
            return businessObjects.ConvertAll(businessObject => ConvertFromStepBO(businessObject, timeProgramId));
        }

        /// <summary>
        /// StepActions are not copied into the row; they go through ConvertFromListStepActionBO
        /// with this step's id.
        /// </summary>
        public static StepDO ConvertFromStepBO(StepBO businessObject, int timeProgramId)
        {
            return new StepDO
                    {
                        Id = businessObject.Id,
                        Mode = businessObject.Mode,
                        Hour = businessObject.Hour,
                        State = businessObject.State,
                        TimeProgramId = timeProgramId
                    };
        }

        #endregion

        #region StepAction

        /// <summary>
        /// Every action in the batch gets the same stepId as its StepId, so the list must hold the
        /// actions of one step only.
        /// </summary>
        public static List<StepActionDO> ConvertFromListStepActionBO(List<StepActionBO> businessObjects, int stepId)
        {
            return businessObjects.ConvertAll(businessObject => ConvertFromStepActionBO(businessObject, stepId));
        }

        public static StepActionDO ConvertFromStepActionBO(StepActionBO businessObject, int stepId)
        {
            return new StepActionDO
                    {
                        Id = businessObject.Id,
                        Method = businessObject.Method,
                        Target = businessObject.Target,
                        Param = businessObject.Param,
                        Type = businessObject.Type,
                        State = businessObject.State,
                        StepId = stepId
                    };
        }

        #endregion

        #region WeekHistory

        /// <summary>
        /// Week history carries only HistoryDate and WeekId; no Id field is copied in either
        /// direction.
        /// </summary>
        public static List<WeekHistoryBO> ConvertFromListWeekHistoryDO(List<WeekHistoryDO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromWeekHistoryDO(dataObject));
        }

        public static WeekHistoryBO ConvertFromWeekHistoryDO(WeekHistoryDO dataObject)
        {
            return new WeekHistoryBO
                    {
                        HistoryDate = dataObject.HistoryDate,
                        WeekId = dataObject.WeekId
                    };
        }

        public static List<WeekHistoryDO> ConvertFromListWeekHistoryBO(List<WeekHistoryBO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromWeekHistoryBO(dataObject));
        }

        public static WeekHistoryDO ConvertFromWeekHistoryBO(WeekHistoryBO dataObject)
        {
            return new WeekHistoryDO
                    {
                        HistoryDate = dataObject.HistoryDate,
                        WeekId = dataObject.WeekId
                    };
        }

        #endregion

        #region WeekModel

        #region WeekModelBO

        /// <summary>
        /// Overload chosen at compile time by the inner dictionary's value type: lists of program
        /// ids give plain WeekModelBO objects, while lists of TimeProgramBO (next overload) give
        /// WeekModelWithDataBO.
        /// </summary>
        public static List<WeekModelBO> ConvertFromDictionaryWeekModelDO(Dictionary<WeekModelDO, Dictionary<int, List<int>>> dataObjects)
        {
            return dataObjects.Select(dataObject => ConvertFromWeekModelDO(dataObject.Key, dataObject.Value)).ToList();
        }

        public static List<WeekModelWithDataBO> ConvertFromDictionaryWeekModelDO(Dictionary<WeekModelDO, Dictionary<int, List<TimeProgramBO>>> dataObjects)
        {
            return dataObjects.Select(dataObject => ConvertFromWeekModelDO(dataObject.Key, dataObject.Value)).ToList();
        }

        /// <summary>
        /// The row's Color becomes WeekColor, and the day-to-program-id map is stored by reference.
        /// </summary>
        public static WeekModelBO ConvertFromWeekModelDO(WeekModelDO dataObject, Dictionary<int, List<int>> programIdsByDays)
        {
            return new WeekModelBO
                    {
                        Id = dataObject.Id,
                        Name = dataObject.Name,
                        Description = dataObject.Description,
                        ProgramIdsByDays = programIdsByDays,
                        WeekColor = dataObject.Color
                    };
        }
        
        /// <summary>
        /// Both views are set: ProgramsByDays keeps the given map by reference, while
        /// ProgramIdsByDays is a new map with the same keys whose lists hold the program Ids in the
        /// same order, for example a day key 1 with programs of Id 4 and 9 gives 1 mapped to [4,
        /// 9]; later edits to programsByDays are not reflected in ProgramIdsByDays.
        /// </summary>
        public static WeekModelWithDataBO ConvertFromWeekModelDO(WeekModelDO dataObject, Dictionary<int, List<TimeProgramBO>> programsByDays)
        {
            return new WeekModelWithDataBO
                    {
                        Id = dataObject.Id,
                        Name = dataObject.Name,
                        Description = dataObject.Description,
                        ProgramsByDays = programsByDays,
                        ProgramIdsByDays = programsByDays.ToDictionary(program => program.Key, program => program.Value.ConvertAll(t => t.Id)),
                        WeekColor = dataObject.Color
                    };
        }

        /// <summary>
        /// Overloads are picked by the list's element type; both write the same header fields.
        /// </summary>
        public static List<WeekModelDO> ConvertFromListWeekModelBO(List<WeekModelWithDataBO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromWeekModelBO(dataObject));
        }
  
        public static List<WeekModelDO> ConvertFromListWeekModelBO(List<WeekModelBO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromWeekModelBO(dataObject));
        }

        /// <summary>
        /// Only Id, Name, Description and WeekColor (back to Color) are written; neither per-day
        /// map is stored in the row.
        /// </summary>
        public static WeekModelDO ConvertFromWeekModelBO(WeekModelWithDataBO dataObject)
        {
            return new WeekModelDO
                        {
                            Id = dataObject.Id,
                            Name = dataObject.Name,
                            Description = dataObject.Description,
                            Color = dataObject.WeekColor
                        };
        }

        public static WeekModelDO ConvertFromWeekModelBO(WeekModelBO dataObject)
        {
            return new WeekModelDO
                        {
                            Id = dataObject.Id,
                            Name = dataObject.Name,
                            Description = dataObject.Description,
                            Color = dataObject.WeekColor
                        };
        }

        #endregion
        #endregion

        #region ProgramException

        public static List<ProgramExceptionBO> ConvertFromListProgramExceptionDO(List<ProgramExceptionDO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromProgramExceptionDO(dataObject));
        }

        /// <summary>
        /// Exception fields are copied one to one in both directions, with BeginDate and EndDate
        /// passed through unchanged.
        /// </summary>
        public static ProgramExceptionBO ConvertFromProgramExceptionDO(ProgramExceptionDO dataObject)
        {
            return new ProgramExceptionBO
                    {
                        Id = dataObject.Id,
                        BeginDate = dataObject.BeginDate,
                        EndDate = dataObject.EndDate,
                        Target = dataObject.Target,
                        Type = dataObject.Type
                    };
        }

        public static List<ProgramExceptionDO> ConvertFromListProgramExceptionBO(List<ProgramExceptionBO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromProgramExceptionBO(dataObject));
        }

        public static ProgramExceptionDO ConvertFromProgramExceptionBO(ProgramExceptionBO dataObject)
        {
            return new ProgramExceptionDO
                    {
                        Id = dataObject.Id,
                        BeginDate = dataObject.BeginDate,
                        EndDate = dataObject.EndDate,
                        Target = dataObject.Target,
                        Type = dataObject.Type
                    };
        }

        #endregion

        #region ProgramCalendar

        public static List<ProgramCalendarBO> ConvertFromListProgramCalendarDO(List<ProgramCalendarDO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromProgramCalendarDO(dataObject));
        }

        /// <summary>
        /// Calendar fields Id, CurrentWeek, DefaultWeek and State are copied one to one in both
        /// directions.
        /// </summary>
        public static ProgramCalendarBO ConvertFromProgramCalendarDO(ProgramCalendarDO dataObject)
        {
            return new ProgramCalendarBO
                    {
                        Id = dataObject.Id,
                        CurrentWeek = dataObject.CurrentWeek,
                        DefaultWeek = dataObject.DefaultWeek,
                        State = dataObject.State
                    };
        }

        public static List<ProgramCalendarDO> ConvertFromListProgramCalendarBO(List<ProgramCalendarBO> dataObjects)
        {
            return dataObjects.ConvertAll(dataObject => ConvertFromProgramCalendarBO(dataObject));
        }

        public static ProgramCalendarDO ConvertFromProgramCalendarBO(ProgramCalendarBO dataObject)
        {
            return new ProgramCalendarDO
                    {
                        Id = dataObject.Id,
                        CurrentWeek = dataObject.CurrentWeek,
                        DefaultWeek = dataObject.DefaultWeek,
                        State = dataObject.State
                    };
        }
        #endregion

        #region HouseStatus

        #region HouseStatusBO

        /// <summary>
        /// Outer key is the house status id and inner key the ProgramState; one BO is produced per
        /// house status, in dictionary order.
        /// </summary>
        public static List<HouseStatusProgramsWithDataBO> ConvertFromDictionaryHouseStatusProgramDO(Dictionary<int, Dictionary<ProgramState, List<TimeProgramBO>>> dataObjects)
        {
            return dataObjects.Select(dataObject => ConvertFromHouseStatusProgramDO(dataObject.Key, dataObject.Value)).ToList();
        }

        public static List<HouseStatusProgramsWithDataBO> ConvertFromDictionaryHouseStatusProgramDO(Dictionary<int, Dictionary<ProgramState, List<int>>> dataObjects)
        {
            return dataObjects.Select(dataObject => ConvertFromHouseStatusProgramDO(dataObject.Key, dataObject.Value)).ToList();
        }

        /// <summary>
        /// ProgramIds is derived from the programs, for example a state mapped to programs of Id 2
        /// and 5 gives that state mapped to [2, 5]; Programs itself is kept by reference.
        /// </summary>
        public static HouseStatusProgramsWithDataBO ConvertFromHouseStatusProgramDO(int houseStatusId, Dictionary<ProgramState, List<TimeProgramBO>> programsByState)
        {
            return new HouseStatusProgramsWithDataBO
                        {
                            Id = houseStatusId,
                            Programs = programsByState,
                            ProgramIds = programsByState.ToDictionary(programsStatePair => programsStatePair.Key, programs => programs.Value.ConvertAll(t => t.Id))
                        };
        }

        /// <summary>
        /// Programs is set to a new empty dictionary and only ProgramIds is filled, so a BO built
        /// here yields no rows in ConvertFromListHouseStatusProgramDO, which reads Programs and not
        /// ProgramIds.
        /// </summary>
        public static HouseStatusProgramsWithDataBO ConvertFromHouseStatusProgramDO(int houseStatusId, Dictionary<ProgramState, List<int>> programIdsByState)
        {
            return new HouseStatusProgramsWithDataBO
                        {
                            Id = houseStatusId,
                            Programs = new Dictionary<ProgramState, List<TimeProgramBO>>(),
                            ProgramIds = programIdsByState
                        };
        }

        #endregion

        #region HouseStatusDO
            
        /// <summary>
        /// Flattens the nested structure into one row per house status, state and program, for
        /// example status 3 with state X holding programs 10 and 11 and state Y holding program 12
        /// gives three rows (3, X, 10), (3, X, 11), (3, Y, 12); a state with an empty list adds
        /// nothing.
        /// </summary>
        public static List<HouseStatusProgramDO> ConvertFromListHouseStatusProgramDO(List<HouseStatusProgramsWithDataBO> dataObjects)
        {
            var newDataObjects = new List<HouseStatusProgramDO>();

            // The lambda appends into the one shared result list, so rows keep the order of the
            // house statuses and then of each status's state dictionary.
            dataObjects.ForEach(houseStatus => 
            {
                foreach (var programsByState in houseStatus.Programs)
                {
                    // AddRange enumerates the Select at once, so each row takes the house status
                    // and state of the current loop iteration.
                    newDataObjects.AddRange(programsByState.Value.Select(program =>
                        new HouseStatusProgramDO
                            {
                                HouseStatusId = houseStatus.Id,
                                State = programsByState.Key,
                                TimeProgramId = program.Id
                            }));
                }
            });

            return newDataObjects;
        }

        #endregion
        #endregion
        #endregion
    }
}
