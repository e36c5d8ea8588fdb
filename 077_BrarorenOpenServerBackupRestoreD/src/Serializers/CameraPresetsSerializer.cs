/*
 * Exports camera presets that have a saved picture into an XML Content element of kind
 * CameraPresets. For each CameraPreset row it resolves the owning camera's URN with a second
 * query, cached per camera id, and turns colons into underscores to get the camera's folder under
 * dataPath\CameraPresets. The preset is kept only if "<preset id>.jpg" exists in that folder. Each
 * kept preset becomes a Data node whose location is the picture path and whose typed children hold
 * the preset columns, the picture file name and the folder-form URN. Returns null only for a null
 * connection; a missing root folder gives an empty Content element.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
    internal class CameraPresetsSerializer : ISerializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

        /// <summary>
        /// Combined with dataPath below; the trailing backslash does not change the folder
        /// Path.Combine produces.
        /// </summary>
        private static readonly string CAMERA_PRESETS_FOLDER = @"CameraPresets\";

        private static string GET_CAMERA_PRESET_REQUEST = @"SELECT CameraPreset.id, 
                                                                      CameraPreset.cameraid, 
                                                                      CameraPreset.listorder, 
                                                                      CameraPreset.positionx,
                                                                      CameraPreset.positiony, 
                                                                      CameraPreset.name,
                                                                      CameraPreset.mode,
                                                                      CameraPreset.zoom,
                                                                      CameraPreset.channel 
                                                             FROM CameraPreset";

        /// <summary>
        /// Run only when the preset's camera id is not yet in the cache.
        /// </summary>
        private static string GET_CAMERA_URN_REQUEST = @"SELECT Camera.urn 
                                                             FROM Camera WHERE Camera.id = @cameraid";

        internal CameraPresetsSerializer()
        {            
        }

        #region ISerializer Members

        public XElement Serialize(SqlCeConnection conn, string dataPath)
        {
            if (logger.IsInfoEnabled) { logger.InfoFormat("Serialize camera presets, dataPath = {0}", dataPath); }

            XElement retVal = null;
            if (conn != null)
            {
                // Created before the folder check, so a missing folder or a query error still
                // returns the root with whatever was added.
                retVal = FolderContentCreator.CreateContent(ArchiveContent.CameraPresets);

                // dataPath must not be null: Path.Combine would throw outside the try and the
                // exception reaches the caller.
                string cameraPresetsRootFolder = Path.Combine(dataPath, CAMERA_PRESETS_FOLDER);
                if (Directory.Exists(cameraPresetsRootFolder))
                {
                    try
                    {
                        using (SqlCeCommand command = new SqlCeCommand(GET_CAMERA_PRESET_REQUEST, conn))
                        {
                            using (SqlCeDataReader reader = command.ExecuteReader())
                            {
                                // The cache lives for a single Serialize call, so presets sharing
                                // a camera cost one URN query; ten presets on camera 2 run the
                                // second query once.
                                Dictionary<int, string> mapIdToUrn = new Dictionary<int, string>();
                                while (reader.Read())
                                {
                                    object id = reader["id"];
                                    object cameraid = reader["cameraid"];
                                    object listorder = reader["listorder"];
                                    object positionx = reader["positionx"];
                                    object positiony = reader["positiony"];
                                    object name = reader["name"];
                                    object mode = reader["mode"];
                                    object zoom = reader["zoom"];
                                    object channel = reader["channel"];

                                    string cameraUrn = null;
                                    // The cast requires cameraid to be a non-null int; a DBNull
                                    // would throw InvalidCastException, which the catch logs,
                                    // ending the export with the presets found so far.
                                    if (!mapIdToUrn.TryGetValue((int)cameraid, out cameraUrn))          // is the urn in cache ?
                                    {
                                        // no previously cached value : we need to make a request
                                        using (SqlCeCommand command2 = new SqlCeCommand(GET_CAMERA_URN_REQUEST, conn))
                                        {
                                            command2.Parameters.AddWithValue("@cameraid", cameraid);
                                            using (SqlCeDataReader reader2 = command2.ExecuteReader())
                                            {
                                                // When no Camera row matches, cameraUrn stays null
                                                // and nothing is cached, so later presets with that
                                                // camera id query again.
                                                if (reader2.Read())
                                                {
                                                    cameraUrn = (string)reader2["urn"];
                                                    cameraUrn = cameraUrn.Replace(':', '_');               // xx_xx_xx_xx_xx instead of xx:xx:xx:xx:xx 
                                                    mapIdToUrn[(int)cameraid] = cameraUrn;                 // save it in the cache
                                                }
                                            }
                                        }
                                    }

                                    if (cameraUrn == null) { continue; }                           // no camera row for this preset

                                    // Compute the complete camera presets folder, for example : C:\\Program Files\\Braroren\\OPEN\\DATA\\cameraPresets\\xx_xx_xx_xx_xx
                                    //                                                            ^^^^^^^^(1)^^^^^^^^^ <--------^^^^^(2)^^^^^^^^^^^^^^^^^^^^^^^^^^

                                    string cameraPresetsFolder = Path.Combine(cameraPresetsRootFolder, cameraUrn);     // (1) + (2)
                                    if (Directory.Exists(cameraPresetsFolder))
                                    {
                                        // we detected the preset id is also the name of the file : for example 4.jpg
                                        string picturePath = Path.Combine(cameraPresetsFolder, id + ".jpg");

                                        // For preset id 4 the file checked is "4.jpg" in the
                                        // camera folder; presets without a picture are left out
                                        // without logging.
                                        if (File.Exists(picturePath))
                                        {
                                            // location holds the full picture path, so the image
                                            // file is recorded with the preset's data.
                                            XElement content = FolderContentCreator.CreateContentNode(id.ToString(), picturePath);
                                            
                                            XElement contentCameraid   = FolderContentCreator.CreateContentSubNode("Cameraid", cameraid);
                                            XElement contentListOrder  = FolderContentCreator.CreateContentSubNode("ListOrder", listorder);
                                            XElement contentPositionX  = FolderContentCreator.CreateContentSubNode("PositionX", positionx);
                                            XElement contentPositionY  = FolderContentCreator.CreateContentSubNode("PositionY", positiony);
                                            XElement contentName       = FolderContentCreator.CreateContentSubNode("Name", name);
                                            XElement contentMode       = FolderContentCreator.CreateContentSubNode("Mode", mode);
                                            XElement contentZoom       = FolderContentCreator.CreateContentSubNode("Zoom", zoom);
                                            XElement contentChannel    = FolderContentCreator.CreateContentSubNode("Channel", channel);
                                            // PictureName keeps the bare file name, e.g. "4.jpg",
                                            // written as a string.
                                            XElement contentPictureName = FolderContentCreator.CreateContentSubNode("PictureName", id+ ".jpg");
                                            // The stored URN is the underscored folder form, not
                                            // the value held in the Camera table.
                                            XElement contentUrn        = FolderContentCreator.CreateContentSubNode("CameraUrn", cameraUrn);
                                            // Child order does not matter on restore, where
                                            // ObjectToImport reads children by element name.
                                            content.Add(contentUrn, contentCameraid, contentListOrder, contentPositionX, contentPositionY, 
                                                        contentName, contentMode, contentZoom, contentChannel, contentPictureName);
                                            retVal.Add(content);
                                        }
                                    }
                                    else
                                    {
                                        if (logger.IsDebugEnabled)
                                        {
                                            // Logged at debug level only; every preset of a camera
                                            // with no folder is skipped.
                                            logger.DebugFormat("Camera preset folder has not been found = {0}", cameraPresetsFolder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) { logger.Error("Serialize camera presets an error occured", ex); }
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        // With no root folder no query runs and the empty root is returned.
                        logger.DebugFormat("Preset folder has not been found = {0}", cameraPresetsRootFolder);
                    }
                }
            }
            else { logger.Error("Serialize camera presets the connection is null"); }
            if (logger.IsInfoEnabled) { logger.Info("Serialize camera presets ended"); }
            // An empty Content element means no preset had a picture file, or the root folder was
            // missing.
            return retVal;
        }

        #endregion
    }
}
