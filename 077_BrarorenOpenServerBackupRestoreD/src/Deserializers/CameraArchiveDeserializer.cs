/*
 * Imports the CameraArchive table from an archive's XML and places each archived snapshot image in
 * its per-camera folder under the data path. Every "Data" element becomes an ObjectToImport. The
 * insert command is built once from the first object. Each row with both a Snapshot and a
 * CameraUrn gets its snapshot path rewritten, is inserted with its original id, and has its image
 * copied from the Restore\CameraArchives folder. Identity insert is turned on around the inserts
 * and turned off in a finally block, which also moves the identity seed past the highest id seen.
 * Any failure, including a missing image, is logged and returns false.
 */
namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Xml.Linq;
    using Braroren.Open.Common.DataBaseArchive;
    using Braroren.Open.Server.DAL.DALAccessor;
    using log4net;

    /// <summary>
    /// deserialize camera archive
    /// </summary>
    internal class CameraArchiveDeserializer : ADeserializer
    {
        /// <summary>
        /// Shared logger category with the rest of the backup and restore code.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

        // name of the table
        private static readonly string TABLE_NAME = "CameraArchive";

        // path of the folder inside restore folder
        private static readonly string CAMERA_FOLDER = @"CameraArchives\";

        // path of restored files
        private static readonly string RESTOREFOLDER = @"Restore\CameraArchives\";

        /// <summary>
        /// Initializes a new instance of the CameraArchiveDeserializer class.
        /// </summary>
        internal CameraArchiveDeserializer()
        {
        }

        /// <summary>
        /// deserialize camera archive content xml into sql ce database
        /// </summary>
        /// <param name="conn">connection to the database</param>
        /// <param name="content">content to import</param>
        /// <param name="dataPath">database path</param>
        /// <returns>true if import succeed false otherwise</returns>
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            // Stays false unless the whole import finishes without an exception.
            bool returned = false;

            if (logger.IsInfoEnabled)
            {
                logger.Info("CameraArchiveDeserializer Deserialize");
            }
            
            try
            {
                // All three inputs are required; the else branches log which one is missing, and
                // false is returned.
                if (conn != null && content != null && !string.IsNullOrEmpty(dataPath))
                {
                    // Descendants finds "Data" elements at any depth below content, not only
                    // direct children.
                    IEnumerable<XElement> datas = content.Descendants("Data");

                    List<ObjectToImport> listObjectToImport = new List<ObjectToImport>();

                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml");
                    }

                    // for each serialized "Data"
                    if (datas != null)
                    {
                        foreach (XElement data in datas)
                        {
                            listObjectToImport.Add(new ObjectToImport(data));
                        }
                    }

                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Read Content.xml done found " + listObjectToImport.Count + " objects ");
                    }

                    // The highest id among all parsed objects, including those skipped for lacking
                    // Snapshot or CameraUrn; it sets the new identity seed.
                    int maxIndex = 0;
                    // With no objects the table is left untouched and true is returned.
                    if (listObjectToImport.Count > 0)
                    {
                        // delete id constraint
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Remove identity constraint");
                        }

                        // Identity insert is turned on so the archived ids are kept instead of
                        // being generated again.
                        this.RemoveAutoIncrementConstraint(conn, TABLE_NAME);
                        
                        try
                        {
                        // build request
                        using (SqlCeCommand importCustom = listObjectToImport[0].BuildSqlRequest(conn, TABLE_NAME))
                        {
                            listObjectToImport.ForEach(objectToImport =>
                            {
                                // set datas
                                if (objectToImport.Id > maxIndex)
                                {
                                    maxIndex = objectToImport.Id;
                                }

                                // An object missing either field is not inserted at all; only its
                                // id counts toward maxIndex.
                                if (objectToImport.Data.ContainsKey("Snapshot") && objectToImport.Data.ContainsKey("CameraUrn"))
                                {
                                    // Construct the new path for the snapshot
                                    string cameraUrn = (string)objectToImport.Data["CameraUrn"];
                                    // Replace the ':' by '_' because its not allowed in windows folder and file
                                    cameraUrn = cameraUrn.Replace(':', '_');
                                    string snapshotPath = (string)objectToImport.Data["Snapshot"];
                                    // Only the file name is kept. Urn "cam:1", snapshot
                                    // "X:\old\a.jpg" and dataPath "D:\srv\Data\" give
                                    // "D:\srv\Data\CameraArchives\cam_1\a.jpg".
                                    string fileName = Path.GetFileName(snapshotPath);
                                    // the new path is the data pathl + camera archive + camera urn + the file name
                                    snapshotPath = dataPath + CameraArchiveDeserializer.CAMERA_FOLDER + cameraUrn + "\\" + fileName;
                                    // A URN or file name containing ".." segments could resolve
                                    // outside the camera folder; such a row stops the whole import
                                    // with false.
                                    if (!IsInsideFolder(dataPath + CameraArchiveDeserializer.CAMERA_FOLDER, snapshotPath))
                                    {
                                        logger.Error("CameraArchiveDeserializer Deserialize the snapshot path is outside the camera archive folder " + snapshotPath);
                                        throw new Exception("invalid camera archive path");
                                    }

                                    // modify the url in the xml node
                                    objectToImport.Data["Snapshot"] = snapshotPath;

                                    // execute request
                                    int count = 0;
                                    // Cleared so the previous row's values do not pile up on the
                                    // reused command.
                                    importCustom.Parameters.Clear();
                                    importCustom.Parameters.AddRange(objectToImport.GetSqlCeParameters().ToArray());
                                    // The image is checked only after the insert; the count must
                                    // be exactly 1 and the extracted file must exist, otherwise
                                    // the else branch throws.
                                    count = importCustom.ExecuteNonQuery();
                                    
                                    // after the insert of the camera archive, we verify that the file exist in the filestore
                                    if (count == 1 && File.Exists(dataPath + CameraArchiveDeserializer.RESTOREFOLDER + fileName))
                                    {
                                        // create camera archive folder if not exist
                                        if (!Directory.Exists(dataPath + CAMERA_FOLDER))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Creation of the camera archive folder " + dataPath + CAMERA_FOLDER);
                                            }

                                            // Checking first only adds the log line;
                                            // CreateDirectory itself creates the missing folders.
                                            Directory.CreateDirectory(dataPath + CAMERA_FOLDER);
                                        }
                                        
                                        // create camera folder if not exist
                                        if (!Directory.Exists(dataPath + CAMERA_FOLDER + cameraUrn))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Creation of the camera folder " + dataPath + CAMERA_FOLDER + cameraUrn);
                                            }
            
                                            // One folder per camera, named after the URN with ':'
                                            // replaced by '_'.
                                            Directory.CreateDirectory(dataPath + CAMERA_FOLDER + cameraUrn);
                                        }

                                        if (!string.IsNullOrEmpty(snapshotPath))
                                        {
                                            // copy picture from restore folder to its definitive path					
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Copy file to " + snapshotPath);
                                            }

                                            // An existing file with the same name is replaced.
                                            File.Copy(dataPath + RESTOREFOLDER + fileName, snapshotPath, true);
                                        }
                                    }
                                    else
                                    {
                                        logger.Error("CustomResourcesDeserializer Deserialize the file doesn't exist into the restore folder " + (dataPath + RESTOREFOLDER + fileName));
                                        // Thrown from inside the lambda, it reaches the catch
                                        // below after the identity constraint is restored,
                                        // and false is returned.
                                        throw new Exception("camera archive not found");
                                    }
                                }
                            });
                        }
                        }
                        finally
                        {
                        // re-add identity constraint
                        if (logger.IsInfoEnabled)
                        {
                            logger.Info("Add identity constraint and modify indentity seed " + maxIndex);
                        }

                        // Runs after success or an exception; the base class adds 1 to the value,
                        // so ids 3 and 7 give IDENTITY(8,1).
                        this.AddAutoIncrementConstraintAndSetSeed(conn, TABLE_NAME, maxIndex);
                        }
                    }

                    // Also reached when there were no objects to import.
                    returned = true;
                }
                else if (conn == null)
                {
                    CameraArchiveDeserializer.logger.Error("CameraArchiveDeserializer Deserialize conn is null");
                }
                else if (content == null)
                {
                    CameraArchiveDeserializer.logger.Error("CameraArchiveDeserializer Deserialize content is null");
                }
                else if (string.IsNullOrEmpty(dataPath))
                {
                    CameraArchiveDeserializer.logger.Error("CameraArchiveDeserializer dataPath is null or empty");
                }
            }
            catch (Exception e)
            {
                // SQL, path-check, copy and missing-image exceptions all end here with false,
                // after the finally block has already run.
                CameraArchiveDeserializer.logger.Error("CameraArchiveDeserializer Deserialize error", e);
            }

            return returned;
        }

        /// <summary>
        /// Both paths are resolved with GetFullPath and given exactly one trailing separator before
        /// a case-insensitive prefix test, so the base folder itself counts as inside and a sibling
        /// such as "CameraArchives2" does not. "D:\srv\Data\CameraArchives\..\x.jpg" becomes
        /// "D:\srv\Data\x.jpg\", which fails.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(separators) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
