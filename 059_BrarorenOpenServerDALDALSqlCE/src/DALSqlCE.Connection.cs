/*
 * Data access for a SQL Server Compact database file: this part opens and re-creates one shared
 * connection, prepares the database at start-up and keeps a last-modification date. It also
 * deletes data on reset, rolls back schema versions from XML script nodes and holds one long
 * transaction open across calls. Configure builds the connection string that CreateConnection
 * reads, so it must run before the connection is used. Query methods, LockConnection,
 * CloseConnection and RollbackDataBaseScheme all synchronize on the monitor of this instance.
 * Configuration events only raise a flag, and a timer callback writes the date later.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;

using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Framework.System;
using System.Xml;
using System.Xml.Linq;
using System.Threading;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
  public sealed partial class DALSqlCE : IDAL,
      IDALDevice,
      IDALCamera,
      IDALHouseStatus,
      IDALJournal,
      IDALCameraArchive,
      IDALContactInfo,
      IDALServer,
      IDALSequence,
      IDALController,
      IDALDataBaseVersion,
      IDALEasy,
      IDALNotifier,
      IDALFavorite,
      IDALGroup,
      IDALProfile,
      IDALProfileExtension,
      IDALResource,
      IDALPortal,
      IDALBRIEPTransaction,
      IDALSequenceData,
      IDALSequenceDataFolder,
      IDALScheduler,
      IDALMeasuring,
      IDALETSInstallation,
      IDALCRUDAccessor
  {
      /// <summary>
      /// Runs a query and returns the first column of the first row as a byte array. It returns
      /// null when there is no row, when the result has more than one column or when the value is
      /// DBNull. For example, a SELECT of one image column that matches one row gives that row's
      /// bytes. Any failure, including a non-binary column, goes to ExceptionManager with the
      /// command text attached.
      /// </summary>
      byte[] GetByteArrayInTable(string command, params SqlCeParameter[] parameters)
      {
          // Checked before taking the lock, so a bad call never waits on the connection monitor.
          if (string.IsNullOrEmpty(command))
          {
              throw new DALExceptionInvalidParameter("GetByteArrayInTable invalid parameter command is null or empty");
          }

          Byte[] result = null;
          // This is the same monitor that LockConnection enters with Monitor.Enter(this). While
          // Reset or another caller holds the connection locked, this query waits.
          lock (this)
          {
              using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
              {
                  try
                  {
                      // Because this is a params array, it is empty rather than null when the
                      // caller passes no parameters, but an explicit null is still accepted.
                      if (parameters != null && parameters.Length > 0)
                      {
                          cmd.Parameters.AddRange(parameters);
                      }

                      // Replace null values by DBNull.Value in parameters
                      foreach (SqlCeParameter parameter in cmd.Parameters)
                      {
                          // ADO.NET does not send a parameter with a null Value as SQL NULL, so
                          // callers may pass null and have it turned into DBNull.Value here.
                          if (parameter.Value == null)
                          {
                              parameter.Value = DBNull.Value;
                          }
                      }

                      using (SqlCeDataReader result_set = cmd.ExecuteReader())
                      {
                          // Analyse result table
                          if (result_set.Read() && result_set.FieldCount == 1 && result_set[0] != DBNull.Value)
                          {
                              // The cast throws if the column is not binary; that exception is
                              // caught below and result stays null.
                              result = (Byte[])result_set[0];
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      ExceptionManager(ex, "GetByteArrayInTable " + command);
                  }
              }
          }
          return result;
      }

      

      /// <summary>
      /// Lazily opens the shared connection and replaces it when it is missing, closed or broken.
      /// After CloseConnection, the next access disposes the closed object and builds a new one
      /// through CreateConnection, which also shrinks the file again.
      /// </summary>
      public SqlCeConnection SqlCeConnectionInstance
      {
          get
          {
              if (m_SqlConnectionInstance == null ||
                  m_SqlConnectionInstance.State == ConnectionState.Closed ||
                  m_SqlConnectionInstance.State == ConnectionState.Broken)
              {
                  // if connection bad or broken, trying to close it
                  if (m_SqlConnectionInstance != null)
                  {
                      m_SqlConnectionInstance.Dispose();
                  }

                  m_SqlConnectionInstance = CreateConnection();
              }

              return m_SqlConnectionInstance;
          }
      }

      private object m_DiskLocker = new object();

      private string m_DatabaseRootDirectory = String.Empty;
      private Version m_DataBaseCurrentVersion = new Version("0.0.0.0");
      /// <summary>
      /// Becomes the stored database version when a rollback removes the last entry from
      /// DataBaseVersions.
      /// </summary>
      private Version m_DataBaseFirstVersion = new Version("0.0.0.0");

      /// <summary>
      /// Relative to the root until the constructor prefixes it; root C:\App gives
      /// C:\App\Data\Resources\Backgrounds\.
      /// </summary>
      private string m_BackgroundDirectory = @"\Data\Resources\Backgrounds\";
      private string m_IconDirectory = @"\Data\Resources\Icons\";

      private List<DataBaseVersion> m_DataBaseVersions = new List<DataBaseVersion>();

        /// <summary>
        /// Only derives paths, creates the backup folders and wires change events; it does not
        /// touch the database, which waits for Configure.
        /// </summary>
        public DALSqlCE(string rootDirectory)
            : base()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Initializing TX100 catalog.");
            }

           if (logger.IsDebugEnabled)
            {
                logger.Debug("TX100 catalog initialized.");
            }

            m_DatabaseRootDirectory = rootDirectory;
            m_BackgroundDirectory = rootDirectory + m_BackgroundDirectory;
            m_IconDirectory = rootDirectory + m_IconDirectory;

            // try to create backup directory, if not already exist
            try
            {
                // CreateDirectory also creates missing parent folders and does nothing if the
                // folder exists; root C:\App creates C:\App\Data\Backup and
                // C:\App\Data\Backup\Auto.
                Directory.CreateDirectory(DatabaseDirectoryBackup);
                Directory.CreateDirectory(DatabaseDirectoryAutomaticBackup);
            }
            catch (ArgumentException e)
            {
                // The ?? "null" keeps the message readable when rootDirectory itself was null.
                throw new DALExceptionInvalidParameter("DALSqlCE, invalid rootDirectory : '" + (rootDirectory ?? "null") + "'", e);
            }
            catch (PathTooLongException e)
            {
                throw new DALExceptionTooLongParameter("DALSqlCE, invalid rootDirectory : '" + (rootDirectory ?? "null") + "'", e);
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Initializing easy data dataset.");
            }

            #region Listen to configuration changes

            // Every configuration event goes to one handler that only sets
            // LastModificationChanged. The database write is deferred to the timer or to
            // CloseConnection, so a burst of changes costs a single UPDATE.
            DeviceChanged += OnConfigurationChanged;
            OnCameraChanged += OnConfigurationChanged;
            OnHouseStatusChanged += OnConfigurationChanged;
            OnSequenceChanged += OnConfigurationChanged;
            OnControllerChanged += OnConfigurationChanged;
            OnNotifierChanged += OnConfigurationChanged;
            OnFavoriteChanged += OnConfigurationChanged;
            OnGroupChanged += OnConfigurationChanged;
            OnProfileChanged += OnConfigurationChanged;
            OnResourceChanged += OnConfigurationChanged;
            OnCameraPresetChanged += OnConfigurationChanged;
            OnCameraArchiveChanged += OnConfigurationChanged;

            #endregion Listen to configuration changes
        }

        /// <summary>
        /// Database current version getter
        /// </summary>
        public Version DataBaseCurrentVersion { get { return m_DataBaseCurrentVersion; } }

        /// <summary>
        /// Rebuilt on every read from the root, so root C:\App gives C:\App\Data\ with a trailing
        /// separator. If the root is null, the value stored earlier in the field is returned.
        /// </summary>
        public string DatabaseDirectory
        {
            get 
            {
                if (m_DatabaseRootDirectory != null)
                {
                    m_DatabaseDirectory = m_DatabaseRootDirectory + @"\Data\";
                }
                return m_DatabaseDirectory;
            }
        }

        public string DatabaseName
        {
            get 
            {
                #region Code
                // The same file name is hard-coded again in Reset.
                m_DatabaseName = "DataBase.sdf";
                return m_DatabaseName;
                #endregion Code
            }
        }

        public string DatabaseExtension
        {
            get
            {
                #region Code
                return FILEEXTENSION;
                #endregion Code
            }
        }

        public string DatabaseUpdateName
        {
            get
            {
                #region Code
                m_DatabaseUpdateName = "DatabaseScripts.xml";
                return m_DatabaseUpdateName;
                #endregion Code
            }
        }

        private string DatabaseCreationName
        {
            get
            {
                #region Code
                return "DatabaseCreationScripts.xml";
                #endregion Code
            }
        }

        /// <summary>
        /// Has no trailing separator, which is why the automatic backup path appends \Auto.
        /// </summary>
        public string DatabaseDirectoryBackup
        {
            get
            {
                if (m_DatabaseRootDirectory != null)
                {
                    m_DatabaseBackupDirectory = m_DatabaseRootDirectory + "\\Data\\Backup";
                }

                return m_DatabaseBackupDirectory;
            }
        }

        public string DatabaseDirectoryAutomaticBackup
        {
            get
            {
                return DatabaseDirectoryBackup + @"\Auto";
            }
        }

        public String ReferenceExtension
        {
            get
            {
                return ".ref";
            }
        }

        /// <summary>
        /// Builds the connection string and makes sure the file exists and opens, creating or
        /// repairing it if needed. Then it upgrades the scheme, prepares CRUD access, removes
        /// resources, archives and presets not present in the database, and initializes limits, the
        /// modification timer and default tariffs, in that order. If DataSource or Password is
        /// missing, file handling is skipped but the remaining steps still run. Any exception goes
        /// to ExceptionManager.
        /// </summary>
        public void Configure(Dictionary<String, String> parameters)
        {
            try
            {
                // set connection string .
                // The password is used to prevent users to make hacking the database.
                if (parameters != null && parameters.ContainsKey("DataSource") && parameters.ContainsKey("Password"))
                {
                    // The Data Source value must stay in single quotes because TestDatabaseFile
                    // finds and replaces it with a regex. Max buffer size is passed as 2048 and
                    // temporary files go to the user temp folder.
                    m_ConnectionString = String.Format("Data Source='{0}'; Password='{1}'; Temp file directory = '{2}'; Max buffer size = {3}",
                        parameters["DataSource"],
                        parameters["Password"],
                        Path.GetTempPath(),
                        1024 * 2);

                    // A missing file gets a new, empty database, and the camera archive folder is
                    // emptied alongside it.
                    if (!File.Exists(parameters["DataSource"]))
                    {
                        // Create database
                        using (SqlCeEngine en = new SqlCeEngine(m_ConnectionString))
                        {
                            en.CreateDatabase();
                        }
                        if (logger.IsInfoEnabled) logger.Info("Database file not exists, this one is creating");

                        ClearCameraArchivesFolder();
                    }
                    // Else, check if file is valid
                    else if (!TestDatabaseFile(parameters["DataSource"]))
                    {
                        // Database seems to be corrupted, trying to repair it
                        logger.Error("Database file may be corrupted, trying to repair it");
                        // Repair is tried in two steps: first keep corrupted rows by recovering
                        // them, then drop them.
                        try
                        {
                            using (SqlCeEngine en = new SqlCeEngine())
                            {
                                en.Repair(m_ConnectionString, RepairOption.RecoverCorruptedRows);
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error("Unable to repair file by recovering corrupted rows, trying to repair it by deleting them", e);

                            try
                            {
                                using (SqlCeEngine en = new SqlCeEngine())
                                {
                                    en.Repair(m_ConnectionString, RepairOption.DeleteCorruptedRows);
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error("Unable to repair file by deleting corrupted rows, we have to delete it!", ex);

                                // With the file gone, the recursive call takes the File.Exists
                                // branch and creates a new database. The return stops this call
                                // from running the update and initialization steps a second time.
                                File.Delete(parameters["DataSource"]);

                                Configure(parameters);
                                return;
                            }
                        }
                    }
                }

                // Update database
                if (logger.IsDebugEnabled) logger.Debug("Update database scheme.");
                // Runs before the CRUD setup, the clean-ups and the initialization steps below.
                UpdateDataBaseScheme();

				// Initialize CRUD methods
				if (logger.IsDebugEnabled) logger.Debug("Initialize CRUD.");
				InitCRUD();

				// Clean orphan resources
				if (logger.IsDebugEnabled) logger.Debug("Delete orphan resources.");
				DeleteNotInDBResources();

                // Delete camera archive not in DB
                if (logger.IsDebugEnabled) logger.Debug("Clean camera archive folder.");
                DeleteCameraArchiveNotInDB();

                DeleteCameraPresetNotInDB();

                // Initialize sequence limits values
                InitializeLimitValues();

                // create lastmodification change timer
                // Raise a flag (LastModificationChanged) every change, timer perform operation each minute in background
                m_LastModificationChangeTimer = new Timer(new TimerCallback(LastModificationChangeCallback), null, 60000, 60000);

                // Initialize default tariff if does not exist
                InitializeDefaultTariffGasAndWater();
            }
            catch (Exception e)
            {
                // Failures in any step, including database creation, are handed to
                // ExceptionManager with this context.
                ExceptionManager(e, "SqlCeDAL Configure");
            }
        }

        /// <summary>
        /// Called by the one-minute timer on a pool thread and by CloseConnection. The flag is
        /// cleared before the UPDATE, so a change raised while the write runs sets it again and is
        /// written on the next call. The statement has no WHERE clause and stamps every row of
        /// ExDomusServer.
        /// </summary>
        private void LastModificationChangeCallback(object state)
        {
            // If something has been changed and flag set to true
            if (LastModificationChanged)
            {
                LastModificationChanged = false;
                // Update lastmodification date
                NonQueryRequest(
                    "UPDATE ExDomusServer SET lastmodification = @modificationdate",
                    new SqlCeParameter("@modificationdate", SqlDbType.DateTime) { Value = DateTime.Now });
            }
        }

        /// <summary>
        /// Enters the same monitor as the lock(this) blocks, so all locked database work in other
        /// threads waits until UnlockConnection. Monitor is re-entrant, so the holding thread can
        /// still call locked methods such as CloseConnection. Every call must be paired with
        /// UnlockConnection on the same thread.
        /// </summary>
        public void LockConnection(Boolean close)
        {
            Monitor.Enter(this);
            if (close)
            {
                CloseConnection();
            }
        }

        public void UnlockConnection()
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the monitor.
            Monitor.Exit(this);
        }

        /// <summary>
        /// Deletes the database file, the background and icon folders, and the archive and preset
        /// image folders; it does not create a new database. A later Configure sees the missing
        /// file and creates one. Errors go to ExceptionManager.
        /// </summary>
        public void Reset()
        {
            try
            {
                systemLogger.Info("start database reset");

                // Lock and deconnect from database
                LockConnection(close: true);

                try
                {
                    // database file
                    String sDatabaseFile = DatabaseDirectory + @"DataBase.sdf";
                    if (!String.IsNullOrEmpty(sDatabaseFile) && File.Exists(sDatabaseFile))
                    {
                        // The connection was closed under the lock just before, so this instance
                        // no longer holds the file open.
                        File.Delete(sDatabaseFile);
                    }
                }
                finally
                {
                    // The following steps only touch resource folders and do not need the database
                    // lock. The monitor is released even if the delete throws.
                    UnlockConnection();
                }

                // background ressources
                if (Directory.Exists(m_BackgroundDirectory))
                {
                    // The true argument removes the folder together with all files and subfolders.
                    Directory.Delete(m_BackgroundDirectory, true);
                }

                // icons ressources
                if (Directory.Exists(m_IconDirectory))
                {
                    Directory.Delete(m_IconDirectory, true);
                }

                // Archived images folder
                ClearCameraArchivesFolder();

                // Presets images folder
                ClearCameraPresetsFolder();

                systemLogger.Info("database reset ended");
            }
            catch (Exception e)
            {
                ExceptionManager(e, "SqlCeDAL Reset");
            }
        }

        #region Private methods

        /// <summary>
        /// Shrinks the file, then opens a new connection. A file in an older engine format raises
        /// SqlCeInvalidDatabaseFormatException; it is then upgraded, shrunk again and opened with a
        /// fresh connection object. Other errors, and failures on the second open, go to
        /// ExceptionManager.
        /// </summary>
        private SqlCeConnection CreateConnection()
        {
            SqlCeEngine engine = new SqlCeEngine(m_ConnectionString);
            SqlCeConnection connection = null;

            try
            {
                connection = new SqlCeConnection(m_ConnectionString);
                // shrink at each new connection to gain free space (at init only)
                engine.Shrink();
                // Open db
                connection.Open();
            }
            catch (SqlCeInvalidDatabaseFormatException)
            {
                // older database version cannot be accessed without upgrade
                engine.Upgrade();

                // after upgrade it should be shrinked too
                engine.Shrink();
                try
                {
                    connection = new SqlCeConnection(m_ConnectionString);
                    connection.Open();
                }
                catch (Exception e)
                {
                    ExceptionManager(e, "CreateConnection error");
                }
            }
            catch (Exception e)
            {
                ExceptionManager(e, "CreateConnection error");
            }
            return connection;
        }

        /// <summary>
        /// Writes any pending last-modification date first, then closes the shared connection under
        /// the monitor. Close keeps the object, and the next SqlCeConnectionInstance read replaces
        /// it. Errors are only logged, so callers such as Reset continue.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                // Update last modification date at the end of each transaction
                LastModificationChangeCallback(null);

                lock (this)
                {
                    if (m_SqlConnectionInstance != null)
                    {
                        m_SqlConnectionInstance.Close();
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("SqlCeDal CloseConnection " + e.Message, e);
            }
        }

        // Test the database file be trying to open it in SqlCeConnection
        public bool TestDatabaseFile(String fullFilePath)
        {
            // A missing path or missing file counts as invalid without trying to open anything.
            if (String.IsNullOrEmpty(fullFilePath) || !File.Exists(fullFilePath))
            {
                return false;
            }

            // Keeps the password and other settings of the current connection string and swaps
            // only the Data Source value. The lazy .+? stops at the first closing quote, so Data
            // Source='C:\a.sdf'; Password='x' becomes Data Source = 'C:\b.sdf'; Password='x'.
            String sTestConnectionString = Regex.Replace(m_ConnectionString, @"Data Source\s*=\s*" + "'.+?'", "Data Source = '" + fullFilePath + "'");


            try
            {
                using (SqlCeConnection connection = new SqlCeConnection(sTestConnectionString))
                {
                    // Opening is the whole test; the using block closes the connection again
                    // before true is returned.
                    connection.Open();
                    return true;
                }
            }
            catch (SqlCeInvalidDatabaseFormatException)
            {
                // An older engine format is upgraded later by CreateConnection, so it is not corrupted.
                return true;
            }
            catch (Exception e)
            {
                logger.Error("DALSqlCE.Import - provided database file \"" + fullFilePath + "\" is not valid.", e);
                return false;
            }
        }
        #endregion Private methods

        #region DataBaseScheme

        #region properties

        /// <summary>
        /// RollbackDataBaseScheme removes entries from this list and uses its last element as the
        /// version left after each step, so the list is expected in ascending version order.
        /// </summary>
        public List<DataBaseVersion> DataBaseVersions
        {
            get { return m_DataBaseVersions; }
            set { m_DataBaseVersions = value; }
        }

        #endregion properties

        #region all public methods

        /// <summary>
        /// Rolls back every version at or above rollbackVersion, newest first, each in its own
        /// transaction. For example, with versions 1.0, 1.1 and 1.2, the database at 1.2 and
        /// rollbackVersion 1.1, the 1.2 scripts run and the version becomes 1.1. Then the 1.1
        /// scripts run and it becomes 1.0. A version only runs when it equals the current version,
        /// so any mismatch skips it and every later step. Errors are logged, not rethrown.
        /// </summary>
        public void RollbackDataBaseScheme(Version rollbackVersion)
        {
            lock (this)
            {
                List<DataBaseVersion> versionsToRollback = new List<DataBaseVersion>();

                DataBaseVersions.ForEach(dataBaseVersion =>
                {
                    if (rollbackVersion <= dataBaseVersion.Version)
                    {
                        versionsToRollback.Add(dataBaseVersion);
                    }
                });
                // The versions were collected in list order, so reversing puts the newest first
                // and each step lowers the current version to match the next.
                versionsToRollback.Reverse();

                Version dbVersion = GetDatabaseVersion();
                // If the stored version cannot be read, the cached value is used for matching.
                if (dbVersion != null)
                {
                    m_DataBaseCurrentVersion = dbVersion;
                }

                // execute the scripts if needed
                SqlCeTransaction transaction = null;
                try
                {
                    versionsToRollback.ForEach(dataBaseVersion =>
                    {
                        // The version node's last child must be the Rollback element; a version
                        // without one is skipped.
                        if ((dataBaseVersion.Node.LastChild.Name == "Rollback") && (dataBaseVersion.Version == m_DataBaseCurrentVersion))
                        {
                            transaction = SqlCeConnectionInstance.BeginTransaction();
                            // Each child holds one SQL statement, and its optional BeforeRequest
                            // and AfterRequest attributes name code hooks run around it inside the
                            // same transaction.
                            foreach (XmlNode childNode in dataBaseVersion.Node.LastChild.ChildNodes)
                            {
                                // Execute BeforeRequest method if needed
                                BeforeRequest(childNode.Attributes.GetNamedItem("BeforeRequest"), transaction);

                                // Execute SQL request
                                using (SqlCeCommand command = new SqlCeCommand(childNode.InnerText, SqlCeConnectionInstance, transaction))
                                {
                                    command.ExecuteNonQuery();
                                }

                                AfterRequest(childNode.Attributes.GetNamedItem("AfterRequest"), transaction);
                                if (logger.IsInfoEnabled) logger.Info(childNode.InnerText);
                            }

                            // Removing the entry first makes the new last element the version the
                            // database returns to.
                            DataBaseVersions.Remove(dataBaseVersion);
                            Version version;
                            if (DataBaseVersions.Count > 0)
                                version = DataBaseVersions[DataBaseVersions.Count - 1].Version;
                            else
                                version = m_DataBaseFirstVersion;

                            // Update database version
                            String sqlQueryUpdateVersion = "UPDATE ExDomusServer SET DatabaseVersion = @newVersion";
                            using (SqlCeCommand commandUpdateVersion = new SqlCeCommand(sqlQueryUpdateVersion, SqlCeConnectionInstance, transaction))
                            {
                                commandUpdateVersion.Parameters.Add("@newVersion", SqlDbType.NVarChar);
                                // The command is prepared with the parameter type declared, and
                                // the value is set afterwards.
                                commandUpdateVersion.Prepare();
                                commandUpdateVersion.Parameters["@newVersion"].Value = version.ToString();
                                commandUpdateVersion.ExecuteNonQuery();
                            }
                            m_DataBaseCurrentVersion = version;
                            if (logger.IsInfoEnabled) logger.Info("New database version:" + version);

                            // Committed only after all statements and the version update succeed,
                            // so a failed version leaves the database at its previous version.
                            // Versions committed before it stay rolled back.
                            transaction.Commit();
                        }
                    });
                }
                catch (Exception ex)
                {
                    if (transaction != null)
                    {
                        // Undoes only the transaction of the version that failed; the exception
                        // also ends the ForEach, so no later version runs.
                        transaction.Rollback();
                    }
                    logger.Error("SQLCeDAL RollbackDataBaseScheme " + ex, ex);
                }
            }
        }

        /// <summary>
        /// The event arguments are ignored; any configuration change only marks the modification
        /// date as pending.
        /// </summary>
        private void OnConfigurationChanged(ChangeActionEvent sourceEvent, object source)
        {
            LastModificationChanged = true;
        }

        /// <summary>
        /// The attribute value names a step to run before the SQL statement. A missing attribute
        /// gives null, and unknown names do nothing.
        /// </summary>
        private void BeforeRequest(XmlNode requestNode, SqlCeTransaction transaction)
        {
            if (requestNode == null) return;

            switch (requestNode.Value)
            {
                case "SaveCameraPresetOnFileSystem": SaveCameraPresetOnFileSystem(transaction); break;
                case "RollbackInsertExtensionsForExistingProfiles": RollbackInsertExtensionsForExistingProfiles(transaction); break;
                case "DropSipConfigurationVersionConstraint": DropSipConfigurationVersionConstraint(transaction); break;
                // V3.3
                case "UpdateSequenceTariffActionWithSubscriptionId": UpdateSequenceTariffActionWithSubscriptionId(); break;

                default: break;
            }
        }

        /// <summary>
        /// The same as BeforeRequest, but the named step runs after the statement has executed.
        /// </summary>
        private void AfterRequest(XmlNode requestNode, SqlCeTransaction transaction)
        {
            if (requestNode == null) return;

            switch (requestNode.Value)
            {
                case "InsertExtensionsForExistingProfiles": InsertExtensionsForExistingProfiles(transaction); break;
                case "RollbackSaveCameraPresetOnFileSystem": RollbackSaveCameraPresetOnFileSystem(transaction); break;

                //V3.3
                case "InsertDisplayMultiEnergy": InsertDisplayMultiEnergy(transaction); break;
                case "InsertTimeDisplayForWidgetItem": InsertTimeDisplayForWidgetItem(transaction); break;

                default: break;
            }
        }

        #endregion all public methods

        #endregion DataBaseScheme

        #region IDALBRIEPTransaction Members

        /// <summary>
        /// Opens a transaction on the shared connection and keeps it until EndBRIEP. It returns
        /// false if one is already active, meaning it is still attached to a connection. It also
        /// returns false if starting one fails, in which case the field is cleared so a later call
        /// can retry.
        /// </summary>
        public bool BeginBRIEP()
        {
            bool transactionStarted;

            if (m_BRIEPtransaction == null || m_BRIEPtransaction.Connection == null)
            {
                try
                {
                    m_BRIEPtransaction = SqlCeConnectionInstance.BeginTransaction();
                    transactionStarted = true;
                }
                catch
                {
                    if (m_BRIEPtransaction != null)
                    {
                        m_BRIEPtransaction.Dispose();
                    }
                    m_BRIEPtransaction = null;
                    transactionStarted = false;
                }
            }
            else
            {
                return false;
            }

            return transactionStarted;
        }

        /// <summary>
        /// Commits the open transaction and returns true. A commit failure is swallowed and gives
        /// false. In both cases the finally block disposes and clears the transaction, so
        /// BeginBRIEP can start a new one. Without an active transaction, it returns false.
        /// </summary>
        public bool EndBRIEP()
        {
            if (m_BRIEPtransaction != null && m_BRIEPtransaction.Connection != null)
            {
                try
                {
                    m_BRIEPtransaction.Commit();

                    return true;
                }
                catch { }
                finally
                {
                    m_BRIEPtransaction.Dispose();
                    m_BRIEPtransaction = null;
                }
            }

            return false;
        }

        #endregion IDALBRIEPTransaction Members
    }
}
