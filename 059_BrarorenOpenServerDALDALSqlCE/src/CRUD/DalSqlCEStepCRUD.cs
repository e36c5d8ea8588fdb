using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using Braroren.Framework.System;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    ///     This CRUD handles storing and extracting a
    ///     <see cref="StepDO" />
    ///     in SQL CE DB.
    /// </summary>
    public class DalSqlCEStepCRUD : ADalSqlCEEntityCRUD<StepDO>, IStepCRUD
    {
        #region Constants

        /// <summary>
        ///     Table name of <see cref="StepDO" />
        /// </summary>
        private const string TABLE_NAME = "Step";

        /// <summary>
        ///     Property name of <see cref="StepDO.Mode" /> in database.
        /// </summary>
        private const string MODE_PROPERTY = "Mode";

        /// <summary>
        ///     Property name of <see cref="StepDO.Hour" /> in database.
        /// </summary>
        private const string HOUR_PROPERTY = "Hour";

        /// <summary>
        ///     Property name of <see cref="StepDO.State" /> in database.
        /// </summary>
        private const string STATE_PROPERTY = "State";

        /// <summary>
        ///     Property name of <see cref="StepDO.TimeProgramId" /> in database.
        /// </summary>
        private const string TIME_PROGRAM_ID_PROPERTY = "TimeProgramId";

        /// <summary>
        ///     Query counting the <see cref="StepDO" /> of a time program.
        /// </summary>
        private const string COUNT_BY_TIME_PROGRAM_ID_QUERY_FORMAT = "SELECT COUNT(*) FROM Step WHERE TimeProgramId = @TimeProgramId";

        /// <summary>
        ///     List of properties of this entity, order by column's order of
        ///     table.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>() {
            MODE_PROPERTY,
            HOUR_PROPERTY,
            STATE_PROPERTY,
            TIME_PROGRAM_ID_PROPERTY,
        };

        /// <summary>
        ///     Select query, need to have as extension the
        ///     parameterized clause related.
        /// </summary>
        private const string SELECT_QUERY = "SELECT Id,Mode,Hour,State,TimeProgramId FROM Step WHERE ";

        /// <summary>
        ///     Clause query of parameterized property.
        /// </summary>
        private const string BY_PARAMETERIZED_CLAUSE = "{0} = @{0}";

        /// <summary>By time program ids query clause. Use with <see cref="CreateGetByTimeProgramIdCommand"/></summary>
        private const string BY_TIME_PROGRAM_IDS_CLAUSE = "TimeProgramId IN ({0})";

        #endregion Constants

        #region Construction

        /// <summary>
        ///     Creates a new CRUD for <see cref="StepDO" /> deserialized instances,
        ///     using provided <see cref="ADalSqlCEEntityCRUD{T}.Connection" />.
        /// </summary>
        /// <param name="connection">
        ///     SQL CE connection to use. This must be opened before performing any CRUD operations. Can't be null.
        /// </param>
        /// <exception cref="ArgumentNullException">If connection is null or database schema is not valid</exception>
        public DalSqlCEStepCRUD(SqlCeConnection connection)
            : base(connection)
        { }

        /// <summary>
        /// Create a CRUD with cache arguments
        /// </summary>
        /// <param name="connection">The SqlCeConnection used in this CRUD</param>
        /// <param name="isCacheEnabled">True if you want the cache to be enabled</param>
        public DalSqlCEStepCRUD(SqlCeConnection connection, bool isCacheEnabled) : base(connection, isCacheEnabled)
        { }

        #endregion Construction

        /// <summary>
        /// Base class uses this name to build its generic queries against the Step table.
        /// </summary>
        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Order must match the table's column order after Id, because the base class pairs these
        /// names with columns by position.
        /// </summary>
        protected override List<string> PropertiesName
        {
            get { return PROPERTIES; }
        }

         /// <summary>
        /// Returns a time program step list filtered by mode.
        /// </summary>
        /// <param name="mode">The mode to filter with.</param>
        /// <returns>A list of corresponding <see cref="StepDO"/></returns>
        public List<StepDO> GetByMode(StepMode mode)
        {
            if (IsCacheEnabled)
            {
                // With the cache on, filtering runs in memory over cached items and no query is
                // sent.
                return Filter(step => step.Mode == mode);
            }
            else
            {
                // Mode is stored as TinyInt, so the enum value must fit in a byte.
                return GetParameterizedDAL(mode, MODE_PROPERTY, SqlDbType.TinyInt);
            }
        }

        /// <summary>
        /// Returns a time program step list filtered by state.
        /// </summary>
        /// <param name="state">The state to filter with.</param>
        /// <returns>A list of corresponding <see cref="StepDO"/></returns>
        public List<StepDO> GetByState(StepActionState state)
        {
            if (IsCacheEnabled)
            {
                return Filter(step => step.State == state);
            }
            else
            {
                // State is stored as TinyInt like Mode; enum values above 255 would not fit the
                // column.
                return GetParameterizedDAL(state, STATE_PROPERTY, SqlDbType.TinyInt);
            }
        }

        /// <summary>
        /// Returns a dictionary of time program steps grouped by time program id and filtered by list of time program ids
        /// </summary>
        /// <param name="programIds">List of time program id</param>
        /// <returns>A dictionary with time program id as key and list of time program steps as value</returns>
        public Dictionary<int, List<StepDO>> GetByProgramIds(List<int> programIds)
        {
            // A null or empty list returns an empty dictionary, and an IN clause with nothing in
            // it is never built.
            if (programIds == null || programIds.Count == 0)
            {
                return new Dictionary<int, List<StepDO>>();
            }

            IEnumerable<StepDO> items = GetByProgramIdsFlat(programIds);
            // Programs with no steps get no key in the result, so callers must not assume every
            // requested id is present.
            return GroupByTimeProgramId(items);
        }

        /// <summary>
        /// Returns a dictionary of time program steps count grouped by time program id and filtered by list of time program ids
        /// </summary>
        /// <param name="programIds">List of time program id</param>
        /// <returns>A dictionary with time program id as key and count of time program steps as value</returns>
        public Dictionary<int, int> GetCountByProgramIds(List<int> programIds)
        {
            if (programIds == null || programIds.Count == 0)
            {
                return new Dictionary<int, int>();
            }

            // With the cache on, the counts come from the grouped steps in memory. A program with
            // no steps is absent here, whereas the database path adds it with a count of zero.
            if (IsCacheEnabled)
            {
                return GetByProgramIds(programIds).ToDictionary(pair => pair.Key, pair => pair.Value.Count);
            }
            else
            {
                // Without the cache, one COUNT query runs per id, so a list of N ids costs N round
                // trips.
                return GetCountByProgramIdsDAL(programIds);
            }
}

        /// <summary>
        /// Removes all items with the them time program id given
        /// </summary>
        /// <param name="programIds">List of time program ids to use as reference for removal</param>
        public void RemoveByProgramIds(List<int> programIds)
        {
            // Steps are loaded first and then deleted by Id, so the delete goes through
            // RemoveByIds. A null or empty list gives an empty Id list.
            IEnumerable<StepDO> items = GetByProgramIdsFlat(programIds);
            RemoveByIds(items.Select(step => step.Id).ToList());
        }

        /// <summary>
        /// Group the items given by time program id as a dictionary
        /// </summary>
        /// <param name="steps">List of time program step</param>
        /// <returns>A dictionary with time program id as key and list of time program step as value</returns>
        private static Dictionary<int, List<StepDO>> GroupByTimeProgramId(IEnumerable<StepDO> steps)
        {
            // GroupBy keeps items in their input order within each group, so each list follows the
            // order the source returned.
            return steps
                .GroupBy(step => step.TimeProgramId)
                .ToDictionary(g => g.Key, g => g.ToList());
        }

        /// <summary>
        /// Returns a list of time program steps filtered by list of time program ids
        /// </summary>
        /// <param name="programIds">List of time program id</param>
        /// <returns>A list of time program step</returns>
        private IEnumerable<StepDO> GetByProgramIdsFlat(List<int> programIds)
        {
            if (programIds == null || programIds.Count == 0)
            {
                return new List<StepDO>();
            }

            if (IsCacheEnabled)
            {
                // Contains on a List is a linear scan per item, so the cost grows with cached
                // items times ids.
                return Filter(timeProgram => programIds.Contains(timeProgram.TimeProgramId));
            }
            else
            {
                // The ids go straight into the SQL text because an IN list cannot take one
                // parameter for a variable number of values.
                return GetByTimeProgramIdDAL(programIds);
            }
        }

        #region Database manipulation methods

        /// <summary>
        /// Fetches all <see cref="StepDO" /> with the provided parameterized value stored in Database.
        /// </summary>
        /// <param name="propertyValue">The value to filter with</param>
        /// <param name="propertyName">Name of the parameterized column to compare with.</param>
        /// <param name="type">Type of the parameterized column, as in database.</param>
        /// <returns>
        /// All found <see cref="StepDO"/> with provided parameterized value
        /// </returns>
        private List<StepDO> GetParameterizedDAL<T>(T propertyValue, string propertyName, SqlDbType type)
        {
            return ExecuteSelect(
                "GetParameterizedDAL with property " + propertyName,
                () => CreateParameterizedSelectCommand(propertyValue, propertyName, type));
        }

        /// <summary>
        /// Fetches all time program steps with the provided time program id filter
        /// </summary>
        /// <param name="programIds">The time program ids to filter with</param>
        /// <returns>List of time program steps with the time program ids to filter with</returns>
        private List<StepDO> GetByTimeProgramIdDAL(IEnumerable<int> programIds)
        {
            return ExecuteSelect(
               "GetByTimeProgramIdDAL",
               () => CreateGetByTimeProgramIdCommand(programIds));
        }

        /// <summary>
        /// Returns a dictionary with time program id and number of steps as key value
        /// </summary>
        /// <param name="timeProgramIds">The time program ids to filter with</param>
        /// <returns>Dictionary with time program id as key and number of time program steps as value</returns>
        private Dictionary<int, int> GetCountByProgramIdsDAL(List<int> timeProgramIds)
        {
            var result = new Dictionary<int, int>();
            timeProgramIds.ForEach(timeProgramId =>
                {
                    using (SqlCeCommand command = CreateGetCountByTimeProgramIdCommand(timeProgramId))
                    {
                        try
                        {
                            // COUNT(*) returns an int in SQL CE, so the cast unboxes directly. A
                            // duplicate id in the list would make Add throw ArgumentException,
                            // which these handlers do not catch.
                            int scalarResult = (int)command.ExecuteScalar();
                            result.Add(timeProgramId, scalarResult);
                        }
                        catch (InvalidOperationException e)
                        {
                            // The failure is passed to the helper with the logger. Whether the
                            // loop goes on afterwards depends on whether the helper throws.
                            DalSqlCEHelper.FireException(LOGGER, e, "GetCountByProgramIdsDAL error");
                        }
                        catch (SqlCeException exc)
                        {
                            DalSqlCEHelper.FireException(LOGGER, exc, "GetCountByProgramIdsDAL error");
                        }
                    }
                });

            return result;
        }

        #region Commands

        /// <summary>
        /// Create a command with a parameterized selection
        /// </summary>
        /// <param name="propertyValue">The property value</param>
        /// <param name="propertyName">The property name</param>
        /// <param name="type">The property type</param>
        /// <typeparam name="T">Generic type of propertyValue</typeparam>
        /// <returns>The command created with the Where clause</returns>
        private SqlCeCommand CreateParameterizedSelectCommand<T>(T propertyValue, string propertyName, SqlDbType type)
        {
            // Prepare select DAL
            string whereQuery = SELECT_QUERY + BY_PARAMETERIZED_CLAUSE;
            // The property name is put into the text twice, as column and parameter name. For
            // example, "Mode" gives "... WHERE Mode = @Mode", so the name must be a column
            // constant and never user input.
            string sqLiteQuery = string.Format(whereQuery, propertyName);

            var command = new SqlCeCommand(sqLiteQuery, Connection);

            DalSqlCEHelper.AddCommandParameter(command, propertyName, type);
            // Prepare runs after the parameter is declared and before its value is set, so the
            // parameter type is known when the command is prepared.
            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, propertyName, propertyValue);

            return command;
        }

        /// <summary>
        /// Creates a command with list of multiple time program id
        /// </summary>
        /// <param name="programIds">The list of timeProgram id</param>
        /// <returns>the command corresponding</returns>
        private SqlCeCommand CreateGetByTimeProgramIdCommand(IEnumerable<int> programIds)
        {
            // Invariant culture keeps the ids as plain digits with no group separators. For
            // example, ids 3 and 12 give "TimeProgramId IN (3, 12)". An empty list would give
            // invalid SQL, so callers filter it out first.
            string idsString = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            string whereQuery = SELECT_QUERY + BY_TIME_PROGRAM_IDS_CLAUSE;
            string sqLiteQuery = string.Format(whereQuery, idsString);
            return new SqlCeCommand(sqLiteQuery, Connection);
        }

        /// <summary>
        /// Returns a command that will count the number of step given a time program id
        /// </summary>
        /// <param name="timeProgramId">The time program id to count with</param>
        /// <returns>The built command</returns>
        private SqlCeCommand CreateGetCountByTimeProgramIdCommand(int timeProgramId)
        {
            // One command is built per id and disposed by the caller's using block.
            var command = new SqlCeCommand(COUNT_BY_TIME_PROGRAM_ID_QUERY_FORMAT, Connection);            
            DalSqlCEHelper.AddCommandParameter(command, TIME_PROGRAM_ID_PROPERTY, SqlDbType.Int);
            command.Prepare();
            DalSqlCEHelper.SetCommandParameterValue(command, TIME_PROGRAM_ID_PROPERTY, timeProgramId);
            return command;
        }

        #endregion Commands

        #endregion Database manipulation methods

        #region Conversion methods

        /// <summary>
        ///     <see cref="ADalSqlCEEntityCRUD{T}.AddParameters" />
        /// </summary>
        protected override void AddParameters(SqlCeCommand command)
        {
            // Parameters are added in the same order as PROPERTIES and with matching column types.
            DalSqlCEHelper.AddCommandParameter(command, MODE_PROPERTY, SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, HOUR_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, STATE_PROPERTY, SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, TIME_PROGRAM_ID_PROPERTY, SqlDbType.Int);
        }

        /// <summary>
        /// <see cref="ADalSqlCEEntityCRUD{T}.SetParametersValues" />
        /// </summary>
        /// <exception cref="DALExceptionInvalidParameter">
        /// Throw if timeProgramId is 0 or less
        /// </exception>
        protected override void SetParametersValues(SqlCeCommand command, StepDO item)
        {
            // Every step must belong to a time program with a positive id. Zero or a negative id
            // is refused before any value is written.
            if (item.TimeProgramId <= 0)
            {
                throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter timeProgramId invalid");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, MODE_PROPERTY, (int)item.Mode);
            // Hour is stored as whole seconds, so fractions are dropped. For example, 07:30:00 is
            // stored as 27000.
            DalSqlCEHelper.SetCommandParameterValue(command, HOUR_PROPERTY, (int)item.Hour.TotalSeconds);
            DalSqlCEHelper.SetCommandParameterValue(command, STATE_PROPERTY, (int)item.State);
            DalSqlCEHelper.SetCommandParameterValue(command, TIME_PROGRAM_ID_PROPERTY, item.TimeProgramId);
        }

        /// <summary>
        ///     <see cref="ADalSqlCEEntityCRUD{T}.ReadItem" />
        /// </summary>
        protected override StepDO ReadItem(SqlCeDataReader reader)
        {
            var id = Convert.ToInt32(reader[ID_PROPERTY]);
            var mode = (StepMode)Convert.ToInt32(reader[MODE_PROPERTY]);
            // Hour is read back as seconds and turned into a TimeSpan. For example, 27000 becomes
            // 07:30:00.
            var hour = Convert.ToInt32(reader[HOUR_PROPERTY]);
            var state = (StepActionState)Convert.ToInt32(reader[STATE_PROPERTY]);
            var timeProgramId = Convert.ToInt32(reader[TIME_PROGRAM_ID_PROPERTY]);

            return new StepDO
            {
                Id = id,
                State = state,
                Hour = TimeSpan.FromSeconds(hour),
                Mode = mode,
                TimeProgramId = timeProgramId
            };
        }

        #endregion Conversion methods
    }
}
