/*
 * Removes device, camera and sequence links from a group in the SQL Server Compact store, and
 * reads cameras back into business objects. RemoveItemsOfGroup deletes the link rows for each
 * object type and checks the affected-row count. When listeners are attached, it looks up the URNs
 * of removed devices and cameras in batches of up to 20 parameters, raises a Remove event per
 * item, then one group Update event. The camera readers all build one SELECT through
 * GetCamerasSQL, run it in CreateCameraBOList, and fold the one-row-per-group results into one
 * object per camera. Database work runs under lock(this), the same instance monitor the
 * synchronized event accessors take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.System;
using System.Data.SqlServerCe;
using System.Data;
using System.Runtime.CompilerServices;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController,
                                   IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup,IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction,
                                   IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region Implements IDALGroup

        /// <summary>
        /// remove items from the group.
        /// Warning : this does NOT delete the devices, sequences or cameras, this merely remove link between group and items.
        /// call the appropriate methods from DALDevice to delete a device,
        /// from DALSequence to delete a sequence
        /// and from DALCamera to delete a camera
        /// </summary>
        /// <param name="groupID">id of the group</param>
        /// <param name="items">items to remove</param>
        public void RemoveItemsOfGroup(int groupID, Dictionary<ObjectType, List<int>> items)
        {
            // Collects, per object type, the strings reported in the final group-content event:
            // URNs for devices and cameras, and numeric ids turned into text for sequences.
            Dictionary<ObjectType, List<String>> ids;
            // Only a negative group id or a null map is rejected; group id 0 passes. An empty map
            // passes too, and then nothing is deleted and no event is raised.
            if ((groupID < 0) || (items == null))
            {
                throw new DALExceptionInvalidParameter("RemoveItemsOfGroup : groupID or items are invalid parameters");
            }
            if(items.Count > 0)
            {
                ids = new Dictionary<ObjectType, List<String>>();
                // Everything below, including every event callback, runs while this instance's
                // monitor is held, so handlers run before any other locked call on the same
                // instance can start.
                lock (this)
                {
                    // some initialization
                    int nbRows = 0;
                    // The empty-list defaults stand in for types missing from the map. A key
                    // mapped to a null list replaces its default with null, which the later null
                    // checks then skip.
                    List<int> deviceIds = new List<int>();
                    List<int> cameraIds = new List<int>();
                    List<int> sequenceIds = new List<int>();
                    // Keys other than Device, Sequence and Camera fall through the switch and are
                    // ignored.
                    foreach (ObjectType objType in items.Keys)
                    {
                        switch (objType)
                        {
                            case ObjectType.Device:
                                deviceIds = items[objType];
                                break;
                            case ObjectType.Sequence:
                                sequenceIds = items[objType];
                                break;
                            case ObjectType.Camera:
                                cameraIds = items[objType];
                                break;
                        }
                    }
                    // Shared by both URN lookups below; each lookup allocates a fresh array before
                    // using it.
                    SqlCeParameter[] param = null;
                    // The Device entry is added to ids before the delete, so it is present in the
                    // group event even when no device listener is attached.
                    if ((deviceIds != null) && (deviceIds.Count > 0))
                    {
                        ids.Add(ObjectType.Device, new List<String>());
                        // deletion on "GroupDevice" table
                        try
                        {
                            // Only the GroupDevice link rows are deleted; the Device rows stay,
                            // which is what lets the URN lookup further down still find them.
                            nbRows = NonQueryRequestWithListFilter("DELETE FROM GroupDevice",
                                                                   "GroupID=" + groupID +
                                                                   " AND DeviceID", SqlDbType.Int, deviceIds);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL RemoveItemsOfGroup devices error");
                        }
                        catch (SqlCeException sqlex)
                        {
                            ExceptionManager(sqlex, "SQLCeDAL RemoveItemsOfGroup devices error");
                        }
                        // The count returned by the delete must equal the number of ids requested.
                        // An id not linked to this group therefore fails the whole call with
                        // DALExceptionRequestFailed, and the camera and sequence steps are not
                        // reached.
                        if (nbRows != deviceIds.Count)
                        {
                            throw new DALExceptionRequestFailed("RemoveItemsOfGroup devices failed");
                        }
                        // URNs are looked up only when someone listens for device changes;
                        // otherwise the Device entry in ids stays an empty list.
                        if (DeviceChanged != null)
                        {
                            // Ids are resolved in full batches of 20 with one prepared command,
                            // then any shorter tail gets a command sized to it. With 45 ids:
                            // batches at indexes 0-19 and 20-39, then a tail of 5 starting at
                            // index 40.
                            int MAXSQLPARAM = 20;  // maximum rows we can select at the same time
                            int indexOfParams = 0; // index used when enumerate all deviceIds
                            // This is 20 when there are at least 20 ids, else the whole count.
                            // sqlParams is sized to it, and every later slice is no larger, so the
                            // array never needs to grow.
                            int sizeToResolve = (deviceIds.Count > MAXSQLPARAM) ? MAXSQLPARAM : deviceIds.Count; // number of rows to select
                            Int32[] sqlParams = new Int32[sizeToResolve]; // array of the ids to resolve.
                            StringBuilder commandStrBuilder = null;
                            // The fixed 20-parameter command is built only when at least one full
                            // batch exists. Its parameters start at 0 and receive real values
                            // batch by batch.
                            if (sizeToResolve == MAXSQLPARAM)
                            {
                                commandStrBuilder = new StringBuilder("SELECT Urn FROM Device WHERE ID IN (");
                                // prepare command
                                param = new SqlCeParameter[sizeToResolve];
                                // Builds "@P0,@P1,...,@P19"; i is advanced inside the body so that
                                // a comma is written only between names, never after the last one.
                                for (int i = 0; i < sizeToResolve; )
                                {
                                    commandStrBuilder.Append("@P" + i.ToString());
                                    param.SetValue(new SqlCeParameter("@P" + i.ToString(), SqlDbType.Int) { Value = 0 }, i);
                                    if (++i < sizeToResolve)
                                    {
                                        commandStrBuilder.Append(",");
                                    }
                                }
                                commandStrBuilder.Append(")");
                                using (SqlCeCommand sqlComm = new SqlCeCommand(commandStrBuilder.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        sqlComm.Parameters.AddRange(param);
                                        // Preparing once lets the same statement be run again for
                                        // every full batch, with only the parameter values
                                        // changing.
                                        sqlComm.Prepare();
                                        do
                                        {
                                            // copy substring of deviceIds to Int32 array
                                            deviceIds.CopyTo(indexOfParams, sqlParams, 0, sizeToResolve);
                                            // Copies the current slice into the prepared
                                            // parameters, overwriting the previous batch's values.
                                            for (int i = 0; i < sizeToResolve; i++)
                                            {
                                                sqlComm.Parameters[i].Value = sqlParams[i];
                                            }
                                            using (SqlCeDataReader reader = sqlComm.ExecuteReader())
                                            {
                                                while (reader.Read())
                                                {
                                                    var urn = reader.GetString(0);
                                                    DeviceChanged.Invoke(ChangeActionEvent.Remove, new DeviceBO{Urn = urn, Configuration = null});
                                                    ids[ObjectType.Device].Add(urn);
                                                }
                                            }
                                            // Moves past the batch. The next size is 20 if at
                                            // least 20 ids remain, which continues the loop, else
                                            // the remaining count, which ends it. With exactly 40
                                            // ids it ends with 0, and the tail block is skipped.
                                            indexOfParams += sizeToResolve;
                                            sizeToResolve = (deviceIds.Count - indexOfParams > MAXSQLPARAM) ? MAXSQLPARAM : deviceIds.Count - indexOfParams;
                                        } while (sizeToResolve == MAXSQLPARAM);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any failure during the batched lookup is passed to
                                        // ExceptionManager together with the command text.
                                        ExceptionManager(ex, "NonQueryRequest " + commandStrBuilder.ToString());
                                    }
                                }
                            }
                            // Reached with the remainder after the full batches, or with the whole
                            // count when fewer than 20 ids were given; a remainder of zero skips
                            // it. Example: 7 ids give no full batch and a tail of 7 from index 0.
                            if (sizeToResolve > 0)
                            {
                                // Copies the tail slice from indexOfParams, which is 0 when no
                                // full batch ran.
                                deviceIds.CopyTo(indexOfParams, sqlParams, 0, sizeToResolve);
                                int i = 0;
                                // prepare command
                                commandStrBuilder = new StringBuilder("SELECT Urn FROM Device WHERE ID IN (");
                                param = new SqlCeParameter[sizeToResolve];
                                for (i = 0; i < sizeToResolve; )
                                {
                                    commandStrBuilder.Append("@P" + i.ToString());
                                    // Here each value is set when the parameter is created, and
                                    // the command is not prepared, since it runs only once.
                                    param.SetValue(new SqlCeParameter("@P" + i.ToString(), SqlDbType.Int) { Value = sqlParams[i] }, i);
                                    if (++i < sizeToResolve)
                                    {
                                        commandStrBuilder.Append(",");
                                    }
                                }
                                commandStrBuilder.Append(")");
                                using (SqlCeCommand sqlComm = new SqlCeCommand(commandStrBuilder.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        sqlComm.Parameters.AddRange(param);
                                        using (SqlCeDataReader reader = sqlComm.ExecuteReader())
                                        {
                                            while (reader.Read())
                                            {
                                                var urn = reader.GetString(0);
                                                // Each returned row raises one Remove event with a
                                                // DeviceBO carrying only the URN and a null
                                                // configuration. Ids that have no Device row produce
                                                // no event and no URN.
                                                DeviceChanged.Invoke(ChangeActionEvent.Remove, new DeviceBO { Urn = urn, Configuration = null });
                                                ids[ObjectType.Device].Add(urn);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionManager(ex, "NonQueryRequest " + commandStrBuilder.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // Same steps as for devices, applied to the GroupCamera link table and the
                    // Camera table.
                    if ((cameraIds != null) && (cameraIds.Count > 0))
                    {
                        ids.Add(ObjectType.Camera, new List<String>());
                        // deletion on "GroupCamera" table
                        try
                        {
                            // Only the GroupCamera links are removed; the Camera rows remain for
                            // the URN lookup below.
                            nbRows = NonQueryRequestWithListFilter("DELETE FROM GroupCamera",
                                                                   "GroupID=" + groupID +
                                                                   " AND CameraID", SqlDbType.Int, cameraIds);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL RemoveItemsOfGroup cameras error");
                        }
                        catch (SqlCeException sqlex)
                        {
                            ExceptionManager(sqlex, "SQLCeDAL RemoveItemsOfGroup cameras error");
                        }
                        // As for devices, any camera id not linked to the group makes the count
                        // differ and throws, before the sequence step runs.
                        if (nbRows != cameraIds.Count)
                        {
                            throw new DALExceptionRequestFailed("RemoveItemsOfGroup cameras failed");
                        }
                        // if there is an event
                        if (OnCameraChanged != null)
                        {
                            // Same batching scheme as for devices: full prepared batches of 20,
                            // then a tail command sized to the remainder.
                            int MAXSQLPARAM = 20;  // maximum rows we can select at the same time
                            int indexOfParams = 0; // index used when enumerate all cameraIds
                            int sizeToResolve = (cameraIds.Count > MAXSQLPARAM) ? MAXSQLPARAM : cameraIds.Count; // number of rows to select
                            Int32[] sqlParams = new Int32[sizeToResolve]; // array of the ids to resolve.
                            StringBuilder commandStrBuilder = null;
                            // At least 20 camera ids: build the fixed 20-parameter command once
                            // and reuse it for every full batch.
                            if (sizeToResolve == MAXSQLPARAM)
                            {
                                commandStrBuilder = new StringBuilder("SELECT Urn FROM Camera WHERE ID IN (");
                                // prepare command
                                param = new SqlCeParameter[sizeToResolve];
                                for (int i = 0; i < sizeToResolve; )
                                {
                                    commandStrBuilder.Append("@P" + i.ToString());
                                    param.SetValue(new SqlCeParameter("@P" + i.ToString(), SqlDbType.Int) { Value = 0 }, i);
                                    if (++i < sizeToResolve)
                                    {
                                        commandStrBuilder.Append(",");
                                    }
                                }
                                commandStrBuilder.Append(")");
                                using (SqlCeCommand sqlComm = new SqlCeCommand(commandStrBuilder.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        sqlComm.Parameters.AddRange(param);
                                        // Prepared once so that each full batch re-runs the same
                                        // statement with new parameter values.
                                        sqlComm.Prepare();
                                        do
                                        {
                                            // copy substring of cameraIds to Int32 array
                                            cameraIds.CopyTo(indexOfParams, sqlParams, 0, sizeToResolve);
                                            for (int i = 0; i < sizeToResolve; i++)
                                            {
                                                sqlComm.Parameters[i].Value = sqlParams[i];
                                            }
                                            using (SqlCeDataReader reader = sqlComm.ExecuteReader())
                                            {
                                                while (reader.Read())
                                                {
                                                    var urn = reader.GetString(0);
                                                    // Each camera found raises a Remove event with a
                                                    // CameraBO holding only its URN.
                                                    OnCameraChanged.Invoke(ChangeActionEvent.Remove, new CameraBO { Urn = urn });
                                                    ids[ObjectType.Camera].Add(urn);
                                                }
                                            }
                                            indexOfParams += sizeToResolve;
                                            // Continues while at least 20 ids remain; otherwise it
                                            // leaves the rest, possibly 0, for the tail block.
                                            sizeToResolve = (cameraIds.Count - indexOfParams > MAXSQLPARAM) ? MAXSQLPARAM : cameraIds.Count - indexOfParams;
                                        } while (sizeToResolve == MAXSQLPARAM);
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionManager(ex, "NonQueryRequest " + commandStrBuilder.ToString());
                                    }
                                }
                            }
                            // Tail of fewer than 20 camera ids, or all of them when fewer than 20
                            // were given.
                            if (sizeToResolve > 0)
                            {
                                cameraIds.CopyTo(indexOfParams, sqlParams, 0, sizeToResolve);
                                int i = 0;
                                // prepare command
                                commandStrBuilder = new StringBuilder("SELECT Urn FROM Camera WHERE ID IN (");
                                param = new SqlCeParameter[sizeToResolve];
                                for (i = 0; i < sizeToResolve; )
                                {
                                    commandStrBuilder.Append("@P" + i.ToString());
                                    param.SetValue(new SqlCeParameter("@P" + i.ToString(), SqlDbType.Int) { Value = sqlParams[i] }, i);
                                    if (++i < sizeToResolve)
                                    {
                                        commandStrBuilder.Append(",");
                                    }
                                }
                                commandStrBuilder.Append(")");
                                using (SqlCeCommand sqlComm = new SqlCeCommand(commandStrBuilder.ToString(), SqlCeConnectionInstance))
                                {
                                    try
                                    {
                                        sqlComm.Parameters.AddRange(param);
                                        using (SqlCeDataReader reader = sqlComm.ExecuteReader())
                                        {
                                            while (reader.Read())
                                            {
                                                var urn = reader.GetString(0);
                                                // Same per-row handling as in the batched loop: one
                                                // Remove event and one URN recorded per camera
                                                // found.
                                                OnCameraChanged.Invoke(ChangeActionEvent.Remove, new CameraBO { Urn = urn });
                                                ids[ObjectType.Camera].Add(urn);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionManager(ex, "NonQueryRequest " + commandStrBuilder.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // Sequences need no lookup: their ids, turned into text, are what the group
                    // event reports.
                    if ((sequenceIds != null) && (sequenceIds.Count > 0))
                    {
                        // Added before the delete, so the Sequence entry lists every requested id,
                        // even when no sequence listener is attached.
                        ids.Add(ObjectType.Sequence, sequenceIds.ConvertAll<String>(id => id.ToString()));
                        // deletion on "GroupSequence" table
                        try
                        {
                            nbRows = NonQueryRequestWithListFilter("DELETE FROM GroupSequence",
                                                                   "GroupID=" + groupID +
                                                                   " AND SequenceID", SqlDbType.Int, sequenceIds);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            ExceptionManager(ioe, "SQLCeDAL RemoveItemsOfGroup sequences error");
                        }
                        catch (SqlCeException sqlex)
                        {
                            ExceptionManager(sqlex, "SQLCeDAL RemoveItemsOfGroup sequences error");
                        }
                        // A mismatch between deleted rows and requested sequence ids fails the
                        // call before any sequence or group event is raised.
                        if (nbRows != sequenceIds.Count)
                        {
                            throw new DALExceptionRequestFailed("RemoveItemsOfGroup sequences failed");
                        }
                        if (OnSequenceChanged != null)
                        {
                            // One Remove event per requested id, each carrying a SequenceBO built
                            // from the id with empty or default values for every other argument.
                            sequenceIds.ForEach(id => OnSequenceChanged.Invoke(ChangeActionEvent.Remove, new SequenceBO(id, null, null, null, true, true, null, null, null, 0, default(SequenceMode))));
                        }
                    }
                    // if there is an event
                    if ((OnGroupContentChanged != null) && (ids.Count > 0))
                    {
                        // Fires once per call, after all per-item events. ids is non-empty
                        // whenever any type had a non-empty list, even if that type's URN list
                        // stayed empty because no listener was attached.
                        OnGroupContentChanged.Invoke(ChangeActionEvent.Update, new GroupContentBO(groupID, ids));
                    }
                }
            }
        }

        #endregion

        #region Implements IDALCameraArchive

        /// <summary>
        /// Public event over the OnAllCameraArchiveCleared delegate field. The synchronized
        /// accessors lock the instance, so subscribing waits for any lock(this) section in
        /// progress.
        /// </summary>
        public event OnAllCameraArchiveClearedEventHandler AllCameraArchiveCleared
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnAllCameraArchiveCleared += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnAllCameraArchiveCleared -= value; }
        }

        /// <summary>
        /// Same pattern for the per-URN variant; handlers receive a single string argument.
        /// </summary>
        public event Action<string> AllCameraArchiveClearedByUrn
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnAllCameraArchiveClearedByUrn += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnAllCameraArchiveClearedByUrn -= value; }
        }

        #endregion

        #region Implements IDALCamera

        /// <summary>
        /// create a CameraBOList by executing the command
        /// </summary>
        /// <param name="command">the sql command, NOT NULL</param>
        /// <param name="sqlParameters">the parameters of the command</param>
        /// <returns></returns>
        private List<CameraBOV4> CreateCameraBOList(String command, SqlCeParameter[] sqlParameters)
        {
            // A null command is rejected; a null parameter array is allowed and runs the command
            // with no parameters.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateCameraBOList command NULL");
            }
            List<CameraBOV4> cameras = new List<CameraBOV4>();
            // The result list is created outside the lock, but it is filled only while the lock is
            // held.
            lock (this)
            {
                using (var sqlComm = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    if (sqlParameters != null)
                    {
                        sqlComm.Parameters.AddRange(sqlParameters);
                        //addRange do not respect null values, so we need to loop
                        foreach (SqlCeParameter p in sqlComm.Parameters)
                        {
                            // A C# null Value is replaced by DBNull.Value so the provider sends
                            // SQL NULL for that parameter.
                            if (p.Value == null)
                                p.Value = DBNull.Value;
                        }                        
                    }
                    try
                    {
                        using (var reader = sqlComm.ExecuteReader())
                        {
                            // Because of the left join, there is one row per camera and group
                            // pair; a camera in no group yields one row with a NULL GroupID.
                            while (reader.Read())
                            {
                                int cameraID = GetColumnValue<int>(reader, "id");
                                int pRefParentID = GetColumnValue<int>(reader, "groupid", -1); //ID of parent if existing for this camera , otherway is -1
                                // Rows are merged by camera id through a linear search, so row
                                // order does not matter. Example: camera 5 in groups 2 and 9 gives
                                // two rows; the first creates the camera with parent list [2], and
                                // the second appends 9.
                                CameraBOV4 camera = cameras.Find(c => c.ID == cameraID);
                                // if this is the first time we see this camera (we have one line for each group that contains this camera)
                                if (camera == null)
                                {
                                    List<int> parentIDs = new List<int>();
                                    if (pRefParentID != -1) 
                                        parentIDs.Add(pRefParentID);
                                    // Each setting is read as an id string plus a
                                    // CameraSettingLevel, taken from paired columns such as
                                    // resolution and resolutionlevel.
                                    var resolution = new CameraResolution { ID = GetColumnValue<string>(reader, "resolution"), Level = GetColumnValue<CameraSettingLevel>(reader, "resolutionlevel") };
                                    var framerate = new CameraFramerate { ID = GetColumnValue<string>(reader, "framerate"), Level = GetColumnValue<CameraSettingLevel>(reader, "frameratelevel") };
                                    var compression = new CameraCompression { ID = GetColumnValue<string>(reader, "compression"), Level = GetColumnValue<CameraSettingLevel>(reader, "compressionlevel") };
                                    var rotation = new CameraRotation { ID = GetColumnValue<string>(reader, "rotation"), Level = GetColumnValue<CameraSettingLevel>(reader, "rotationlevel") };
                                    var stream = new CameraStream { ID = GetColumnValue<string>(reader, "stream"), Level = GetColumnValue<CameraSettingLevel>(reader, "streamlevel") };
                                    var channel = new CameraChannel { ID = GetColumnValue<string>(reader, "camerachannel"), Level = GetColumnValue<CameraSettingLevel>(reader, "camerachannellevel") };
                                    // Where a column is NULL, the defaults passed here apply:
                                    // publication scope LocalAndRemoteAccess, sendnotification
                                    // true, the two door-phone interval constants, and -1 for the
                                    // SIP number, DTMF door and DTMF light.
                                    camera = new CameraBOV4(GetColumnValue<int>(reader, "ID"), GetColumnValue<string>(reader, "name"), GetColumnValue<string>(reader, "icon"), GetColumnValue<string>(reader, "urn"), GetColumnValue<string>(reader, "addressip"), GetColumnValue<int>(reader, "port"), GetColumnValue<string>(reader, "login"), GetColumnValue<string>(reader, "password"), GetColumnValue<bool>(reader, "authenticate"), GetColumnValue<string>(reader, "cameramodelid"), parentIDs, GetColumnValue<int>(reader, "publicationscope", (int)PublicationScope.LocalAndRemoteAccess), GetColumnValue<bool>(reader, "panenabled"), GetColumnValue<bool>(reader, "tiltenabled"), GetColumnValue<bool>(reader, "zoomenabled"), GetColumnValue<int>(reader, "presetnumber"), GetColumnValue<bool>(reader, "presetenabled"), GetColumnValue<bool>(reader, "patrolenabled"), GetColumnValue<string>(reader, "patrolspeed"),
                                                                             resolution, // manage default values
                                                                             framerate, // manage default values
                                                                             compression, // manage default values
                                                                             rotation, // manage default values
                                                                             stream, // manage default values
                                                                             null, //is filled later
                                                                             channel, // manage default values
                                                                             GetColumnValue<string>(reader, "stillimageurl"), GetColumnValue<string>(reader, "videourl"), null, GetColumnValue<string>(reader, "description"),
                                                                             GetColumnValue<string>(reader, "bellurn"), GetColumnValue<string>(reader, "pulsebuttonurn"), GetColumnValue<string>(reader, "lighturn"),
                                                                             GetColumnValue<bool>(reader, "isdoorphone"), GetColumnValue<bool>(reader, "displaypulsebutton"), GetColumnValue<bool>(reader, "displaylightbuttons"),
                                                                             GetColumnValue<bool>(reader, "sendnotification", true), GetColumnValue<Int64>(reader, "jumpdelay", DOORPHONEJUMPDELAY), GetColumnValue<Int64>(reader, "notificationinterval", DOORPHONENOTIFICATIONINTERVAL),
                                                                             GetColumnValue<Boolean>(reader, "distantaccessactivated"), GetColumnValue<String>(reader, "distantaddressip"), GetColumnValue<int>(reader, "distantport"),
                                                                             GetColumnValue<Boolean>(reader, "issipdoorphone"), GetColumnValue<Guid>(reader, "sipconfigurationversion", Guid.Empty), GetColumnValue<String>(reader, "sipcalllist", string.Empty),GetColumnValue<int>(reader, "sipdoorphonenumber", -1), 
                                                                             GetColumnValue<int>(reader,"dtmfmode"), GetColumnValue<int>(reader,"dtmfdoor", -1), GetColumnValue<int>(reader,"dtmflight", -1));
                                    // The base type is not a constructor argument, so it is set
                                    // right after creation.
                                    camera.BaseType = GetColumnValue<string>(reader, "basetype");

                                    // Presets are fetched once per distinct camera, on its first
                                    // row, not once per joined row.
                                    camera.Presets = GetCameraPresets(camera.ID);
                                    cameras.Add(camera);
                                }
                                // if we already saw this camera (we have one line for each group that contains this camera)
                                else if(pRefParentID != -1)
                                {
                                    // Later rows for a camera add only their group id; their other
                                    // column values are not read again.
                                    camera.ListParentID.Add(pRefParentID);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures while reading are handed to ExceptionManager together with the
                        // command text.
                        ExceptionManager(ex, "CreateCameraBOList " + command);
                    }
                }
            }
            return cameras;
        }

        /// <summary>
        /// create the camera BO by executing the command
        /// </summary>
        /// <param name="command">the sql command</param>
        /// <param name="sqlParameters">the parameters of the command</param>
        /// <returns></returns>
        private CameraBOV4 CreateCameraBO(String command, SqlCeParameter[] sqlParameters)
        {
            // Shares the list reader, so a camera's group ids are still merged from every joined
            // row before the first camera is chosen.
            List<CameraBOV4> cameras = CreateCameraBOList(command, sqlParameters);
            // we give the first element of the list
            if ((cameras != null) && (cameras.Count != 0))
            {
                // The first distinct camera in the order the query returned it; callers filter on
                // ID or URN.
                return cameras[0];
            }
            return null;
        }

        /// <summary>
        /// preformat the sql command to retrieve cameras
        /// </summary>
        /// <param name="whereCondition">a sql where condition (without the where)</param>
        /// <param name="orderByCondition">a sql order by condition (without the order by)</param>
        /// <returns>the preformated command qui can be completed with those parameters : @camId, @groupId </returns>
        private String GetCamerasSQL(String whereCondition, string orderByCondition)
        {
            // The WHERE clause fills {1} and the ORDER BY clause fills {2}. The column list must
            // keep the names that CreateCameraBOList reads through GetColumnValue.
            const String SQLCOMMAND = @"SELECT Camera.ID, Camera.Name, Camera.Icon, Camera.Urn, Camera.AddressIP, 
                             Camera.Port, Camera.Login, Camera.Password, Camera.Authenticate, 
                             Camera.cameramodelid, Camera.publicationscope, GroupCamera.GroupID, 
                             Camera.resolution, Camera.framerate, Camera.compression, 
                             Camera.rotation, Camera.stream, Camera.panenabled, 
                             Camera.resolutionlevel, Camera.frameratelevel, Camera.compressionlevel, 
                             Camera.rotationlevel, Camera.streamlevel, Camera.camerachannellevel, 
                             Camera.tiltenabled, Camera.zoomenabled, Camera.presetnumber, 
                             Camera.patrolenabled, Camera.patrolspeed, Camera.camerachannel, 
                             Camera.stillimageurl, Camera.videourl, Camera.presetenabled, Camera.basetype, Camera.description, 
                             Camera.bellurn, Camera.pulsebuttonurn, Camera.lighturn, Camera.isdoorphone, Camera.displaypulsebutton, 
                             Camera.displaylightbuttons, Camera.sendnotification, Camera.jumpdelay, Camera.notificationinterval, 
                             Camera.distantaccessactivated, Camera.distantaddressip, Camera.distantport,
                             Camera.issipdoorphone, Camera.sipconfigurationversion, Camera.sipcalllist, Camera.sipdoorphonenumber, Camera.dtmfmode, Camera.dtmfdoor, Camera.dtmflight
                             FROM Camera 
                             LEFT OUTER JOIN GroupCamera ON GroupCamera.CameraID = Camera.ID {1} {2}";
            const String groupIdCondition = null;
            // Keyword prefixes are added only to non-empty conditions; null conditions are
            // formatted as empty text by String.Format.
            if (!String.IsNullOrEmpty(whereCondition))
            {
                whereCondition = "WHERE " + whereCondition;
            }
            if (!String.IsNullOrEmpty(orderByCondition))
            {
                orderByCondition = "ORDER BY " + orderByCondition;
            }
            // Example: a where condition of "Camera.ID = @camId " and a null order-by yields the
            // join followed by "WHERE Camera.ID = @camId " and nothing after it.
            return String.Format(SQLCOMMAND, groupIdCondition, whereCondition, orderByCondition);  
        }

        /// <summary>
        /// retrieve all cameras in database
        /// </summary>
        /// <returns>a list of CameraBOV4, EMPTY if there is no camera, never returns null</returns>
        /// <example>
        /// CameraBOList cameras = dalCameraInstance.GetCameras();
        /// foreach(CameraBOV4 camera : cameras)
        /// {
        ///    // use camera...
        /// }
        /// </example>
        public List<CameraBOV4> GetCameras()
        {
            // No filter and no ordering: every camera, as one object each, carrying all the group
            // ids it belongs to.
            String getCamerasCommandStr = GetCamerasSQL(null, null);
            return CreateCameraBOList(getCamerasCommandStr, null);
        }

        /// <summary>
        /// retrieve a camera BO from his id
        /// </summary>
        /// <param name="id">id of the camera, must be > 0</param>
        /// <returns>the camera BO corresponding to the id or NULL if not found</returns>
        /// <exception cref="DALExceptionInvalidParameter">wrong parameter</exception>
        public CameraBOV4 GetCameraByID(int id)
        {
            // Zero and negative ids are rejected; any positive id is queried, and one with no
            // match returns null.
            if (id < 1)
            {
                throw new DALExceptionInvalidParameter("GetCameraByID id Invalid");
            }
            String getCamerasCommandStr = GetCamerasSQL("Camera.ID = @camId ", null);
            // The join can return several rows for one camera, but CreateCameraBOList merges them,
            // so a single object holding every group id comes back.
            return CreateCameraBO(getCamerasCommandStr, new SqlCeParameter[]{new SqlCeParameter("@camId", SqlDbType.Int){Value=id.ToString()}});
        }

        /// <summary>
        /// A name can match several cameras, so a list is returned. A null name throws, while an
        /// empty string passes the check and is queried as is.
        /// </summary>
        public List<CameraBOV4> GetCamerasByName(string name)
        {
            if (name == null)
            {
                throw new DALExceptionInvalidParameter("GetCameraByID name NULL");
            }
            String getCamerasCommandStr = GetCamerasSQL("Camera.Name = @name", null);
            return CreateCameraBOList(getCamerasCommandStr, new SqlCeParameter[] { new SqlCeParameter("@name", SqlDbType.NVarChar) {Value=name } });
        }

        /// <summary>
        /// Returns the first camera with the given URN, or null when none matches. A null URN
        /// throws, while an empty string is queried as is.
        /// </summary>
        public CameraBOV4 GetCameraByUrn(string urn)
        {
            if (urn == null)
            {
                throw new DALExceptionInvalidParameter("GetCameraByUrn urn NULL");
            }
            String getCamerasCommandStr = GetCamerasSQL("Camera.Urn = @urn", null);
            return CreateCameraBO(getCamerasCommandStr, new SqlCeParameter[] { new SqlCeParameter("@urn", SqlDbType.NVarChar) {Value=urn } });            
        }

        #endregion
    }
}
