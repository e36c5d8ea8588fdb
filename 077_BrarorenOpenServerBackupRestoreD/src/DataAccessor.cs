/*
 * Fetches the raw bytes behind one archived item for backup. Measure, tariff and subscription
 * content comes from a binary history column read by id from the SQL CE database. Camera presets,
 * resources and camera archives come from a whole file read from disk. GetData picks the source
 * from the ArchiveContent value, GetDataInBase runs one parameterized query on the DAL singleton's
 * shared connection, and GetFile reads a file in one call. Missing input or missing rows give
 * null, while a missing file throws.
 */
namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALSqlCE;
    using log4net;

    /// <summary>
    /// get data from domovea database
    /// </summary>
    public class DataAccessor
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");

        private static string MEASURE_DATA_REQUEST           = "SELECT measurehistory.history \r\n                                                       FROM measurehistory \r\n                                                       WHERE measurehistory.id = @id";
        private static string TARIFF_DATA_REQUEST            = "SELECT tariff.history \r\n                                                       FROM tariff \r\n                                                       WHERE tariff.id = @id";
        private static string SUBSCRIPTION_DATA_REQUEST      = "SELECT subscription.tariffchanges \r\n                                                            FROM subscription \r\n                                                            WHERE subscription.id = @id";

        /// <summary>
        /// Initializes a new instance of the DataAccessor class.
        /// </summary>
        public DataAccessor()
        {
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="idOrPath">The id or path.</param>
        /// <returns>retreive the data</returns>
        public byte[] GetData(ArchiveContent dataType, string idOrPath)
        {
            byte[] data = null;

            // A null or empty idOrPath gives null and an error log for every content type.
            if (!string.IsNullOrEmpty(idOrPath))
            {
                // For example, (Tariffs, "12") runs the tariff query with @id set to "12", and
                // (Resources, some path) reads that file; flags not listed here, such as
                // ConfigurationData, give null.
                switch (dataType)
                {
                    case ArchiveContent.Measures:
                        // The connection is read from the DAL singleton on each call, so the data
                        // layer must be the SQL CE implementation or the cast throws.
                        data = this.GetDataInBase(idOrPath, ((DALSqlCE)DALAccessor.Instance.DataLayer).SqlCeConnectionInstance, MEASURE_DATA_REQUEST);
                        break;
                    case ArchiveContent.Tariffs:
                        data = this.GetDataInBase(idOrPath, ((DALSqlCE)DALAccessor.Instance.DataLayer).SqlCeConnectionInstance, TARIFF_DATA_REQUEST);
                        break;
                    case ArchiveContent.Subscriptions:
                        data = this.GetDataInBase(idOrPath, ((DALSqlCE)DALAccessor.Instance.DataLayer).SqlCeConnectionInstance, SUBSCRIPTION_DATA_REQUEST);
                        break;
                    case ArchiveContent.CameraPresets:
                    case ArchiveContent.Resources:
                    case ArchiveContent.CameraArchives:
                        // Here idOrPath is a file path; exceptions from GetFile are not caught, so
                        // they reach the caller.
                        data = this.GetFile(idOrPath);
                        break;
                    default:
                        data = null;
                        break;
                }
            }
            else
            {
                DataAccessor.logger.Error("Get Data the idOrPath is null or empty");
            }

            return data;
        }

        /// <summary>
        /// get data from database sql ce
        /// </summary>
        /// <param name="id">id of the data</param>
        /// <param name="conn">connection to database</param>
        /// <param name="request">specific request</param>
        /// <returns>requested data as byte[]</returns>
        private byte[] GetDataInBase(string id, SqlCeConnection conn, string request)
        {
            byte[] data = null;

            if (DataAccessor.logger.IsInfoEnabled)
            {
                DataAccessor.logger.Info("GetDataInBase " + id);
            }

            if (!string.IsNullOrEmpty(id) && conn != null && !string.IsNullOrEmpty(request))
            {
                using (SqlCeCommand cmd = new SqlCeCommand(request, conn))
                {
                    // The parameter name matches @id in every query; the string id is passed as
                    // given.
                    cmd.Parameters.Add(new SqlCeParameter("id", id));

                    SqlCeDataReader reader = cmd.ExecuteReader();

                    if (reader != null)
                    {
                        // Only the first row is read; no row, a column count other than one, or a
                        // DBNull value leaves the result null.
                        if (reader.Read() && reader.FieldCount == 1 && reader[0] != DBNull.Value)
                        {
                            // The cast requires a binary column; the three queries all select a
                            // history-type column of this kind.
                            data = (byte[])reader[0];

                            if (DataAccessor.logger.IsInfoEnabled)
                            {
                                DataAccessor.logger.Info("GetDataInBase data retreived " + data.Length);
                            }
                        }
                        else
                        {
                            DataAccessor.logger.Error("GetDataInBase there no data to read " + request + " id = " + id);
                        }
                    }
                    else
                    {
                        DataAccessor.logger.Error("GetDataInBase error while trying to get data " + request + " id = " + id);
                    }
                }
            }
            else if (string.IsNullOrEmpty(id))
            {
                DataAccessor.logger.Error("GetDataInBase id is null");
            }
            else if (conn == null)
            {
                DataAccessor.logger.Error("GetDataInBase sql connection is null");
            }
            else if (string.IsNullOrEmpty(request))
            {
                DataAccessor.logger.Error("GetDataInBase request is null");
            }

            // Null after any failed check, each case logged separately.
            return data;
        }

        /// <summary>
        /// get File data
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>file stream as byte[]</returns>
        private byte[] GetFile(string path)
        {
            byte[] data = null;

            // The file's existence is checked before opening; if the check fails, the else branch
            // throws instead of returning null.
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                if (DataAccessor.logger.IsInfoEnabled)
                {
                    DataAccessor.logger.Info("Get file " + path);
                }

                // The file is opened for reading only and shared, so read-only files and files
                // held open by other processes can still be read.
                using (Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The buffer is sized from the stream length and filled with a single Read
                    // call.
                    data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);

                    if (DataAccessor.logger.IsInfoEnabled)
                    {
                        DataAccessor.logger.Info("File opened length " + data.Length);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                {
                    DataAccessor.logger.Error("Get File the path is null or empty");
                    // Unlike the database lookups, file failures throw; GetData already rejects an
                    // empty path, so through GetData only the FileNotFoundException below can
                    // occur.
                    throw new ArgumentNullException("path");
                }
                else if (!File.Exists(path))
                {
                    DataAccessor.logger.Error("The file doesn't exist on the file system " + path);
                    throw new FileNotFoundException(path);
                }
            }

            return data;
        }
    }
}
