/*
 * Reads, updates and deletes device and sequence rows in a SQL Server Compact database for the
 * partial DALSqlCE class, and raises change events for device removals and updates. Commands that
 * this code builds itself run on the shared SqlCeConnectionInstance inside lock(this), so they
 * never interleave on that connection. Device readers and sequence readers use a LEFT OUTER JOIN
 * to the group link tables, which returns one row per group membership. The sequence builders fold
 * those rows into one object per sequence, with a list of parent group IDs. Device events fire
 * only after the database reports a changed row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using log4net;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL
    {
        #region Device
        /// <summary>
        /// Loads the device before deleting it, because once the row is gone there is nothing left
        /// to build the Remove event payload from; an unknown ID returns quietly with no delete and
        /// no event.
        /// </summary>
        public void RemoveDevice(int deviceID)
        {
            // IDs below 1 are rejected with an exception rather than treated as "not found".
            if (deviceID < 1) { throw new DALExceptionInvalidParameter("RemoveDevice deviceID Invalid"); }
            DeviceBO device = GetDeviceByID(deviceID);
            if (device == null)
                return;

            // Stays 0 if ExecuteNonQuery throws, which later suppresses the event.
            int nRowReturn = 0;
            // The lookup above runs outside this lock, so the lock covers only the DELETE itself.
            lock (this)
            {
                string command = "DELETE FROM Device WHERE ID = @deviceID";
                using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    sqlCommand.Parameters.Add("@deviceID", SqlDbType.Int);
                    // The parameter is declared with its type and prepared first; its value is
                    // assigned afterwards, and SetDevice and SetDeviceMetadata follow the same
                    // order.
                    sqlCommand.Prepare();
                    sqlCommand.Parameters["@deviceID"].Value = deviceID;
                    // A database error is logged and swallowed, so the caller gets no exception;
                    // nRowReturn stays 0 and no event is raised.
                    try
                    {
                        nRowReturn = sqlCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        logger.Error("RemoveDevices, DELETE FROM Device", ex);
                    }
                }
            }
            // The event is raised outside the lock, and only when exactly one row was deleted.
            if (DeviceChanged != null && nRowReturn == 1)
            {
                DeviceChanged(ChangeActionEvent.Remove, device);
            }
        }

        /// <summary>
        /// Deletes every device whose urn is in devicesUrn in one statement and returns the number
        /// of rows deleted, or 0 on any exception.
        /// </summary>
        public int RemoveDevices(List<string> devicesUrn)
        {
            try
            {
                // The helper receives the base DELETE text, the urn column name, its NVarChar type
                // and the value list; its returned row count decides whether events are raised.
                int nRowReturn = NonQueryRequestWithListFilter("DELETE FROM device ", "urn",
                                                   SqlDbType.NVarChar,
                                                   devicesUrn);
                // Events follow the list, not the rows actually deleted: with three URNs of which
                // one matched, nRowReturn is 1, so three Remove events are raised.
                if (nRowReturn > 0)
                {
                    if (DeviceChanged != null)
                    {
                        devicesUrn.ForEach(delegate(string urn)
                        {
                            // The handler is re-checked on each iteration, so a handler removed
                            // partway through the loop is not invoked as null.
                            if (DeviceChanged != null)
                            {
                                // Handlers get a DeviceBO built with ID 0, only the URN from the
                                // list, FieldBusType.Knx and an empty string, so they can identify
                                // the removed device only by URN.
                                DeviceChanged(ChangeActionEvent.Remove, new DeviceBO(0, null, null, urn, null, null, null, FieldBusType.Knx, null, 0, string.Empty));
                            }
                        });
                    }
                }
                return nRowReturn;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by an event handler after rows were already
                // deleted, is logged and reported as 0.
                logger.Error("RemoveDevice", ex);
                return 0;
            }
        }
        
        /// <summary>
        /// Update data about one device :
        /// ID
        /// Name
        /// Icon
        /// Urn
        /// Configuration
        /// DeviceType
        /// FieldBusType
        /// ListParentID
        /// </summary>
        /// <param name="device">Device with informations to update</param>
        public void SetDevice(DeviceBO device)
        {
            // BaseType is not part of this check, so a null BaseType passes and is written as NULL
            // by the DBNull loop below.
            if (device == null || device.ID < 1 || device.Name == null || device.Icon == null || device.DeviceType == null || device.Urn == null || device.Configuration == null || device.Description == null) { throw new DALExceptionInvalidParameter("SetDevice Invalid parameters"); }

            // Overwrites every column of the row except the ID; group membership is not stored in
            // Device and is handled by SetDeviceGroup after the update.
            string command = "UPDATE Device " +
                             "SET Name = @Name, Icon = @Icon, Urn = @Urn, MetadataConfiguration = @MetadataConfiguration, DeviceType = @DeviceType, BaseType = @BaseType, FieldBus = @FieldBus, publicationscope = @publicationscope, description = @description " +
                             "WHERE ID = @ID";

            // The lock covers only the UPDATE; SetDeviceGroup runs after it has been released.
            lock (this)
            using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
            {
                sqlCommand.Parameters.Add("@Name", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@Icon", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@Urn", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@MetadataConfiguration", SqlDbType.NText);
                sqlCommand.Parameters.Add("@DeviceType", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@BaseType", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@FieldBus", SqlDbType.Int);
                sqlCommand.Parameters.Add("@PublicationScope", SqlDbType.Int);
                sqlCommand.Parameters.Add("@description", SqlDbType.NVarChar);
                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                sqlCommand.Prepare();

                sqlCommand.Parameters["@Name"].Value = device.Name;
                sqlCommand.Parameters["@Icon"].Value = device.Icon;
                sqlCommand.Parameters["@Urn"].Value = device.Urn;
                // The configuration is stored as the XML text of its content (InnerXml), not as
                // the object itself.
                sqlCommand.Parameters["@MetadataConfiguration"].Value = device.Configuration.InnerXml;
                sqlCommand.Parameters["@DeviceType"].Value = device.DeviceType;
                sqlCommand.Parameters["@BaseType"].Value = device.BaseType;
                sqlCommand.Parameters["@FieldBus"].Value = device.FieldBus;
                sqlCommand.Parameters["@PublicationScope"].Value = device.PublicationScope;
                sqlCommand.Parameters["@description"].Value = device.Description;
                sqlCommand.Parameters["@ID"].Value = device.ID;
                // ADO.NET represents SQL NULL as DBNull.Value, so any value left null here is
                // converted before execution.
                foreach (SqlCeParameter param in sqlCommand.Parameters)
                {
                    if (param.Value == null)
                    {
                        param.Value = DBNull.Value;
                    }
                }
                // Executes The Command On Database
                int result = 0;
                // A database error is logged and leaves result at 0, so it surfaces to the caller
                // the same way as an ID that matched no row: as DALExceptionRequestFailed.
                try
                {
                    result = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    logger.Error("SetDevice", ex);
                }
                // Exactly one row must be updated; 0 (unknown ID or logged error) throws, and
                // SetDeviceGroup is then never reached.
                if(result != 1)
                    throw new DALExceptionRequestFailed("SetDevices Failed");  
            }

            // Updates group links only after the Device row update succeeded, passing the device's
            // ListParentID.
            SetDeviceGroup(device.ID, device.ListParentID);
        }

        public void SetDeviceMetadata(DeviceBO device, bool lauchEvent)
        {
            // Applies the same full validation as SetDevice, although only Configuration and ID
            // are written below.
            if (device == null || device.ID < 1 || device.Name == null || device.Icon == null || device.DeviceType == null || device.Urn == null || device.Configuration == null || device.Description == null) { throw new DALExceptionInvalidParameter("SetDevice Invalid parameters"); }

            string command = "UPDATE Device " +
                             "SET MetadataConfiguration = @MetadataConfiguration " +
                             "WHERE ID = @ID";

            lock (this)
            using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
            {
                sqlCommand.Parameters.Add("@MetadataConfiguration", SqlDbType.NText);
                sqlCommand.Parameters.Add("@ID", SqlDbType.Int);
                sqlCommand.Prepare();

                // Only the configuration XML (InnerXml) is stored; every other column keeps its
                // current value.
                sqlCommand.Parameters["@MetadataConfiguration"].Value = device.Configuration.InnerXml;
                sqlCommand.Parameters["@ID"].Value = device.ID;
                foreach (SqlCeParameter param in sqlCommand.Parameters)
                {
                    if (param.Value == null)
                    {
                        param.Value = DBNull.Value;
                    }
                }
                // Executes The Command On Database
                int result = 0;
                try
                {
                    result = sqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    logger.Error("SetDeviceMetadata", ex);
                }
                // Zero affected rows, whether from an unknown ID or a logged database error,
                // becomes DALExceptionRequestFailed, and no event is raised.
                if (result != 1)
                    throw new DALExceptionRequestFailed("SetDeviceMetadata Failed");

                // Unlike RemoveDevice, this event is raised while the lock is still held; when
                // lauchEvent is false, the update happens silently.
                if (lauchEvent && DeviceMetadataChanged != null) DeviceMetadataChanged(ChangeActionEvent.Update, device);
            }
        }

        /// <summary>
        /// Implements event from interface <see cref="IDAL.DeviceChanged"/>
        /// </summary>
        public event DataSourceChangedEventHandler<DeviceBO> DeviceChanged;
        /// <summary>
        /// Implements event from interface <see cref="IDAL.DeviceMetadataChanged"/>
        /// </summary>
        public event DataSourceChangedEventHandler<DeviceBO> DeviceMetadataChanged;
       
        /// <summary>
        /// Get all devices contained into the Bus
        /// </summary>
        /// <returns>List containing all Devices</returns>
        public List<DeviceBO> GetDevices()
        {
            // Uses the same query as GetLightDevices and differs only in passing true as the
            // builder flag.
            return CreateAllDevicesBOList(GetAllDevicesSQLQuery, true);
        }

        public List<DeviceBO> GetLightDevices()
        {
            // Same query as GetDevices, with false passed as the builder flag.
            return CreateAllDevicesBOList(GetAllDevicesSQLQuery, false);
        }
        /// <summary>
        /// Get specific device in SQL database
        /// </summary>
        /// <param name="id">Identifier (unique) about requested device</param>
        /// <returns>Device from DAL</returns>
        public DeviceBO GetDeviceByID(int id)
        {
            // Only values below -1 are rejected, so -1 and 0 are accepted here, while RemoveDevice
            // requires 1 or more.
            if (id < -1) { throw new DALExceptionInvalidParameter("GetDeviceByID id Invalid"); }

            // The LEFT OUTER JOIN yields one row per group the device belongs to, or one row with
            // a NULL GroupID when the device is in no group.
            string command = "SELECT Device.ID, Device.Name, Device.Icon, Device.Urn, Device.MetadataConfiguration, Device.DeviceType, Device.BaseType, Device.FieldBus, Device.publicationscope, GroupDevice.GroupID, Device.Description " +
                             "FROM Device " +
                             "LEFT OUTER JOIN GroupDevice ON GroupDevice.DeviceID = Device.ID " +
                             "WHERE Device.ID = @id";

            // parameters
            SqlCeParameter[] param = new SqlCeParameter[] 
            {
                new SqlCeParameter("@id", SqlDbType.Int) {Value = id}
            };

            // The true flag matches GetDevices; the light variants pass false.
            return CreateDeviceBO(command, true,param);
        }

        public DeviceBO GetDeviceByUrn(string urn)
        {
            if (urn == null) { throw new DALExceptionInvalidParameter("GetDeviceByUrn urn NULL"); }

            string command = "SELECT Device.ID, Device.Name, Device.Icon, Device.Urn, Device.MetadataConfiguration, Device.DeviceType, Device.BaseType, Device.FieldBus, Device.publicationscope, GroupDevice.GroupID, Device.Description " +
                             "FROM Device " +
                             "LEFT OUTER JOIN GroupDevice ON GroupDevice.DeviceID = Device.ID " +
                             "WHERE Device.Urn = @urn";

            // parameters
            SqlCeParameter[] param = new SqlCeParameter[] 
            {
                new SqlCeParameter("@urn", SqlDbType.NVarChar) {Value = urn}
            };

            // The query matches GetLightDeviceByUrn; the two methods differ only in this flag.
            return CreateDeviceBO(command, true, param);
        }

        public DeviceBO GetLightDeviceByUrn(string urn)
        {
            if (urn == null) { throw new DALExceptionInvalidParameter("GetDeviceByUrn urn NULL"); }

            string command = "SELECT Device.ID, Device.Name, Device.Icon, Device.Urn, Device.MetadataConfiguration, Device.DeviceType, Device.BaseType, Device.FieldBus, Device.publicationscope, GroupDevice.GroupID, Device.Description " +
                             "FROM Device " +
                             "LEFT OUTER JOIN GroupDevice ON GroupDevice.DeviceID = Device.ID " +
                             "WHERE Device.Urn = @urn";

            // parameters
            SqlCeParameter[] param = new SqlCeParameter[] 
            {
                new SqlCeParameter("@urn", SqlDbType.NVarChar) {Value = urn}
            };

            // Same query and parameter as GetDeviceByUrn, with false passed to CreateDeviceBO.
            return CreateDeviceBO(command, false, param);
        }
        #endregion

        #region Sequence
        #region Events
        /// <summary>
        /// Gets or sets the the <see cref="SequenceModeChange"/> event handler.
        /// </summary>
        /// <value>Event handler invoked when a user changes the SequenceMode in the database.
        /// The handler is of the form: void HandlerFunction(int _sequenceID, SequenceMode _sequenceMode)</value>
        public event SequenceModeChangeEventHandler SequenceModeChange;

        /// <summary>
        /// Gets or sets the the <see cref="SequenceStartTimeChange"/> event handler.
        /// </summary>
        /// <value>Event handler invoked when a sequence start time is changed in the database
        /// The handler is of the form: void HandlerFunction(int _sequenceID, DateTime _nextStartTime)</value>
        public event SequenceStartTimeChangeEventHandler SequenceStartTimeChange;

        /// <summary>
        /// Lets code outside the class raise SequenceStartTimeChange; with no subscribers, the call
        /// does nothing.
        /// </summary>
        public void FireSequenceStartTimeChangeEvent(int sequenceID, DateTime nextStartTime)
        {
            if (SequenceStartTimeChange != null)
            {
                SequenceStartTimeChange(sequenceID, nextStartTime);
            }
        }
        #endregion

        #region Getters
        /// <summary>
        /// Gets the base query bor request on sequence according to SQL
        /// </summary>
        /// <param name="whereCondition"></param>
        /// <param name="orderByCondition"></param>
        /// <returns></returns>
        private string GetSequenceSQL(string whereCondition, string orderByCondition)
        {
            // Placeholder {0} is not used in the text, so the select argument passed below has no
            // effect; {1} and {2} take the WHERE and ORDER BY clauses.
            string command = "SELECT Sequence.ID, Sequence.Name, Sequence.Icon, Sequence.Description, Sequence.Visible, Sequence.Enable, Sequence.SRML, Sequence.SEML, Sequence.SequenceMode, Sequence.publicationscope, GroupSequence.GroupID " +
                             "FROM Sequence " +
                             "LEFT OUTER JOIN GroupSequence ON Sequence.ID = GroupSequence.SequenceID " +
                             "{1} {2}";
            string select = null;
            // The keyword is prepended only to a non-empty condition, so a null or empty argument
            // leaves its placeholder blank.
            if (!string.IsNullOrEmpty(whereCondition))
            { whereCondition = "WHERE " + whereCondition; }

            if (!string.IsNullOrEmpty(orderByCondition))
            { orderByCondition = "ORDER BY " + orderByCondition; }

            // Example: whereCondition "sequence.id = @id" with a null order gives
            // "...GroupSequence.SequenceID WHERE sequence.id = @id " with a trailing space.
            return string.Format(command, select, whereCondition, orderByCondition);
        }

        /// <summary>
        /// Create a list of sequenceSLO from a SQL command
        /// </summary>
        /// <param name="command">SQL command (select)</param>
        /// <param name="sqlParameters">SQL Paramater</param>
        /// <returns>List with selected SequenceBO</returns>
        private List<SequenceBO> CreateSequenceBOList(string command, params SqlCeParameter[] sqlParameters)
        {
            #region Code Contract
            // The params array may be null or empty; only the command text is required.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateSequenceBOList command NULL");
            }
            #endregion
            List<SequenceBO> list = new List<SequenceBO>();
            lock (this)
            {
                using (SqlCeCommand sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    if (sqlParameters != null)
                    {
                        // The caller's parameter objects are attached to this command, and any
                        // null Value among them becomes DBNull before execution.
                        sqlCommand.Parameters.AddRange(sqlParameters);
                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                    }
                    try
                    {
                        using (SqlCeDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Because of the join, each row is one (sequence, group) pair, and
                                // a sequence appears in as many rows as it has groups.
                                int sequenceID = (int)reader["id"];
                                // -1 marks a row whose GroupID is NULL, meaning the sequence
                                // belongs to no group; that row adds no parent ID.
                                int groupID = -1;
                                if(reader["groupid"] != DBNull.Value)
                                    groupID = (int)reader["groupid"];

                                // Merges repeated rows by ID. Example: sequence 5 in groups 2 and
                                // 7 gives two rows; the first creates the object with ListParentID
                                // [2], and the second appends 7 to get [2, 7].
                                SequenceBO sequence = list.Find(s => s.ID == sequenceID);
                                if (sequence == null)
                                {
                                    List<int> listParentID = new List<int>();
                                    if (groupID != -1)
                                    {
                                        listParentID.Add(groupID);
                                    }
                                    // Columns are cast directly, so the row must hold non-null
                                    // values of these types; SequenceMode is cast from the stored
                                    // value.
                                    list.Add(new SequenceBO((int)reader["ID"],
                                        (string)reader["Name"],
                                        (string)reader["Icon"],
                                        (string)reader["Description"], 
                                        (bool)reader["Visible"],
                                        (bool)reader["Enable"],
                                        (string)reader["SRML"],
                                        (string)reader["SEML"],
                                        listParentID,
                                        (int)reader["publicationscope"],
                                        (SequenceMode)reader["SequenceMode"]));
                                }
                                else
                                {
                                    if (groupID != -1)
                                    {
                                        sequence.ListParentID.Add(groupID);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.InvalidOperationException iexc)
                    {
                        ExceptionManager(iexc, "SQLCeDAL CreateSequenceBOList error");
                    }                  
                    catch (System.Data.SqlServerCe.SqlCeException oexc)
                    {
                        ExceptionManager(oexc, "SQLCeDAL CreateSequenceBOList error");
                    }      
                }
            }
            // If ExceptionManager returns instead of throwing, the list holds whatever rows were
            // read before the error.
            return list;
        }

        /// <summary>
        /// Create a list of all sequences with their groups
        /// </summary>
        /// <returns>List with all SequenceBO</returns>
        private List<SequenceBO> CreateAllSequenceBOList()
        {
            // Builds the full list without a join, using two queries: one reads every group link
            // into a map, and one reads every sequence and attaches its list from that map.
            string sqlCommand = "SELECT Sequence.ID, Sequence.Name, Sequence.Icon, Sequence.Description, Sequence.Visible, Sequence.Enable, Sequence.SRML, Sequence.SEML, Sequence.SequenceMode, Sequence.publicationscope " +
                             "FROM Sequence";

            #region Code Contract
            if (sqlCommand == null)
            {
                throw new DALExceptionInvalidParameter("CreateSequenceBOList command NULL");
            }
            #endregion
            List<SequenceBO> list = new List<SequenceBO>();
            // Both queries run inside one lock, so no other command using this lock runs on the
            // connection between reading the group links and reading the sequences.
            lock (this)
            {
                // The first pass reads only the link table and collects group IDs per sequence.
                string command = "SELECT SequenceID, GroupID FROM groupsequence";
                Dictionary<int, List<int>> groups = new Dictionary<int, List<int>>();
                using (SqlCeCommand Command = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = Command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int sequenceID = (int)reader["SequenceID"];
                                List<int> group = null;
                                // Appends to an existing list or starts a new one. Example: rows
                                // (5,2), (5,7) and (9,2) give {5: [2, 7], 9: [2]}.
                                if (groups.TryGetValue(sequenceID, out group))
                                {
                                    group.Add((int)reader["GroupID"]);
                                }
                                else
                                {
                                    groups.Add((int)reader["SequenceID"], new List<int>() { (int)reader["GroupID"] });
                                }
                            }
                        }
                    }
                    catch (System.InvalidOperationException e)
                    {
                        ExceptionManager(e, "CreateAllSequenceBOList getgroup error");
                    }
                    catch (System.Data.SqlServerCe.SqlCeException e)
                    {
                        ExceptionManager(e, "CreateAllSequenceBOList getgroup error");
                    }
                }
                // Runs after the first reader has been disposed, so the two readers are never open
                // at the same time on the connection.
                using (SqlCeCommand Command = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = Command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int sequenceID = (int)reader["id"];

                                List<int> group = null;
                                // A sequence with no link rows leaves group null, and the ?? below
                                // gives it a new empty list.
                                groups.TryGetValue(sequenceID, out group);
                                list.Add(
                                            new SequenceBO(
                                                            (int)reader["ID"],
                                                            (string)reader["Name"],
                                                            (string)reader["Icon"],
                                                            (string)reader["Description"],
                                                            (bool)reader["Visible"],
                                                            (bool)reader["Enable"],
                                                            (string)reader["SRML"],
                                                            (string)reader["SEML"],
                                                            group ?? new List<int>(),
                                                            (int)reader["publicationscope"],
                                                            (SequenceMode)reader["SequenceMode"]
                                                        )
                                                );
                            }
                        }
                    }
                    catch (System.InvalidOperationException e)
                    {
                        // As in CreateSequenceBOList, if ExceptionManager returns, the list read
                        // so far is returned.
                        ExceptionManager(e, "SQLCeDAL CreateAllSequenceBOList error");
                    }
                    catch (System.Data.SqlServerCe.SqlCeException e)
                    {
                        ExceptionManager(e, "SQLCeDAL CreateAllSequenceBOList error");
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Create a SequenceBO from a SQL command
        /// </summary>
        /// <param name="command">SQL command (Select)</param>
        /// <param name="sqlParameters">SQL Paramater</param>
        /// <returns>SequenceBO</returns>
        private SequenceBO CreateSequenceBO(string command, params SqlCeParameter[] sqlParameters)
        {
            // Returns the first merged sequence, or null when no row matched.
            List<SequenceBO> list = CreateSequenceBOList(command, sqlParameters);
            if (list == null || list.Count == 0) { return null; }
            return list[0];
        }

        /// <summary>
        /// <see cref="IDAL.GetSequences"/> for more detail.
        /// </summary>
        public List<SequenceBO> GetSequences()
        {
            return CreateAllSequenceBOList();
        }

        /// <summary>
        /// <see cref="IDAL.GetSequenceByID"/> for more detail.
        /// </summary>
        public SequenceBO GetSequenceByID(int sequenceID)
        {
            // IDs below 1 are rejected before any query runs.
            if (sequenceID < 1) 
            { 
                throw new DALExceptionInvalidParameter("GetSequenceByID sequenceID Invalid"); 
            }

            // Filters the shared join query by ID; the join can return several rows, which
            // CreateSequenceBOList merges into one object.
            string command = GetSequenceSQL("sequence.id = @id", null);

            SqlCeParameter[] param = new SqlCeParameter[] 
            {
                new SqlCeParameter("@id", SqlDbType.Int) {Value = sequenceID}
            };

            return CreateSequenceBO(command, param);
        }

        /// <summary>
        /// <see cref="IDAL.GetSequenceByName"/> for more detail.
        /// </summary>
        public SequenceBO GetSequenceByName(string sequenceName)
        {
            if (sequenceName == null) 
            {
                throw new DALExceptionInvalidParameter("GetSequenceByName sequenceName NULL"); 
            }

            // Matches on name equality; if several sequences share a name, only the first merged
            // one is returned.
            string command = GetSequenceSQL("sequence.name = @name", null);

            SqlCeParameter[] param = new SqlCeParameter[] 
            {
                new SqlCeParameter("@name", SqlDbType.NVarChar) {Value = sequenceName}
            };

            return CreateSequenceBO(command, param);
        }

        /// <summary>
        /// <see cref="IDAL.GetNumberOfSequences"/> for more detail.
        /// </summary>
        public int GetNumberOfSequences()
        {
            // Stays 0 if the query fails and ExceptionManager returns.
            int nbSequence = 0;
            string sqlCommand = "SELECT COUNT(*) FROM sequence";
            lock (this)
            {

                using (SqlCeCommand command = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    try
                    {
                        // ExecuteScalar returns the single COUNT(*) value, which is unboxed
                        // directly as an int.
                        nbSequence = (int)command.ExecuteScalar();
                    }
                    catch (Exception e)
                    {
                        // Unlike the sequence list readers, this catches every exception type and
                        // passes it to ExceptionManager.
                        ExceptionManager(e, "GetNumberOfSequences " + sqlCommand);
                    }
                }
            }
            return nbSequence;
        }
        #endregion
        #endregion
    }
}
