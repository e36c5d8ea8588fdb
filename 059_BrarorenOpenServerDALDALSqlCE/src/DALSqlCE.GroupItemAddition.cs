/*
 * Links devices, cameras and sequences to a group in the SQL CE store and announces each addition.
 * AddItemsToGroup splits the request by object type and inserts the link rows for each type. For
 * devices and cameras it then reads back the Urn of each linked item in batches of at most 20,
 * raising a per-item change event and collecting the URNs. Sequences are linked either through an
 * updatable result set or a single multi-row INSERT, depending on their count, and their ids are
 * recorded as strings. All of this runs under a lock on the instance, and one group-content event
 * summarising every type is raised at the end.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using log4net;
using System.IO;
using System.Text;
using Braroren.Framework.System;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Data Access Layer to the SQL CE data source
    /// </summary>
    public sealed partial class DALSqlCE :
        IDAL,
        IDALDevice,
        IDALCamera,
        IDALHouseStatus,
        IDALJournal,
        IDALCameraArchive,
        IDALContactInfo,
        IDALServer,
        IDALSequence,
        IDALController,
        IDALDataBaseVersion,
        IDALEasy,
        IDALNotifier,
        IDALFavorite,
        IDALGroup,
        IDALProfile,
        IDALProfileExtension,
        IDALResource,
        IDALPortal,
        IDALBRIEPTransaction,
        IDALSequenceData,
        IDALSequenceDataFolder,
        IDALScheduler,
        IDALMeasuring,
        IDALETSInstallation,
        IDALCRUDAccessor
    {
        #region IDAL Members

        #region group functions

        /// <summary>
        /// Add given items to given group
        /// </summary>
        /// <param name="groupID">Group to add items to</param>
        /// <param name="items">items to add in key=item type, value=item ids</param>
        public void AddItemsToGroup(int groupID, Dictionary<ObjectType, List<int>> items)
        {
            // Rejects a negative group id or a null dictionary before any lock or query is taken;
            // groupID 0 passes. An empty dictionary also passes, but the next test turns the call
            // into a no-op that raises no event.
            if (groupID < 0 || items == null)
                throw new DALExceptionInvalidParameter("AddItemsToGroup : groupID or items are invalid parameters");

            Dictionary<ObjectType, List<string>> d_urnContent = null;
            if (items.Count > 0)
            {
                // The whole insert-and-notify sequence runs while holding a lock on this instance.
                // Other code that locks the same object therefore cannot issue commands on
                // SqlCeConnectionInstance in between.
                lock (this)
                {
                    // Holds the value returned by the sequence INSERT. It stays 0 unless that path
                    // runs and the request returns.
                    int result = 0;
                    string command = string.Empty;

                    // Each list starts empty, so a type missing from items is skipped by the Count
                    // checks below. A type mapped to null becomes null here, and those same checks
                    // cover that case too.
                    List<int> deviceIds = new List<int>();
                    List<int> cameraIds = new List<int>();
                    List<int> sequenceIds = new List<int>();
                    foreach (var _keyValue in items)
                    {
                        // Keys other than Device, Sequence and Camera are ignored. The caller's
                        // own list objects are assigned here, not new lists.
                        switch (_keyValue.Key)
                        {
                            case ObjectType.Device:
                                deviceIds = _keyValue.Value;
                                break;
                            case ObjectType.Sequence:
                                sequenceIds = _keyValue.Value;
                                break;
                            case ObjectType.Camera:
                                cameraIds = _keyValue.Value;
                                break;
                        }
                    }

                    // Maps each type that has ids to the URNs (for sequences, the id strings) sent
                    // in the final group-content event. A type gets its key as soon as it has ids,
                    // even if its list later stays empty.
                    d_urnContent = new Dictionary<ObjectType, List<string>>();
                    if (deviceIds != null && deviceIds.Count > 0)
                    {
                        d_urnContent.Add(ObjectType.Device, new List<string>());

                        // SELECT * opens the whole link table as an updatable result set. The
                        // record ordinals below take column 0 as GroupID and column 1 as DeviceID.
                        command = @"SELECT * FROM GroupDevice";
                        using (SqlCeCommand groupDeviceRequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                using (SqlCeResultSet resultSet = groupDeviceRequest.ExecuteResultSet(ResultSetOptions.Updatable))
                                {
                                    // One record is built and reused. GroupID is set a single
                                    // time, and only the DeviceID ordinal changes before each
                                    // Insert, so every new row carries the same group.
                                    SqlCeUpdatableRecord record = resultSet.CreateRecord();
                                    record.SetInt32(0, groupID); // GroupID

                                    // Inserts one row per id in list order. A duplicate id in the
                                    // list leads to a second insert attempt for the same pair.
                                    deviceIds.ForEach(delegate(int id)
                                    {
                                        record.SetInt32(1, id); // DeviceID
                                        resultSet.Insert(record);
                                    });
                                }
                            }
                            catch (Exception e)
                            {
                                // Any failure while opening the result set or inserting is handed
                                // to ExceptionManager with this context. If that call returns,
                                // execution continues to the URN lookup.
                                ExceptionManager(e, "SQLCeDAL AddItemsToGroup devices error");
                            }
                        }

                        // URNs are read back only when a DeviceChanged handler is attached.
                        // Without one, the Device entry in d_urnContent stays an empty list.
                        if (DeviceChanged != null)
                        {
                            // Run a request for each paquet on 20
                            int maxNumber = 20;
                            int start = 0;
                            // Ids are looked up in chunks of at most 20 IN parameters, and
                            // numberOfParam is the size of the first chunk. currIDs is sized to it
                            // and reused for every later chunk, which fits because later chunks
                            // are never larger. Example: 45 ids give chunks of 20, 20 and 5, while
                            // 7 ids give one chunk of 7 that skips the prepared loop.
                            int numberOfParam = deviceIds.Count > maxNumber ? maxNumber : deviceIds.Count;
                            int[] currIDs = new int[numberOfParam];

                            StringBuilder commandsb = null;
                            SqlCeParameter[] parms = null;

                            // Full chunks share one command with exactly 20 placeholders, @P0
                            // through @P19. That lets it be prepared once and rerun with new
                            // values.
                            if (numberOfParam == maxNumber)
                            {
                                commandsb = new StringBuilder(@"SELECT Urn FROM Device WHERE ID IN (");
                                parms = new SqlCeParameter[numberOfParam];

                                for (int i = 0; i < numberOfParam; )
                                {
                                    commandsb.Append("@P" + i);
                                    // Value 0 only gives each typed parameter an initial value for
                                    // Prepare. The real ids are written in the loop below before
                                    // each execution.
                                    parms.SetValue(new SqlCeParameter("@P" + i, SqlDbType.Int) { Value = 0 }, i);

                                    // The pre-increment appends a comma between placeholders but
                                    // not after the last one, giving @P0,@P1,...,@P19.
                                    if (++i < numberOfParam)
                                        commandsb.Append(",");
                                }
                                commandsb.Append(")");
                                using (SqlCeCommand request = new SqlCeCommand(commandsb.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        request.Parameters.AddRange(parms);
                                        request.Prepare();
                                        // Runs once per full chunk. After each pass, start
                                        // advances by 20 and numberOfParam becomes the count left,
                                        // capped at 20. When fewer than 20 remain, the loop stops
                                        // and any remainder is handled below; with 40 ids it runs
                                        // twice and leaves 0.
                                        while (numberOfParam == maxNumber)
                                        {
                                            // Copies the next chunk, ids start to start+19, into
                                            // the reusable buffer, then into the prepared
                                            // parameters by position.
                                            deviceIds.CopyTo(start, currIDs, 0, numberOfParam);

                                            for (int i = 0; i < numberOfParam; i++)
                                            {
                                                request.Parameters[i].Value = currIDs[i];
                                            }

                                            // Each returned Urn raises an Add DeviceChanged event
                                            // carrying only the Urn, with Configuration null, and
                                            // is recorded for the group event. An id with no
                                            // Device row produces nothing, and rows arrive in
                                            // query order, not in the order of deviceIds.
                                            using (SqlCeDataReader queryResult = request.ExecuteReader())
                                            {
                                                while (queryResult.Read())
                                                {
                                                    var urn = queryResult.GetString(0);
                                                    DeviceChanged(ChangeActionEvent.Add, new DeviceBO { Urn = urn, Configuration = null });
                                                    d_urnContent[ObjectType.Device].Add(urn);
                                                }
                                            }

                                            start += numberOfParam;
                                            numberOfParam = deviceIds.Count - start > maxNumber ? maxNumber : deviceIds.Count - start;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // The failing command text is included in the message
                                        // passed to ExceptionManager.
                                        ExceptionManager(e, "NonQueryRequest " + commandsb.ToString());
                                    }
                                }
                            }

                            // Handles the last partial chunk of 1 to 19 ids, or the whole list
                            // when it held fewer than 20. Because its length varies, a fresh
                            // command is built with exactly that many placeholders and its values
                            // are set directly, without Prepare.
                            if (numberOfParam > 0)
                            {
                                // start points just past the last full chunk. With 45 ids, this
                                // copies ids 40 to 44 into the first five slots of currIDs.
                                deviceIds.CopyTo(start, currIDs, 0, numberOfParam);
                                int j = 0;

                                commandsb = new StringBuilder(@"SELECT Urn FROM Device WHERE ID IN (");
                                parms = new SqlCeParameter[numberOfParam];

                                for (j = 0; j < numberOfParam; )
                                {
                                    commandsb.Append("@P" + j);
                                    parms.SetValue(new SqlCeParameter("@P" + j, SqlDbType.Int) { Value = currIDs[j] }, j);

                                    if (++j < numberOfParam)
                                        commandsb.Append(",");
                                }
                                commandsb.Append(")");

                                using (SqlCeCommand request = new SqlCeCommand(commandsb.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        request.Parameters.AddRange(parms);

                                        // Per-row handling matches the full-chunk loop: one
                                        // DeviceChanged Add event per URN, and the URN added to
                                        // the Device list.
                                        using (SqlCeDataReader queryResult = request.ExecuteReader())
                                        {
                                            while (queryResult.Read())
                                            {
                                                var urn = queryResult.GetString(0);
                                                DeviceChanged(ChangeActionEvent.Add, new DeviceBO{ Urn = queryResult.GetString(0), Configuration = null});
                                                d_urnContent[ObjectType.Device].Add(urn);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        ExceptionManager(e, "NonQueryRequest " + commandsb.ToString());
                                    }
                                }
                            }
                        }
                    }

                    // The camera branch mirrors the device branch. It inserts link rows through an
                    // updatable result set over GroupCamera, then, only if OnCameraChanged has a
                    // handler, looks up URNs in chunks of 20 and raises one Add event per URN.
                    if (cameraIds != null && cameraIds.Count > 0)
                    {
                        // add urn list for camera
                        d_urnContent.Add(ObjectType.Camera, new List<string>());

                        // As with devices, column 0 is taken as GroupID and column 1 as CameraID.
                        // This result set is also opened scrollable.
                        command = @"SELECT * FROM GroupCamera";
                        using (SqlCeCommand groupCameraRequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            try
                            {
                                using (SqlCeResultSet resultSet = groupCameraRequest.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                                {
                                    SqlCeUpdatableRecord record = resultSet.CreateRecord();
                                    record.SetInt32(0, groupID); // GroupID

                                    cameraIds.ForEach(delegate (int id)
                                    {
                                        record.SetInt32(1, id); // CameraID
                                        resultSet.Insert(record);
                                    });
                                }
                            }
                            catch (Exception e)
                            {
                                ExceptionManager(e, "SQLCeDAL AddItemsToGroup cameras error");
                            }

                            // Without a handler, the Camera entry in d_urnContent stays an empty
                            // list, while the group event can still report it.
                            if (OnCameraChanged != null)
                            {
                                // Run a request for each paquet on 20
                                int maxNumber = 20;
                                int start = 0;
                                int numberOfParam = cameraIds.Count > maxNumber ? maxNumber : cameraIds.Count;
                                int[] currIDs = new int[numberOfParam];

                                StringBuilder commandsb = null;
                                SqlCeParameter[] parms = null;

                                if (numberOfParam == maxNumber)
                                {
                                    commandsb = new StringBuilder(@"SELECT Urn FROM Camera WHERE ID IN (");
                                    parms = new SqlCeParameter[numberOfParam];

                                    for (int i = 0; i < numberOfParam; )
                                    {
                                        commandsb.Append("@P" + i);
                                        parms.SetValue(new SqlCeParameter("@P" + i, SqlDbType.Int) { Value = 0 }, i);

                                        if (++i < numberOfParam)
                                            commandsb.Append(",");
                                    }
                                    commandsb.Append(")");
                                    using (SqlCeCommand request = new SqlCeCommand(commandsb.ToString(), SqlCeConnectionInstance))
                                    {
                                        try
                                        {
                                            request.Parameters.AddRange(parms);
                                            request.Prepare();
                                            // Same chunk arithmetic as for devices: 20 ids per
                                            // pass, and the loop exits with numberOfParam holding
                                            // the 0 to 19 ids not yet read.
                                            while (numberOfParam == maxNumber)
                                            {
                                                cameraIds.CopyTo(start, currIDs, 0, numberOfParam);

                                                for (int i = 0; i < numberOfParam; i++)
                                                {
                                                    request.Parameters[i].Value = currIDs[i];
                                                }

                                                using (SqlCeDataReader queryResult = request.ExecuteReader())
                                                {
                                                    while (queryResult.Read())
                                                    {
                                                        var urn = queryResult.GetString(0);
                                                        // Camera events carry only the Urn, in a new
                                                        // CameraBO.
                                                        OnCameraChanged(ChangeActionEvent.Add, new CameraBO { Urn = urn });

                                                        d_urnContent[ObjectType.Camera].Add(urn);
                                                    }
                                                }

                                                start += numberOfParam;
                                                numberOfParam = cameraIds.Count - start > maxNumber ? maxNumber : cameraIds.Count - start;
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            ExceptionManager(e, "NonQueryRequest " + commandsb.ToString());
                                        }
                                    }
                                }

                                // The remainder chunk for cameras is built with its own
                                // placeholder count and run unprepared.
                                if (numberOfParam > 0)
                                {
                                    cameraIds.CopyTo(start, currIDs, 0, numberOfParam);
                                    int j = 0;

                                    commandsb = new StringBuilder(@"SELECT Urn FROM Camera WHERE ID IN (");
                                    parms = new SqlCeParameter[numberOfParam];

                                    for (j = 0; j < numberOfParam; )
                                    {
                                        commandsb.Append("@P" + j);
                                        parms.SetValue(new SqlCeParameter("@P" + j, SqlDbType.Int) { Value = currIDs[j] }, j);

                                        if (++j < numberOfParam)
                                            commandsb.Append(",");
                                    }
                                    commandsb.Append(")");

                                    using (SqlCeCommand request = new SqlCeCommand(commandsb.ToString(), SqlCeConnectionInstance))
                                    {
                                        try
                                        {
                                            request.Parameters.AddRange(parms);

                                            using (SqlCeDataReader queryResult = request.ExecuteReader())
                                            {
                                                while (queryResult.Read())
                                                {
                                                    var urn = queryResult.GetString(0);
                                                    OnCameraChanged(ChangeActionEvent.Add, new CameraBO{Urn = urn});

                                                    d_urnContent[ObjectType.Camera].Add(urn);
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            ExceptionManager(e, "NonQueryRequest " + commandsb.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Sequences need no lookup. Their ids, converted to strings, go straight into
                    // the summary, so the Sequence entry is filled even when no sequence handler
                    // is attached.
                    if (sequenceIds != null && sequenceIds.Count > 0)
                    {
                        d_urnContent.Add(ObjectType.Sequence, sequenceIds.ConvertAll(id => id.ToString()));

                        // if number of sequence greater than 20 doesn't use n.insert statements but resultSet object
                        if (sequenceIds.Count > 20)
                        {
                            command = @"SELECT * FROM GroupSequence";
                            using (SqlCeCommand groupSequenceRequest = new SqlCeCommand(command, SqlCeConnectionInstance))
                            {
                                try
                                {
                                    using (SqlCeResultSet resultSet = groupSequenceRequest.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                                    {
                                        // Uses the same shared-record pattern as devices. Here
                                        // OnSequenceChanged is raised right after each row is
                                        // inserted, with a SequenceBO built from the id alone, so
                                        // rows inserted before a failure have already been
                                        // announced.
                                        SqlCeUpdatableRecord record = resultSet.CreateRecord();
                                        record.SetInt32(0, groupID); // GroupID

                                        sequenceIds.ForEach(delegate (int id)
                                        {
                                            record.SetInt32(1, id); // SequenceID
                                            resultSet.Insert(record);
                                            if (OnSequenceChanged != null)
                                                OnSequenceChanged(ChangeActionEvent.Add, new SequenceBO(id,null,null));
                                        });
                                    }
                                }
                                catch (Exception e)
                                {
                                    ExceptionManager(e, "SQLCeDAL AddItemsToGroup sequences error");
                                }
                            }
                        }
                        // if number of sequence is lower than 20 uses n.insert statements
                        else
                        {
                            {
                                // Builds one INSERT ... SELECT chain joined with UNION ALL. @P0
                                // holds groupID and is reused in every SELECT, while each id gets
                                // its own parameter starting at @P1. Example: ids 7 and 9 give
                                // INSERT INTO GroupSequence (GroupID, SequenceID) SELECT @P0,@P1
                                // UNION ALL SELECT @P0,@P2, with @P1=7 and @P2=9.
                                StringBuilder commandsb = new StringBuilder(@"INSERT INTO GroupSequence (GroupID, SequenceID)");
                                // One slot for the group id, plus one per sequence id.
                                SqlCeParameter[] prms = new SqlCeParameter[sequenceIds.Count + 1];
                                prms.SetValue(new SqlCeParameter("@P" + 0, SqlDbType.Int) { Value = groupID }, 0);

                                int i = 1;
                                sequenceIds.ForEach(sc => 
                                    {
                                        commandsb.Append(" SELECT @P0,@P" + i);
                                        // i++ runs after the parameter is stored at slot i. The
                                        // check below therefore sees the next index and leaves out
                                        // UNION ALL after the last SELECT.
                                        prms.SetValue(new SqlCeParameter("@P" + i, SqlDbType.Int) { Value = sc }, i++);

                                        if (i < sequenceIds.Count + 1)
                                            commandsb.Append(" UNION ALL");
                                    }
                                    );

                                try
                                {
                                    // The value assigned to result is compared below with the
                                    // number of ids sent.
                                    result = NonQueryRequest(commandsb.ToString(), prms);
                                }
                                catch(System.InvalidOperationException e)
                                {
                                    ExceptionManager(e, "SQLCeDAL AddItemsToGroup sequences error");
                                }
                                catch(SqlCeException e)
                                {
                                    ExceptionManager(e, "SQLCeDAL AddItemsToGroup sequences error");
                                }

                                // Every id must account for one row. If the request raised one of
                                // the caught exceptions and ExceptionManager returned, result is
                                // still 0 and this throws DALExceptionRequestFailed, so no
                                // sequence events are raised.
                                if (result != sequenceIds.Count)
                                    throw new DALExceptionRequestFailed("AddItemsToGroup sequences failed");

                                // Events are raised only after the whole INSERT has passed the
                                // count check, one Add event per id in list order.
                                if (OnSequenceChanged != null)
                                    sequenceIds.ForEach(id => OnSequenceChanged(ChangeActionEvent.Add, new SequenceBO(id, null,null)));
                            }
                        }
                    }

                    // send notification to client with item urn added to group
                    if (OnGroupContentChanged != null && d_urnContent.Count > 0)
                        OnGroupContentChanged(ChangeActionEvent.Add, new GroupContentBO(groupID, d_urnContent));
                }
            }
        }

        #endregion

        #endregion
    }
}
