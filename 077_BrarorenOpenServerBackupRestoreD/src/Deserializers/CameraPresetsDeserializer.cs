/*
 * Restores camera preset rows into the CameraPreset table from an archive's Data elements. It then
 * copies each preset's picture from the restore folder into a per-camera folder under dataPath.
 * Each Data element becomes an ObjectToImport, and one insert command is built from the first
 * object and re-run with every object's parameters. The table's identity constraint is removed
 * before the inserts and put back in a finally block, seeded from the highest imported Id. Picture
 * names and camera URNs go through IsPathInside before any folder is created or file copied.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Linq;
#endregion

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    internal class CameraPresetsDeserializer : ADeserializer
    {
        #region Private static variables
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.BackupRestore");

        private static readonly string TABLE_NAME = "CameraPreset";
        private static readonly string PRESET_FOLDER = "CameraPresets\\";
        /// <summary>
        /// Appended to dataPath by plain concatenation rather than Path.Combine, so dataPath must
        /// end with a separator for this folder to sit under it; it is the source folder for the
        /// picture copies.
        /// </summary>
        private static readonly string RESTOREFOLDER = "Restore\\CameraPresets\\";
        private static readonly string CAMERA_URN = "CameraUrn";
        private static readonly string PICTURE_NAME = "PictureName";
        #endregion

        #region Internal constructor
        internal CameraPresetsDeserializer()
            : base()
        {
        }
        #endregion

        #region Public override
        /// <summary>
        /// Returns true when the arguments are valid and every insert finishes without an
        /// exception, including when there are no Data elements. A rejected path or a missing
        /// picture is only logged and still ends in true. A null argument, an empty dataPath or any
        /// exception, which is logged rather than rethrown, gives false.
        /// </summary>
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath) 
        {
            bool result = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info("CameraPresetsDeserializer Deserialize");
            }
            try
            {
                if (conn != null && content != null && !string.IsNullOrEmpty(dataPath))
                {
                    // Descendants finds Data elements at any depth in document order and yields an
                    // empty sequence, not null, when there are none.
                    IEnumerable<XElement> data = content.Descendants("Data");
                    List<ObjectToImport> objectsToImport = new List<ObjectToImport>();
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml");
                    }
                    if (data != null)
                    {
                        foreach (XElement elmt in data)
                        {
                            objectsToImport.Add(new ObjectToImport(elmt));
                        }
                    }
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml done found " + objectsToImport.Count + " objects ");
                    }
                    // Highest Id seen so far. The lambda updates it and the finally block reads
                    // it, so after a failed insert the seed reflects only the objects reached.
                    // Example: Ids 3, 7, 5 leave 7.
                    int maxIndex = 0;
                    if (objectsToImport.Count > 0)
                    {
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Remove identity constraint");
                        }
                        // Removed before any insert and restored in the finally block below,
                        // whether or not the inserts succeed.
                        RemoveAutoIncrementConstraint(conn, TABLE_NAME);
                        try
                        {
                        // CameraUrn and PictureName are taken out of the first object's Data only
                        // while the command is built, so BuildSqlRequest sees that data without
                        // them. They are put back right after, so the copy step can still read
                        // them for that object.
                        object camBackup = null;
                        if (objectsToImport[0].Data.ContainsKey(CAMERA_URN))
                        {
                            camBackup = objectsToImport[0].Data[CAMERA_URN];
                            objectsToImport[0].Data.Remove(CAMERA_URN);
                        }
                        object picBackup = null;
                        if (objectsToImport[0].Data.ContainsKey(PICTURE_NAME))
                        {
                            picBackup = objectsToImport[0].Data[PICTURE_NAME];
                            objectsToImport[0].Data.Remove(PICTURE_NAME);
                        }

                        // Built once from the first object; each later object only supplies new
                        // parameter values, so every object is expected to yield parameters that
                        // fit this command.
                        using (SqlCeCommand importCustom = objectsToImport[0].BuildSqlRequest(conn, TABLE_NAME))
                        {
                            if (camBackup != null)
                            {
                                objectsToImport[0].Data[CAMERA_URN] = camBackup;
                            }
                            if (picBackup != null)
                            {
                                objectsToImport[0].Data[PICTURE_NAME] = picBackup;
                            }
                            objectsToImport.ForEach(objectToImport =>
                            {
                                if (objectToImport.Id > maxIndex)
                                {
                                    maxIndex = objectToImport.Id;
                                }
                                int insertedRows;
                                // Cleared before each object so no parameter from the previous row
                                // is carried into the next execution.
                                importCustom.Parameters.Clear();
                                List<SqlCeParameter> parameters = objectToImport.GetSqlCeParameters();
                                importCustom.Parameters.AddRange(parameters.ToArray());
                                insertedRows = importCustom.ExecuteNonQuery();
                                
                                // A copy is attempted only for a row that was actually inserted
                                // (one affected row) and that has both keys. The casts below throw
                                // if either value is not a string, which ends the import through
                                // the outer catch.
                                if (insertedRows == 1
                                    && objectToImport.Data.ContainsKey(PICTURE_NAME)
                                    && objectToImport.Data.ContainsKey(CAMERA_URN))
                                {
                                    string fileName = (string)objectToImport.Data[PICTURE_NAME];
                                    string cameraUrn = (string)objectToImport.Data[CAMERA_URN];
                                    string restoreFolder = dataPath + RESTOREFOLDER;
                                    string presetFolder = Path.Combine(dataPath, PRESET_FOLDER);
                                    string cameraFolder = Path.Combine(presetFolder, cameraUrn);
                                    // All three checks must pass: the picture stays inside the
                                    // restore folder, the camera folder stays inside the presets
                                    // folder, and the target stays inside the camera folder.
                                    // Path.Combine returns its second argument alone when that is
                                    // rooted, so an absolute camera URN or file name fails here
                                    // too. A failure is only logged; the row stays inserted and
                                    // the loop goes on.
                                    if (!IsPathInside(restoreFolder, restoreFolder + fileName)
                                        || !IsPathInside(presetFolder, cameraFolder)
                                        || !IsPathInside(cameraFolder, Path.Combine(cameraFolder, fileName)))
                                    {
                                        logger.Error("CameraPresetsDeserializer Deserialize the file name or camera urn points outside of the data folder");
                                    }
                                    else if (File.Exists(dataPath + RESTOREFOLDER + fileName))
                                    {
                                        String presetdir = Path.Combine(dataPath, PRESET_FOLDER);
                                        if (!Directory.Exists(presetdir))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.InfoFormat("Creation of the presets folder = {0}", presetdir);
                                            }
                                            Directory.CreateDirectory(presetdir);
                                        }
                                        String camerapresetdir = Path.Combine(presetdir, cameraUrn);
                                        // Each camera URN gets its own subfolder, so equal picture
                                        // names for different cameras land in different places.
                                        if (!Directory.Exists(camerapresetdir))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.InfoFormat("Creation of the camera folder = {0}", camerapresetdir);
                                            }
                                            Directory.CreateDirectory(camerapresetdir);
                                        }
                                        string path = Path.Combine(camerapresetdir, fileName);
                                        if (!string.IsNullOrEmpty(path))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Copy file to " + path);
                                            }
                                            // Overwrite is true, so a picture of the same name
                                            // already in the camera folder is replaced.
                                            File.Copy(dataPath + RESTOREFOLDER + fileName, path, true);
                                        }
                                    }else
                                    {
                                        logger.Error("CameraPresetsDeserializer Deserialize the file doesn't exist into the restore folder");
                                    }
                                }
                            });
                        }
                        }
                        finally
                        {
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Add identity constraint and modify indentity seed " + maxIndex);
                        }
                        // Runs even when an insert, cast or copy throws, so the constraint is
                        // restored before the exception reaches the outer catch and the method
                        // returns false.
                        AddAutoIncrementConstraintAndSetSeed(conn, TABLE_NAME, maxIndex);
                        }
                    }
                    // Also reached with an empty list, in which case the table is left untouched.
                    result = true;
                }
                else if (conn == null)
                {
                    logger.Error("CameraPresetsDeserializer Deserialize conn is null");
                }
                else if (content == null)
                {
                    logger.Error("CameraPresetsDeserializer Deserialize content is null");
                }
                else if (string.IsNullOrEmpty(dataPath))
                {
                    logger.Error("CameraPresetsDeserializer dataPath is null or empty");
                }
            }
            catch (Exception ex)
            {
                logger.Error("CameraPresetsDeserializer Deserialize error",ex);
            }
            return result;
        }
        #endregion

        #region Private function
        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which folds '..' segments, then checks that
        /// the path starts with the base plus a trailing separator, ignoring case. The added
        /// separator keeps a sibling such as ...\CameraPresetsOld from matching ...\CameraPresets.
        /// Example: base D:\d\Restore\CameraPresets\ with file ..\..\x.jpg resolves to D:\d\x.jpg,
        /// which does not start with the base, so the result is false. GetFullPath throws on
        /// invalid path characters, ending the import through the outer catch.
        /// </summary>
        private static bool IsPathInside(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
