/*
 * Stores camera presets as rows in the camerapreset table of a SQL CE database, and stores each
 * preset's preview image as a jpg file in a folder for its camera. The folder name is the camera
 * urn with ':' replaced by '_'. Database work runs inside lock(this) on the shared
 * SqlCeConnectionInstance, and file work runs inside lock(m_DiskLocker). Adding inserts the row,
 * reads back the generated id, then writes the preview, and removes the row again if the write
 * fails. Updating changes the row first and then writes the preview. The single-camera and by-id
 * reads always attach the preview from disk, while GetAllCameraPresets does so only on request.
 * Removal deletes the rows first, then the preview files or folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Data;
using System.IO;
using Braroren.Open.Common.Enumerations;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Implement of DB Access with SQL CE backend
    /// </summary>
    public sealed partial class DALSqlCE
        : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController,
          IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal,
          IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region Preset
        /// <summary>
        /// Update an existing CameraPreset
        /// </summary>
        /// <param name="preset">the preset to store (it must already exist)</param>
        /// <returns>The new preset</returns>
        public CameraPresetBO SetCameraPreset(CameraPresetBO preset)
        {
            #region check parameters
            // A null preset is rejected before any of its properties are read.
            if (preset == null)
            {
                throw new DALExceptionInvalidParameter("SQLCeDAL SetCameraPreset null parameter preset");
            }
            // CameraID is a string and is parsed here, so a non-numeric or null CameraID raises
            // the parse exception instead of DALExceptionInvalidParameter. ID must be at least 1
            // because the UPDATE targets an existing row. Order must be at least 0 here, whereas
            // AddCameraPreset treats a negative order as "append at the end".
            if (Int32.Parse(preset.CameraID) < 1
                || preset.ID < 1|| preset.Order < 0 || string.IsNullOrEmpty(preset.PresetName))
            {
                throw new DALExceptionInvalidParameter(
                    string.Format("SQLCeDAL SetCameraPreset Invalid : '{0}', '{1}', '{2}', '{3}'",
                    preset.CameraID, preset.ID, preset.Order, preset.PresetName == null ? "null" : preset.PresetName));
            }
            #endregion
            // Every stored column is rewritten, matched by id. The preview image is not a column;
            // it is written to disk after the update.
            const string query = "UPDATE camerapreset SET cameraid = @cameraid, name = @name, mode = @mode, listorder = @order, " +
                                    "positionx = @positionx, positiony = @positiony, zoom = @zoom, channel = @channel WHERE id = @id";
            int result = 0;
            // Serializes use of the shared connection with the other methods of this class that
            // lock the same instance.
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        // parameters definition
                        command.Parameters.Add("@id", SqlDbType.Int);
                        command.Parameters.Add("@cameraid", SqlDbType.NVarChar);
                        command.Parameters.Add("@name", SqlDbType.NVarChar);
                        command.Parameters.Add("@mode", SqlDbType.Int);
                        command.Parameters.Add("@order", SqlDbType.Int);
                        command.Parameters.Add("@positionx", SqlDbType.NVarChar);
                        command.Parameters.Add("@positiony", SqlDbType.NVarChar);
                        command.Parameters.Add("@zoom", SqlDbType.NVarChar);
                        command.Parameters.Add("@channel", SqlDbType.NVarChar);
                        // The command is prepared with typed parameters first, and their values
                        // are assigned afterwards.
                        command.Prepare();

                        // parameters set affectation
            command.Parameters["@id"].Value = preset.ID;
            command.Parameters["@cameraid"].Value = preset.CameraID;
                        command.Parameters["@name"].Value = preset.PresetName;
                        command.Parameters["@mode"].Value = preset.Type;
                        command.Parameters["@order"].Value = preset.Order;
                        command.Parameters["@positionx"].Value = preset.PositionX;
                        command.Parameters["@positiony"].Value = preset.PositionY;
                        command.Parameters["@zoom"].Value = preset.Zoom;
                        // A preset without a CameraChannel stores NULL in the channel column.
                        command.Parameters["@channel"].Value = preset.CameraChannel == null ? null : preset.CameraChannel.ID;

                        // ADO.NET sends SQL NULL only for DBNull.Value, so every parameter left at
                        // null (name, positions, zoom, channel) is converted before execution.
                        foreach (SqlCeParameter parameter in command.Parameters)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }
                        // result holds the affected row count, which is 0 when no row has this id.
                        result = command.ExecuteNonQuery();

                        // The preview is written right after the update, before result is checked
                        // below. This uses the camera's urn looked up from its numeric id.
                        string urn = GetCameraUrnById(Int32.Parse(preset.CameraID));
                        // A null PreviewImage returns true and leaves any existing preview file in
                        // place. An empty array returns false, which raises the failure below.
                        if (!StoreCameraPresetPreviewToDisk(urn, preset.ID, preset.PreviewImage))
                        {
                            throw new DALExceptionRequestFailed("SQLCeDAL SetCameraPreset failed: unable to write preview to disk");
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception in the block, including the preview write failure above,
                        // is handed to ExceptionManager together with the query text.
                        ExceptionManager(e, "SQLCeDAL SetCameraPreset Failed Command : " + query);
                    }
                }
            }
            // Reached with result 0 when no row matched the id or the command did not execute.
            if (result < 1)
            {
                logger.Error("SQLCeDAL SetCameraPreset error res < 1, Command : " + query);
                throw new DALExceptionRequestFailed("SQLCeDAL SetCameraPreset Failed Command : " + query);
            }

            return preset;
        }

        /// <summary>
        /// Returns the names of one camera's presets that match presetName as a SQL LIKE pattern,
        /// sorted by name. presetName is passed unchanged, so wildcards must come from the caller:
        /// "Door%" matches "Door 1" and "Door 2", while "Door" matches only that exact name.
        /// </summary>
        public List<string> GetCameraPresetNameList(int cameraID, string presetName)
        {
            #region check parameters
            // An empty pattern or a camera id below 1 is rejected before the database is touched.
            if (string.IsNullOrEmpty(presetName) || cameraID < 1)
            {
                throw new DALExceptionInvalidParameter(
                    string.Format("SQLCeDAL GetCameraPresetList Invalid : cameraID={0}, presetName={1}", cameraID, presetName));
            }
            #endregion
            List<string> presetsNameList = new List<string>();
            const string query = "SELECT name FROM camerapreset WHERE cameraid=@cameraid " +
                "AND name LIKE @name ORDER BY name";
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@cameraid", SqlDbType.Int);
                        command.Parameters.Add("@name", SqlDbType.NVarChar);
                        command.Prepare();

                        command.Parameters["@cameraid"].Value = cameraID;
                        command.Parameters["@name"].Value = presetName;

                        foreach (SqlCeParameter parameter in command.Parameters)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }

                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                string tempName = GetColumnValue<string>(dataReader, "name", null);
                                // Rows whose name is NULL or empty are left out of the result.
                                if (!string.IsNullOrEmpty(tempName))
                                {
                                    presetsNameList.Add(tempName);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any reader or command failure is wrapped together with the query text.
                        throw new DALExceptionRequestFailed("SQLCeDAL GetCameraPresetList Failed Command : " + query, e);
                    }
                }
            }
            return presetsNameList;
        }

        /// <summary>
        /// Reads the presets of every camera, in no particular order because the query has no ORDER
        /// BY. With includePreview false no files are read and every PreviewImage is null, which
        /// avoids one disk read and one urn lookup per row.
        /// </summary>
        public List<CameraPresetBO> GetAllCameraPresets(bool includePreview)
        {
            const string query = "SELECT id, cameraid, listorder, positionx, positiony, name, mode, zoom, channel FROM camerapreset";
            List<CameraPresetBO> presetList = new List<CameraPresetBO>();
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                int presetID = GetColumnValue(dataReader, "id", 0);
                                int cameraID = GetColumnValue(dataReader, "cameraid", 0);
                                int order = GetColumnValue(dataReader, "listorder", 0);
                                string positionX = GetColumnValue<string>(dataReader, "positionx", null);
                                string positionY = GetColumnValue<string>(dataReader, "positiony", null);
                                string name = GetColumnValue<string>(dataReader, "name", null);
                                int type = GetColumnValue(dataReader, "mode", 0);
                                string zoom = GetColumnValue<string>(dataReader, "zoom", null);
                                // A CameraChannel object is built even when the channel column is
                                // NULL, so the returned presets carry a channel whose ID is null
                                // rather than a null channel.
                                CameraChannel channel = new CameraChannel { ID = GetColumnValue<string>(dataReader, "channel", null) };
                                byte[] previewImage = null;
                                if (includePreview)
                                {
                                    previewImage = FetchPresetPreviewFromDisk(cameraID, presetID);
                                }
                                // The numeric camera id is converted back to the string form used
                                // by CameraPresetBO. The mode integer is cast to CameraPresetMode
                                // without a range check.
                                presetList.Add(new CameraPresetBO(presetID, cameraID.ToString(), name, (CameraPresetMode)type, positionX, positionY, zoom, order, previewImage, channel));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new DALExceptionRequestFailed("SQLCeDAL GetCameraPresetList Failed Command : " + query, e);
                    }
                }
            }
            return presetList;
        }

        /// <summary>
        /// Get the existing preset list of a camera
        /// </summary>
        /// <param name="cameraID">param[in] the camera database ID</param>
        /// <returns>The preset list. It may be empty</returns>
        public List<CameraPresetBO> GetCameraPresets(int cameraID)
        {
            #region check parameters
            // Camera ids below 1 are rejected, so 0 never reaches the query.
            if (cameraID < 1)
            {
                throw new DALExceptionInvalidParameter(
                    string.Format("SQLCeDAL GetCameraPresets Invalid : cameraID={0}", cameraID));
            }
            #endregion
            // Results come back in listorder, the display order that AddCameraPreset assigns.
            const string query = "SELECT id, cameraid, listorder, positionx, positiony, name, mode, zoom, channel FROM camerapreset WHERE cameraid=@cameraid ORDER BY listorder";
            List<CameraPresetBO> presetList = new List<CameraPresetBO>();
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@cameraid", SqlDbType.Int);
                        command.Prepare();
                        command.Parameters["@cameraid"].Value = cameraID;

                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                int presetID = GetColumnValue(dataReader, "id", 0);
                                int cameraId = GetColumnValue(dataReader, "cameraid", 0);
                                int order = GetColumnValue(dataReader, "listorder", 0);
                                string positionX = GetColumnValue<string>(dataReader, "positionx", null);
                                string positionY = GetColumnValue<string>(dataReader, "positiony", null);
                                string name = GetColumnValue<string>(dataReader, "name", null);
                                int type = GetColumnValue(dataReader, "mode", 0);
                                string zoom = GetColumnValue<string>(dataReader, "zoom", null);
                                CameraChannel channel = new CameraChannel { ID = GetColumnValue<string>(dataReader, "channel", null) };
                                // Unlike GetAllCameraPresets, the preview is always loaded here.
                                // It is null when no file exists.
                                byte[] previewImageData = FetchPresetPreviewFromDisk(cameraId, presetID);
                                presetList.Add(new CameraPresetBO(presetID, cameraId.ToString(), name, (CameraPresetMode)type, positionX, positionY, zoom, order, previewImageData, channel));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new DALExceptionRequestFailed("SQLCeDAL GetCameraPresetList Failed Command : " + query, e);
                    }
                }
            }
            return presetList;
        }

        /// <summary>
        /// Removes a camera's whole preview folder, with all its jpg files. For an urn "cam:12" the
        /// folder is CAMERA_PRESETS_ROOT_PATH + "cam_12". A null or empty urn returns quietly.
        /// </summary>
        private void DeleteAllPresetPreviewsFromDisk(string cameraUrn)
        {
            // Presets may already be gone (e.g. when part of a Sequence): do not throw.
            if (string.IsNullOrEmpty(cameraUrn))
            {
                return;
            }
            
            string path = string.Empty;
            lock (m_DiskLocker)
            {
                path = CAMERA_PRESETS_ROOT_PATH + cameraUrn.Replace(':', '_');
                if (Directory.Exists(path))
                {
                    // The recursive flag is needed because the folder still holds the preview
                    // files.
                    Directory.Delete(path, true);
                }
                else if (logger.IsWarnEnabled)
                {
                    // A missing folder is only a warning, since the camera may never have had a
                    // stored preview.
                    logger.Warn("Could not delete preset previews because the directory does not exist on disk: " + path);
                }
            }
        }

        /// <summary>
        /// Deletes one preview file. It returns without error when the camera id has no urn.
        /// </summary>
        private void DeletePreviewPresetFromDisk(int cameraId, int presetId)
        {
            string cameraUrn = GetCameraUrnById(cameraId);
            if (string.IsNullOrEmpty(cameraUrn))
            {
                return;
            }
            string path = string.Empty;
            lock (m_DiskLocker)
            {
                // StoreCameraPresetPreviewToDisk builds its path by hand as root + urn folder +
                // "\" + id + ".jpg". This method and FetchPresetPreviewFromDisk find the file only
                // if this format produces the same string.
                path = string.Format(CAMERA_PRESETS_PATH_FORMAT, cameraUrn.Replace(':', '_'), presetId);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                else if (logger.IsWarnEnabled)
                {
                    logger.Warn("Could not delete preset preview because it does not exist on disk: " + path);
                }
            }
        }

        /// <summary>
        /// Returns the preview bytes, or null when the file is missing. Unlike the delete method,
        /// the urn is not checked for null, so Replace throws on a null urn. In the callers shown,
        /// that exception is caught and wrapped as DALExceptionRequestFailed.
        /// </summary>
        private byte[] FetchPresetPreviewFromDisk(int cameraId, int presetId)
        {
            byte[] previewData = null;
            string cameraUrn = GetCameraUrnById(cameraId);
            string path = string.Empty;

            lock (m_DiskLocker)
            {
                path = string.Format(CAMERA_PRESETS_PATH_FORMAT, cameraUrn.Replace(':', '_'), presetId);
                if (File.Exists(path))
                {
                    try
                    {
                        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                        {
                            // The buffer is sized from the file length, and Read is called
                            // repeatedly until it returns 0 at end of stream.
                            previewData = new byte[stream.Length];
                            while (stream.Read(previewData, 0, (int)stream.Length) > 0) ;
                        }
                    }
                    catch (Exception e)
                    {
                        // Read errors are logged rather than thrown, so the preset is still
                        // returned to the caller.
                        logger.Error("FetchPresetPreviewFromDisk failed, path: " + path, e);
                    }
                }
                else if (logger.IsWarnEnabled)
                {
                    // A missing file only produces a warning, since presets can exist without a
                    // preview image.
                    logger.Warn("Could not fetch preset preview from: " + path);
                }
            }
            return previewData;
        }

        /// <summary>
        /// Save a preview image to disk
        /// </summary>
        /// <returns>true on success</returns>
        private bool StoreCameraPresetPreviewToDisk(string cameraUrn, int presetId, byte[] data)
        {
            // Starts as true, so a null data array counts as success. Nothing is written in that
            // case, and a previous file for this preset stays on disk.
            bool success = true;

            #region checkparameteres
            // Both checks throw rather than return false, so callers get
            // DALExceptionInvalidParameter for a bad id or urn.
            if (presetId < 1)
            {
                throw new DALExceptionInvalidParameter("StoreCameraPresetPreviewToDisk presetId Invalid");
            }
            if (string.IsNullOrEmpty(cameraUrn))
            {
                throw new DALExceptionInvalidParameter("StoreCameraPresetPreviewToDisk cameraUrn Invalid");
            }
            #endregion

            // check if preset preview data is not null and not empty
            if (data != null)
            {
                // Only a non-empty array is written. An empty array is treated as a failure in the
                // branch below.
                if (data.Length > 0)
                {
                    string path = string.Empty;

                    lock(m_DiskLocker)
                    {
                        path = CAMERA_PRESETS_ROOT_PATH + cameraUrn.Replace(':','_');
                        // The camera folder is created the first time one of its presets gets a
                        // preview.
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        path = path + @"\" + presetId + ".jpg";
                        // An older preview for the same preset id is removed first, and its
                        // replacement is logged.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                            if (logger.IsInfoEnabled)
                            {
                                logger.Info("The following preset preview was already existing and has been deleted: " + path);
                            }
                        }

                        try
                        {
                            // FileMode.Create truncates or creates the file, and FileShare.None
                            // keeps other handles out while the bytes are written.
                            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                stream.Write(data, 0, data.Length);
                            }
                        }
                        catch (Exception e)
                        {
                            // Write errors are reported through the return value, and each caller
                            // decides whether to throw.
                            logger.Error("Cannot write preset preview to disk: " + path, e);
                            success = false;
                        }

                    }// lock
                }
                else if (data.Length ==0)
                {
                    // An empty preview array is reported as a failure, and no file is written.
                    success = false;
                    logger.Error("StoreCameraPresetPreviewToDisk failed");
                }
            }
            return success;
        }

        /// <summary>
        /// Add a new CameraPreset in the database
        /// </summary>
        /// <param name="preset">The preset to add</param>
        /// <returns></returns>
        public CameraPresetBO AddCameraPreset(CameraPresetBO preset)
        {
            #region checkparameters
            // CameraID must be present because it is parsed to an int later, for the urn lookup.
            if ((preset == null) || string.IsNullOrEmpty(preset.CameraID))
            {
                throw new DALExceptionInvalidParameter("SQLCeDAL AddCameraPreset Invalid parameters");
            }
            #endregion
            // The id is reset to 0 so a preset that is never inserted returns with ID 0. This
            // happens when order stays -1 or the insert affects a row count other than 1, and the
            // method returns without throwing.
            preset.SetID(0);
            int result;
            string query;
            lock (this)
            {
                int order = preset.Order;
                // A negative order means "append": the next order is one above the camera's
                // highest listorder. Existing orders 0, 1 and 4 give 5. For a camera with no
                // presets, MAX is NULL and COALESCE gives 0.
                if (order < 0)
                {
                    query = "SELECT COALESCE(MAX(listorder) + 1, 0) FROM camerapreset WHERE cameraid = @cameraid";
                    // arg example : SQL="SELECT COALESCE(MAX(Id) + 1, 0) FROM Test"
                    order = GetSingleValue(query, -1, new SqlCeParameter[] { new SqlCeParameter("@cameraid", SqlDbType.Int) { Value = preset.CameraID } });
                    preset.Order = order;
                }

                if (order > -1)
                {
                    // id is left out of the column list because the database generates it and
                    // GetInsertedId reads it back below.
                    query = @"INSERT INTO camerapreset (cameraid, name, mode, listorder, positionx, positiony, zoom, channel)
                                VALUES (@cameraid, @name, @mode, @listorder, @positionx, @positiony, @zoom, @channel)";
                    using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        try
                        {
                            // parameters definition
                            command.Parameters.Add("@cameraid", SqlDbType.Int);
                            command.Parameters.Add("@name", SqlDbType.NVarChar);
                            command.Parameters.Add("@mode", SqlDbType.Int);
                            command.Parameters.Add("@listorder", SqlDbType.Int);
                            command.Parameters.Add("@positionx", SqlDbType.NVarChar);
                            command.Parameters.Add("@positiony", SqlDbType.NVarChar);
                            command.Parameters.Add("@zoom", SqlDbType.NVarChar);
                            command.Parameters.Add("@channel", SqlDbType.NVarChar);
                            command.Prepare();

                            //Parameters set affectation
                            command.Parameters["@cameraid"].Value = preset.CameraID;
                            command.Parameters["@name"].Value = preset.PresetName;
                            command.Parameters["@mode"].Value = preset.Type;
                            command.Parameters["@listorder"].Value = preset.Order;
                            command.Parameters["@positionx"].Value = preset.PositionX;
                            command.Parameters["@positiony"].Value = preset.PositionY;
                            command.Parameters["@zoom"].Value = preset.Zoom;
                            command.Parameters["@channel"].Value = preset.CameraChannel == null ? null : preset.CameraChannel.ID;

                            foreach (SqlCeParameter parameter in command.Parameters)
                            {
                                if (parameter.Value == null)
                                {
                                    parameter.Value = DBNull.Value;
                                }
                            }

                            result = command.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw new DALExceptionRequestFailed("SQLCeDAL AddCameraPreset Failed Command : " + query, e);
                        }
                    }
                    // GetInsertedId is called while this method still holds the lock. No other
                    // insert made under the same lock can run between the INSERT and reading back
                    // its id.
                    if (result == 1)
                    {
                        preset.SetID(GetInsertedId());

                        string urn = GetCameraUrnById(Int32.Parse(preset.CameraID));
                        // The preview is written only after the new id is known, because the file
                        // is named after it.
                        if (!StoreCameraPresetPreviewToDisk(urn, preset.ID, preset.PreviewImage))
                        {
                            // A failed preview write removes the row just inserted, so no preset
                            // is left without its required preview, before the failure is
                            // reported.
                            RemoveCameraPreset(preset.ID);
                            throw new DALExceptionRequestFailed("SQLCeDAL AddCameraPreset failed: unable to write preview to disk");
                        }

                    }
                }

            }
            
            return preset;
        }

        /// <summary>
        /// Looks up the preset's camera first, because the preview file lives in that camera's urn
        /// folder. An unknown preset id yields 0, and then nothing is deleted and no error is
        /// raised.
        /// </summary>
        public void RemoveCameraPreset(int presetId)
        {
            #region check parameters
            if (presetId < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveCameraPreset presetId Invalid");
            }
            #endregion
            const string GET_CAMERA_ID_QERRY = "SELECT cameraid FROM camerapreset WHERE ID = @ID";
            int cameraId = GetSingleValue(GET_CAMERA_ID_QERRY, 0, new SqlCeParameter[] { new SqlCeParameter("@ID", SqlDbType.Int) { Value = presetId } });
            if (cameraId > 0)
            {
                // The row is deleted before its preview file. A failed query stops the method
                // before the file is touched.
                NonQueryRequestWithLock("DELETE FROM camerapreset WHERE ID = @ID", new SqlCeParameter[] {
                    new SqlCeParameter("@ID", SqlDbType.Int) { Value = presetId } 
                });
                DeletePreviewPresetFromDisk(cameraId, presetId);
            }
        }

        //---------------------------------------------------------------------
        public void RemoveCameraPresets(CameraBO camera)
        {
            #region check parameters
            // Only negative camera ids are rejected, so a camera with ID 0 passes and simply
            // matches no rows.
            if ((camera == null) || camera.ID < 0)
            {
                throw new DALExceptionInvalidParameter("RemoveCameraPresets camera Invalid");
            }
            #endregion
            // Deletes all of the camera's preset rows in one statement. The urn taken from the
            // CameraBO then names the folder removed from disk.
            NonQueryRequestWithLock("DELETE FROM camerapreset WHERE cameraid = @ID", new SqlCeParameter[] { 
                new SqlCeParameter("@ID" , SqlDbType.Int) { Value = camera.ID }
            });
            DeleteAllPresetPreviewsFromDisk(camera.Urn);

        }

 
        //---------------------------------------------------------------------
        private void RemoveCamerasPresetsList(List<int> presetIds)
        {
            #region check parameters
            // Count is never negative, so only null is rejected; an empty list is passed on as is.
            // Only rows are deleted here, and preview files are not touched.
            if (presetIds == null || presetIds.Count < 0)
            {
                throw new DALExceptionInvalidParameter("RemoveCamerasPresets cameras Invalid");
            }
            #endregion
            NonQueryRequestWithListFilter("DELETE FROM camerapreset", "id", SqlDbType.Int, presetIds);
        }


        //---------------------------------------------------------------------
        private void RemoveCamerasPresets(List<int> camerasID)
        {
            #region check parameters
            if (camerasID == null || camerasID.Count < 0)
            {
                throw new DALExceptionInvalidParameter("RemoveCamerasPresets cameras Invalid");
            }
            #endregion
            
            // Rows for every listed camera are deleted in one filtered statement. Each camera's
            // urn is then looked up by id to remove its preview folder, and a camera without an
            // urn is skipped by DeleteAllPresetPreviewsFromDisk.
            NonQueryRequestWithListFilter("DELETE FROM camerapreset", "cameraid", SqlDbType.Int, camerasID);
            camerasID.ForEach(CameraId => DeleteAllPresetPreviewsFromDisk(GetCameraUrnById(CameraId)));
        }

        /// <summary>
        /// Get a camera preset by its ID
        /// </summary>
        /// <param name="presetID">param[in] the preset database ID</param>
        /// <returns>The preset, or null if not found</returns>
        public CameraPresetBO GetCameraPresetByID(int presetID)
        {
            #region check parameters
            // Ids below 1 are rejected here, so a null return means only that no row has this id.
            if (presetID < 1)
            {
                throw new DALExceptionInvalidParameter(
                    string.Format("SQLCeDAL GetCameraPresetByID Invalid : presetID={0}", presetID));
            }
            #endregion
            const string query = "SELECT id, cameraid, listorder, positionx, positiony, name, mode, zoom, channel FROM camerapreset WHERE id = @presetid";
            CameraPresetBO preset = null;
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@presetid", SqlDbType.Int);
                        command.Prepare();
                        command.Parameters["@presetid"].Value = presetID;

                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            // Only the first row is read, because a single preset is looked up by
                            // its id.
                            if (dataReader.Read())
                            {
                                int id = GetColumnValue(dataReader, "id", 0);
                                int cameraId = GetColumnValue(dataReader, "cameraid", 0);
                                int order = GetColumnValue(dataReader, "listorder", 0);
                                string positionX = GetColumnValue<string>(dataReader, "positionx", null);
                                string positionY = GetColumnValue<string>(dataReader, "positiony", null);
                                string name = GetColumnValue<string>(dataReader, "name", null);
                                int type = GetColumnValue(dataReader, "mode", 0);
                                string zoom = GetColumnValue<string>(dataReader, "zoom", null);
                                CameraChannel channel = new CameraChannel { ID = GetColumnValue<string>(dataReader, "channel", null) };

                                // The preview is loaded from disk for the camera id read from the
                                // row, and it is null when no file exists.
                                byte[] previewImageData = FetchPresetPreviewFromDisk(cameraId, id);

                                preset = new CameraPresetBO(id, cameraId.ToString(), name, (CameraPresetMode)type, positionX, positionY, zoom, order, previewImageData, channel);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new DALExceptionRequestFailed("SQLCeDAL GetCameraPresetByID Failed Command : " + query, e);
                    }
                }
            }
            return preset;
        }

        #endregion Preset
    }
}
