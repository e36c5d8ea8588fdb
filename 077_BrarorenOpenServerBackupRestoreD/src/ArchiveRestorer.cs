/*
 * Restores the SQL CE database and data files from an archive named domovea.ddb, placed in the
 * Data\Restore folder under the data path given at construction. IsThereArchiveToRestore reports
 * whether such an archive is waiting. RestoreDatabase rebuilds the database from the archive's
 * creation script, data and schema, runs one deserializer for each content flag recorded in the
 * archive, and then extracts the remaining root files into the Data folder. A restore-attempt
 * counter kept in the registry goes up at the start of each RestoreDatabase call and is reset only
 * when the restore folder is deleted. Once the counter reaches the limit, the next check deletes
 * the restore folder and the database file instead of reporting an archive.
 */
namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Braroren.Open.Common.DataBaseArchive;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers;
    using log4net;
    using Microsoft.Win32;

    /// <summary>
    /// Restore from an Archive class
    /// </summary>
    public class ArchiveRestorer
    {
        /// <summary>
        /// Maps each archive content flag to the deserializer that imports that part of the
        /// archive.
        /// </summary>
        private readonly DeserializerFactory m_DeserializerFactory;

        /// <summary>
        /// Root data folder; the folder constants below start with a backslash, so this path is
        /// used without a trailing separator.
        /// </summary>
        private string m_DataPath;

        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

        /// <summary>
        /// Restore attempt key 
        /// </summary>
        private static readonly string DOMOVEA_KEY = @"HKEY_LOCAL_MACHINE\Software\braroren\domovea";

        /// <summary>
        /// Compared with &gt;=. Tracing a limit of 2 from a counter of 0: the first failing restore
        /// sets it to 1, the check still reports the archive, a second failing restore sets 2, and
        /// the next check clears the folder, deletes database.sdf and resets the counter to 0.
        /// </summary>
        private static readonly int MAX_RESTORE_ATTEMPT = 2;

        /// <summary>
        /// Appended to the data path, so "C:\srv" gives "C:\srv\Data\Restore\", where the archive
        /// and extracted restore files are expected.
        /// </summary>
        private static readonly string RESTOREFOLDER = "\\Data\\Restore\\";

        private static string ARCHIVENAME = "domovea.ddb";
        /// <summary>
        /// The database file that is deleted once the attempt limit is reached.
        /// </summary>
        private static string DATABASEPATH = "\\Data\\database.sdf";

        /// <summary>
        /// Initializes a new instance of the ArchiveRestore class.
        /// </summary>
        /// <param name="dataPath">The data path.</param>
        public ArchiveRestorer(string dataPath)
        {
            this.m_DataPath = dataPath;
            this.m_DeserializerFactory = new DeserializerFactory();
        }

        /// <summary>
        /// Gets or sets the restore attempt.
        /// </summary>
        /// <value>The restore attempt.</value>
        private int RestoreAttempt
        {
            get
            {
                // Registry.GetValue gives null when the key is missing and the supplied default 0
                // when only the value is missing, so a fresh machine reads 0; a DWord value comes
                // back as a boxed int, which the cast below relies on.
                object oRestoreAttempt = Registry.GetValue(ArchiveRestorer.DOMOVEA_KEY, "RestoreAttempt", 0);
                if (oRestoreAttempt == null)
                {
                    return 0;
                }

                return (int)oRestoreAttempt;
            }

            set
            {
                // Stored as a DWord so the getter's int cast reads it back; Registry.SetValue
                // creates the key if it does not exist.
                Registry.SetValue(ArchiveRestorer.DOMOVEA_KEY, "RestoreAttempt", value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// return true if any archive has been found in restore folder
        /// </summary>
        /// <returns>true if any archive has been found in restore folder</returns>
        public bool IsThereArchiveToRestore()
        {
            bool restore = false;
            if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer IsArchiveToRestore RestoreAttempt = " + this.RestoreAttempt);
            }

            // check if restore folder exists
           if (Directory.Exists(this.m_DataPath + RESTOREFOLDER))
           {
               // This branch needs only the restore folder, not the archive file, so a leftover
               // folder past the limit is cleaned up either way.
               if (this.RestoreAttempt >= MAX_RESTORE_ATTEMPT)
               {
                   // if directory exists but restore attempt > max restore attempt
                   // delete directory and delete database file
                   if (ArchiveRestorer.logger.IsInfoEnabled)
                   {
                       ArchiveRestorer.logger.Info("ArchiveRestorer delete restore folder" + this.RestoreAttempt);
                   }

                   // ClearRestoreData also resets the counter to 0, so later restore attempts
                   // start a fresh count.
                   this.ClearRestoreData();
                   if (File.Exists(m_DataPath + DATABASEPATH))
                   {
                       if (ArchiveRestorer.logger.IsInfoEnabled)
                       {
                           ArchiveRestorer.logger.Info("ArchiveRestorer delete sdf file" + m_DataPath + DATABASEPATH);
                       }

                       File.Delete(m_DataPath + DATABASEPATH);
                   }
               }
               else if (File.Exists(this.m_DataPath + RESTOREFOLDER + ArchiveRestorer.ARCHIVENAME))
               {
                    restore = true;
               }
           }
            
            if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer IsArchiveToRestore result = " + restore);
            }

            return restore;
        }

        /// <summary>
        /// Restore the database from archive
        /// </summary>
        /// <param name="databaseParameters">Dictionnary containing all new parameters (or existing one to update), null or empty to ignore</param>
        /// <returns>true if restore succeed and false if there is an error</returns>
        public bool RestoreDatabase(Dictionary<string, string> databaseParameters)
        {
            if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer RestoreDatabase");
            }

            bool returned = false;

            // Raised before any work is done, so an attempt that ends the process part way still
            // counts; only ClearRestoreData sets the counter back to 0.
            this.RestoreAttempt++;

            // Check if archive exists
            if (File.Exists(this.m_DataPath + RESTOREFOLDER + ArchiveRestorer.ARCHIVENAME))
            {
                if (ArchiveRestorer.logger.IsInfoEnabled)
                {
                    ArchiveRestorer.logger.Info("ArchiveRestorer archive found on file system");
                }

                // The archive is disposed at the end of this block, before the restore folder that
                // holds it is deleted below.
                using (Archive databaseArchive = new Archive(this.m_DataPath + RESTOREFOLDER + ArchiveRestorer.ARCHIVENAME))
                {
                    // Read scripts xml
                    XElement xmlDatabaseCreationScript = databaseArchive.GetCreationScriptXml();
                    // read database
                    XElement xmlDatabaseContent = databaseArchive.GetDataBaseXml();
                    // read schema
                    XElement xmlSchemaContent = databaseArchive.GetSchemaXml();

                    DatabaseDeserializer databaseDeserializer = new DatabaseDeserializer();
                    // Creates and fills the database from the three XML parts and returns an open
                    // connection, or null on failure; this method owns that connection and closes
                    // it in the finally block.
                    SqlCeConnection conn = databaseDeserializer.Deserialize(xmlDatabaseCreationScript, xmlDatabaseContent, xmlSchemaContent, databaseParameters);

                    if (conn != null)
                    {
                        try
                        {
                            // The same flag list as the builder uses, tested against the
                            // ArchiveMode saved in the archive's own Content file, so only what
                            // was exported is imported.
                            List<ArchiveContent> archiveContent = new List<ArchiveContent>(EnumTools.GetValues(typeof(ArchiveContent)).Cast<ArchiveContent>());
                            archiveContent.RemoveAll(archContent => archContent == ArchiveContent.ConfigurationData || archContent == ArchiveContent.None);

                            Content content = databaseArchive.GetContentFile();

                            foreach (ArchiveContent archContent in archiveContent)
                            {
                                if ((content.ArchiveMode & archContent) == archContent)
                                {
                                   if (ArchiveRestorer.logger.IsInfoEnabled)
                                    {
                                        ArchiveRestorer.logger.Info("Archive Restorer import " + archContent);
                                    }

                                    IDeserializer deserializer = this.m_DeserializerFactory.GetDeserializer(archContent);
                                    // A flag with no deserializer is logged and skipped, and the
                                    // restore can still succeed.
                                    if (deserializer != null)
                                    {
                                        // Get content of the table the static of the instance
                                        XElement element = databaseArchive.GetFolderContentFileXml(archContent.ToString());
                                        // A missing folder, which gives a null element, is skipped
                                        // without failing; a deserializer that returns false stops
                                        // the loop with a false result.
                                        if (element != null && !deserializer.Deserialize(conn, element, this.m_DataPath + "\\Data\\"))
                                        {
                                            ArchiveRestorer.logger.Error("Deserialization failed for " + archContent);
                                            returned = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                         ArchiveRestorer.logger.Error("No deserializer found for " + archContent);
                                    }
                                }
                                
                                // Set after each flag that does not break out, whether or not the
                                // flag was selected, so a finished loop gives true; with an empty
                                // flag list the result stays false.
                                returned = true;
                            }

                            // Get the list of the file of the archive
                            List<string> listFiles = databaseArchive.GetFolderFiles(string.Empty);
                            // Every root-level file other than the four standard archive files,
                            // such as the MapX files the builder adds, is extracted into the Data
                            // folder and replaces any existing copy.
                            listFiles.ForEach(@file =>
                            {
                                // If file is not one of domovea files
                                if (@file != Archive.CONTENT_XML_FILE && @file != Archive.DATABASE_FILE && @file != Archive.DATABASE_SCHEMA_FILE && @file != Archive.DATABASE_SCRIPT_FILE)
                                {
                                    // Check files not extracted
                                    string mapDirectory = Path.Combine(m_DataPath, "Data");
                                    string destinationFilePath = Path.Combine(mapDirectory, file);
                                    // An entry whose combined path resolves outside the Data
                                    // folder, such as "..\x.xml", is logged and skipped; return
                                    // leaves only this lambda call, so the other files are still
                                    // extracted.
                                    if (!IsInsideFolder(mapDirectory, destinationFilePath))
                                    {
                                        ArchiveRestorer.logger.Error("Archive file is outside the data folder " + file);
                                        return;
                                    }

                                    if (File.Exists(destinationFilePath))
                                    {
                                        // The old copy is deleted first so that the extraction
                                        // writes the archived version.
                                        File.Delete(destinationFilePath);
                                    }

                                    databaseArchive.ExtractFile("", file, mapDirectory);
                                }
                            });
                        }
                        catch (Exception e)
                        {
                            // An exception here makes the restore report failure.
                            ArchiveRestorer.logger.Error("Archive Builder deserialize error", e);
                            // The restore data is kept after a failure, so the attempt counter
                            // decides whether a later check offers the archive again.
                            returned = false;
                        }
                        finally
                        {
                            if (ArchiveRestorer.logger.IsInfoEnabled)
                            {
                                ArchiveRestorer.logger.Info("Close and dispose SQLCE connection");
                            }

                            // Runs after success and after failure, so the connection created by
                            // the deserializer is closed before this method returns.
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                    else
                    {
                        // With a null connection, returned stays false and the restore data is
                        // kept.
                        ArchiveRestorer.logger.Error("An error occured during restore operation");
                    }
                }

                // Only a successful restore deletes the restore folder and resets the counter;
                // after a failure the archive stays in place for the next check.
                if (returned)
                {
                    this.ClearRestoreData();
                }
            }
            else if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer no archive has been found on file system");
            }

            if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer RestoreDatabase ended");
            }

            return returned;
        }

        /// <summary>
        /// Resolves ".." segments in both paths with Path.GetFullPath, adds one separator to the
        /// base and compares prefixes without regard to case. Base "C:\srv\Data" and path
        /// "C:\srv\Data\..\x.xml" give "C:\srv\Data\" and "C:\srv\x.xml", so the result is false;
        /// "C:\srv\Data\map.xml" gives true, and "C:\srv\Data2\x" does not match because of the
        /// added separator.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// clean restore folder after installation export
        /// </summary>
        private void ClearRestoreData()
        {
            if (ArchiveRestorer.logger.IsInfoEnabled)
            {
                ArchiveRestorer.logger.Info("ArchiveRestorer ClearRestoreData");
            }

            // The counter is reset only when the folder existed and was deleted.
            if (Directory.Exists(this.m_DataPath + RESTOREFOLDER))
            {
                Directory.Delete(this.m_DataPath + RESTOREFOLDER, true);
                this.RestoreAttempt = 0;
            }
        }
    }
}
