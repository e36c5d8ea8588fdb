/*
 * Stores and queries the rows that link time programs to days of a week model, where each row is
 * only a composite key of day, week model id and time program id. Public methods first check their
 * arguments and return an empty result, zero or nothing on bad input. They then read either by
 * filtering the inherited cache when IsCacheEnabled is true, or by running a SQL CE query built
 * here. Removals look up the matching rows first and hand them to the inherited Remove, while
 * additions build new items for Add. The inherited CRUD logic calls the redefined hooks at the end
 * to bind key parameters and to turn reader rows into items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;

using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// The composite key has three columns and there are no data columns, so two rows differ only
    /// by their key values.
    /// </summary>
    public class DalSqlCEWeekModelProgramCRUD : ADalSqlCECompositeCRUD<WeekModelProgramDO>, IWeekModelProgramCRUD
    {
        #region Constants

        private const string TABLE_NAME = "WeekModelRTimeProgram";

        private const string DAY_OF_WEEK_PROPERTY = "DayOfWeek";
        private const string WEEK_MODEL_ID_PROPERTY = "WeekModelId";
        private const string TIME_PROGRAM_ID_PROPERTY = "TimeProgramId";

        /// <summary>
        /// The text ends with "WHERE ", so each query below appends its clauses directly after it.
        /// </summary>
        private const string SELECT_FORMAT = "SELECT DayOfWeek,WeekModelId,TimeProgramId FROM WeekModelRTimeProgram WHERE ";

        /// <summary>
        /// The {0} receives a ready-made WHERE clause, which here is always the parameterized week
        /// model clause.
        /// </summary>
        private const string COUNT_QUERY_FORMAT = "SELECT COUNT(*) FROM WeekModelRTimeProgram WHERE {0}";

        private const string WEEK_MODEL_ID_CLAUSE = "WeekModelId = @WeekModelId";

        /// <summary>
        /// The {0} receives a comma-separated list of integers. Callers guard against an empty list
        /// so that "IN ()" is never produced.
        /// </summary>
        private const string WEEK_MODEL_IDS_CLAUSE_FORMAT = "WeekModelId IN ({0})";

        private const string DAY_OF_WEEK_CLAUSE = "DayOfWeek = @DayOfWeek";

        private const string TIME_PROGRAM_IDS_CLAUSE_FORMAT = "TimeProgramId IN ({0})";

        #endregion Constants

        #region Attributes

        /// <summary>
        /// The order here is day, week model, time program, the same order used by
        /// AddKeyParameters.
        /// </summary>
        private static readonly List<string> KEY_PROPERTIES = new List<string>
                                                                  {
                                                                      DAY_OF_WEEK_PROPERTY,
                                                                      WEEK_MODEL_ID_PROPERTY,
                                                                      TIME_PROGRAM_ID_PROPERTY
                                                                  };

        #endregion Attributes

        #region Constructors

        public DalSqlCEWeekModelProgramCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// The flag is passed to the base class and decides, through IsCacheEnabled, whether every
        /// lookup below filters in memory or queries the table.
        /// </summary>
        public DalSqlCEWeekModelProgramCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }

        #endregion Constructors

        #region Properties

        #region Redefined

        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        protected override List<string> KeyPropertiesName
        {
            get { return KEY_PROPERTIES; }
        }

        /// <summary>
        /// The list is empty because a link row has no columns outside its key.
        /// </summary>
        protected override List<string> DataPropertiesName
        {
            get { return new List<string>(); }
        }

        #endregion Redefined

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Returns the programs of one week model keyed by day. For example, rows with days 0, 0
        /// and 3 give {0: [two items], 3: [one item]}, and days without programs have no entry at
        /// all.
        /// </summary>
        public Dictionary<int, List<WeekModelProgramDO>> GetProgramsByWeek(int weekId)
        {
            if (weekId <= 0)
            {
                return new Dictionary<int, List<WeekModelProgramDO>>();
            }

            var weekModelPrograms = GetProgramsByWeekFlat(weekId);
            return GroupByDays(weekModelPrograms);
        }

        /// <summary>
        /// Uses the cached rows when caching is on, and otherwise uses a COUNT(*) query, so no rows
        /// need to be loaded.
        /// </summary>
        public int GetCountProgramsByWeek(int weekId)
        {
            if (weekId <= 0)
            {
                return 0;
            }

            if (IsCacheEnabled)
            {
                return GetProgramsByWeekFlat(weekId).Count;
            }

            return GetCountProgramsByWeekDAL(weekId);
        }

        /// <summary>
        /// Unlike the private overload with program ids, this returns every program linked to that
        /// day of the week model.
        /// </summary>
        public List<WeekModelProgramDO> GetProgramsByWeekAndDay(int weekId, int day)
        {
            if (weekId <= 0 || !IsDayValid(day))
            {
                return new List<WeekModelProgramDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(item => 
                    item.DayOfWeek == day && 
                    item.WeekModelId == weekId);
            }

            return GetProgramsByWeekAndDayDAL(weekId, day);
        }

        /// <summary>
        /// Removes every link of all the given week models. The matching rows are found first,
        /// through the cache or SQL, and then passed to Remove.
        /// </summary>
        public void Clear(List<int> weekIds)
        {
            if (weekIds == null || weekIds.Count == 0)
            {
                return;
            }

            var itemsToRemove = GetProgramsByWeeks(weekIds);
            Remove(itemsToRemove);
        }

        /// <summary>
        /// Builds one item per program id, for example weekId 2, day 1, ids [5, 9] gives (1,2,5)
        /// and (1,2,9). Program ids at or below zero are not checked here, but
        /// SetKeyParametersValues rejects them when it is called for an item.
        /// </summary>
        public void AddProgramsToDay(int weekId, int day, List<int> programIds)
        {
            if (weekId <= 0 || 
                !IsDayValid(day) || 
                programIds == null || 
                programIds.Count == 0)
            {
                return;
            }

            var weekModelPrograms = programIds.Select(
                programId => new WeekModelProgramDO
                                 {
                                     DayOfWeek = day,
                                     WeekModelId = weekId,
                                     TimeProgramId = programId
                                 }).ToList();

            Add(weekModelPrograms);
        }

        /// <summary>
        /// Only links matching all three of week model, day and one of the listed program ids are
        /// removed. Other programs on the same day stay.
        /// </summary>
        public void RemoveProgramsFromDay(int weekId, int day, List<int> programIds)
        {
            if (weekId <= 0 ||
                !IsDayValid(day) ||
                programIds == null ||
                programIds.Count == 0)
            {
                return;
            }

            var itemsToRemove = GetProgramsByWeekAndDay(weekId, day, programIds);
            Remove(itemsToRemove);
        }

        /// <summary>
        /// Removes the links of the given programs across every week model and day.
        /// </summary>
        public void RemovePrograms(List<int> programIds)
        {
            if (programIds == null || programIds.Count == 0)
            {
                return;
            }

            var itemsToRemove = GetPrograms(programIds);
            Remove(itemsToRemove);
        }

        /// <summary>
        /// Removes all programs from a single day of one week model. It reuses the public
        /// two-argument lookup, so it respects the cache setting.
        /// </summary>
        public void ClearProgramsFromDay(int weekId, int day)
        {
            if (weekId <= 0 ||
                !IsDayValid(day))
            {
                return;
            }

            var itemsToRemove = GetProgramsByWeekAndDay(weekId, day);
            Remove(itemsToRemove);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Groups in a single pass. The dictionary keys are only the days that actually occur in
        /// the input.
        /// </summary>
        private static Dictionary<int, List<WeekModelProgramDO>> GroupByDays(IEnumerable<WeekModelProgramDO> weekModelPrograms)
        {
            var programsByDay =
                weekModelPrograms.GroupBy(weekModelProgram => weekModelProgram.DayOfWeek)
                                 .ToDictionary(g => g.Key, g => g.ToList());

            return programsByDay;
        }

        /// <summary>
        /// The weekId check is repeated here because GetCountProgramsByWeek also calls this method.
        /// </summary>
        private List<WeekModelProgramDO> GetProgramsByWeekFlat(int weekId)
        {
            if (weekId <= 0)
            {
                return new List<WeekModelProgramDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(item => item.WeekModelId == weekId);
            }

            return GetProgramsByWeekDAL(weekId);
        }

        private List<WeekModelProgramDO> GetProgramsByWeeks(List<int> weekIds)
        {
            if (weekIds == null || weekIds.Count == 0)
            {
                return new List<WeekModelProgramDO>();
            }

            // List.Contains makes the in-memory filter cost rows times ids, which is fine for the
            // short id lists used here.
            if (IsCacheEnabled)
            {
                return Filter(item => weekIds.Contains(item.WeekModelId));
            }

            return GetProgramsByWeeksDAL(weekIds);
        }

        /// <summary>
        /// Requires all three filters. An empty programIds returns nothing instead of matching the
        /// whole day.
        /// </summary>
        private List<WeekModelProgramDO> GetProgramsByWeekAndDay(int weekId, int day, List<int> programIds)
        {
            if (weekId <= 0 ||
                !IsDayValid(day) ||
                programIds == null ||
                programIds.Count == 0)
            {
                return new List<WeekModelProgramDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(item => 
                    item.DayOfWeek == day &&
                    item.WeekModelId == weekId &&
                    programIds.Contains(item.TimeProgramId));
            }

            return GetProgramsByWeekAndDayDAL(weekId, day, programIds);
        }

        /// <summary>
        /// Matches on TimeProgramId only, whatever the week model or day.
        /// </summary>
        private List<WeekModelProgramDO> GetPrograms(List<int> programIds)
        {
            if (programIds == null || programIds.Count == 0)
            {
                return new List<WeekModelProgramDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(item => programIds.Contains(item.TimeProgramId));
            }

            return GetProgramsDAL(programIds);
        }

        #region Database Level

        /// <summary>
        /// Each DAL method passes an operation name and a command factory to the inherited
        /// ExecuteSelect, which runs the command and maps rows through ReadItem.
        /// </summary>
        private List<WeekModelProgramDO> GetProgramsByWeekDAL(int weekId)
        {
            return ExecuteSelect(
                "GetProgramsByWeekDAL",
                () => CreateGetProgramsByWeekCommand(weekId));
        }

        private List<WeekModelProgramDO> GetProgramsByWeeksDAL(IEnumerable<int> weekIds)
        {
            return ExecuteSelect(
                "GetProgramsByWeeksDAL",
                () => CreateGetProgramsByWeeksCommand(weekIds));
        }

        /// <summary>
        /// Runs the scalar count itself, because ExecuteSelect returns items and not a number.
        /// </summary>
        private int GetCountProgramsByWeekDAL(int weekId)
        {
            int count = 0;

            using (var command = CreateGetCountProgramsByWeekCommand(weekId))
            {
                try
                {
                    // COUNT(*) in SQL CE comes back as a boxed int, so a direct cast works.
                    count = (int)command.ExecuteScalar();
                }
                catch (InvalidOperationException invOpExc)
                {
                    // Both handlers pass the exception to FireException with the same message. If
                    // that call returns instead of throwing, the method returns the initial 0.
                    DalSqlCEHelper.FireException(ADalCRUD<WeekModelProgramDO>.LOGGER, invOpExc, "GetCountProgramsByWeekDAL error");
                }
                catch (SqlCeException sqlCeExc)
                {
                    DalSqlCEHelper.FireException(ADalCRUD<WeekModelProgramDO>.LOGGER, sqlCeExc, "GetCountProgramsByWeekDAL error");
                }
            }

            return count;
        }

        private List<WeekModelProgramDO> GetProgramsByWeekAndDayDAL(int weekId, int day)
        {
            return ExecuteSelect(
                "GetProgramsByWeekAndDayDAL",
                () => CreateGetProgramsByWeekAndDayCommand(weekId, day));
        }

        private List<WeekModelProgramDO> GetProgramsByWeekAndDayDAL(int weekId, int day, IEnumerable<int> programIds)
        {
            return ExecuteSelect(
                "GetProgramsByWeekAndDayDAL",
                () => CreateGetProgramsByWeekAndDayCommand(weekId, day, programIds));
        }

        private List<WeekModelProgramDO> GetProgramsDAL(IEnumerable<int> programIds)
        {
            return ExecuteSelect(
                "GetProgramsDAL",
                () => CreateGetProgramsCommand(programIds));
        }

        #region Create Commands

        /// <summary>
        /// Parameters are declared with their SQL types, the command is prepared, and only then are
        /// values assigned. The other parameterized factories follow the same order.
        /// </summary>
        private SqlCeCommand CreateGetProgramsByWeekCommand(int weekId)
        {
            var query = SELECT_FORMAT +
                        WEEK_MODEL_ID_CLAUSE;

            var command = new SqlCeCommand(query, Connection);

            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, SqlDbType.Int);
            
            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, weekId);

            return command;
        }

        /// <summary>
        /// The ids are inlined as literals and not bound as parameters. For example [3, 7] becomes
        /// "WeekModelId IN (3, 7)".
        /// </summary>
        private SqlCeCommand CreateGetProgramsByWeeksCommand(IEnumerable<int> weekIds)
        {
            // InvariantCulture keeps each number as plain digits whatever the current culture.
            var weekIdsConditions = string.Join(", ", weekIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            var commandFormat = SELECT_FORMAT +
                                WEEK_MODEL_IDS_CLAUSE_FORMAT;

            var command = string.Format(commandFormat, weekIdsConditions);

            return new SqlCeCommand(command, Connection);
        }

        private SqlCeCommand CreateGetProgramsByWeekAndDayCommand(int weekId, int day)
        {
            var query = SELECT_FORMAT +
                        WEEK_MODEL_ID_CLAUSE +
                        AND_OPERATOR +
                        DAY_OF_WEEK_CLAUSE;

            var command = new SqlCeCommand(query, Connection);

            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, DAY_OF_WEEK_PROPERTY, SqlDbType.TinyInt);

            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, weekId);
            DalSqlCEHelper.SetCommandParameterValue(command, DAY_OF_WEEK_PROPERTY, day);

            return command;
        }

        /// <summary>
        /// This mixes both styles: program ids are inlined into the IN list, while week model and
        /// day stay bound parameters.
        /// </summary>
        private SqlCeCommand CreateGetProgramsByWeekAndDayCommand(int weekId, int day, IEnumerable<int> programIds)
        {
            var programsConditions = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            var commandFormat = SELECT_FORMAT +
                                WEEK_MODEL_ID_CLAUSE +
                                AND_OPERATOR +
                                DAY_OF_WEEK_CLAUSE +
                                AND_OPERATOR +
                                TIME_PROGRAM_IDS_CLAUSE_FORMAT;

            // Only the {0} placeholder is replaced. The @-prefixed names stay in the text and are
            // bound just below.
            var command = string.Format(commandFormat, programsConditions);

            var sqlCeCommand = new SqlCeCommand(command, Connection);

            DalSqlCEHelper.AddCommandParameter(sqlCeCommand, WEEK_MODEL_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(sqlCeCommand, DAY_OF_WEEK_PROPERTY, SqlDbType.TinyInt);

            sqlCeCommand.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(sqlCeCommand, WEEK_MODEL_ID_PROPERTY, weekId);
            DalSqlCEHelper.SetCommandParameterValue(sqlCeCommand, DAY_OF_WEEK_PROPERTY, day);

            return sqlCeCommand;
        }

        /// <summary>
        /// This has no parameters, so it is not prepared. The whole condition is the inlined id
        /// list.
        /// </summary>
        private SqlCeCommand CreateGetProgramsCommand(IEnumerable<int> programIds)
        {
            var programsConditions = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            var commandFormat = SELECT_FORMAT +
                                TIME_PROGRAM_IDS_CLAUSE_FORMAT;

            var command = string.Format(commandFormat, programsConditions);

            return new SqlCeCommand(command, Connection);
        }

        /// <summary>
        /// Same WHERE clause as CreateGetProgramsByWeekCommand, wrapped in COUNT(*).
        /// </summary>
        private SqlCeCommand CreateGetCountProgramsByWeekCommand(int weekId)
        {
            var query = string.Format(COUNT_QUERY_FORMAT, WEEK_MODEL_ID_CLAUSE);

            var command = new SqlCeCommand(query, Connection);

            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, SqlDbType.Int);

            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, weekId);

            return command;
        }

        #endregion Create Commands

        #endregion Database Level

        /// <summary>
        /// Accepts exactly seven values, 0 through 6. For example, 7 or -1 is rejected.
        /// </summary>
        private static bool IsDayValid(int day)
        {
            return day >= 0 && day <= 6;
        }

        #endregion Private Methods

        #region Redefined

        /// <summary>
        /// The day is declared TinyInt while both ids are Int, which matches the parameter types
        /// used in the select commands.
        /// </summary>
        protected override void AddKeyParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, DAY_OF_WEEK_PROPERTY, SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, TIME_PROGRAM_ID_PROPERTY, SqlDbType.Int);
        }

        protected override void AddDataParameters(SqlCeCommand command)
        {
        }

        /// <summary>
        /// Checks each key part before binding: day in 0..6, and both ids greater than zero. It
        /// throws DALExceptionInvalidParameter on the first one that fails, so no value is set for
        /// an invalid item.
        /// </summary>
        protected override void SetKeyParametersValues(SqlCeCommand command, WeekModelProgramDO item)
        {
            if (!IsDayValid(item.DayOfWeek))
            {
                throw new DALExceptionInvalidParameter("SetKeyParametersValues invalid parameter dayOfWeek invalid");
            }

            if (item.WeekModelId <= 0)
            {
                throw new DALExceptionInvalidParameter(
                    "SetKeyParametersValues invalid parameter weekModelId invalid");
            }

            if (item.TimeProgramId <= 0)
            {
                throw new DALExceptionInvalidParameter(
                    "SetKeyParametersValues invalid parameter timeProgramId invalid");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, DAY_OF_WEEK_PROPERTY, item.DayOfWeek);
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, item.WeekModelId);
            DalSqlCEHelper.SetCommandParameterValue(command, TIME_PROGRAM_ID_PROPERTY, item.TimeProgramId);
        }

        protected override void SetDataParametersValues(SqlCeCommand command, WeekModelProgramDO item)
        {
        }


        /// <summary>
        /// Convert.ToInt32 widens the day column, which is bound as TinyInt here, and reads the two
        /// id columns, producing a key-only item.
        /// </summary>
        protected override WeekModelProgramDO ReadItem(SqlCeDataReader reader)
        {
            var weekDay = Convert.ToInt32(reader[DAY_OF_WEEK_PROPERTY]);
            var weekId = Convert.ToInt32(reader[WEEK_MODEL_ID_PROPERTY]);
            var programId = Convert.ToInt32(reader[TIME_PROGRAM_ID_PROPERTY]);

            return new WeekModelProgramDO { DayOfWeek = weekDay, WeekModelId = weekId, TimeProgramId = programId };
        }

        #endregion Redefined

        #endregion Methods
    }
}
