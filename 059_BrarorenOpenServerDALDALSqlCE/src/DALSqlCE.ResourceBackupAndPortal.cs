/*
 * Copies resource files into a SQL CE database file and writes them back out, and builds the data
 * a portal publication needs from the server's open database. The four resource methods each point
 * a copy of m_ConnectionString at the given file by rewriting its Data source entry, open their
 * own connection, and send every failure to ExceptionManager. A backup reads the resources table
 * and stores each matching file's bytes in the tempfilebackup table. A restore writes
 * caller-supplied bytes to disk by resource guid and then drops that table. The portal getters
 * share SqlCeConnectionInstance under lock(this) and require a BRIEP transaction, which
 * GetHouseConfiguration brackets with BeginBRIEP and EndBRIEP.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection.Emit;
using System.Linq;
using System.Text.RegularExpressions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
   /// <summary>
   /// Provides data access to a SQl CE database.
   /// All specific CE functions are available through the IDAL interface
   /// </summary>
   public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
   {
      #region IDAL methods

      /// <summary>
      /// Create temporary table in database's file and backup resources into
      /// This string will be handled in the function
      /// </summary>
      /// <param name="databaseFileName">database Filename</param>
      /// <param name="backgroundPath">folder of background resource file</param>
      /// <param name="iconPath">folder of icon resource file</param>
      public void BackupResourcesInDB(string databaseFileName, string backgroundPath, string iconPath)
      {
         // The file must already exist, so this method only opens an existing database and never
         // creates one; a missing file throws at once, before the try block, so ExceptionManager
         // never sees it.
         if (string.IsNullOrEmpty(databaseFileName) || !File.Exists(databaseFileName))
            throw new DALExceptionInvalidParameter("DALSqlCE.BackupResourcesInDB - Invalid parameter databaseFileName");
         //handle the databaseFileName, remove the single quotation marks
         databaseFileName = StringValidation(databaseFileName);
         string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
         try
         {
            //create connection to database file
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
               connection.Open();
               //Get all resources informations
               List<ResourceBO> resources = new List<ResourceBO>();
               // Only guid, name and type are read here; the file bytes come from the resource
               // folders on disk and not from this table.
               string commandText = @"SELECT guid, name, type FROM resources";
               using (SqlCeCommand commandGetResources = new SqlCeCommand(commandText, connection))
               {
                  try
                  {
                     using (SqlCeDataReader reader = commandGetResources.ExecuteReader())
                     {
                        // Each row becomes a ResourceBO with zeroed id and size and null trailing
                        // fields; the guid is the only link to the rows inserted later.
                        while (reader.Read())
                           resources.Add(new ResourceBO(0, reader["name"] as string, (ResourceType)reader["type"], 0, false, (Guid)reader["guid"], null, null));
                     }
                  }
                  catch (Exception e)
                  {
                     // Read errors go to ExceptionManager. If that call returns instead of
                     // throwing, the list may be partial or empty and the steps below still run.
                     ExceptionManager(e, "DALSqlCE.BackupResourcesInDB - Get data from Resources : " + commandText);
                  }
               }

               //create temp table to backup file content
               commandText = "CREATE TABLE tempfilebackup (resourceguid uniqueidentifier NOT NULL, filecontent image)";
               // CREATE TABLE fails if tempfilebackup is already there, for example from an
               // earlier backup that was never cleaned up. That failure also goes to
               // ExceptionManager.
               using (SqlCeCommand command = new SqlCeCommand(commandText, connection))
               {
                  try
                  {
                     // ExecuteScalar is used only to run the statement; its result is ignored.
                     command.ExecuteScalar();
                  }
                  catch (Exception e)
                  {
                     ExceptionManager(e, "DALSqlCE.BackupResourcesInDB - create temp table for data : " + commandText);
                  }
               }

               // The resources are all read into a list before any insert runs, so the reader is
               // closed while the same connection runs the INSERT commands.
               resources.ForEach(resource =>
               {
                  // Resources with an empty Path have no file to back up and get no row in
                  // tempfilebackup.
                  if (!string.IsNullOrEmpty(resource.Path))
                  {
                     // Background resources are looked up under backgroundPath and every other
                     // type under iconPath. Path.Combine ignores the folder if resource.Path is
                     // rooted.
                     string filePath = Path.Combine(resource.Type == ResourceType.Background ? backgroundPath : iconPath, resource.Path);
                     if (File.Exists(filePath))
                     {
                        // The file length is cast to int, so the whole file is read into one byte
                        // array sized from that value.
                        int fileSize = (int)new FileInfo(filePath).Length;
                        byte[] binaryContent;
                        // FileShare.None keeps other writers and readers out while the bytes are
                        // read.
                        using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None, fileSize))
                        {
                           // The length is read again from the open stream, so the buffer matches
                           // the file as it was opened and not as it was when FileInfo was taken.
                           fileSize = (int)stream.Length;
                           binaryContent = new byte[fileSize];
                           stream.Read(binaryContent, 0, fileSize);
                        }

                        //backup files into database
                        commandText = "INSERT INTO tempfilebackup SELECT @guid, @content";
                        using (SqlCeCommand backupCommand = new SqlCeCommand(commandText, connection))
                        {
                           // The parameter types are declared and the command is prepared before
                           // values are set. Values are bound after Prepare, and each resource
                           // gets its own command.
                           backupCommand.Parameters.Add("@guid", SqlDbType.UniqueIdentifier);
                           backupCommand.Parameters.Add("@content", SqlDbType.Image);
                           backupCommand.Prepare();
                           backupCommand.Parameters["@guid"].Value = resource.GUID;
                           backupCommand.Parameters["@content"].Value = binaryContent;
                           try
                           {
                              // A failed insert is reported and the loop goes on to the next
                              // resource if ExceptionManager returns.
                              backupCommand.ExecuteScalar();
                           }
                           catch (Exception e)
                           {
                              ExceptionManager(e, "DALSqlCE.BackupResourcesInDB - insert data into temp table");
                           }
                        }
                     }
                  }
               });
               // Close is called explicitly, and the using block disposes the connection again on
               // exit or on an exception.
               connection.Close();
            }
         }
         catch (Exception e)
         {
            // Catches errors from opening the connection or reading files that the inner catches
            // do not cover, such as IO errors, and labels them with the database file name.
            ExceptionManager(e, "DALSqlCE.BackupResourcesInDB - " + databaseFileName);
         }
      }

      /// <summary>
      /// Restore resources from database's file and clean temp table
      /// This string will be handled in the function
      /// </summary>
      /// <param name="databaseFileName">database Filename</param>
      /// <param name="backgroundPath">folder of background resource file</param>
      /// <param name="iconPath">folder of icon resource file</param>
      /// <param name="resources">dictionary for resources : keys are resource guids, value are resource datas (byte)</param>
      public void RestoreResourcesFromDB(string databaseFileName, string backgroundPath, string iconPath, Dictionary<Guid, byte[]> resources)
      {
         // Same contract as BackupResourcesInDB: the database file must exist, and it is checked
         // before any connection is attempted.
         if (string.IsNullOrEmpty(databaseFileName) || !File.Exists(databaseFileName))
            throw new DALExceptionInvalidParameter("DALSqlCE.RestoreResourcesFromDB - Invalid parameter databaseFileName");
         //handle the databaseFileName, remove the single quotation marks
         databaseFileName = StringValidation(databaseFileName);
         // Builds the connection string the same way as the backup, so both operations address the
         // same file for a given databaseFileName.
         string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
         try
         {
            //create connection to database file
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
               connection.Open();
               //Get all resources informations
               string commandText = @"SELECT guid, name, type FROM resources";
               using (SqlCeCommand commandGetResources = new SqlCeCommand(commandText, connection))
               {
                  try
                  {
                     using (SqlCeDataReader reader = commandGetResources.ExecuteReader())
                     {
                        while (reader.Read())
                        {
                           // The guid is the key into the caller's dictionary. Name and type
                           // decide where the bytes go.
                           Guid guid = (Guid)reader["guid"];
                           string name = reader["name"] as string;
                           ResourceType type = (ResourceType)reader["type"];
                           byte[] binary = null;
                           // A guid missing from the dictionary leaves binary null, so the row is
                           // skipped by the check below.
                           bool existingResource = resources.TryGetValue(guid, out binary);
                           if (!string.IsNullOrEmpty(name))
                           {
                              // Only rows with a non-empty name and non-null bytes for their guid
                              // are written. Every other row is passed over without a log entry.
                              if (existingResource && binary != null)
                              {
                                 string folder = type == ResourceType.Background ? backgroundPath : iconPath;
                                 // The name is appended to the folder by string concatenation, not
                                 // Path.Combine, so the folder must end with a separator for the
                                 // file to land inside it. "C:\res\" plus "a.png" gives
                                 // "C:\res\a.png", while "C:\res" gives "C:\resa.png".
                                 string filePath = folder + name;
                                 // The name comes from the database file, so a name that leaves
                                 // the folder, such as "..\x.png", is logged and skipped instead
                                 // of being written.
                                 if (!IsInResourceFolder(folder, filePath))
                                 {
                                    logger.Warn("DALSqlCE.RestoreResourcesFromDB - resource name is not located in the resource folder, skipped : " + name);
                                    continue;
                                 }
                                 // File.Create overwrites any existing file of that name, so
                                 // restored bytes replace what is on disk.
                                 using (FileStream stream = File.Create(filePath))
                                 {
                                    stream.Write(binary, 0, binary.Length);
                                 }
                              }
                           }
                        }
                     }
                  }
                  catch (SqlCeException e)
                  {
                     // A SqlCeException here is logged only at debug level and swallowed; the
                     // message ties it to a database with no backed-up resources. The drop below
                     // still runs.
                     if (logger.IsDebugEnabled) logger.Debug("DALSqlCE.RestoreResourcesFromDB - trye to restore resources, but no resource was backuped in this DB", e);
                  }
                  catch (Exception e)
                  {
                     ExceptionManager(e, "DALSqlCE.RestoreResourcesFromDB - Get data from Resources : " + commandText);
                  }
               }
               // The temp table is dropped on the same connection whether or not any file was
               // written, so the backup data is removed after each restore attempt.
               CleanTempResourceTable(connection);
               connection.Close();
            }
         }
         catch (Exception e)
         {
            ExceptionManager(e, "DALSqlCE.RestoreResourcesFromDB - " + databaseFileName);
         }
      }

      /// <summary>
      /// Get backuped resouce infos from file
      /// This string will be handled in the function
      /// </summary>
      /// <param name="databaseFileName">database Filename</param>
      public List<ResourceBO> GetResourcesFromFileDB(string databaseFileName)
      {
         // The database file must exist; otherwise this throws before any list is returned.
         if (string.IsNullOrEmpty(databaseFileName) || !File.Exists(databaseFileName))
            throw new DALExceptionInvalidParameter("DALSqlCE.GetResourcesFromFileDB - Invalid parameter databaseFileName");
         // The list is created before the try block, so the caller always gets a list, which may
         // be empty or partial if a read fails and ExceptionManager returns.
         List<ResourceBO> resources = new List<ResourceBO>();
         //handle the databaseFileName, remove the single quotation marks
         databaseFileName = StringValidation(databaseFileName);
         string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
         try
         {
            //create connection to database file
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
               connection.Open();
               //Get all resources informations
               string commandText = @"SELECT guid, name, type FROM resources";
               using (SqlCeCommand commandGetResources = new SqlCeCommand(commandText, connection))
               {
                  try
                  {
                     using (SqlCeDataReader reader = commandGetResources.ExecuteReader())
                     {
                        while (reader.Read())
                        {
                           Guid guid = (Guid)reader["guid"];
                           string name = reader["name"] as string;
                           ResourceType type = (ResourceType)reader["type"];
                           // The name is passed twice to the constructor, and the guid is set
                           // through the initializer instead of a constructor argument.
                           resources.Add(new ResourceBO(0, name, type, 0, name) { GUID = guid });
                        }
                     }
                  }
                  catch (Exception e)
                  {
                     ExceptionManager(e, "DALSqlCE.RestoreResourcesFromDB - Get data from Resources : " + commandText);
                  }
               }
               connection.Close();
            }
         }
         catch (Exception e)
         {
            ExceptionManager(e, "DALSqlCE.RestoreResourcesFromDB - " + databaseFileName);
         }
         return resources;
      }

      /// <summary>
      /// Delete Temp table
      /// This string will be handled in the function
      /// </summary>
      /// <param name="databaseFileName">database Filename</param>
      public void CleanTempResourceTable(string databaseFileName)
      {
         // Same file check as the other resource methods; the public overload exists so callers
         // can drop the table by file name without holding a connection.
         if (string.IsNullOrEmpty(databaseFileName) || !File.Exists(databaseFileName))
            throw new DALExceptionInvalidParameter("DALSqlCE.CleanTempResourceTable - Invalid parameter databaseFileName");
         //handle the databaseFileName, remove the single quotation marks
         databaseFileName = StringValidation(databaseFileName);
         string connectionString = Regex.Replace(m_ConnectionString, @"Data source\s*=\s*'.+?'", "Data source='" + databaseFileName + "'", RegexOptions.IgnoreCase);
         try
         {
            //create connection to database file
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
               connection.Open();
               // Delegates to the private overload, so a missing table is handled the same way
               // here as during a restore.
               CleanTempResourceTable(connection);
               connection.Close();
            }
         }
         catch (Exception e)
         {
            ExceptionManager(e, "DALSqlCE.CleanTempResourceTable - " + databaseFileName);
         }
      }

      /// <summary>
      /// Returns true only when filePath resolves to a path strictly below the directory that
      /// folder names.
      /// </summary>
      private static bool IsInResourceFolder(string folder, string filePath)
      {
         // Appending "a" before taking the directory name makes the trailing separator matter.
         // "C:\res\" gives "C:\res\a", whose directory is "C:\res", while "C:\res" gives
         // "C:\resa", whose directory is "C:\". This matches where the concatenation in
         // RestoreResourcesFromDB puts the file. A null folder resolves against the current
         // directory.
         string baseDir = Path.GetDirectoryName(Path.GetFullPath((folder ?? string.Empty) + "a"));
         // The trailing separator stops a sibling such as "C:\resother\x" from passing the prefix
         // test for "C:\res".
         if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            baseDir += Path.DirectorySeparatorChar;
         // GetFullPath collapses ".." and "." segments, so "C:\res\..\x.png" becomes "C:\x.png"
         // and no longer starts with "C:\res\".
         string fullPath = Path.GetFullPath(filePath);
         // The comparison ignores case. The length test rejects a path equal to the base directory
         // itself.
         return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
      }

      /// <summary>
      /// Drops tempfilebackup on a connection the caller has already opened; the caller keeps
      /// ownership and closes it.
      /// </summary>
      private void CleanTempResourceTable(SqlCeConnection connection)
      {
         string commandText = "DROP TABLE tempfilebackup";
         using (SqlCeCommand command = new SqlCeCommand(commandText, connection))
         {
            try
            {
               command.ExecuteScalar();
            }
            catch (SqlCeException e)
            {
               // A SqlCeException, for example when the table does not exist, is logged at debug
               // level only, so cleaning a database that was never backed up is not treated as an
               // error.
               if (logger.IsDebugEnabled) logger.Debug("DALSqlCE.CleanTempResourceTable - trye to delete resources temp file, but no resource was backuped in this DB", e);
            }
            catch (Exception e)
            {
               // Any other failure type goes to ExceptionManager.
               ExceptionManager(e, "DALSqlCE.CleanTempResourceTable - Delete temp table for data : " + commandText);
            }
         }
      }

      #endregion

      #region IDALPortal methods

      /// <summary>
      /// Returns a configuration of the house to publish on the portal.
      /// Beware: Data returned must respect the DTD of the Braroren XML
      /// configuration file format.
      /// </summary>
      /// <param name="types">ElementTypeFlags</param>
      /// <returns>House configuration to publish</returns>
      public HouseConfigurationBO GetHouseConfiguration(ElementTypeFlags types, PublicationScope publicationScope)
      {
         // ContainedElements records the requested flags, including flags whose lists stay
         // unfilled because no getter below handles them.
         HouseConfigurationBO result = new HouseConfigurationBO() { ContainedElements = types };
         // Every portal getter called below throws a DALException unless m_BRIEPtransaction is
         // set, so BeginBRIEP must come before them.
         BeginBRIEP();
         //Server Settings
         if ((types & ElementTypeFlags.ServerSettings) == ElementTypeFlags.ServerSettings)
         {
            // Only the currency symbol is copied from the server record into the published
            // settings.
            ServerBOV2 server = GetExDServer();
            //Currency symbol from internal data
            result.ServerSettings = new ServerSettingsBO();
            result.ServerSettings.CurrencySymbol = server.CurrencySymbol;
         }
         //Devices
         if ((types & ElementTypeFlags.Device) == ElementTypeFlags.Device)
         {
            // Each flag is tested on its own, so types = Device | Camera fills only Devices and
            // Cameras and skips the other getters.
            result.Devices.AddRange(GetPortalDevices(publicationScope));
         }
         //Cameras
         if ((types & ElementTypeFlags.Camera) == ElementTypeFlags.Camera)
         {
            result.Cameras.AddRange(GetPortalCameras(publicationScope));
         }
         //Groups
         if ((types & ElementTypeFlags.Group) == ElementTypeFlags.Group)
         {
            result.Groups.AddRange(GetPortalGroups(publicationScope));
         }
         //HouseStatus
         if ((types & ElementTypeFlags.HouseStatus) == ElementTypeFlags.HouseStatus)
         {
            result.HouseStatuses.AddRange(GetPortalHouseStatusInstances(publicationScope));
         }
         //Sequences
         if ((types & ElementTypeFlags.Sequence) == ElementTypeFlags.Sequence)
         {
            result.Sequences.AddRange(GetPortalSequences(publicationScope));
         }
         //Profiles
         if ((types & ElementTypeFlags.Profile) == ElementTypeFlags.Profile)
         {
            // Profiles and tariffs take no publicationScope argument and are published without
            // scope filtering.
            result.Profiles.AddRange(GetPortalProfiles());

         }
         //Tariffs
         if ((types & ElementTypeFlags.Tariff) == ElementTypeFlags.Tariff)
         {
            result.Tariffs.AddRange(GetPortalTariffs());
         }
         //TimePrograms
         if ((types & ElementTypeFlags.TimeProgram) == ElementTypeFlags.TimeProgram)
         {
            result.TimePrograms.AddRange(GetPortalTimePrograms(publicationScope));
         }

         // EndBRIEP is reached only when every getter returned; it is not in a finally block.
         EndBRIEP();
         return result;
      }

      /// <summary>
      /// Returns all of the server's assigned devices.
      /// </summary>
      /// <returns>List of devices</returns>
      /// <exception cref="DALException">If unable to retrieve the list of devices from database.</exception>
      public List<PortalDeviceBO> GetPortalDevices(PublicationScope publicationScope)
      {
         // Without an active BRIEP transaction, the method skips the query and throws the
         // DALException at the end.
         if (m_BRIEPtransaction != null)
         {
            List<PortalDeviceBO> devices = new List<PortalDeviceBO>();
            // The scope is written into the SQL as its integer value. Rows whose stored scope is
            // greater than or equal to it are returned, so scope value 1 returns rows stored with
            // 1 or 2 but not 0.
            string commandStr =
               string.Format(@"SELECT id, urn, name, basetype, metadataconfiguration, description, icon FROM device WHERE publicationscope >= {0}",
                  (int)publicationScope);

            try
            {
               // All portal queries share SqlCeConnectionInstance, and the lock serializes them on
               // this instance.
               lock (this)
               {
                  SqlCeCommand command = new SqlCeCommand(commandStr, SqlCeConnectionInstance);
                  SqlCeDataReader reader = command.ExecuteReader();
                  while (reader.Read())
                  {
                     // Each column is read through GetColumnValue with a per-column default: -1
                     // for id and an empty string for the text columns.
                     devices.Add(new PortalDeviceBO(GetColumnValue<int>(reader, "id", -1),
                         GetColumnValue<string>(reader, "urn", string.Empty),
                         GetColumnValue<string>(reader, "name", string.Empty),
                         GetColumnValue<string>(reader, "basetype", string.Empty),
                         GetColumnValue<string>(reader, "metadataconfiguration", string.Empty),
                         GetColumnValue<string>(reader, "description", string.Empty),
                         GetColumnValue<string>(reader, "icon", string.Empty)));
                  }
                  reader.Close();
                  reader.Dispose();
                  command.Dispose();
               }
            }
            catch (Exception e)
            {
               try
               {
                  // On a query failure the BRIEP transaction is rolled back first. If the rollback
                  // itself fails, a DALException carries the rollback message and wraps the
                  // original error.
                  m_BRIEPtransaction.Rollback();
               }
               catch (Exception ex1)
               {
                  throw new DALException("Unable to retrieve publishable devices from database and to rollback transaction." + ex1.Message, e);
               }
               // After a successful rollback the original error goes to ExceptionManager;
               // m_BRIEPtransaction itself is not cleared here.
               ExceptionManager(e, "Unable to retrieve publishable devices from database. " + commandStr);
            }
            // If ExceptionManager returns instead of throwing, the caller gets the devices read
            // before the failure.
            return devices;
         }
         // Reached only when no transaction is active.
         throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
      }

      /// <summary>
      /// Reads every preset regardless of publication scope; GetPortalCameras later keeps only
      /// those that belong to a returned camera.
      /// </summary>
      private List<PortalCameraPresetBO> GetCameraPresets()
      {
         List<PortalCameraPresetBO> presets = new List<PortalCameraPresetBO>();
         string commandStr = @"SELECT id, name, cameraid, listorder FROM camerapreset";
         try
         {
            lock (this)
            {
               // Has no transaction check of its own and relies on m_BRIEPtransaction in its catch
               // block, so it is called only from GetPortalCameras after that check.
               SqlCeCommand command = new SqlCeCommand(commandStr, SqlCeConnectionInstance);
               SqlCeDataReader reader = command.ExecuteReader();
               while (reader.Read())
               {
                  // The camera id column is turned into a string to match PortalCameraPresetBO's
                  // camera id; a missing value becomes "-1".
                  presets.Add(new PortalCameraPresetBO(GetColumnValue<int>(reader, "id", -1),
                      GetColumnValue<string>(reader, "name", string.Empty),
                      GetColumnValue<int>(reader, "cameraid", -1).ToString(),
                      GetColumnValue<int>(reader, "listorder", 0)));
               }
               reader.Close();
               reader.Dispose();
               command.Dispose();
            }
         }
         catch (Exception e)
         {
            try
            {
               // Same rollback-then-report pattern as the public getters, using the camera
               // messages.
               m_BRIEPtransaction.Rollback();
            }
            catch (Exception ex1)
            {
               throw new DALException("Unable to retrieve publishable cameras from database and to rollback transaction." + ex1.Message, e);
            }
            ExceptionManager(e, "Unable to retrieve publishable cameras from database.");
         }
         return presets;
      }

      /// <summary>
      /// Returns a list of publishable Cameras.
      /// </summary>
      /// <param name="publicationScope">Publication scope</param>
      /// <returns>List of cameras</returns>
      /// <exception cref="DALException">If unable to retrieve the list of cameras from database.</exception>
      public List<PortalCameraBO> GetPortalCameras(PublicationScope publicationScope)
      {
         if (m_BRIEPtransaction != null)
         {
            // Presets are loaded in a separate query before the camera query takes its lock, and
            // then matched to cameras in memory.
            List<PortalCameraPresetBO> presets = GetCameraPresets();
            List<PortalCameraBO> cameras = new List<PortalCameraBO>();
            // Filtered by scope the same way as devices; the column list is read by name below, so
            // its order does not matter.
            string commandStr =
               string.Format(@"SELECT   id, 
                                                        urn, 
                                                        AddressIP, 
                                                        Port,
                                                        name, 
                                                        basetype, 
                                                        description, 
                                                        zoomenabled, 
                                                        panenabled, 
                                                        tiltenabled,
                                                        presetenabled, 
                                                        icon,
                                                        cameramodelid,
                                                        authenticate,
                                                        login,
                                                        password,
                                                        stillimageurl,
                                                        videourl,
                                                        distantaccessactivated,
                                                        distantaddressip,
                                                        distantport,
                                                        isdoorphone,
                                                        bellurn,
                                                        displaypulsebutton,
                                                        pulsebuttonurn,
                                                        displaylightbuttons,
                                                        lighturn                                                        
                                                        FROM camera 
                                                        WHERE publicationscope >= {0}", (int)publicationScope);

            try
            {
               lock (this)
               {
                  SqlCeCommand command = new SqlCeCommand(commandStr, SqlCeConnectionInstance);
                  SqlCeDataReader reader = command.ExecuteReader();
                  while (reader.Read())
                  {
                     int cameraId = GetColumnValue<int>(reader, "id", -1);
                     // Presets are matched by comparing the preset's string camera id with this
                     // camera's id as a string; a camera with no presets gets an empty list.
                     List<PortalCameraPresetBO> camPsts = presets.FindAll(preset => preset.CameraId == cameraId.ToString());
                     // stillImageUrl holds the local AddressIP column, not a URL. It is the text
                     // that gets replaced by the distant address in both URLs below.
                     string stillImageUrl = GetColumnValue<string>(reader, "AddressIP", string.Empty);
                     string distantstillImageUrl = GetColumnValue<string>(reader, "distantaddressip", string.Empty);
                     int port = GetColumnValue<int>(reader, "Port", 0);
                     int distantport = GetColumnValue<int>(reader, "distantport", 0);
                     string base_stillImageUrl = GetColumnValue<string>(reader, "stillimageurl", string.Empty);
                     string base_ImageUrl = GetColumnValue<string>(reader, "videourl", string.Empty);
                     // String.Replace throws on an empty search string, so the address swap is
                     // skipped when AddressIP is empty.
                     if (!string.IsNullOrEmpty(stillImageUrl))
                        base_stillImageUrl = base_stillImageUrl.Replace(stillImageUrl, distantstillImageUrl);
                     base_stillImageUrl = base_stillImageUrl.Replace(":" + port, ":" + distantport);
                     if (!string.IsNullOrEmpty(stillImageUrl))
                        base_ImageUrl = base_ImageUrl.Replace(stillImageUrl, distantstillImageUrl);
                     base_ImageUrl = base_ImageUrl.Replace("port=" + port, "port=" + distantport);
                     // The rewritten URLs are published in place of the stored ones. presetenabled
                     // defaults to true, while the other flags default to false.
                     cameras.Add(new PortalCameraBO(
                        cameraId,
                        GetColumnValue<string>(reader, "urn", string.Empty),
                        GetColumnValue<string>(reader, "name", string.Empty),
                        GetColumnValue<string>(reader, "basetype", string.Empty),
                        GetColumnValue<string>(reader, "description", string.Empty),
                        GetColumnValue<bool>(reader, "zoomenabled", false),
                        GetColumnValue<bool>(reader, "panenabled", false),
                        GetColumnValue<bool>(reader, "tiltenabled", false),
                        GetColumnValue<string>(reader, "icon", string.Empty),
                        GetColumnValue<string>(reader, "cameramodelid", string.Empty),
                        GetColumnValue<bool>(reader, "authenticate", false),
                        GetColumnValue<string>(reader, "login", string.Empty),
                        GetColumnValue<string>(reader, "password", string.Empty),
                        GetColumnValue<bool>(reader, "distantaccessactivated", false),
                        base_stillImageUrl,
                        base_ImageUrl,
                        camPsts,
                        GetColumnValue<bool>(reader, "presetenabled", true),
                        GetColumnValue<bool>(reader, "isdoorphone", false),
                        GetColumnValue<string>(reader, "bellurn", string.Empty),
                        GetColumnValue<bool>(reader, "displaypulsebutton", false),
                        GetColumnValue<string>(reader, "pulsebuttonurn", string.Empty),
                        GetColumnValue<bool>(reader, "displaylightbuttons", false),
                        GetColumnValue<string>(reader, "lighturn", string.Empty)));
                  }
                  reader.Close();
                  reader.Dispose();
                  command.Dispose();
               }
            }
            catch (Exception e)
            {
               try
               {
                  // On failure the BRIEP transaction is rolled back, and a failed rollback throws
                  // a DALException that wraps the original error.
                  m_BRIEPtransaction.Rollback();
               }
               catch (Exception ex1)
               {
                  throw new DALException("Unable to retrieve publishable cameras from database and to rollback transaction." + ex1.Message, e);
               }
               ExceptionManager(e, "Unable to retrieve publishable cameras from database.");
            }
            return cameras;
         }
         throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
      }

      /// <summary>
      /// Returns all profiles.
      /// </summary>
      /// <returns>List of Profile entities</returns>
      /// <exception cref="DALException">If unable to retrieve the list of profiles from database.</exception>
      public List<PortalProfileBO> GetPortalProfiles()
      {
         // Needs the same active BRIEP transaction as the other portal getters.
         if (m_BRIEPtransaction != null)
         {
            List<PortalProfileBO> profiles = new List<PortalProfileBO>();
            // Reads every profile with no publication scope filter.
            string commandStr = @"SELECT id, name, isdefaultprofile, description FROM profile";
            try
            {
               lock (this)
               {
                  SqlCeCommand command = new SqlCeCommand(commandStr, SqlCeConnectionInstance);
                  SqlCeDataReader reader = command.ExecuteReader();
                  while (reader.Read())
                  {
                     profiles.Add(new PortalProfileBO(GetColumnValue<int>(reader, "id", -1),
                         GetColumnValue<string>(reader, "name", string.Empty),
                         GetColumnValue<bool>(reader, "isdefaultprofile", false),
                         GetColumnValue<string>(reader, "description", string.Empty)));
                  }
                  reader.Close();
                  reader.Dispose();
                  command.Dispose();
               }
            }
            catch (Exception e)
            {
               try
               {
                  m_BRIEPtransaction.Rollback();
               }
               catch (Exception ex1)
               {
                  throw new DALException("Unable to retrieve publishable profiles from database and to rollback transaction." + ex1.Message, e);
               }
               ExceptionManager(e, "Unable to retrieve publishable profiles from database.");
            }
            return profiles;
         }
         throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
      }

      /// <summary>
      /// Returns all tariffs.
      /// </summary>
      /// <returns>List of Tariff entities</returns>
      /// <exception cref="DALException">If unable to retrieve the list of tariffs from database.</exception>
      public List<PortalTariffBO> GetPortalTariffs()
      {
         // Needs the same active BRIEP transaction; otherwise it throws the DALException at the
         // end.
         if (m_BRIEPtransaction != null)
         {
            List<PortalTariffBO> tariffs = new List<PortalTariffBO>();
            // Reads every tariff with no scope filter. A missing cost comes through GetColumnValue
            // with a default of 0.
            string commandStr = @"SELECT id, name, cost FROM tariff";
            try
            {
               lock (this)
               {
                  SqlCeCommand command = new SqlCeCommand(commandStr, SqlCeConnectionInstance);
                  SqlCeDataReader reader = command.ExecuteReader();
                  while (reader.Read())
                  {
                     tariffs.Add(new PortalTariffBO(
                         GetColumnValue<int>(reader, "id", -1),
                         GetColumnValue<string>(reader, "name", string.Empty),
                         GetColumnValue<double>(reader, "cost", 0)));
                  }
                  reader.Close();
                  reader.Dispose();
                  command.Dispose();
               }
            }
            catch (Exception e)
            {
               try
               {
                  m_BRIEPtransaction.Rollback();
               }
               catch (Exception ex1)
               {
                  throw new DALException("Unable to retrieve publishable tariffs from database and to rollback transaction." + ex1.Message, e);
               }
               ExceptionManager(e, "Unable to retrieve publishable tariffs from database.");
            }
            return tariffs;
         }
         throw new DALException("No active transaction for BRIEP operation in database. Do not forget to call BeginBRIEP() before proceeding.");
      }
      #endregion
   }
}
