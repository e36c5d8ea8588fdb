/*
 * Reads and deletes week history rows, each made of an integer-stored date and a week model id, on
 * top of a composite-key base class that supplies IsCacheEnabled, Filter, ExecuteSelect and
 * Remove. Each public query checks IsCacheEnabled: when it is set, a predicate goes to Filter;
 * otherwise a private ...DAL method hands a Create...Command factory lambda to ExecuteSelect. The
 * removal methods first run the matching query, through either path, and then pass the rows they
 * get to Remove. The key-parameter hooks and ReadItem convert between WeekHistoryDO and the two
 * columns using DalSqlCEHelper's date conversion.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using System.Globalization;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// Rows have only the two key columns and no data columns, so the data hooks below are empty
    /// and DataPropertiesName returns an empty list.
    /// </summary>
    public class DalSqlCEWeekHistoryCRUD : ADalSqlCECompositeCRUD<WeekHistoryDO>, IWeekHistoryCRUD
    {
        #region Constants

        private const string TABLE_NAME = "WeekHistory";

        #region Properties

        private const string HISTORY_DATETIME_PROPERTY = "HistoryDateTime";
        private const string WEEK_MODEL_ID_PROPERTY = "WeekModelId";

        /// <summary>
        /// Composite key order is HistoryDateTime, then WeekModelId; AddKeyParameters declares its
        /// parameters in this same order.
        /// </summary>
        private static readonly List<string> KEY_PROPERTIES = new List<string>() {
																				HISTORY_DATETIME_PROPERTY,
         WEEK_MODEL_ID_PROPERTY};

        #endregion Properties

        #region Queries

        /// <summary>
        /// Shared prefix for every select here; it ends in WHERE, so a condition clause is always
        /// appended to it.
        /// </summary>
        private const string SELECT_FORMAT = "SELECT " + HISTORY_DATETIME_PROPERTY + "," + WEEK_MODEL_ID_PROPERTY +
                                             " FROM " + TABLE_NAME + " WHERE ";

        private const string BY_WEEK_ID_CLAUSE = WEEK_MODEL_ID_PROPERTY + EQUAL + AT_CHAR + WEEK_MODEL_ID_PROPERTY;
        /// <summary>
        /// {0} is filled with a comma-separated id list, e.g. ids 3 and 7 give "WeekModelId IN (3,
        /// 7)".
        /// </summary>
        private const string BY_WEEK_IDS_CLAUSE_FORMAT = WEEK_MODEL_ID_PROPERTY + " IN ({0})";

        /// <summary>
        /// Both bounds are inclusive, the same as CheckWeekHistoryInterval on the cached path.
        /// </summary>
        private const string FROM_BEGIN_TO_END_DATE_CLAUSE = HISTORY_DATETIME_PROPERTY + " >= " + AT_CHAR + "BeginDate" +
                                                             AND_OPERATOR +
                                                             HISTORY_DATETIME_PROPERTY + " <= " + AT_CHAR + "EndDate";

        /// <summary>
        /// The date parameter names carry the AT_CHAR prefix, spelled as they appear in
        /// FROM_BEGIN_TO_END_DATE_CLAUSE.
        /// </summary>
        private const string BEGIN_DATE_PARAMETER = AT_CHAR + "BeginDate";
        private const string END_DATE_PARAMETER = AT_CHAR + "EndDate";

        #endregion Queries

        #endregion Constants

        #region Constructors

        public DalSqlCEWeekHistoryCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        public DalSqlCEWeekHistoryCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }

        #endregion Constructors

        #region Properties

        protected override string TableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        protected override List<string> DataPropertiesName
        {
            get
            {
                // A new empty list is returned on each call because the table has no non-key
                // columns.
                return new List<string>();
            }
        }

        protected override List<string> KeyPropertiesName
        {
            get
            {
                return KEY_PROPERTIES;
            }
        }

        #endregion Properties

        #region CRUD

        /// <summary>
        /// With the cache on, the predicate goes to Filter; otherwise a parameterised query on
        /// WeekModelId runs.
        /// </summary>
        public List<WeekHistoryDO> GetByWeekId(int weekId)
        {
            return IsCacheEnabled
                ? Filter(weekHistory => weekHistory.WeekId == weekId)
                : GetByWeekIdDAL(weekId);
        }

        /// <summary>
        /// On both paths, rows dated exactly on beginDate or exactly on endDate are included.
        /// </summary>
        public List<WeekHistoryDO> GetFromBeginDateToEndDate(DateTime beginDate, DateTime endDate)
        {
            return IsCacheEnabled
                ? Filter(weekHistory => CheckWeekHistoryInterval(weekHistory, beginDate, endDate))
                : GetFromBeginDateToEndDateDAL(beginDate, endDate);
        }

        /// <summary>
        /// Combines both conditions; the SQL path joins the two clauses with AND_OPERATOR.
        /// </summary>
        public List<WeekHistoryDO> GetByWeekIdFromBeginDateToEndDate(int weekId, DateTime beginDate, DateTime endDate)
        {
            return IsCacheEnabled
                ? Filter(weekHistory => weekHistory.WeekId == weekId &&
                    CheckWeekHistoryInterval(weekHistory, beginDate, endDate))
                : GetByWeekIdFromBeginDateToEndDateDAL(weekId, beginDate, endDate);
        }

        /// <summary>
        /// Rows are chosen through GetFromBeginDateToEndDate, so the same cache or SQL choice
        /// decides what is deleted.
        /// </summary>
        public void RemoveFromBeginDateToEndDate(DateTime beginDate, DateTime endDate)
        {
            List<WeekHistoryDO> weekHistories = GetFromBeginDateToEndDate(beginDate, endDate);
            Remove(weekHistories);
        }

        /// <summary>
        /// A null or empty weekIds produces an empty list, which is then passed to Remove.
        /// </summary>
        public void RemoveByWeekIds(List<int> weekIds)
        {
            var histories = GetHistoriesByWeeks(weekIds);
            Remove(histories);
        }
        #endregion CRUD

        #region Methods

        private List<WeekHistoryDO> GetHistoriesByWeeks(List<int> weekIds)
        {
            // Returning early also avoids building "WeekModelId IN ()", which is not valid SQL.
            if (weekIds == null || weekIds.Count == 0)
            {
                return new List<WeekHistoryDO>();
            }

            return IsCacheEnabled
                ? Filter(item => weekIds.Contains(item.WeekId))
                : GetHistoriesByWeeksDAL(weekIds);
        }

        private List<WeekHistoryDO> GetHistoriesByWeeksDAL(IEnumerable<int> weekIds)
        {
            // The command is passed as a factory lambda, so building it is left to ExecuteSelect.
            return ExecuteSelect("GetProgramsByWeeksDAL", () => CreateGetHistoriesByWeeksCommand(weekIds));
        }

        private SqlCeCommand CreateGetHistoriesByWeeksCommand(IEnumerable<int> weekIds)
        {
            // Invariant culture writes each id as plain digits with a culture-independent minus
            // sign; the ids go into the query text itself rather than into parameters.
            string idsString =
                string.Join(", ", weekIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            string queryFormat = SELECT_FORMAT + BY_WEEK_IDS_CLAUSE_FORMAT;
            string query = string.Format(queryFormat, idsString);
            return new SqlCeCommand(query, Connection);
        }

        private List<WeekHistoryDO> GetByWeekIdDAL(int weekId)
        {
            return ExecuteSelect("GetWeekHistoryByWeekIdDAL", () => CreateGetByWeekIdCommand(weekId));
        }

        private SqlCeCommand CreateGetByWeekIdCommand(int weekId)
        {
            // Parameters are declared before Prepare and get their values after it; every command
            // factory here keeps that order.
            string query = SELECT_FORMAT + BY_WEEK_ID_CLAUSE;
            var command = new SqlCeCommand(query, Connection);
            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, System.Data.SqlDbType.Int);
            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, weekId);
            return command;
        }

        private List<WeekHistoryDO> GetFromBeginDateToEndDateDAL(DateTime beginDate, DateTime endDate)
        {
            return ExecuteSelect("GetFromBeginDateToEndDateDAL", () => CreateGetFromBeginDateToEndDateCommand(beginDate, endDate));
        }

        private SqlCeCommand CreateGetFromBeginDateToEndDateCommand(DateTime beginDate, DateTime endDate)
        {
            string query = SELECT_FORMAT + FROM_BEGIN_TO_END_DATE_CLAUSE;
            var command = new SqlCeCommand(query, Connection);
            DalSqlCEHelper.AddCommandParameter(command, BEGIN_DATE_PARAMETER, System.Data.SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, END_DATE_PARAMETER, System.Data.SqlDbType.Int);
            command.Prepare();
            // ConvertFromDate turns each bound into an integer, which matches the Int parameter
            // type and the integer column that ReadItem reads back.
            DalSqlCEHelper.SetCommandParameterValue(command, BEGIN_DATE_PARAMETER, DalSqlCEHelper.ConvertFromDate(beginDate));
            DalSqlCEHelper.SetCommandParameterValue(command, END_DATE_PARAMETER, DalSqlCEHelper.ConvertFromDate(endDate));
            return command;
        }

        private List<WeekHistoryDO> GetByWeekIdFromBeginDateToEndDateDAL(int weekId, DateTime beginDate, DateTime endDate)
        {
            return ExecuteSelect("GetByWeekIdFromBeginDateToEndDateDAL",
                                 () => CreateGetByWeekIdFromBeginDateToEndDateCommand(weekId, beginDate, endDate));
        }

        private SqlCeCommand CreateGetByWeekIdFromBeginDateToEndDateCommand(int weekId, DateTime beginDate, DateTime endDate)
        {
            // The resulting WHERE holds three conditions: equality on the week id and the two
            // inclusive date bounds.
            string query = SELECT_FORMAT + BY_WEEK_ID_CLAUSE + AND_OPERATOR + FROM_BEGIN_TO_END_DATE_CLAUSE;
            var command = new SqlCeCommand(query, Connection);
            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, System.Data.SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, BEGIN_DATE_PARAMETER, System.Data.SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, END_DATE_PARAMETER, System.Data.SqlDbType.Int);
            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, weekId);
            DalSqlCEHelper.SetCommandParameterValue(command, BEGIN_DATE_PARAMETER, DalSqlCEHelper.ConvertFromDate(beginDate));
            DalSqlCEHelper.SetCommandParameterValue(command, END_DATE_PARAMETER, DalSqlCEHelper.ConvertFromDate(endDate));
            return command;
        }

        /// <summary>
        /// Inclusive on both ends: for a range from 1 to 31 January, histories dated 1 January and
        /// 31 January both match.
        /// </summary>
        private static bool CheckWeekHistoryInterval(WeekHistoryDO weekHistory, DateTime beginDate, DateTime endDate)
        {
            return beginDate <= weekHistory.HistoryDate && weekHistory.HistoryDate <= endDate;
        }

        #endregion Methods

        #region Commands

        protected override void AddDataParameters(SqlCeCommand command)
        {
        }

        /// <summary>
        /// Only the two key columns are declared, both as Int, because the date is stored in
        /// integer form.
        /// </summary>
        protected override void AddKeyParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, HISTORY_DATETIME_PROPERTY, System.Data.SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, WEEK_MODEL_ID_PROPERTY, System.Data.SqlDbType.Int);
        }

        protected override void SetDataParametersValues(SqlCeCommand command, WeekHistoryDO item)
        {
        }

        /// <summary>
        /// Validation runs before any value is set, so a rejected item leaves the parameters
        /// untouched; a WeekId of 0 or below is rejected.
        /// </summary>
        protected override void SetKeyParametersValues(SqlCeCommand command, WeekHistoryDO item)
        {
            if (!DalSqlCEHelper.IsDateValid(item.HistoryDate))
            {
                throw new DALExceptionInvalidParameter("SetKeyParametersValues invalid parameter historyDate invalid");
            }

            if (item.WeekId <= 0)
            {
                throw new DALExceptionInvalidParameter("SetKeyParametersValues invalid parameter weekId invalid");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, HISTORY_DATETIME_PROPERTY, DalSqlCEHelper.ConvertFromDate(item.HistoryDate));
            DalSqlCEHelper.SetCommandParameterValue(command, WEEK_MODEL_ID_PROPERTY, item.WeekId);
        }

        protected override WeekHistoryDO ReadItem(SqlCeDataReader reader)
        {
            // The integer date column is turned back into a DateTime with ConvertToDate.
            int dateTime = Convert.ToInt32(reader[HISTORY_DATETIME_PROPERTY]);
            int weekModelId = Convert.ToInt32(reader[WEEK_MODEL_ID_PROPERTY]);
            var item = new WeekHistoryDO {
											 HistoryDate = DalSqlCEHelper.ConvertToDate(dateTime),
											 WeekId = weekModelId
										 };

            return item;
        }

        #endregion Commands
    }
}
