/*
 * Restores custom resource rows into the Resources table from an archive's Data elements. Each
 * resource file is then copied from the restore folder into the backgrounds or icons folder under
 * dataPath, chosen by the row's type value. Data elements become ObjectToImport instances, and one
 * insert command built from the first object is re-run for each object. The table's identity
 * constraint is removed before the inserts and restored in a finally block, seeded from the
 * highest Id. File names are checked with IsPathInside against all three folders before any folder
 * is created or file copied.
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
    internal class CustomResourcesDeserializer : ADeserializer
    {
        #region Private static variables
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.BackupRestore");

        private static readonly string TABLE_NAME = "Resources";
        /// <summary>
        /// These folders are joined to dataPath by plain concatenation, so dataPath must end with a
        /// separator for them to be its subfolders.
        /// </summary>
        private static readonly string RESTOREFOLDER = "Restore\\Resources\\";
        private static readonly string RESOURCES_FOLDER = "Resources\\";
        /// <summary>
        /// Target folder for type 0 rows; ICON_PATH below is the target for type 1 rows.
        /// </summary>
        private static  string BACKGROUND_PATH = "Resources\\Backgrounds\\";
        private static string ICON_PATH = "Resources\\Icons\\";
        #endregion

        #region Internal constructor
        internal CustomResourcesDeserializer()
            : base()
        {
        }
        #endregion

        #region Public override
        /// <summary>
        /// Returns true when the arguments are valid and every insert finishes without an
        /// exception, including an archive with no Data elements. Rejected names, missing files and
        /// unknown types are only logged or skipped. A null argument, an empty dataPath or any
        /// caught exception gives false.
        /// </summary>
        public override bool Deserialize(SqlCeConnection conn, XElement content, string dataPath)
        {
            bool result = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info("CustomResourcesDeserializer Deserialize");
            }
            try
            {
                if (conn != null && content != null && !string.IsNullOrEmpty(dataPath))
                {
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
                    // Highest Id among the processed objects; the finally block reads it, so after
                    // a failure the seed covers only the rows reached. Example: Ids 2, 8, 5 leave
                    // 8.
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
                        

                        // Built once from the first object's Data; later objects only supply new
                        // parameter values, so all of them are expected to carry the same keys.
                        using (SqlCeCommand importCustom = objectsToImport[0].BuildSqlRequest(conn, TABLE_NAME))
                        {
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
                                importCustom.Parameters.AddRange(objectToImport.GetSqlCeParameters().ToArray());
                                insertedRows = importCustom.ExecuteNonQuery();
                                // Only a row that was inserted and has both type and name leads to
                                // a copy. type must be a boxed int and name a string, or the casts
                                // throw and end the import through the outer catch.
                                if (insertedRows == 1
                                    && objectToImport.Data.ContainsKey("type")
                                    && objectToImport.Data.ContainsKey("name"))
                                {
                                    string fileName = (string)objectToImport.Data["name"];
                                    int type = (int)objectToImport.Data["type"];
                                    string restoreFolder = dataPath + RESTOREFOLDER;
                                    // The name is checked against the restore, backgrounds and
                                    // icons folders regardless of type, so it must stay inside all
                                    // three. A rejected name is only logged, and the inserted row
                                    // stays.
                                    if (!IsPathInside(restoreFolder, restoreFolder + fileName)
                                        || !IsPathInside(dataPath + BACKGROUND_PATH, dataPath + BACKGROUND_PATH + fileName)
                                        || !IsPathInside(dataPath + ICON_PATH, dataPath + ICON_PATH + fileName))
                                    {
                                        logger.Error("CustomResourcesDeserializer Deserialize the file name points outside of the data folder");
                                    }
                                    else if (File.Exists(dataPath + RESTOREFOLDER + fileName))
                                    {
                                        if (!Directory.Exists(dataPath + RESOURCES_FOLDER))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Creation of the resources folder " + dataPath + RESOURCES_FOLDER);
                                            }
                                            Directory.CreateDirectory(dataPath + RESOURCES_FOLDER);
                                        }
                                        // An empty path means no copy. A type other than 0 or 1
                                        // leaves it empty, so the row is inserted but no file is
                                        // copied and nothing is logged. Example: type 0 with name
                                        // bg.png copies to dataPath +
                                        // Resources\Backgrounds\bg.png; type 2 copies nothing.
                                        string path = string.Empty;
                                        if (type == 0)
                                        {
                                            if (!Directory.Exists(dataPath + BACKGROUND_PATH))
                                            {
                                                if (logger.IsInfoEnabled)
                                                {
                                                    logger.Info("Creation of the icons folder " + dataPath + BACKGROUND_PATH);
                                                }
                                                Directory.CreateDirectory(dataPath + BACKGROUND_PATH);
                                            }
                                            path = dataPath + BACKGROUND_PATH + fileName;
                                        }else if (type == 1)
                                        {
                                            if (!Directory.Exists(dataPath + ICON_PATH))
                                            {
                                                if (logger.IsInfoEnabled)
                                                {
                                                    logger.Info("Creation of the icons folder " + dataPath + ICON_PATH);
                                                }
                                                Directory.CreateDirectory(dataPath + ICON_PATH);
                                            }
                                            path = dataPath + ICON_PATH + fileName;
                                        }
                                        if (!string.IsNullOrEmpty(path))
                                        {
                                            if (logger.IsInfoEnabled)
                                            {
                                                logger.Info("Copy file to " + path);
                                            }
                                            // Overwrite is true, so an existing file of the same
                                            // name in the target folder is replaced.
                                            File.Copy(dataPath + RESTOREFOLDER + fileName, path, true);
                                        }
                                    }else
                                    {
                                        logger.Error("CustomResourcesDeserializer Deserialize the file doesn't exist into the restore folder");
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
                        // restored before the exception reaches the outer catch.
                        AddAutoIncrementConstraintAndSetSeed(conn, TABLE_NAME, maxIndex);
                        }
                    }
                    // Also reached with an empty list, in which case the table is left untouched.
                    result = true;
                }
                else if (conn == null)
                {
                    logger.Error("CustomResourcesDeserializer Deserialize conn is null");
                }
                else if (content == null)
                {
                    logger.Error("CustomResourcesDeserializer Deserialize content is null");
                }
                else if (string.IsNullOrEmpty(dataPath))
                {
                    logger.Error("CustomResourcesDeserializer dataPath is null or empty");
                }
            }
            catch (Exception ex)
            {
                logger.Error("CustomResourcesDeserializer Deserialize error",ex);
            }
            return result;
        }
        #endregion

        #region Private function
        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which folds '..' segments, and checks that
        /// the path starts with the base plus a trailing separator, ignoring case. Example: base
        /// ...\Resources\Icons\ with name ..\Backgrounds\a.png resolves to
        /// ...\Resources\Backgrounds\a.png, so the icon check is false and the whole name is
        /// rejected, even for a type 0 row.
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
