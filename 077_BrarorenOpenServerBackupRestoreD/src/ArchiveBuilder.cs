/*
 * Builds a backup archive from the live SQL CE database and from files under the server's data
 * folder. The two-argument CreateArchive stamps the Content descriptor with the executing
 * assembly's version, the database version and the current time. It then locks the shared
 * data-layer connection and hands off to the three-argument overload, which does the work. That
 * overload stores the serialized database, its creation script and any MapX files when
 * ConfigurationData is requested, runs one serializer for each further flag set in
 * Content.ArchiveMode, adds the Content file and writes everything to a stream. Failures are
 * logged and give a null stream rather than an exception.
 */
namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using Braroren.Open.Common.DataBaseArchive;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Data;
    using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALSqlCE;
    using log4net;

    /// <summary>
    /// build archive
    /// </summary>
    public class ArchiveBuilder
    {
        /// <summary>
        /// Created once per builder and asked, on each export, for the serializer that matches each
        /// selected archive content flag.
        /// </summary>
        private readonly SerializerFactory m_SerializerFactory;

        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

        /// <summary>
        /// Looked for in the data folder; without this file a ConfigurationData export stops and
        /// returns null.
        /// </summary>
        private static string FILEDATABASECREATIONSCRIPTSNAME = "DatabaseCreationScripts.xml";
        /// <summary>
        /// This name and the next are optional MapX files, copied to the archive root under the
        /// same names only when they exist in the data folder.
        /// </summary>
        private static string MAPX_MAPPING_FILE_NAME = "MapXMapping.xml";
        private static string MAPX_CONFIGURATION_FILE_NAME = "LastEzt.xml";
        /// <summary>
        /// Appended to the caller's path by the two-argument CreateArchive, so the path ends in a
        /// separator and file names can be concatenated directly; "C:\srv" becomes "C:\srv\Data\",
        /// and the script is then looked for at "C:\srv\Data\DatabaseCreationScripts.xml".
        /// </summary>
        private static string DATAFOLDER = "\\Data\\";

        /// <summary>
        /// Initializes a new instance of the ArchiveBuilder class.
        /// </summary>
        public ArchiveBuilder()
        {
            this.m_SerializerFactory = new SerializerFactory();
        }

        /// <summary>
        /// Creates the archive.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="dataPath">The data path.</param>
        /// <returns>stream of archive</returns>
        public Stream CreateArchive(Content content, string dataPath)
        {
            // The connection comes from the DAL singleton, so the data layer must be the SQL CE
            // implementation or this cast throws.
            SqlCeConnection conn = ((DALSqlCE)DALAccessor.Instance.DataLayer).SqlCeConnectionInstance;
            Stream stream = null;

            // With a null content nothing is stamped and only an error is logged; the export call
            // below still runs.
            if (content != null)
            {
                content.ExportServerVersion = Assembly.GetExecutingAssembly().GetName().Version;
                content.DbVersion = DALAccessor.Instance.DataLayer.DataBaseCurrentVersion;
                content.CreationDate = DateTime.Now;
            }
            else
            {
                ArchiveBuilder.logger.Error("content is null");
            }

            // The data layer stays locked for the whole export and is released once the overload
            // returns; the overload catches and logs exceptions raised while building, so the
            // unlock below also runs after a failed export.
            DALAccessor.Instance.DataLayer.LockConnection(false);

            dataPath += DATAFOLDER;
            stream = this.CreateArchive(content, dataPath, conn);
            DALAccessor.Instance.DataLayer.UnlockConnection();
            return stream;
        }

        /// <summary>
        /// Creates the archive.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="dataPath">The data path.</param>
        /// <param name="conn">The connection.</param>
        /// <returns>the stream of archive</returns>
        public Stream CreateArchive(Content content, string dataPath, SqlCeConnection conn)
        {
            if (ArchiveBuilder.logger.IsInfoEnabled)
            {
                ArchiveBuilder.logger.Info("Archive Builder Create archive " + dataPath);
            }

            Stream stream = null;

            // A null connection skips the export entirely; the error is logged and null is
            // returned.
            if (conn != null)
            {
                try
                {
                    // The archive is disposed when this block ends, including on the early null
                    // return and on exceptions; Write is called inside the block, so the stream is
                    // produced before disposal.
                    using (Archive databaseArchive = new Archive())
                    {
                        // each export must export the database
                        if ((content.ArchiveMode & ArchiveContent.ConfigurationData) == ArchiveContent.ConfigurationData)
                        {
                            // retreive creation script
                            if (ArchiveBuilder.logger.IsInfoEnabled)
                            {
                                ArchiveBuilder.logger.Info("Archive Builder export ConfigurationData");
                            }
                            // The database data and schema are serialized first, then handed to
                            // the archive in one SetDatabase call together with the script text
                            // read below.
                            SerializedDatabase serializedDatabase = this.ExportDatabase(conn, dataPath);

                            if (File.Exists(dataPath + ArchiveBuilder.FILEDATABASECREATIONSCRIPTSNAME))
                            {
                                // Opened read-only with ReadWrite sharing, so the script can still
                                // be read while another process holds it open for writing.
                                using (Stream sqlCreationScripts = File.Open(dataPath + ArchiveBuilder.FILEDATABASECREATIONSCRIPTSNAME, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    using (StreamReader sr = new StreamReader(sqlCreationScripts))
                                    {
                                        databaseArchive.SetDatabase(serializedDatabase.Database, serializedDatabase.Schema, sr.ReadToEnd());
                                    }
                                }
                            }
                            else
                            {
                                ArchiveBuilder.logger.Error("impossible to get creation script file " + dataPath + ArchiveBuilder.FILEDATABASECREATIONSCRIPTSNAME);
                                // Leaving here disposes the partly built archive, and the caller
                                // receives null instead of an archive without a creation script.
                                return null;
                            }

                            // Add MapX files
                            string mappingFilePath = Path.Combine(dataPath, MAPX_MAPPING_FILE_NAME);
                            // A missing MapX file is skipped without error; a present one goes to
                            // the archive root, which the empty folder name selects.
                            if (File.Exists(mappingFilePath))
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("A Map-X mapping file has been found, at it to the archive");
                                }

                                // Opened for reading only and shared, so a read-only file or one
                                // held open by another process can still be exported.
                                using (Stream mappingFile = File.Open(mappingFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    databaseArchive.AddFileToArchive(string.Empty, MAPX_MAPPING_FILE_NAME, mappingFile);
                                }
                            }

                            string configurationFilePath = Path.Combine(dataPath, MAPX_CONFIGURATION_FILE_NAME);
                            if (File.Exists(configurationFilePath))
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("A Map-X configuration file has been found, add it to the archive");
                                }

                                using (Stream configurationFile = File.Open(configurationFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    databaseArchive.AddFileToArchive(string.Empty, MAPX_CONFIGURATION_FILE_NAME, configurationFile);
                                }
                            }
                        }

                        // Lists every ArchiveContent value. ConfigurationData is removed because
                        // it was handled above. None is removed because a zero flag would pass the
                        // bit test below for any mode, since (mode & 0) == 0.
                        List<ArchiveContent> archiveContent = new List<ArchiveContent>(EnumTools.GetValues(typeof(ArchiveContent)).Cast<ArchiveContent>());
            
                        archiveContent.RemoveAll(archContent => archContent == ArchiveContent.ConfigurationData || archContent == ArchiveContent.None);

                        archiveContent.ForEach(archContent =>
                        {
                            // A flag is exported only when all its bits are set in ArchiveMode;
                            // with ArchiveMode = ConfigurationData | Measures, only Measures
                            // passes, so a single serializer runs and its XML goes into a folder
                            // named "Measures".
                            if ((content.ArchiveMode & archContent) == archContent)
                            {
                                if (ArchiveBuilder.logger.IsInfoEnabled)
                                {
                                    ArchiveBuilder.logger.Info("Archive Builder export " + archContent);
                                }

                                // Retreive the serializer
                                ISerializer serializer = this.m_SerializerFactory.GetSerializer(archContent);
                                // serialize the data to a xDocument
                                XElement xDocument = serializer.Serialize(conn, dataPath);
                                // Convert the xelement to string
                                StringWriter writer = new StringWriter();
                                // The XElement is turned into text and stored under a folder named
                                // after the flag; ArchiveRestorer looks up the same folder with
                                // archContent.ToString(), so the two names must stay in step.
                                xDocument.Save(writer);
                                // Add the content to the archive
                                databaseArchive.AddFolder(archContent.ToString(), writer.ToString());
                            }
                        });

                        // Sets the content file
                        databaseArchive.SetContentFile(content);
                       
                        // write the archive
                        stream = databaseArchive.Write();
                    }
                }
                catch (Exception e)
                {
                    // Any exception while building, including one from a serializer or from file
                    // access, is logged and leaves the stream null for the caller.
                    ArchiveBuilder.logger.Error("ArchiveBuilder CreateArchive", e);
                }
            }
            else
            {
                ArchiveBuilder.logger.Error("Archive Builder Create archive  the connection is null");
            }

            if (ArchiveBuilder.logger.IsInfoEnabled)
            {
                ArchiveBuilder.logger.Info("Archive Builder Create archive ended " + dataPath);
            }

            // Null after a missing connection, a missing creation script or any caught exception.
            return stream;
        }

        /// <summary>
        /// Export the database
        /// </summary>
        /// <param name="conn">The connection</param>
        /// <param name="dataPath">path to save the data</param>
        /// <returns>Serialized database</returns>
        private SerializedDatabase ExportDatabase(SqlCeConnection conn, string dataPath)
        {
            // The returned object carries the database data and schema strings that CreateArchive
            // pairs with the creation script.
            DatabaseSerializer serializer = new DatabaseSerializer();
            return serializer.Serialize(conn, dataPath);
        }

        /// <summary>
        /// Reads an enum's named values through reflection: an enum's public static fields are its
        /// members, so each field's boxed value is cast to T; for an enum with members A and B the
        /// result holds A and B.
        /// </summary>
        private T[] GetValues<T>(Type enumType)
        {
            if (ArchiveBuilder.logger.IsInfoEnabled)
            {
                ArchiveBuilder.logger.Info("Get values for type " + enumType);
            }

            // Enum types derive directly from System.Enum; any other type falls through to the
            // throw below.
            if (enumType.BaseType == typeof(Enum))
            {
                FieldInfo[] fieldInfo = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);
                // One slot per public static field, so the array length equals the number of enum
                // members.
                T[] values = new T[fieldInfo.Length];
                for (int i = 0; i < fieldInfo.Length; i++)
                {
                    values[i] = (T)fieldInfo[i].GetValue(null);

                    if (ArchiveBuilder.logger.IsInfoEnabled)
                    {
                        ArchiveBuilder.logger.Info("value found " + values[i]);
                    }
                }

                return values;
            }

            throw new ArgumentException("enumType parameter is not a System.Enum");
        }
    }
}
