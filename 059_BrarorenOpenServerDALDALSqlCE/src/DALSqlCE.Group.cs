using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using log4net;


namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// DAL SQL CE , manage the 'Group' part
    /// </summary>
    public sealed partial class DALSqlCE
    {

        /// <summary>
        /// Remove the specified selected device from the group
        /// </summary> 
        /// <param name="id">Id of the group </param>
        /// <param name="deviceID">Id of the device </param>
        /// <exception cref="DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void RemoveDeviceOfGroup(int id, int deviceID)
        {
            // Zero is a valid id for both group and device, and only negative values are refused.
            if ((id < 0) || (deviceID < 0))
            {
                throw new DALExceptionInvalidParameter("RemoveDeviceOfGroup invalid parameters");
            }
            const string sqlCommand = "DELETE FROM GroupDevice WHERE GroupID = @id AND DeviceID = @deviceID";
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    sqlCeCommand.Parameters.Add("@id", System.Data.SqlDbType.Int);
                    sqlCeCommand.Parameters.Add("@deviceID", System.Data.SqlDbType.Int);

                    // Call Prepare after setting the Commandtext and Parameters.            
                    sqlCeCommand.Prepare();
                    // Change parameter values and call ExecuteNonQuery.
                    sqlCeCommand.Parameters["@id"].Value = id;
                    sqlCeCommand.Parameters["@deviceID"].Value = deviceID;
                    try
                    {
                        int referencesCount = sqlCeCommand.ExecuteNonQuery();

                        // Launch event if one ref removed
                        if (referencesCount == 1 && DeviceChanged != null)
                        {
                            Debug.WriteLine(">>> SqlCEDAl RemoveDeviceOfGroup Launch OnChangeEvent");
                            // The device is read after the delete, so listeners see it without
                            // this group.
                            DeviceBO device = GetDeviceByID(deviceID);
                            if (device != null)
                            {
                                // Lazy loading in case of launchEvent
                                device.Configuration = null;
                                DeviceChanged(ChangeActionEvent.Update, device);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Whether the caller sees the failure depends on ExceptionManager. The
                        // command text is passed along to identify the statement in the report.
                        ExceptionManager(e, "RemoveDeviceOfGroup " + sqlCommand);
                    }
                }
            }
        }

        /// <summary>
        /// return the list of the groups for a specific camera id
        /// </summary>
        /// <param name="cameraID">camera id</param>
        /// <returns>List of groups for a camera</returns>
        /// <exception cref="DALExceptionInvalidParameter">    Invalid parameter exception</exception>
        private List<int> GetCameraGroup(int cameraID)
        {
            // A camera id below 1 is refused before any query runs.
            if (cameraID < 1)
            {
                throw new DALExceptionInvalidParameter("GetCameraGroup cameraID Invalid");
            }

            const string sqlCommand = @"SELECT GroupID FROM GroupCamera WHERE CameraID = @cameraid";
            List<int> list = new List<int>();
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Create the DbParameter and specify the parameterized statement.  
                        sqlCeCommand.Parameters.Add("@cameraid", System.Data.SqlDbType.Int);

                        // Call Prepare after setting the Commandtext and Parameters.            
                        sqlCeCommand.Prepare();

                        // Change parameter values and call ExecuteReader.
                        sqlCeCommand.Parameters["@cameraid"].Value = cameraID;

                        using (SqlCeDataReader reader = sqlCeCommand.ExecuteReader())

                            while (reader.Read())
                            {
                                    // A null GroupID is read as 0, so a group id of 0 in the
                                    // result can also stand for a missing value.
                                    list.Add(GetColumnValue<int>(reader, "GroupID", 0));

                            }
                    }
                    catch (Exception e)
                    {
                        // If ExceptionManager returns, the method continues and returns the groups
                        // read before the failure, possibly none.
                        ExceptionManager(e, "GetCameraGroup " + sqlCommand);
                    }
                }
            }

            // An empty list means the camera belongs to no group.
            return list;
        }


        /// <summary>
        /// set the camera Group
        /// </summary>
        /// <param name="cameraID">camera id</param>
        /// <param name="listGroupID">list of group</param>
        /// <exception cref="DALExceptionInvalidParameter">invalid parameter exception</exception>
        private void SetCameraGroup(int cameraID, List<int> listGroupID)
        {
            // The same id check as the callee. It fails with this method's own message before any
            // work is done.
            if (cameraID < 1)
            {
                throw new DALExceptionInvalidParameter("SetCameraGroup Invalid parameter");
            }

            SetCameraGroupOrder(cameraID, listGroupID);

        }

        /// <summary>
        /// set the camera Group 
        /// - in the GroupCamera table, replace all lines with the CameraID
        /// </summary>
        /// <param name="cameraID">camera id</param>
        /// <param name="listGroupID">list of group</param>
        /// <exception cref="DALExceptionInvalidParameter">invalid parameter exception</exception>
        private void SetCameraGroupOrder(int cameraID, List<int> listGroupID)
        {
            // Ids below 1 are rejected here although the single-link methods accept 0, so a camera
            // with id 0 can be linked one group at a time but not replaced as a set.
            if (cameraID < 1)
            {
                throw new DALExceptionInvalidParameter("SetCameraGroupOrder Invalid parameter");
            }
            // A null list is treated as empty, so the camera is removed from every group.
            if (listGroupID == null)
                listGroupID = new List<int>();

            // Remove the camera in all group
            lock (this)
            {
                var parameters = new SqlCeParameter[1];

                parameters[0] = new SqlCeParameter("@cameraid", System.Data.SqlDbType.Int) { Value = cameraID };

                // The delete runs first so the camera ends up in exactly the groups listed. An
                // empty or null list leaves it in no group at all.
                NonQueryRequest("DELETE FROM GroupCamera WHERE CameraID = @cameraid", parameters);


                // add the camera to the listGroupId
                if (listGroupID != null && listGroupID.Count != 0)
                    listGroupID.ForEach(groupID => AddCameraToGroup(groupID, cameraID));
                else
                {
                    // With no group to add, no insert raises an event, so a single Updated event
                    // is raised here to report that the links were cleared.
                    CameraBO camera = GetCameraByID(cameraID);
                    // Launch event when modification done
                    if (camera != null)
                        if (OnCameraChanged != null)
                            OnCameraChanged(ChangeActionEvent.Update, camera);
                }
            }
        }

        /// <summary>
        /// return the list of the camera of a group
        /// </summary>
        /// <param name="id">Id of the group </param>
        /// <returns>the list of the cameras of a group</returns>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public List<CameraBOV4> GetGroupCameras(int id)
        {
            // Group id 0 is accepted, and only negative ids are refused.
            if (id < 0)
            {
                throw new DAL.DALExceptions.DALExceptionInvalidParameter("GetGroupCameras invalid parameter id");
            }
            const string sqlCommand = @"SELECT CameraID FROM GroupCamera WHERE GroupID = @id";
            List<CameraBOV4> listofCam = new List<CameraBOV4>();
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    // Create the DbParameter and specify the parameterized statement.
                    sqlCeCommand.Parameters.Add("@id", System.Data.SqlDbType.Int);
                    // Call Prepare after setting the Commandtext and Parameters.   
                    sqlCeCommand.Prepare();
                    // Change parameter values and call ExecuteReader.
                    sqlCeCommand.Parameters["@id"].Value = id;

                    try
                    {
                        using (SqlCeDataReader resultSet = sqlCeCommand.ExecuteReader())
                            while (resultSet.Read())
                            {
                                // Each camera is loaded by a separate query while the reader is
                                // still open. A group with many cameras costs one extra lookup per
                                // camera.
                                listofCam.Add(GetCameraByID((int)resultSet["CameraID"]));
                            }
                    }
                    catch (Exception e)
                    {
                        // If ExceptionManager returns, the cameras read before the failure are
                        // returned.
                        ExceptionManager(e, "GetGroupCameras" + sqlCommand);
                    }


                }
            }
            return listofCam;
        }

        /// <summary>
        /// Add camera to a groups
        /// </summary>        
        /// <param name="id">Id of the group </param>
        /// <param name="cameraID">Id of the selected camera </param>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void AddCameraToGroup(int id, int cameraID)
        {
            // This overload always raises the change event. SetCameraGroupOrder relies on that to
            // report each added group.
            AddCameraToGroup(id, cameraID, true);

        }

        /// <summary>
        /// Add camera to a groups
        /// </summary>        
        /// <param name="id">Id of the group </param>
        /// <param name="cameraID">Id of the selected camera </param>
        /// <param name="launcEvent">launch the event or not</param>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void AddCameraToGroup(int id, int cameraID, bool launcEvent)
        {
            // Group and camera id 0 are accepted, and only negative ids are rejected.
            if ((id < 0) || (cameraID < 0))
            {
                throw new DAL.DALExceptions.DALExceptionInvalidParameter("AddCameraToGroup invalid parameters");
            }
            const string sqlCommand = @"INSERT INTO GroupCamera 
                                (GroupID, CameraID)
                                VALUES (@GroupID, @CameraID)";
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    try
                    {
                        sqlCeCommand.Parameters.Add("@GroupID", System.Data.SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@CameraID", System.Data.SqlDbType.Int);

                        // Call Prepare after setting the Commandtext and Parameters.            
                        sqlCeCommand.Prepare();
                        // Change parameter values and call ExecuteNonQuery.
                        sqlCeCommand.Parameters["@GroupID"].Value = id;
                        sqlCeCommand.Parameters["@CameraID"].Value = cameraID;

                        // initialization of default parameters
                        foreach (SqlCeParameter param in sqlCeCommand.Parameters)
                        {
                            // Corrige le problème généré par MonoDevelop
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                        }

                        int result = sqlCeCommand.ExecuteNonQuery();

                        // Launch event if new value added
                        if (launcEvent && result == 1 && OnCameraChanged != null)
                        {
                            Debug.WriteLine(">>> SqlCEDAl AddCameraToGroup Launch OnChangeEvent");
                            CameraBO camera = GetCameraByID(cameraID);

                            if (camera != null)
                                OnCameraChanged(ChangeActionEvent.Update, camera);
                        }
                    }
                    catch (SqlCeException e)
                    {
                        ExceptionManager(e, "AddCameraToGroup " + sqlCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Remove the specified selected camera from the group
        /// </summary> 
        /// <param name="id">Id of the group </param>
        /// <param name="cameraID">Id of the camera </param>
        /// <exception cref="DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void RemoveCameraOfGroup(int id, int cameraID)
        {
            if ((id < 0) || (cameraID < 0))
            {
                throw new DALExceptionInvalidParameter("RemoveCameraOfGroup invalid parameters");
            }
            const string sqlCommand = @"DELETE FROM GroupCamera WHERE GroupID = @id AND CameraID = @cameraID";
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    sqlCeCommand.Parameters.Add("@id", System.Data.SqlDbType.Int);
                    sqlCeCommand.Parameters.Add("@cameraID", System.Data.SqlDbType.Int);

                    // Call Prepare after setting the Commandtext and Parameters.            
                    sqlCeCommand.Prepare();
                    // Change parameter values and call ExecuteNonQuery.
                    sqlCeCommand.Parameters["@id"].Value = id;
                    sqlCeCommand.Parameters["@cameraID"].Value = cameraID;

                    try
                    {
                        int referencesCount = sqlCeCommand.ExecuteNonQuery();

                        // Launch event if one ref removed
                        if (referencesCount == 1 && OnCameraChanged != null)
                        {
                            Debug.WriteLine(">>> SqlCEDAl RemoveCameraOfGroup Launch OnChangeEvent");
                            CameraBO camera = GetCameraByID(cameraID);

                            // Launch event when modification done
                            if (camera != null)

                                OnCameraChanged(ChangeActionEvent.Update, camera);
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "RemoveCameraOfGroup " + sqlCommand);
                    }
                }
            }
        }


        /// <summary>
        /// return the list of the groups for a specific sequence id
        /// </summary>
        /// <param name="sequenceID">sequence id</param>
        /// <returns>List of groups for a sequence</returns>
        /// <exception cref="DALExceptionInvalidParameter">    Invalid parameter exception</exception>
        private List<int> GetSequenceGroup(int sequenceID)
        {
            // A sequence id below 1 is refused before any query runs.
            if (sequenceID < 1)
            {
                throw new DALExceptionInvalidParameter("GetSequenceGroup sequenceID Invalid");
            }

            const string sqlCommand = @"SELECT GroupID FROM GroupSequence WHERE SequenceID = @sequenceID";
            List<int> list = new List<int>();
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    // Create the DbParameter and specify the parameterized statement.            
                    sqlCeCommand.Parameters.Add("@sequenceID", System.Data.SqlDbType.Int);

                    // Call Prepare after setting the Commandtext and Parameters.            
                    sqlCeCommand.Prepare();

                    // Change parameter values and call ExecuteReader.
                    sqlCeCommand.Parameters["@sequenceID"].Value = sequenceID;

                    try
                    {

                        using (SqlCeDataReader resultSet = sqlCeCommand.ExecuteReader())

                            while (resultSet.Read())
                            {
                                // The value is read by ordinal 0, which is GroupID, the only
                                // selected column.
                                list.Add(resultSet.GetInt32(0));
                            }
                    }
                    catch (Exception e)
                    {
                        // If ExceptionManager returns, the groups read so far are returned.
                        ExceptionManager(e, "GetSequenceGroup " + sqlCommand);
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// set the sequence Group
        /// </summary>
        /// <param name="sequenceID">sequence id</param>
        /// <param name="listGroupID">list of group</param>
        /// <exception cref="DALExceptionInvalidParameter">invalid parameter exception</exception>
        private void SetSequenceGroup(int sequenceID, List<int> listGroupID)
        {
            // The same id check as the callee. It fails with this method's own message.
            if (sequenceID < 1)
            {
                throw new DALExceptionInvalidParameter("SetSequenceGroup Invalid parameters");
            }

            SetSequenceGroupOrder(sequenceID, listGroupID);

        }


        /// <summary>
        /// set the Sequence Group 
        /// - in the GroupSequence table, replace all lines with the SequenceID
        /// </summary>
        /// <param name="sequenceID">sequence id</param>
        /// <param name="listGroupID">list of group</param>
        /// <exception cref="DALExceptionInvalidParameter">invalid parameter exception</exception>
        private void SetSequenceGroupOrder(int sequenceID, List<int> listGroupID)
        {
            // Ids below 1 are rejected here, while the single-link methods accept 0.
            if (sequenceID < 1)
            {
                throw new DALExceptionInvalidParameter("SetSequenceGroupOrder Invalid parameters");
            }

            //
            // Remove the sequence in all group
            //
            lock (this)
            {
                var parameters = new SqlCeParameter[1];

                parameters[0] = new SqlCeParameter("@SequenceID", System.Data.SqlDbType.Int) { Value = sequenceID };

                // The delete runs first so the sequence ends up in exactly the groups listed.
                NonQueryRequest("DELETE FROM GroupSequence WHERE sequenceid = @SequenceID",
                                                          parameters);


                // A null list only deletes and raises no event. An empty list deletes and still
                // raises the single Updated event below.
                if (listGroupID != null)
                {
                    // add the sequence to the listGroupId
                    if (listGroupID.Count != 0)
                        listGroupID.ForEach(groupID => AddSequenceToGroup(groupID, sequenceID, false));



                    // The sequence is reloaded after the inserts, so the event carries the state
                    // with the new links.
                    SequenceBO sequence = GetSequenceByID(sequenceID);
                    // Launch event when modification done
                    if (sequence != null)
                        if (OnSequenceChanged != null)
                            OnSequenceChanged(ChangeActionEvent.Update, sequence);
                }

            }
        }

        /// <summary>
        /// return the list of the Sequence of a group
        /// </summary>
        /// <param name="id">Id of the group </param>
        /// <returns>the list of the Sequences of a group</returns>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public List<SequenceBO> GetGroupSequences(int id)
        {
            // Group id 0 is accepted, and only negative ids are refused.
            if (id < 0)
            {
                throw new DAL.DALExceptions.DALExceptionInvalidParameter("GetGroupSequences invalid parameter id");
            }
            const string sqlCommand = @"SELECT SequenceID FROM GroupSequence WHERE GroupID = @id";

            var listofseq = new List<SequenceBO>();

            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    sqlCeCommand.Parameters.Add("@id", System.Data.SqlDbType.Int);

                    // Call Prepare after setting the Commandtext and Parameters.            
                    sqlCeCommand.Prepare();

                    // Change parameter values and call ExecuteReader.
                    sqlCeCommand.Parameters["@id"].Value = id;

                    try
                    {

                        using (SqlCeDataReader resultSet = sqlCeCommand.ExecuteReader())
                            while (resultSet.Read())
                            {
                                // Each sequence is loaded by its own lookup while the reader stays
                                // open.
                                listofseq.Add(GetSequenceByID((int)resultSet["SequenceID"]));
                            }
                    }

                    catch (Exception e)
                    {
                        ExceptionManager(e, "GetGroupSequences" + sqlCommand);
                    }

                }
            }
            // An empty list means the group has no sequence or the read failed and
            // ExceptionManager returned.
            return listofseq;
        }

        /// <summary>
        /// Add Sequence to a groups
        /// </summary>        
        /// <param name="id">Id of the group </param>
        /// <param name="sequenceID">Id of the selected sequence </param>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void AddSequenceToGroup(int id, int sequenceID)
        {
            // The public overload always raises the change event. Only the private overload can
            // suppress it.
            AddSequenceToGroup(id, sequenceID, true);
        }

        /// <summary>
        /// Add Sequence to a groups
        /// </summary>        
        /// <param name="id">Id of the group </param>
        /// <param name="sequenceID">Id of the selected sequence </param>
        /// <param name="launchEvent">flag to launch the event or not</param>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        private void AddSequenceToGroup(int id, int sequenceID, bool launchEvent)
        {
            // Zero is accepted for both ids, and only negative values are refused.
            if ((id < 0) || (sequenceID < 0))
            {
                throw new DAL.DALExceptions.DALExceptionInvalidParameter("AddSequenceToGroup invalid parameters");
            }
            const string sqlCommand = @"INSERT INTO GroupSequence (GroupID, SequenceID)
                               VALUES (@GroupID, @SequenceID)";
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    try
                    {
                        sqlCeCommand.Parameters.Add("@GroupID", System.Data.SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@SequenceID", System.Data.SqlDbType.Int);

                        // Call Prepare after setting the Commandtext and Parameters.            
                        sqlCeCommand.Prepare();
                        // Change parameter values and call ExecuteNonQuery.
                        sqlCeCommand.Parameters["@GroupID"].Value = id;
                        sqlCeCommand.Parameters["@SequenceID"].Value = sequenceID;

                        int result = sqlCeCommand.ExecuteNonQuery();

                        // Launch event if new value added
                        if (launchEvent && result == 1 && OnSequenceChanged != null)
                        {
                            Debug.WriteLine(">>> SqlCEDAl AddSequenceToGroup Launch OnChangeEvent");

                            // Launch event when modification done
                            SequenceBO sequence = GetSequenceByID(sequenceID);
                            if (sequence != null)
                            {
                                // Lazy loading Clear SRML
                                sequence.SRML = null;

                                OnSequenceChanged(ChangeActionEvent.Update, sequence);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "AddSequenceToGroup " + sqlCommand);
                    }

                }
            }
        }


        /// <summary>
        /// Remove the specified selected sequence from the group
        /// </summary> 
        /// <param name="id">Id of the group </param>
        /// <param name="sequenceID">Id of the selected sequence </param>
        /// <exception cref="DAL.DALExceptions.DALExceptionInvalidParameter"> Invalid parameter exception</exception>
        public void RemoveSequenceOfGroup(int id, int sequenceID)
        {
            // Zero is accepted for both ids, and only negative values are refused.
            if ((id < 0) || (sequenceID < 0))
            {
                throw new DAL.DALExceptions.DALExceptionInvalidParameter("RemoveSequenceOfGroup invalid parameters");
            }
            const string sqlCommand = @"DELETE FROM GroupSequence WHERE groupid = @id AND SequenceID = @sequenceID";
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlCommand, SqlCeConnectionInstance))
                {
                    sqlCeCommand.Parameters.Add("@id", System.Data.SqlDbType.Int);
                    sqlCeCommand.Parameters.Add("@sequenceID", System.Data.SqlDbType.Int);

                    // Call Prepare after setting the Commandtext and Parameters.            
                    sqlCeCommand.Prepare();
                    // Change parameter values and call ExecuteNonQuery.
                    sqlCeCommand.Parameters["@id"].Value = id;
                    sqlCeCommand.Parameters["@sequenceID"].Value = sequenceID;

                    try
                    {
                        int referencesCount = sqlCeCommand.ExecuteNonQuery();

                        // Launch event if one ref removed
                        if (referencesCount == 1 && OnSequenceChanged != null)
                        {
                            Debug.WriteLine(">>> SqlCEDAl RemoveSequenceOfGroup Launch OnChangeEvent");

                            // Launch event when modification done
                            SequenceBO sequence = GetSequenceByID(sequenceID);
                            if (sequence != null)
                            {
                                // Lazy loading Clear SRML
                                sequence.SRML = null;

                                OnSequenceChanged(ChangeActionEvent.Update, sequence);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "RemoveSequenceOfGroup " + sqlCommand);
                    }
                }
            }
        }
    }
}
