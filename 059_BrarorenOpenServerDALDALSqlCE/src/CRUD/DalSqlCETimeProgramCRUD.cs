/*
 * Stores time programs in a SQL CE table, mapping each TimeProgramDO to the TimeProgram columns
 * and adding lookups by program state, by recording mode and by any recording mode other than a
 * given one. Each public lookup checks IsCacheEnabled: when it is on, it filters the base class's
 * items in memory with Filter; otherwise it calls ExecuteSelect with a lambda that builds a
 * prepared, parameterized command. The overridden members supply the table name, the column list,
 * the parameter setup, the value binding and the row reading that the generic base class works
 * with.
 */
using System;
using System.Data.SqlServerCe;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using System.Collections.Generic;
using System.Data;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    /// Access to time program data for SQL CE
    /// </summary>
    public class DalSqlCETimeProgramCRUD : ADalSqlCEEntityCRUD<TimeProgramDO>, ITimeProgramCRUD
    {
        #region Constructors
        /// <summary>
        /// Passes only the connection, so whether the cache is used is left to the base class's
        /// one-argument constructor.
        /// </summary>
        public DalSqlCETimeProgramCRUD(SqlCeConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Constructor with ability to turn on cache
        /// </summary>
        /// <param name="connection">
        /// Connection to database
        /// </param>
        /// <param name="isCacheEnabled">
        /// True - if cache need to be used 
        /// </param>
        public DalSqlCETimeProgramCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        {
        }
        #endregion

        #region Constants
        private const string TABLE_NAME = "TimeProgram";
        /// <summary>
        /// Columns other than Id. Each entry is also used as a parameter name by AddParameters and
        /// SetParametersValues and as a reader column by ReadItem, so adding a column means
        /// updating all four places together.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>() 
        {
            NAME_PROPERTY,
            DESCRIPTION_PROPERTY,
            ICON_PROPERTY,
            STATE_PROPERTY,
            RECORDING_MODE_PROPERTY
        };

        private const string NAME_PROPERTY = "Name";
        private const string DESCRIPTION_PROPERTY = "Description";
        private const string ICON_PROPERTY = "Icon";
        private const string STATE_PROPERTY = "State";
        private const string RECORDING_MODE_PROPERTY = "RecordingMode";

        /// <summary>
        /// These queries select the same six columns that ReadItem reads, so rows they return can
        /// be turned into TimeProgramDO objects without extra mapping.
        /// </summary>
        private const string SELECT_BY_STATE_QUERY_FORMAT = "SELECT Id,Name,Description,Icon,State,RecordingMode FROM TimeProgram WHERE State = @State";
        private const string SELECT_BY_RECORDING_MODE_QUERY_FORMAT = "SELECT Id,Name,Description,Icon,State,RecordingMode FROM TimeProgram WHERE RecordingMode = @RecordingMode";
        /// <summary>
        /// The &lt;&gt; comparison matches every row whose RecordingMode differs from the given
        /// value. A row whose RecordingMode is NULL does not match, because a comparison with NULL
        /// is never true in SQL.
        /// </summary>
        private const string SELECT_BY_UN_RECORDING_MODE_QUERY_FORMAT = "SELECT Id,Name,Description,Icon,State,RecordingMode FROM TimeProgram WHERE RecordingMode <> @RecordingMode";
        #endregion

        #region Properties
        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        protected override List<string> PropertiesName
        {
            get { return PROPERTIES; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Determines commands that represent DB select by opposite recording mode
        /// </summary>
        /// <param name="mode">
        /// Mode that need to be an opposite for selected time programs
        /// </param>
        public List<TimeProgramDO> GetByOppositeMode(RecordingMode mode)
        {
            // With the cache on, no database query runs and the result comes from the base class's
            // Filter.
            if (IsCacheEnabled)
            {
                // The in-memory form of SELECT_BY_UN_RECORDING_MODE_QUERY_FORMAT, keeping every
                // program whose mode differs from the given one.
                return Filter(timeProgram => timeProgram.RecordingMode != mode);
            }

            return GetByOppositeModeDAL(mode);
        }

        /// <summary>
        /// Determines commands that represent DB select by state
        /// </summary>
        /// <param name="state">
        /// State that need to have items
        /// </param>
        public List<TimeProgramDO> GetByState(ProgramState state)
        {
            if (IsCacheEnabled)
            {
                return Filter(timeProgram => timeProgram.State == state);
            }

            return GetByStateDAL(state);
        }

        /// <summary>
        /// Determines commands that represent DB select by recording mode
        /// </summary>
        public List<TimeProgramDO> GetByRecordingMode(RecordingMode state)
        {
            if (IsCacheEnabled)
            {
                return Filter(timeProgram => timeProgram.RecordingMode == state);
            }

            return GetByRecordingModeDAL(state);
        }

        private List<TimeProgramDO> GetByStateDAL(ProgramState state)
        {
            // The command is passed as a lambda, so it is created inside ExecuteSelect rather than
            // here. The string is a label that goes along with it.
            return ExecuteSelect("GetByStateDAL", () => CreateSelectByStateCommand(state));
        }

        private List<TimeProgramDO> GetByRecordingModeDAL(RecordingMode state)
        {
            return ExecuteSelect("GetByRecordingStateDAL",
                                                          () => CreateSelectByRecordingModeCommand(state));
        }

        private List<TimeProgramDO> GetByOppositeModeDAL(RecordingMode mode)
        {
            return ExecuteSelect("GetByOppositeModeDAL", () => CreateSelectByOppositeModeCommand(mode));
        }

        private SqlCeCommand CreateSelectByStateCommand(ProgramState state)
        {
            var result = new SqlCeCommand(SELECT_BY_STATE_QUERY_FORMAT, Connection);
            // The parameter and its TinyInt type are declared before Prepare, and its value is set
            // only afterwards.
            DalSqlCEHelper.AddCommandParameter(result, STATE_PROPERTY, SqlDbType.TinyInt);
            result.Prepare();

            // The enum goes in as its int value. The column is TinyInt, which holds only 0 to 255,
            // so every stored state must fall in that range.
            DalSqlCEHelper.SetCommandParameterValue(result, STATE_PROPERTY, (int)state);
            return result;
        }

        private SqlCeCommand CreateSelectByOppositeModeCommand(RecordingMode mode)
        {
            var result = new SqlCeCommand(SELECT_BY_UN_RECORDING_MODE_QUERY_FORMAT, Connection);
            // Same prepare-then-bind order as CreateSelectByStateCommand, using the RecordingMode
            // parameter with the <> query.
            DalSqlCEHelper.AddCommandParameter(result, RECORDING_MODE_PROPERTY, SqlDbType.TinyInt);
            result.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(result, RECORDING_MODE_PROPERTY, (int)mode);
            return result;
        }

        private SqlCeCommand CreateSelectByRecordingModeCommand(RecordingMode state)
        {
            var result = new SqlCeCommand(SELECT_BY_RECORDING_MODE_QUERY_FORMAT, Connection);
            DalSqlCEHelper.AddCommandParameter(result, RECORDING_MODE_PROPERTY, SqlDbType.TinyInt);
            result.Prepare();

            DalSqlCEHelper.SetCommandParameterValue(result, RECORDING_MODE_PROPERTY, (int)state);
            return result;
        }

        /// <summary>
        /// Text columns are declared NVarChar and both enum columns TinyInt. SetParametersValues
        /// fills in these same five names.
        /// </summary>
        protected override void AddParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, NAME_PROPERTY, SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, DESCRIPTION_PROPERTY, SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, ICON_PROPERTY, SqlDbType.NVarChar);
            DalSqlCEHelper.AddCommandParameter(command, STATE_PROPERTY, SqlDbType.TinyInt);
            DalSqlCEHelper.AddCommandParameter(command, RECORDING_MODE_PROPERTY, SqlDbType.TinyInt);
        }

        protected override void SetParametersValues(SqlCeCommand command, TimeProgramDO item)
        {
            // Every length and null check runs before any value is bound, so an invalid item never
            // leaves the command partly filled. Name and Icon are required and may have at most 50
            // characters, while Description may be null or have up to 250. For example, a
            // 51-character Name throws DALExceptionTooLongParameter.
            if (item.Name == null) throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter name NULL");
            if (item.Name.Length > 50) throw new DALExceptionTooLongParameter("SetParametersValues too long parameter name");
            if (item.Icon == null) throw new DALExceptionInvalidParameter("SetParametersValues invalid parameter icon NULL");
            if (item.Icon.Length > 50) throw new DALExceptionTooLongParameter("SetParametersValues too long parameter icon");
            if (item.Description != null)
            {
                if (item.Description.Length > 250)
                    throw new DALExceptionTooLongParameter("SetParametersValues too long parameter description");
            }

            DalSqlCEHelper.SetCommandParameterValue(command, NAME_PROPERTY, item.Name);
            DalSqlCEHelper.SetCommandParameterValue(command, DESCRIPTION_PROPERTY, item.Description, true);
            DalSqlCEHelper.SetCommandParameterValue(command, ICON_PROPERTY, item.Icon);
            // Both enums are stored as their numeric values, matching the TinyInt parameters
            // declared in AddParameters.
            DalSqlCEHelper.SetCommandParameterValue(command, STATE_PROPERTY, (int)item.State);
            DalSqlCEHelper.SetCommandParameterValue(command, RECORDING_MODE_PROPERTY, (int)item.RecordingMode);
        }

        protected override TimeProgramDO ReadItem(SqlCeDataReader reader)
        {
            int id = Convert.ToInt32(reader[ID_PROPERTY]);
            // ToString on a database NULL yields an empty string, so a program saved with a null
            // Description reads back with Description equal to "".
            string name = reader[NAME_PROPERTY].ToString();
            string description = reader[DESCRIPTION_PROPERTY].ToString();
            string icon = reader[ICON_PROPERTY].ToString();
            // Convert.ToInt32 accepts the byte that a TinyInt column returns. The cast gives
            // whatever number is stored, even one with no named enum member.
            var state = (ProgramState)Convert.ToInt32(reader[STATE_PROPERTY]);
            var recordingMode = (RecordingMode)Convert.ToInt32(reader[RECORDING_MODE_PROPERTY]);

            // Builds the object from the values read above, including the Id, which is not part of
            // PROPERTIES.
            var TimePr = new TimeProgramDO()
            {
                Id = id,
                Name = name,
                Description = description,
                Icon = icon,
                State = state,
                RecordingMode = recordingMode
            };

            return TimePr;
        }
        #endregion
    }
}
