/*
 * Keeps camera preset preview images and camera archive files on disk consistent with their
 * database rows, and also counts presets, writes preset previews to disk, drops a camera table
 * constraint and reads Easy installation rows. The two cleanup methods work in both directions:
 * disk files or folders with no matching row are deleted, and rows whose file is missing are
 * collected and removed in one batch call. A folder name is turned back into a camera URN by
 * replacing '_' with ':'. The database work runs on the shared SqlCeConnectionInstance under
 * lock(this).
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using log4net;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Data.SqlServerCe;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
	/// SQLCeDAL Class
	/// </summary>
    public sealed partial class DALSqlCE : IDAL,
        IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer,
        IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup,
        IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData,
        IDALSequenceDataFolder, IDALScheduler,IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {

        #region Camera presets methods

        /// <summary>
        /// Delete all camera archives of a camera
        /// </summary>
        /// <param name="urn">identifier of camera</param>
        /// <returns></returns>
        public bool ClearCameraArchivesByCameraUrn(string urn)
        {
            // Stays false on any failure, so callers only learn success or failure, never the
            // exception.
            bool result = false;
            lock (this)
            {
                string command = null;

                try
                {
                    command = "DELETE FROM CameraArchive WHERE CameraUrn = @CameraUrn";

                    // NonQueryRequest reports the affected row count, so deleting zero rows (an
                    // unknown URN) still counts as success; only a negative count is treated as an
                    // error.
                    int res = NonQueryRequest(command, new SqlCeParameter("@CameraUrn", System.Data.SqlDbType.NVarChar) { Value = urn });

                    // The exception thrown here is caught by this method's own catch block, which
                    // logs it, so the method returns false instead of throwing.
                    if (res < 0)
                    {
                        if (logger.IsInfoEnabled) logger.Info("SQLCeDAL ClearCameraArchivesByCameraUrn error res<1, Command : " + command);

                        throw new DALExceptionRequestFailed("SQLCeDAL ClearCameraArchivesByCameraUrn Failed");
                    }

                    // The OnAllCameraArchiveClearedByUrn callback is invoked only after the delete succeeds, and it receives
                    // the camera URN.
                    if(OnAllCameraArchiveClearedByUrn!=null)
                    OnAllCameraArchiveClearedByUrn(urn);
                    // Set after the callback runs, so an exception thrown by a subscriber also
                    // makes the method return false, even though the rows are already deleted.
                    result = true;
                }
                catch (Exception exception)
                {
                    // Every failure, SQL or callback, ends up here and is swallowed after logging.
                    logger.Error("SQLCeDAL ClearCameraArchivesByCameraUrn failed", exception);
                }
            }

            return result;
        }


        /// <summary>
        /// Reconciles preset preview files under CAMERA_PRESETS_ROOT_PATH with the CameraPreset
        /// rows: one folder per camera, one file per preset named by the preset Id. Errors are
        /// logged and not rethrown.
        /// </summary>
        public void DeleteCameraPresetNotInDB()
        {

            try
            {
                // With no root folder on disk, the else branch clears every preset row, because no
                // preview file can exist for any of them.
                if (Directory.Exists(CAMERA_PRESETS_ROOT_PATH))
                {
                    // All presets of all cameras are loaded once and reused for every folder
                    // below.
                    List<PortalCameraPresetBO> listPresetPreviews = GetCameraPresets();

                    //Remove all folders if there is no camera
                    if (listPresetPreviews.Count == 0)
                    {
                        // No preset rows means no preview file is valid, so the whole root folder
                        // is removed.
                        ClearCameraPresetsFolder();
                    }
                    else
                    {
                        List<int> cameraPresetsToRemove = new List<int>();

                        // Only subfolders are scanned; loose files directly in the root are left
                        // alone.
                        List<string> directories = new List<string>(Directory.GetDirectories(CAMERA_PRESETS_ROOT_PATH));

                        directories.ForEach(folderName =>
                        {
                            // Folder names store the URN with ':' replaced by '_', since ':'
                            // cannot appear in a Windows folder name; for example the folder "a_b"
                            // maps to URN "a:b".
                            string cameraUrn = Path.GetFileName(folderName).Replace('_', ':');

                            // A folder is deleted whole when its camera is not found or the camera
                            // has no presets.
                            CameraBOV4 camera = GetCameraByUrn(cameraUrn);
                            if (camera == null || camera.Presets == null || camera.Presets.Count == 0)
                            {
                                if (Directory.Exists(folderName))
                                {
                                    if (logger.IsDebugEnabled) logger.Debug("Deleting directory containing presets: " + folderName);
                                    Directory.Delete(folderName, true);
                                }
                            }
                            else
                            {
                                // A file is kept only if its name without extension equals the Id
                                // of some preset in the full list; for example "12.jpg" is kept
                                // while a preset with Id 12 exists.
                                List<string> filenames = new List<string>(Directory.GetFiles(folderName));

                                filenames.ForEach((fileName) =>
                                {
                                    string fileShortName = Path.GetFileNameWithoutExtension(fileName);

                                    // The match is against presets of every camera, not only this
                                    // folder's camera.
                                    if (listPresetPreviews.Find(
                                            presetBO => presetBO.Id.ToString() == fileShortName) == null)
                                    {
                                        if (logger.IsDebugEnabled) logger.Debug("Deleting preset preview file: " + fileName);
                                        File.Delete(fileName);
                                    }
                                });
                                //Remove all removed preset preview offline
                                List<string> shortFolderNameList = filenames.ConvertAll(fileName => Path.GetFileNameWithoutExtension(fileName));

                                // Preset CameraId is held as a string, so it is compared to the
                                // camera ID's text form.
                                List<PortalCameraPresetBO> cameraPresetList =
                                    listPresetPreviews.FindAll(
                                        presetPreview => presetPreview.CameraId == camera.ID.ToString());

                                cameraPresetList.ForEach(preview =>
                                {
                                    if (!shortFolderNameList.Contains(preview.Id.ToString()))
                                    {
                                        cameraPresetsToRemove.Add(preview.Id);
                                    }
                                });
                            }
                        });

                        // Rows are removed in one call after every folder has been scanned, and
                        // only when at least one preview file was missing.
                        if (cameraPresetsToRemove.Count > 0)
                        {
                            RemoveCamerasPresetsList(cameraPresetsToRemove);
                        }
                    }
                }
                else
                {
                    //Clear presets in DB if there are no presets on file system
                    ClearCameraPresets();
                }
            }
            catch (Exception exception)
            {
                // Any disk or database error stops the remaining cleanup and is only logged.
                logger.Error("DeleteCameraPresetNotInDB ", exception);
            }
        }


        #endregion

        #region Camera archive functions

        /// <summary>
        /// Reconciles archive files under the Data\CameraArchives folder of the database root with
        /// the CameraArchive rows. Each camera folder holds files named by the archive date in the
        /// format yyyy_MM_dd-HH_mm_ss.
        /// </summary>
        public void DeleteCameraArchiveNotInDB()
        {

            try
            {
                // Archives are loaded before the disk is checked because both branches below
                // depend on the row count.
                List<CameraArchiveBOV4> listCameraArchive = GetCameraArchives();
                // The path is joined with a literal backslash, so it assumes a Windows path
                // layout.
                string rootPath = m_DatabaseRootDirectory + "\\Data\\CameraArchives";
                // When the folder is missing, the else branch clears the archive rows only if
                // there are any, since none of their files can exist.
                if (Directory.Exists(rootPath))
                {
                    //Remove all folders if there is no camera
                    if (listCameraArchive.Count == 0)
                    {
                        // No archive rows at all means every archive folder is stale, so the whole
                        // root is removed.
                        Directory.Delete(rootPath, true);
                    }
                    else
                    {
                        List<int> cameraArchiveToRemove = new List<int>();

                        List<string> directories = new List<string>(Directory.GetDirectories(rootPath));

                        directories.ForEach(folderName =>
                        {
                            // Same folder-to-URN mapping as for presets: '_' in the folder name
                            // becomes ':'.
                            string folderShortName = Path.GetFileName(folderName);
                            folderShortName = folderShortName.Replace('_', ':');

                            // A folder whose URN matches no archive row is deleted whole in the
                            // else branch.
                            CameraArchiveBOV4 folderArchive =
                                listCameraArchive.Find(
                                    archive => archive.CameraUrn == folderShortName);

                            if (folderArchive != null)
                            {
                                List<string> filenames = new List<string>(Directory.GetFiles(folderName));

                                filenames.ForEach((fileName) =>
                                {
                                    string fileShortName = Path.GetFileNameWithoutExtension(fileName);

                                    // A file survives only if its name equals the formatted Date
                                    // of some archive in the full list, from any camera; the file
                                    // extension is ignored.
                                    if (listCameraArchive.Find(
                                            cameraArchiveBO => cameraArchiveBO.Date.ToString("yyyy_MM_dd-HH_mm_ss") == fileShortName) == null)
                                    {
                                        File.Delete(fileName);
                                    }
                                });
                                //Remove all archives removed offline
                                List<string> shortFolderNameList = filenames.ConvertAll(fileName => Path.GetFileNameWithoutExtension(fileName));

                                // The archives of this camera whose formatted Date matches no file
                                // name are queued for removal from the database.
                                List<CameraArchiveBOV4> cameraArchiveList =
                                    listCameraArchive.FindAll(
                                        cameraArchive => cameraArchive.CameraUrn == folderShortName);

                                cameraArchiveList.ForEach(cameraArchive =>
                                {
                                    if (!shortFolderNameList.Contains(cameraArchive.Date.ToString("yyyy_MM_dd-HH_mm_ss")))
                                    {
                                        cameraArchiveToRemove.Add(cameraArchive.ID);
                                    }
                                });
                            }
                            else
                            {
                                //delete directory
                                Directory.Delete(folderName, true);
                            }
                        });

                        // Missing-file rows are removed in one batch after all folders are
                        // scanned.
                        if (cameraArchiveToRemove.Count > 0)
                        {
                            RemoveCameraArchive(cameraArchiveToRemove);
                        }
                    }
                }
                else if (listCameraArchive.Count > 0)
                {
                    //Clear archive in DB if there are no archive on file system
                    ClearCameraArchives();
                }
            }
            catch (Exception exception)
            {
                // Any error stops the remaining cleanup and is only logged.
                logger.Error("DeleteCameraArchiveNotInDB ", exception);
            }
        }

        #endregion

        #region Camera presets methods

        /// <summary>
        /// Get the number of camera presets
        /// </summary>
        /// <returns></returns>
        public int GetCameraPresetsCount()
        {

            // Keeps the value 0 when the query fails and ExceptionManager does not throw.
            int returnedValue = 0;

            String command = "SELECT COUNT(*) FROM CameraPreset";

            lock (this)
            {
                using (var sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {

                    try
                    {
                        // COUNT(*) returns an int in SQL Server Compact, so the direct cast holds.
                        returnedValue = (int)sqlCommand.ExecuteScalar();
                    }
                    catch (Exception exception)
                    {
                        // What happens after this call, rethrow or not, is decided by
                        // ExceptionManager.
                        ExceptionManager(exception, "GetCameraPresetsCount " + command);
                    }
                }
            }

            return returnedValue;
        }


        /// <summary>
        /// las part of insert/update camera preset: Save image on file system
        /// </summary>

        private void SaveCameraPresetOnFileSystem(SqlCeTransaction transaction)
        {
            
            // Writes the preview image of every preset row to disk, reading inside the given
            // transaction so rows not yet committed are visible.
            if (logger.IsInfoEnabled) logger.InfoFormat("SaveCameraPresetOnFileSystem called");

        
            // All presets are rewritten, not only the one just inserted or updated.
            String command = "SELECT id, cameraid, previewimage FROM camerapreset";

            lock (this)
            {
                using (var sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance, transaction))
                {
                    try
                    {
                        using (var reader = sqlCommand.ExecuteReader())
                        {
                            // Caches cameraId to URN so each camera's URN is looked up once,
                            // however many presets it has.
                            Dictionary<int, string> cameraUrnDictionary = new Dictionary<int, string>();
                            while (reader.Read())
                            {
                                // -1 and null are the fallbacks handed to GetColumnValue; the
                                // check below uses them to skip rows without an id, a camera or an
                                // image.
                                int presetId = this.GetColumnValue(reader, "id", -1);
                                int cameraId = this.GetColumnValue(reader, "cameraid", -1);
                                byte[] image = this.GetColumnValue<byte[]>(reader, "previewimage", null);

                                if (logger.IsDebugEnabled) logger.DebugFormat("Preset id = {0}, cameraid = {1}", presetId, cameraId);
                                if (presetId != -1 && cameraId != -1 && image != null)
                                {
                                    string cameraUrn = null;
                                    // A failed lookup caches the returned value as well, so it is
                                    // not repeated for the same camera.
                                    if (!cameraUrnDictionary.TryGetValue(cameraId, out cameraUrn))
                                    {
                                        cameraUrn = GetCameraUrnById(cameraId);
                                        cameraUrnDictionary[cameraId] = cameraUrn;
                                    }
                                    // The URN passed here may be null or empty when
                                    // GetCameraUrnById finds nothing.
                                    StoreCameraPresetPreviewToDisk(cameraUrn, presetId, image);
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "SaveCameraPresetOnFileSystem " + command);
                    }
                }
            }

        }

        /// <summary>
        /// Get the camera URN from its Id
        /// </summary>
        public string GetCameraUrnById(int cameraId)
        {
            // Returns null for an id of 0 or less without querying.
            string urn = null;

            if (logger.IsInfoEnabled) logger.InfoFormat("GetCameraUrnById({0})", cameraId);

            try
            {
                // Ids of 0 or less never reach the database.
                if (cameraId > 0)
                {
                    string command = string.Format("SELECT urn FROM camera WHERE id = {0}", cameraId);

                    // The id is an int formatted into the SQL text; string.Empty is the fallback
                    // handed to GetSingleValue.
                    urn = this.GetSingleValue<string>(command, string.Empty);
                }
            }
            catch (Exception exception)
            {
                ExceptionManager(exception, "GetCameraUrn");
            }
            return urn;
        }




        /// <summary>
        /// Transaction RollBack management : rollBack Save Camera Preset On File System
        /// </summary>

        private void RollbackSaveCameraPresetOnFileSystem(SqlCeTransaction transaction)
        {

            // The transaction argument is not used: the rollback deletes the whole preset folder,
            // including previews written before this transaction.
            if (logger.IsInfoEnabled) logger.Info("RollbackSaveCameraPresetOnFileSystem called");
            ClearCameraPresetsFolder();
        }




        /// <summary>
        /// Clear all presets
        /// </summary>

        public void ClearCameraPresetsFolder()
        {
            try
            {
                // Removes the whole preset root folder with all camera subfolders; errors are
                // logged and not rethrown.
                if (logger.IsInfoEnabled) logger.InfoFormat("Clear preset camera folder called : {0}", CAMERA_PRESETS_ROOT_PATH);
                if (Directory.Exists(CAMERA_PRESETS_ROOT_PATH))
                {
                    // Recursive delete, so every preview file of every camera is lost.
                    Directory.Delete(CAMERA_PRESETS_ROOT_PATH, true);
                }
            }
            catch (Exception exception)
            {
                logger.Error("SQLCeDAL ClearCameraPresetsFolder failed", exception);
            }

        }


        #endregion

        #region Upgrade

        /// <summary>
        /// Upgrade step that removes the constraint on the camera.sipconfigurationversion column.
        /// Unlike the cleanup methods, it rethrows failures so the calling upgrade does not
        /// continue silently.
        /// </summary>
        private void DropSipConfigurationVersionConstraint(SqlCeTransaction transaction)
        {
            if (logger.IsInfoEnabled) logger.InfoFormat("DropSipConfigurationVersionConstraint called");

            string command = string.Empty;
            try
            {
                //Get Constraint Name
                string constraintName = GetConstraintName("CAMERA", "sipconfigurationversion", transaction);

                // The constraint name is generated by the database, so it is looked up first; with
                // no constraint found nothing is run.
                if (!string.IsNullOrEmpty(constraintName))
                {

                    // The name is concatenated into the command because DDL object names cannot be
                    // passed as parameters.
                    command = "ALTER TABLE camera DROP CONSTRAINT " + constraintName;

                    // The lock covers only the ALTER statement, not the name lookup above.
                    lock (this)
                    {
                        using (var sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                        {
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The command is still empty here if the failure came from the name lookup.
                ExceptionManager(exception, "DropSipConfigurationVersionConstraint " + command);
                // Wraps and rethrows after ExceptionManager, so the caller always sees a
                // DALExceptionRequestFailed.
                throw new DALExceptionRequestFailed("SQLCeDAL DropSipConfigurationVersionConstraint Failed Command : " + command, exception);
            }

        }

        #endregion
        #region Easy management 


        /// <summary>
        /// Reads every Installation row into an EasyInstallationBO. Only InvalidOperationException
        /// and SqlCeException are caught and handed to ExceptionManager; other exceptions
        /// propagate. Rows read before the failure are kept in the result when ExceptionManager
        /// returns.
        /// </summary>
        private List<EasyInstallationBO> GetEasyDatabases()
        {
            var result = new List<EasyInstallationBO>();
            string command =
                "SELECT id, NameEsd, PinCode, DomainAddress, creationdate, modificationdate, version, Indx, NbOfTPProducts, NbOfRFProducts, NbOfInputChannels, NbOfOutputChannels, NbOfUnidirChannels, NbOfLocalizationChannels, CardType, NamePC, EsdSerialNumber, PinCodeCopy, DomainAddressCopy, InstallerAddress, InstallerName, ClientAddress, ClientName, Comment, InstallName, TX100InstallName, guid, filetype, v2filename, easyDatabase FROM Installation";
            if (command == null)
                throw new DALExceptionInvalidParameter("GetEasyDatabase command NULL");

            lock (this)
            {
                using (var sqlCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // The int and DateTime casts below throw InvalidCastException when their
                        // column is NULL; that exception is not caught by this method.
                        using (var reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A NULL easyDatabase value arrives as DBNull, the cast fails, and
                                // the row is kept with no database stream.
                                byte[] database = null;
                                try
                                {
                                    database = (byte[])reader["easyDatabase"];
                                }
                                catch (InvalidCastException)
                                {
                                    database = null;
                                }
                                // The stream wraps the byte array in memory, so it stays usable
                                // after the reader is closed.
                                MemoryStream fileStream = database == null ? null : new MemoryStream(database);

                                // Text columns are read with Convert.ToString: a NULL (a string the
                                // client left unset) reads as empty, the guid column as its text.
                                EasyInstallationBO easyInstallation = new EasyInstallationBO(
                                    (int)reader["id"],
                                    Convert.ToString(reader["NameEsd"]),
                                    Convert.ToString(reader["NamePC"]),
                                    (int)reader["PinCode"],
                                    (int)reader["PinCodeCopy"],
                                    Convert.ToString(reader["DomainAddress"]),
                                    Convert.ToString(reader["DomainAddressCopy"]),
                                    Convert.ToString(reader["EsdSerialNumber"]),
                                    (DateTime)reader["creationdate"],
                                    (DateTime)reader["modificationdate"],
                                    (int)reader["version"],
                                    (int)reader["Indx"],
                                    (int)reader["NbOfTPProducts"],
                                    (int)reader["NbOfRFProducts"],
                                    (int)reader["NbOfInputChannels"],
                                    (int)reader["NbOfOutputChannels"],
                                    (int)reader["NbOfUnidirChannels"],
                                    (int)reader["NbOfLocalizationChannels"],
                                    (int)reader["CardType"],
                                    Convert.ToString(reader["InstallerAddress"]),
                                    Convert.ToString(reader["InstallerName"]),
                                    Convert.ToString(reader["ClientAddress"]),
                                    Convert.ToString(reader["ClientName"]),
                                    Convert.ToString(reader["Comment"]),
                                    Convert.ToString(reader["InstallName"]),
                                    Convert.ToString(reader["TX100InstallName"]),
                                    Convert.ToString(reader["guid"]),
                                    (int) reader["filetype"],
                                    Convert.ToString(reader["v2filename"]),
                                    fileStream);

                                if (easyInstallation != null)
                                    result.Add(easyInstallation);
                            }
                        }
                    }
                    catch (InvalidOperationException exception)
                    {
                        // After ExceptionManager, the rows already read are still returned.
                        ExceptionManager(exception, "GetEasyDatabases error");
                    }
                    catch (SqlCeException exception)
                    {
                        ExceptionManager(exception, "GetEasyDatabases error");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first Installation row only when it has database content; otherwise returns
        /// null, even when a later row has content.
        /// </summary>
        public EasyInstallationBO GetEasyDatabase()
        {
            List<EasyInstallationBO> returnedValue = GetEasyDatabases();
            // Only index 0 is checked, so with several rows the row order of the query decides the
            // result.
            if (returnedValue != null && returnedValue.Count > 0 && returnedValue[0].Database != null)
                return returnedValue[0];
            return null;
        }

        #endregion

    }

}
