using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

namespace Braroren.Open.Server.DAL.DALSqlCE.CRUD
{
    /// <summary>
    ///     This CRUD handles storing and extracting a
    ///     <see cref="TimeProgramRDeviceDO" />
    ///     in SQL CE DB.
    /// </summary>
    public class DalSqlCETimeProgramRDeviceCRUD : ADalSqlCEEntityCRUD<TimeProgramRDeviceDO>, ITimeProgramRDeviceCRUD
    {
        #region Constants

        /// <summary>
        ///     Table name of <see cref="TimeProgramRDeviceDO" />.
        /// </summary>
        private const string TABLE_NAME = "TimeProgramRDevice";

        /// <summary>
        ///     Property name of <see cref="TimeProgramRDeviceDO.TimeProgramId" /> in database.
        /// </summary>
        private const string TIMEPROGRAM_ID = "TimeProgramId";

        /// <summary>
        /// Property name of <see cref="TimeProgramRDeviceDO.DeviceUrn" />
        /// </summary>
        private const string DEVICE_URN = "DeviceUrn";

        /// <summary>
        /// List of properties of this entity, order by column's order of
        /// table.
        /// </summary>
        private static readonly List<string> PROPERTIES = new List<string>() {
            TIMEPROGRAM_ID,
            DEVICE_URN,
        };


        /// <summary>
        /// Select query, need to have as extension the time program ids clause.
        /// </summary>
        private const string SELECT_BY_TIMEPROGRAM_ID = "SELECT Id,TimeProgramId,DeviceUrn FROM TimeProgramRDevice WHERE ";

        /// <summary>By time program ids query clause</summary>
        private const string TIME_PROGRAM_IDS_CLAUSE_FORMAT = "TimeProgramId IN ({0})";

        #endregion Constants

        /// <summary>
        /// Base class builds its generic queries against this table name.
        /// </summary>
        protected override string TableName
        {
            get { return TABLE_NAME; }
        }

        /// <summary>
        /// Order must follow the table's columns after Id, because the base class maps these names
        /// by position.
        /// </summary>
        protected override List<string> PropertiesName
        {
            get { return PROPERTIES; }
        }

        #region Construction

        /// <summary>
        ///     Creates a new CRUD for <see cref="TimeProgramRDeviceDO" /> deserialized instances,
        ///     using provided <see cref="ADalSqlCEEntityCRUD{T}.Connection" />.
        /// </summary>
        /// <param name="connection">
        ///     SQL CE connection to use. This must be opened before performing any CRUD operations. Can't be null.
        /// </param>
        public DalSqlCETimeProgramRDeviceCRUD(SqlCeConnection connection)
            : base(connection)
        { }

        /// <summary>
        /// Create a CRUD with cache arguments
        /// </summary>
        /// <param name="connection">The SqlCeConnection used in this CRUD</param>
        /// <param name="isCacheEnabled">True if you want the cache to be enabled</param>
        public DalSqlCETimeProgramRDeviceCRUD(SqlCeConnection connection, bool isCacheEnabled)
            : base(connection, isCacheEnabled)
        { }

        #endregion Construction

        #region CommonDataAccess


        /// <summary>
        /// Returns a list of <see cref="TimeProgramRDeviceDO"/> filtered by list of time program ids
        /// </summary>
        /// <param name="programIds">List of time program id</param>
        /// <returns>A list of corresponding <see cref="TimeProgramRDeviceDO"/></returns>
        public List<TimeProgramRDeviceDO> GetByTimeProgramIds(List<int> programIds)
        {
            // A null or empty list returns an empty list, so an empty IN clause is never built.
            if (programIds == null || programIds.Count == 0)
            {
                return new List<TimeProgramRDeviceDO>();
            }

            if (IsCacheEnabled)
            {
                // With the cache on, filtering runs in memory, and Contains scans the id list once
                // per cached item.
                return Filter(timeProgram => programIds.Contains(timeProgram.TimeProgramId));
            }
            else
            {
                return GetByTimeProgramIdsDAL(programIds);
            }
        }

        /// <summary>
        /// Returns a list of <see cref="TimeProgramRDeviceDO"/> filtered by list of time program ids
        /// </summary>
        /// <param name="programIds">List of time program id</param>
        /// <returns>A list of corresponding <see cref="TimeProgramRDeviceDO"/></returns>
        private List<TimeProgramRDeviceDO> GetByTimeProgramIdsDAL(List<int> programIds)
        {
            return ExecuteSelect(
               "GetByTimeProgramIdsDAL",
               () => CreateSelectByStateCommand(programIds));
        }

        #endregion

        /// <summary>
        /// Creates a command for time program ids selection list
        /// </summary>
        /// <param name="programIds">The ids to use in the command</param>
        /// <returns>The created command</returns>
        private SqlCeCommand CreateSelectByStateCommand(List<int> programIds)
        {
            // Invariant culture keeps the ids as plain digits. For example, ids 3 and 12 give
            // "TimeProgramId IN (3, 12)". The ids go into the SQL text because the number of IN
            // values changes from call to call.
            string idsString = string.Join(", ", programIds.Select(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
            string whereQuery = SELECT_BY_TIMEPROGRAM_ID + TIME_PROGRAM_IDS_CLAUSE_FORMAT;
            string sqLiteQuery = string.Format(whereQuery, idsString);
            var command = new SqlCeCommand(sqLiteQuery, Connection);
            command.Prepare();
            return command;
        }

        #region Conversion methods

        /// <summary>
        ///     <see cref="ADalSqlCEEntityCRUD{T}.AddParameters" />
        /// </summary>
        protected override void AddParameters(SqlCeCommand command)
        {
            DalSqlCEHelper.AddCommandParameter(command, TIMEPROGRAM_ID, SqlDbType.Int);
            // DeviceUrn is bound as NVarChar, so Unicode device names are kept intact.
            DalSqlCEHelper.AddCommandParameter(command, DEVICE_URN, SqlDbType.NVarChar);
        }

        /// <summary>
        /// <see cref="ADalSqlCEEntityCRUD{T}.SetParametersValues" />
        /// </summary>
        protected override void SetParametersValues(SqlCeCommand command, TimeProgramRDeviceDO item)
        {
            DalSqlCEHelper.SetCommandParameterValue(command, TIMEPROGRAM_ID, item.TimeProgramId);
            DalSqlCEHelper.SetCommandParameterValue(command, DEVICE_URN, item.DeviceUrn);
        }

        /// <summary>
        ///     <see cref="ADalSqlCEEntityCRUD{T}.ReadItem" />
        /// </summary>
        protected override TimeProgramRDeviceDO ReadItem(SqlCeDataReader reader)
        {
            var id = Convert.ToInt32(reader[ID_PROPERTY]);     
            var timeProgramId = Convert.ToInt32(reader[TIMEPROGRAM_ID]);
            // ToString on a DBNull value gives an empty string instead of null, so a missing URN
            // is read back as empty text.
            var deviceUrn = reader[DEVICE_URN].ToString();
            
            return new TimeProgramRDeviceDO
            {
                Id = id,
                TimeProgramId = timeProgramId,
                DeviceUrn = deviceUrn
            };
        }

        #endregion  Conversion methods
    }
}
