using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// DAO implementation for HouseStatusProgram with SQL CE.
    /// </summary>
    public class DalSqlCEHouseStatusProgramCRUD
        : ADalSqlCECompositeCRUD<HouseStatusProgramDO>
        , IHouseStatusProgramCRUD
    {
        #region Constants

        /// <summary>
        /// The name of the house status table.
        /// </summary>
        private const string TABLE_NAME = "HouseStatusRTimeprogram";

        /// <summary>
        /// The name of the program state property.
        /// </summary>
        private const string PROGRAM_STATE_PROPERTY = "ProgramState";

        /// <summary>
        /// The name of the house status id property.
        /// </summary>
        private const string HOUSE_STATUS_ID_PROPERTY = "HouseStatusId";

        /// <summary>
        /// The name of the time program id property.
        /// </summary>
        private const string TIME_PROGRAM_ID_PROPERTY = "TimeProgramId";

        /// <summary>
        /// A definition of Selecton the house status table.
        /// </summary>
        private const string SELECT_QUERY = "SELECT " + PROGRAM_STATE_PROPERTY
                + "," + HOUSE_STATUS_ID_PROPERTY
                + "," + TIME_PROGRAM_ID_PROPERTY
                + " FROM " + TABLE_NAME + " "
                + "WHERE ";

        /// <summary>
        /// The selection of the items by house status id.
        /// </summary>
        private const string BY_HOUSE_STATUS_CLAUSE = HOUSE_STATUS_ID_PROPERTY + " = @" + HOUSE_STATUS_ID_PROPERTY;

        /// <summary>
        /// The selection of the items by state.
        /// </summary>
        private const string BY_STATE_CLAUSE = PROGRAM_STATE_PROPERTY + " = @" + PROGRAM_STATE_PROPERTY;

        /// <summary>
        /// The selection of the items by program ids.
        /// </summary>
        private const string BY_TIME_PROGRAMS_CLAUSE = TIME_PROGRAM_ID_PROPERTY + " IN ({0})";

        /// <summary>
        /// The selection of the items by house status ids.
        /// </summary>
        private const string BY_HOUSE_STATUSES_CLAUSE = HOUSE_STATUS_ID_PROPERTY + " IN ({0})";

        /// <summary>
        /// Key field names.
        /// </summary>
        private static readonly List<string> KEY_PROPERTIES = new List<string>
        {
            HOUSE_STATUS_ID_PROPERTY,
            TIME_PROGRAM_ID_PROPERTY
        };

        /// <summary>
        /// Data field names.
        /// </summary>
        private static readonly List<string> DATA_PROPERTIES = new List<string>
        {
            PROGRAM_STATE_PROPERTY
        };

        #endregion Constants

        #region Attribute

        /// <see cref="IHouseStatusProgramCRUD"/>
        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        /// <see cref="ADalCRUD{T}"/>
        protected override List<string> DataPropertiesName
        {
            get { return DATA_PROPERTIES; }
        }

        /// <see cref="ADalCRUD{T}"/>
        protected override List<string> KeyPropertiesName
        {
            get { return KEY_PROPERTIES; }
        }

        #endregion Attribute

        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="DalSqlCEHouseStatusProgramCRUD"/>.
        /// </summary>
        public DalSqlCEHouseStatusProgramCRUD(SqlCeConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="DalSqlCEHouseStatusProgramCRUD"/>.
        /// </summary>
        public DalSqlCEHouseStatusProgramCRUD(SqlCeConnection connection, bool isCacheEnabled) : base(connection, isCacheEnabled)
        {
        }

        #endregion Constructors

        #region Methods

        /// <see cref="IHouseStatusProgramCRUD"/>
        public Dictionary<ProgramState, List<HouseStatusProgramDO>> GetProgramsByHouseStatus(int houseStatusId)
        {
            // A negative id matches nothing, so the lookup is skipped and an empty dictionary is
            // returned rather than an exception thrown.
            if (houseStatusId < 0)
            {
                return new Dictionary<ProgramState, List<HouseStatusProgramDO>>();
            }

            IEnumerable<HouseStatusProgramDO> items = GetProgramByHouseStatusFlat(houseStatusId);

            // Only states that have at least one row appear as keys, so callers must not expect
            // every ProgramState to be present.
            return GroupByProgramState(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public Dictionary<ProgramState, List<HouseStatusProgramDO>> GetProgramsByHouseStatuses(List<int> houseStatusIds)
        {
            // An empty list would build "IN ()", which is not valid SQL, so it is answered here
            // with an empty dictionary before any query is built.
            if (houseStatusIds == null
                || houseStatusIds.Count == 0)
            {
                return new Dictionary<ProgramState, List<HouseStatusProgramDO>>();
            }

            IEnumerable<HouseStatusProgramDO> items = GetProgramByHouseStatusesFlat(houseStatusIds);

            return GroupByProgramState(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public List<HouseStatusProgramDO> GetProgramsByHouseStatusAndState(int houseStatusId, ProgramState state)
        {
            if (houseStatusId < 0)
            {
                return new List<HouseStatusProgramDO>();
            }

            // With the cache on, rows are filtered in memory and no query is sent; both paths must
            // return the same rows for the same input.
            if (IsCacheEnabled)
            {
                return Filter(item => item.State == state && item.HouseStatusId == houseStatusId);
            }

            return GetProgramsByHouseStatusAndStateDAL(houseStatusId, state);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public void AddProgramsToHouseStatus(int houseStatusId, ProgramState state, List<int> programIds)
        {
            // Negative ids, null or empty lists make this a no-op; nothing is written and no
            // exception is raised.
            if (houseStatusId < 0
                || programIds == null
                || programIds.Count == 0)
            {
                return;
            }

            // One row per program id, all sharing the same house status and state; a repeated id
            // in the list yields two items with the same composite key.
            List<HouseStatusProgramDO> items = programIds.ConvertAll((programId) => new HouseStatusProgramDO
            {
                HouseStatusId = houseStatusId,
                TimeProgramId = programId,
                State = state
            });

            Add(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public void RemoveProgramsFromHouseStatus(int houseStatusId, ProgramState state, List<int> programIds)
        {
            if (houseStatusId < 0
                || programIds == null
                || programIds.Count == 0)
            {
                return;
            }

            // Only rows that already exist with this status, state and program id are removed; ids
            // with no matching row are ignored.
            List<HouseStatusProgramDO> items = GetProgramsByHouseStatusAndState(houseStatusId, state, programIds);

            Remove(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public void RemovePrograms(List<int> programIds)
        {
            if (programIds == null
                || programIds.Count == 0)
            {
                return;
            }

            // Removes the link rows for these programs under every house status and every state.
            List<HouseStatusProgramDO> items = GetPrograms(programIds);

            Remove(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public void Clear(int houseStatusId)
        {
            if (houseStatusId < 0)
            {
                return;
            }

            // ToList materialises the rows before Remove runs, so the removal does not iterate a
            // sequence it is changing.
            List<HouseStatusProgramDO> items = GetProgramByHouseStatusFlat(houseStatusId).ToList();

            Remove(items);
        }

        /// <see cref="IHouseStatusProgramCRUD"/>
        public void Clear(List<int> houseStatusIds)
        {
            if (houseStatusIds == null
                || houseStatusIds.Count == 0)
            {
                return;
            }

            List<HouseStatusProgramDO> items = GetProgramByHouseStatusesFlat(houseStatusIds).ToList();

            Remove(items);
        }

        /// <see cref="ADalSqlCECompositeCRUD{T}"/>
        protected override void AddDataParameters(SqlCeCommand command)
        {
            // The state is stored as TinyInt, so ProgramState values must fit in 0 to 255.
            DalSqlCEHelper.AddCommandParameter(command, PROGRAM_STATE_PROPERTY, SqlDbType.TinyInt);
        }

        /// <see cref="ADalSqlCECompositeCRUD{T}"/>
        protected override void AddKeyParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, HOUSE_STATUS_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, TIME_PROGRAM_ID_PROPERTY, SqlDbType.Int);
        }

        /// <see cref="ADalSqlCECompositeCRUD{T}"/>
        protected override void SetDataParametersValues(SqlCeCommand command, HouseStatusProgramDO item)
        {
            DalSqlCEHelper.SetCommandParameterValue(command, PROGRAM_STATE_PROPERTY, item.State);
        }

        /// <see cref="ADalSqlCECompositeCRUD{T}"/>
        protected override void SetKeyParametersValues(SqlCeCommand command, HouseStatusProgramDO item)
        {
            // House status id 0 is accepted while time program id 0 is rejected: the status key
            // must be zero or more, the program key strictly positive.
            if (item.HouseStatusId < 0)
            {
                throw new DALExceptionInvalidParameter("SetKeyParametersValues invalid parameter houseStatusId invalid");
            }

            if (item.TimeProgramId <= 0)
            {
                throw new DALExceptionInvalidParameter("SetKeyParametersValues invalid parameter timeProgramId invalid");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, HOUSE_STATUS_ID_PROPERTY, item.HouseStatusId);
            DalSqlCEHelper.SetCommandParameterValue(command, TIME_PROGRAM_ID_PROPERTY, item.TimeProgramId);
        }

        /// <see cref="ADalSqlCECompositeCRUD{T}"/>
        protected override HouseStatusProgramDO ReadItem(SqlCeDataReader reader)
        {
            // The stored byte is cast straight to the enum with no range check, so an unknown
            // value comes back as an undefined ProgramState.
            ProgramState state = (ProgramState)Convert.ToInt32(reader[PROGRAM_STATE_PROPERTY]);
            int houseStatusId = Convert.ToInt32(reader[HOUSE_STATUS_ID_PROPERTY]);
            int programId = Convert.ToInt32(reader[TIME_PROGRAM_ID_PROPERTY]);

            return new HouseStatusProgramDO()
            {
                State = state,
                HouseStatusId = houseStatusId,
                TimeProgramId = programId
            };
        }

        /// <summary>
        /// Groups the <see cref="HouseStatusProgramDO"/> items by program state.
        /// </summary>
        private static Dictionary<ProgramState, List<HouseStatusProgramDO>> GroupByProgramState(IEnumerable<HouseStatusProgramDO> items)
        {
            // Each group becomes its own list, so the dictionary holds one entry per distinct
            // state.
            return items.GroupBy(item => item.State).ToDictionary(g => g.Key, g => g.ToList());
        }

        /// <summary>
        /// Selects the <see cref="HouseStatusProgramDO"/> items by programIds.
        /// </summary>
        private List<HouseStatusProgramDO> GetPrograms(List<int> programIds)
        {
            if (programIds == null
                || programIds.Count == 0)
            {
                return new List<HouseStatusProgramDO>();
            }

            if (IsCacheEnabled)
            {
                // List.Contains is linear, so this filter costs items times ids.
                return Filter(item => programIds.Contains(item.TimeProgramId));
            }

            return GetProgramsDAL(programIds);
        }

        /// <summary>
        /// Selects the <see cref="HouseStatusProgramDO"/> items by houseStatusId, state and programIds.
        /// </summary>
        private List<HouseStatusProgramDO> GetProgramsByHouseStatusAndState(int houseStatusId, ProgramState state, List<int> programIds)
        {
            if (houseStatusId < 0
                || programIds == null
                || programIds.Count == 0)
            {
                return new List<HouseStatusProgramDO>();
            }

            if (IsCacheEnabled)
            {
                // All three conditions must match; a program linked under another state or status
                // is left untouched.
                return Filter(item => item.State == state && item.HouseStatusId == houseStatusId && programIds.Contains(item.TimeProgramId));
            }

            return GetProgramsByHouseStatusAndStateDAL(houseStatusId, state, programIds);
        }

        /// <summary>
        /// Selects an enumerable of <see cref="HouseStatusProgramDO"/> items corresponding to the specified houseStatusId.
        /// </summary>
        private IEnumerable<HouseStatusProgramDO> GetProgramByHouseStatusFlat(int houseStatusId)
        {
            if (houseStatusId < 0)
            {
                return new List<HouseStatusProgramDO>();
            }

            if (IsCacheEnabled)
            {
                return Filter(item => item.HouseStatusId == houseStatusId);
            }

            return GetProgramByHouseStatusDAL(houseStatusId);
        }

        /// <summary>
        /// Selects an enumerable of <see cref="HouseStatusProgramDO"/> items corresponding to the specified houseStatusIds.
        /// </summary>
        private IEnumerable<HouseStatusProgramDO> GetProgramByHouseStatusesFlat(ICollection<int> houseStatusIds)
        {
            if (houseStatusIds == null
                || houseStatusIds.Count == 0)
            {
                return new List<HouseStatusProgramDO>();
            }

            if (IsCacheEnabled)
            {
                // ICollection.Contains is used here, so the cost depends on the collection the
                // caller passed.
                return Filter(item => houseStatusIds.Contains(item.HouseStatusId));
            }

            return GetProgramByHouseStatusesDAL(houseStatusIds);
        }

        /// <summary>
        /// Selects all the items corresponding to the specified programIds from the database.
        /// </summary>
        private List<HouseStatusProgramDO> GetProgramsDAL(IEnumerable<int> programIds)
        {
            return ExecuteSelect(nameof(GetProgramsDAL), () => CreateSelectByProgramsCommand(programIds));
        }

        /// <summary>
        /// Selects an enumerable of <see cref="HouseStatusProgramDO"/> corresponding to the specified houseStatusId from the database.
        /// </summary>
        private IEnumerable<HouseStatusProgramDO> GetProgramByHouseStatusDAL(int houseStatusId)
        {
            return ExecuteSelect(nameof(GetProgramByHouseStatusDAL), () => CreateSelectByHouseStatusCommand(houseStatusId));
        }

        /// <summary>
        /// Selects an enumerable of <see cref="HouseStatusProgramDO"/> corresponding to the specified houseStatusIds from the database.
        /// </summary>
        private IEnumerable<HouseStatusProgramDO> GetProgramByHouseStatusesDAL(IEnumerable<int> houseStatusIds)
        {
            // The operation name passed is the single-status one, so both selects report under the
            // same name.
            return ExecuteSelect(nameof(GetProgramByHouseStatusDAL), () => CreateSelectByHouseStatusesCommand(houseStatusIds));
        }

        /// <summary>
        /// Selects all the items corresponding to the specified houseStatusId and state from the database.
        /// </summary>
        private List<HouseStatusProgramDO> GetProgramsByHouseStatusAndStateDAL(int houseStatusId, ProgramState state)
        {
            return ExecuteSelect(nameof(GetProgramsByHouseStatusAndStateDAL), () => CreateSelectByHouseStatusAndStateCommand(houseStatusId, state));
        }

        /// <summary>
        /// Selects all the items corresponding to the specified houseStatusId, state and programIds from the database.
        /// </summary>
        private List<HouseStatusProgramDO> GetProgramsByHouseStatusAndStateDAL(int houseStatusId, ProgramState state, IEnumerable<int> programIds)
        {
            return ExecuteSelect(nameof(GetProgramsByHouseStatusAndStateDAL), () => CreateSelectByHouseStatusAndStateCommand(houseStatusId, state, programIds));
        }

        /// <summary>
        /// Creates the <see cref="SELECT_QUERY"/> by houseStatusId <see cref="SqlCeCommand"/>.
        /// </summary>
        private SqlCeCommand CreateSelectByHouseStatusCommand(int houseStatusId)
        {
            string query = SELECT_QUERY + BY_HOUSE_STATUS_CLAUSE;

            SqlCeCommand command = new SqlCeCommand(query, this.Connection);

            DalSqlCEHelper.AddCommandParameter(command, HOUSE_STATUS_ID_PROPERTY, SqlDbType.Int);

            // Prepare is called after the parameters are declared and before values are set, so
            // the command is compiled with typed parameters.
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(command, HOUSE_STATUS_ID_PROPERTY, houseStatusId);

            return command;
        }

        /// <summary>
        /// Creates the <see cref="SELECT_QUERY"/> by houseStatus and state <see cref="SqlCeCommand"/>.
        /// </summary>
        private SqlCeCommand CreateSelectByHouseStatusAndStateCommand(int houseStatusId, ProgramState state)
        {
            string query = SELECT_QUERY + BY_HOUSE_STATUS_CLAUSE + AND_OPERATOR + BY_STATE_CLAUSE;

            SqlCeCommand command = new SqlCeCommand(query, this.Connection);

            DalSqlCEHelper.AddCommandParameter(command, HOUSE_STATUS_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, PROGRAM_STATE_PROPERTY, SqlDbType.TinyInt);

            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(command, HOUSE_STATUS_ID_PROPERTY, houseStatusId);
            DalSqlCEHelper.SetCommandParameterValue(command, PROGRAM_STATE_PROPERTY, state);

            return command;
        }

        /// <summary>
        /// Creates the <see cref="SELECT_QUERY"/> by houseStatus, state and programsIds <see cref="SqlCeCommand"/>.
        /// </summary>
        private SqlCeCommand CreateSelectByHouseStatusAndStateCommand(int houseStatusId, ProgramState state, IEnumerable<int> programIds)
        {
            // Ids are written into the SQL text in invariant culture so that no culture-specific
            // digits or separators appear; for example 3, 7 and 12 give "3, 7, 12".
            string inParam = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            // Only the IN clause holds a {0} placeholder; the @ parameter names have no braces, so
            // string.Format leaves them unchanged.
            string query = SELECT_QUERY + BY_HOUSE_STATUS_CLAUSE + AND_OPERATOR + BY_STATE_CLAUSE + AND_OPERATOR + BY_TIME_PROGRAMS_CLAUSE;
            string cmd = string.Format(query, inParam);

            SqlCeCommand command = new SqlCeCommand(cmd, this.Connection);

            DalSqlCEHelper.AddCommandParameter(command, HOUSE_STATUS_ID_PROPERTY, SqlDbType.Int);
            DalSqlCEHelper.AddCommandParameter(command, PROGRAM_STATE_PROPERTY, SqlDbType.TinyInt);

            // Only house status and state are bound as parameters; the program ids are already
            // part of the text.
            command.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(command, HOUSE_STATUS_ID_PROPERTY, houseStatusId);
            DalSqlCEHelper.SetCommandParameterValue(command, PROGRAM_STATE_PROPERTY, state);

            return command;
        }

        /// <summary>
        /// Creates the <see cref="SELECT_QUERY"/> by programsIds <see cref="SqlCeCommand"/>.
        /// </summary>
        private SqlCeCommand CreateSelectByProgramsCommand(IEnumerable<int> programIds)
        {
            // An empty sequence would produce "IN ()"; the callers stop empty lists before
            // reaching this point.
            string inParam = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            string query = SELECT_QUERY + BY_TIME_PROGRAMS_CLAUSE;
            string cmd = string.Format(query, inParam);
            // No parameters are bound because every value is already in the SQL text, so the
            // command is not prepared.
            SqlCeCommand command = new SqlCeCommand(cmd, this.Connection);

            return command;
        }

        /// <summary>
        /// Creates the <see cref="SELECT_QUERY"/> by houseStatusIds <see cref="SqlCeCommand"/>.
        /// </summary>
        private SqlCeCommand CreateSelectByHouseStatusesCommand(IEnumerable<int> houseStatusIds)
        {
            // Ids go into the SQL text, giving "HouseStatusId IN (1, 2)" for 1 and 2; the callers
            // reject empty lists.
            string inParam = string.Join(", ", houseStatusIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());

            string query = SELECT_QUERY + BY_HOUSE_STATUSES_CLAUSE;
            string cmd = string.Format(query, inParam);

            SqlCeCommand command = new SqlCeCommand(cmd, this.Connection);

            return command;
        }

        #endregion Methods
    }
}
