/*
 * Restores, exports and imports the server database, either from backup archives or from data sent
 * by a caller in chunks. A restore or import reads the archive's header into the current metadata
 * file and loads the archive. Then a background thread restarts the device after a delay, and the
 * m_restoreOperationCompleted event is set once the new data is in place. Chunked export and
 * import span several calls: the caller starts with BeginBackup, then passes the returned offset
 * back until EndBackup. Between calls the partial archive lives in m_exportArchive or
 * m_importArchive. The m_importExportProcessing flag and its start date refuse a new operation
 * until m_maxImportExportDuration has elapsed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Framework.Serialization.GenericSerialization;
using log4net;

namespace Braroren.Open.Server.Engine.HomeServer
{
  public partial class HomeServerDevice
  {
    /// <summary>
    /// Restore the data base.
    /// </summary>
    /// <param name="label">the backup name or the path of the portal file content of the database archive</param>
    /// <param name="source">backup source</param>
    /// <returns>the result of the restore</returns>
    public RestoreStatusData Restore(StoragePlace source, string label)
    {
      // The status starts as Success and only the Portal and File branches change it; any other
      // source goes straight to resource cleanup and the delayed restart.
      systemLogger.Info("database restore start");
      RestoreStatusData result = new RestoreStatusData();
      result.Status = RestoreState.Success;

      if (source == StoragePlace.Portal)
      {
        // Restore database from the portal
        Thread portalThread = new Thread(delegate()
        {
          // The empty catch absorbs the abort raised on this thread when the two-minute wait below
          // runs out.
          try
          {
            // Without a portal engine nothing is restored and the status stays Success.
            if (m_Core.PortalManagerEngine != null)
            {
              // result is captured by the closure, so the status written here is the one this
              // method returns if the thread finishes in time.
              result.Status = m_Core.PortalManagerEngine.RestoreFromPortalArchive(label) ? RestoreState.Success : RestoreState.ErrorDuringOperation;
            }
          }
          catch (ThreadAbortException)
          {
          }
        });

        portalThread.Name = "Portal restore action";
        // As a background thread it does not keep the process alive if the server shuts down
        // meanwhile.
        portalThread.IsBackground = true;
        
        portalThread.Start();

        // Wait for 2 minutes for the end of restore process, kill the thread after
        if (!portalThread.Join(120000))
        {
          // Join returned false after 120000 ms, so the thread is aborted and the status becomes
          // NoResponse whatever the portal call had reached.
          portalThread.Abort();
          loggerDatabase.Error("Portal does not respond or network is too slow during a restore operation.");
          result.Status = RestoreState.NoResponse;
        }
      }
      else if (source == StoragePlace.File)
      {
        // The event stays reset unless LoadArchive below completes, so a missing or unreadable
        // archive leaves it unsignalled.
        m_restoreOperationCompleted.Reset();
        // Restore database from file archive
        string extension = DALAccessor.Instance.DataLayer.ReferenceExtension;
        // The lookup order for label L and extension E is: L in the backup folder, then L+E there,
        // then L in the automatic backup folder, then L+E there; the first existing file wins.
        string backupPath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, label);
        if (!File.Exists(backupPath))
        {
          if (!File.Exists(backupPath + extension))
          {
            // Try to find the backup in the automatic backup folder
            backupPath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup, label);
            if (!File.Exists(backupPath))
            {
              if (!File.Exists(backupPath + extension))
              {
                // Returning here skips resource cleanup and the restart, so a wrong label leaves
                // the running database untouched.
                loggerDatabase.Error("Unable to find archive named \"" + label + "\" to restore.");
                result.Status = RestoreState.UnableToFindingArchive;
                return result;
              }
              else
                backupPath += extension;
            }
          }
          else
            backupPath += extension;
        }

        // Path.Combine returns the label itself when it is rooted, and ".." segments can leave the
        // folder. The full path must therefore resolve under one of the two backup folders, or the
        // same not-found status is returned.
        if (!IsInsideDirectory(backupPath, DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup) &&
            !IsInsideDirectory(backupPath, DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup))
        {
          loggerDatabase.Error("Unable to find archive named \"" + label + "\" to restore.");
          result.Status = RestoreState.UnableToFindingArchive;
          return result;
        }

        FileStream filestream = null;
        FileStream currentMDStream = null;
        try
        {
          // FileShare.None opens the archive exclusively, so other attempts to open it fail while
          // the restore reads it.
          filestream = new FileStream(backupPath, FileMode.Open, FileAccess.Read,FileShare.None);
          // FileMode.Create replaces the current metadata file with the archive's header written
          // below.
          currentMDStream = new FileStream(m_currentMetadataFilePath, FileMode.Create, FileAccess.Write, FileShare.None);

          DatabaseArchiveData header = this.GetArchiveMetadata(filestream, label, false, false);
          if(loggerDatabase.IsDebugEnabled)
          {
            loggerDatabase.Debug("Copying archive metadata to current metadata");
          }
          this.SaveHeader(currentMDStream, header, header.Database, header.Resources, false);
          // Reading the header moved the stream position; LoadArchive needs the archive from its
          // first byte.
          filestream.Position = 0;
          if (loggerDatabase.IsDebugEnabled)
          {
            loggerDatabase.Debug("Loading archive data into current data");
          }
          this.LoadArchive(filestream);
          // Signalled only after a successful load.
          m_restoreOperationCompleted.Set();
        }
        catch (Exception ex)
        {
          loggerDatabase.Error("Unable to restore database from server archive named \"" + label + "\".", ex);
          // IOException and its subclasses map to ReadingError and everything else to
          // ErrorDuringOperation. The catch does not return, so cleanup and the restart below
          // still run after a failed restore.
          result.Status = ex is IOException ? RestoreState.ReadingError : RestoreState.ErrorDuringOperation;
          result.SystemError = ex;
          FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.OTHER, Severity.ERROR, source.ToString(), string.Empty, JournalTypeID.SERVER_DATABASE_RESTORE, result.Status.ToString(), AlertState.NOT_APPLICABLE));
        }
        finally
        {
          // Both streams are closed on every path so the archive and metadata files are not left
          // locked.
          if (currentMDStream != null)
            currentMDStream.Close();
          if (filestream != null)
            filestream.Close();
        }
      }
      if (loggerDatabase.IsDebugEnabled)
      {
        loggerDatabase.Debug("Deleting orphan resources");
      }
      // Reached by every Portal and File path except the early not-found returns, including
      // failures and portal timeouts.
      DALAccessor.Instance.DataLayer.DeleteNotInDBResources();

      const int restartDelay = 10000; //10s
      if(loggerDatabase.IsInfoEnabled)
      {
        loggerDatabase.Info("Restore operation end, restarting in " + restartDelay + " ms");
      }

      // Clearing the shared flag lets the next Export or Import start without being refused as
      // UnableToStart.
      m_importExportProcessing = false;
      //Now that everything's done, restart the gateway.
      new Thread( delegate() {
        // Sleeping on a separate thread lets this method return its result to the caller before
        // the restart begins.
        Thread.Sleep(restartDelay);
        this.Restart();
      }
      ){Name="Delayed restart after restore operation", IsBackground=true}.Start();
      systemLogger.Info("database restore end");
      return result;
    }

    /// <summary>
    /// Tells whether a path resolves to a location inside the given directory.
    /// </summary>
    private static bool IsInsideDirectory(string path, string directory)
    {
      // A null or empty directory resolves to the current working directory.
      string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
      // The trailing separator stops a sibling from matching: with base C:\backup,
      // C:\backupOld\a.bak does not start with C:\backup\ and is rejected.
      if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        basePath += Path.DirectorySeparatorChar;
      // Both sides are absolute, so ".." segments are resolved before the prefix test; the
      // comparison ignores case.
      return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Export the database (If archive is huge it can be exported by partial data)
    /// </summary>
    /// <param name="exportInfo">info w/ offset to data and export option</param>
    /// <param name="withResources">True to backup resources too; false otherwise</param>
    /// <returns>An object which contain status and data.</returns>
    public ExportStatusData Export(DatabaseArchiveData exportInfo, bool withResources)
    {
      // Success is the default, so a portal export with an empty label returns Success with no
      // content.
      ExportStatusData result = new ExportStatusData();
      result.Status = ExportState.Success;
      //****************************************
      //******* Export From Portal *************
      //****************************************
      if (exportInfo.Location == StoragePlace.Portal)
      {
        if (!string.IsNullOrEmpty(exportInfo.Label))
        {
          Thread portalThread = new Thread(delegate()
          {
            try
            {
              if (m_Core.PortalManagerEngine != null)
              {
                // A null content here with Success means the portal engine was missing or returned
                // nothing.
                result.Content = m_Core.PortalManagerEngine.GetPortalArchive(exportInfo.Label);
              }
            }
            catch (ThreadAbortException)
            {
            }
          });

          portalThread.Name = "Portal export action";
          portalThread.IsBackground = true;
          portalThread.Start();

          // Wait for 2 minutes for the end of export process, kill the thread after
          if (!portalThread.Join(120000))
          {
            // After a timeout any content is discarded and the status becomes NoResponse.
            portalThread.Abort();
            loggerDatabase.Error("Portal does not respond or network is too slow during an export operation.");
            result.Content = null;
            result.Status = ExportState.NoResponse;
          }

          if (result.Status != ExportState.Success)
          {
            // Only the timeout above changes the status in this branch, so this journal entry
            // records a NoResponse.
            FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.OTHER, Severity.ERROR, StoragePlace.Portal.ToString(), string.Empty, JournalTypeID.SERVER_DATABASE_EXPORT, result.Status.ToString(), AlertState.NOT_APPLICABLE));
          }
        }
        else
          loggerDatabase.Warn("No archive exported from portal, none is selected!");                
      }
      //****************************************      
      //* Export From Local or Flash Card mode *
      //****************************************      
      else if (exportInfo.Location == StoragePlace.File || exportInfo.Location == StoragePlace.MemoryCard)
      {
        // Initialize export here
        // - Check if a process is not in progress
        if (exportInfo.BeginBackup  && m_importExportProcessing)
        {
          // - if in progress but timout not occured, error return
          if (DateTime.Now.Subtract(m_importExportProcessingStartDate) < m_maxImportExportDuration)
          {
            // A second operation is refused only while the running one is younger than
            // m_maxImportExportDuration; after that it is treated as stale and replaced.
            result.Status = ExportState.UnableToStart;
            return result;
          }
        }

        // close export operation
        if (exportInfo.EndBackup && m_importExportProcessing)
        {
          // A caller that sends EndBackup while an operation is still marked in progress cancels
          // it. The archive is discarded, the flag is cleared and ErrorDuringOperation is
          // returned. A normal finish clears the flag first, so it never lands here.
          result.Status = ExportState.ErrorDuringOperation;
          m_importExportProcessing = false;
          lock (m_exportArchive)
          {
            m_exportArchive.Close();
            m_exportArchive = null;
          }
          return result;
        }

        FileStream filestream = null;
        try
        {
          if (exportInfo.BeginBackup)
          {
            // Clearing BeginBackup on the shared object makes the returned BeginBackup false, so
            // the following calls continue the operation.
            exportInfo.BeginBackup = false;
            m_importExportProcessingStartDate = DateTime.Now;
            m_importExportProcessing = true;
            if(loggerDatabase.IsInfoEnabled)
            {
              loggerDatabase.Info("Starting export operation");
            }
            // - update process to say that the current process is doing
            if (m_exportArchive != null)
            {
              // Drops a stream left behind by a stale operation before a new one is opened.
              m_exportArchive.Close();
              m_exportArchive = null;
            }

            if (!string.IsNullOrEmpty(exportInfo.Label))
            {
              // Export from existing backup file
              if ((!IsInsideDirectory(exportInfo.Label, DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup) &&
                   !IsInsideDirectory(exportInfo.Label, DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup)) ||
                  !File.Exists(exportInfo.Label))
                throw new InvalidOperationException("Unable to find archive named \"" + exportInfo.Label + "\" to export.");

              // An existing file is already complete, so m_exportResult is marked finished at once
              // and only the chunking below remains.
              m_exportArchive = new FileStream(exportInfo.Label, FileMode.Open, FileAccess.Read, FileShare.None);
              m_exportResult = new ExportStatusData();
              lock (m_exportResult)
              {
                m_exportResult.Status = ExportState.Success;
                m_exportResult.EndBackup = true;
              }
            }
            else
            {
              // Without a label the archive is built in memory, and this fixed label is what
              // SaveHeader records in the metadata at the end.
              exportInfo.Label = "domovea Backup";
              m_exportArchive = new MemoryStream();
              m_exportResult = new ExportStatusData();
              // The background writer fills m_exportArchive while later calls read chunks from it.
              // m_exportResult keeps EndBackup false until SaveArchive returns, so the export
              // cannot end early.
              new Thread(delegate()
              {
                try
                {                                    
                  SaveArchive(exportInfo, true, withResources, m_exportArchive);
                  lock (m_exportResult)
                  {
                    m_exportResult.Status = ExportState.Success;
                    m_exportResult.EndBackup = true;
                  }
                }
                catch (Exception ex)
                {
                  lock (m_exportResult)
                  {
                    // The mapping matches the one in the outer catch; the exception is stored so
                    // the next Export call can rethrow it.
                    if (ex is InvalidOperationException)
                      m_exportResult.Status = ExportState.UnableToFindingArchive;
                    else if (ex is IOException)
                      m_exportResult.Status = ExportState.ReadingError;
                    else if (ex is OutOfMemoryException)
                      m_exportResult.Status = ExportState.OutOfMemoryError;
                    else
                      m_exportResult.Status = ExportState.ErrorDuringOperation;
                    m_exportResult.SystemError = ex;
                  }
                }
              }
              ){Name="Asynchronous export operation", IsBackground=true}.Start();
            }
          }

          lock (m_exportArchive)
          {
            // Chunk size is the smaller of m_maxChunkSize and the bytes not yet sent. With a limit
            // of 1000, a length of 2500 and an offset of 2000, it is 500. A size of 0 or less
            // leaves Content null, for example when the writer has not produced new bytes yet.
            int size = Math.Min(m_maxChunkSize, (int)m_exportArchive.Length - exportInfo.CurrentBackupOffset);
            if (size > 0)
            {
              result.Content = new byte[size];
              // The stream's own position belongs to the background writer, so it is saved and
              // restored around this read.
              long position = m_exportArchive.Position;
              m_exportArchive.Position = exportInfo.CurrentBackupOffset;
              // The offset advances by the bytes actually read, which can be fewer than requested.
              exportInfo.CurrentBackupOffset += m_exportArchive.Read(result.Content, 0, result.Content.Length);
              m_exportArchive.Position = position;
            }
          }

          lock (m_exportResult)
          {
            if (m_exportResult.Status != ExportState.Success)
            {
              if (m_exportResult.SystemError != null)
              {
                // A failure recorded by the background writer is rethrown here so the catch below
                // maps it, journals it and closes the archive.
                throw m_exportResult.SystemError;
              }
            }
          }

          lock (m_exportArchive)
          {
            // The export ends only when the writer has finished and every byte has been handed to
            // the caller.
            if (m_exportResult.EndBackup && exportInfo.CurrentBackupOffset == m_exportArchive.Length)
            {
              // - to end
              exportInfo.EndBackup = true;
              // write metadata file of backup  
              filestream = new FileStream(m_currentMetadataFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
              // The metadata file is written from exportInfo, which carries the label set at the
              // start.
              this.SaveHeader(filestream, exportInfo, true, true, true);

              if (m_exportArchive != null)
              {
                m_exportArchive.Close();
                m_exportArchive = null;
              }
              if(loggerDatabase.IsInfoEnabled)
              {
                loggerDatabase.Info("Export operation end");
              }
              // Clearing the flag here means a later EndBackup from the caller does not reach the
              // cancel branch above.
              m_importExportProcessing = false;
            }
          }

          // The caller sends these values back on its next call to continue from this offset.
          result.BeginBackup = exportInfo.BeginBackup;
          result.EndBackup = exportInfo.EndBackup;
          result.CurrentBackupOffset = exportInfo.CurrentBackupOffset;
        }
        catch (Exception ex)
        {
          // Discarding the archive forces the caller to start again with BeginBackup.
          if (m_exportArchive != null)
          {
            m_exportArchive.Close();
            m_exportArchive = null;
          }
          loggerDatabase.Error("An error occured during export operation", ex);
          if (ex is InvalidOperationException)
            result.Status = ExportState.UnableToFindingArchive;
          else if (ex is IOException)
            result.Status = ExportState.ReadingError;
          else if (ex is OutOfMemoryException)
            result.Status = ExportState.OutOfMemoryError;
          else
            result.Status = ExportState.ErrorDuringOperation;
          result.SystemError = ex;
          FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.OTHER, Severity.ERROR, StoragePlace.File.ToString(), string.Empty, JournalTypeID.SERVER_DATABASE_EXPORT, result.Status.ToString(), AlertState.NOT_APPLICABLE));
          // Clearing the flag lets a new export or import start at once instead of waiting out
          // m_maxImportExportDuration.
          m_importExportProcessing = false;
        }
        finally
        {
          if (filestream != null)
            filestream.Close();
        }
      }

      return result;
    }

    public ImportStatusData ImportPureDatabase(byte[] databaseContent)
    {
      systemLogger.Info("database import sdf start");
      ImportStatusData result = new ImportStatusData();
      result.Status = ImportState.Success;
      // GetTempFileName creates an empty file with a unique name, which the stream below
      // overwrites.
      string tmpFilePath = Path.GetTempFileName();
      FileStream filestream = null;

      try
      {
        // ReadWrite sharing is used because this stream is still open while the data layer tests
        // and copies the file.
        filestream = new FileStream(tmpFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        filestream.Write(databaseContent, 0, databaseContent.Length);
        // A file that fails the data layer's test returns InvalidDatabase, with no copy and no
        // restart.
        if (DALAccessor.Instance.DataLayer.TestDatabaseFile(tmpFilePath))
        {
          try
          {
            // The connection is locked while the live database file is overwritten and unlocked in
            // the finally, even when the copy throws.
            DALAccessor.Instance.DataLayer.LockConnection(true);
            File.Copy(tmpFilePath, Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectory, DALAccessor.Instance.DataLayer.DatabaseName), true);
            // Resources with no entry in the new database are deleted.
            DALAccessor.Instance.DataLayer.DeleteNotInDBResources();

            const int restartDelay = 2500; //2.5s
            if(loggerDatabase.IsInfoEnabled)
            {
              loggerDatabase.Info("Import operation end, restarting in " + restartDelay + " ms");
            }

            m_importExportProcessing = false;
            //Now that everything's done, restart the gateway.
            new Thread(delegate()
            {
              // The event is set by the restart thread itself, just before the delay.
              m_restoreOperationCompleted.Set();
              //DataLayer has no way to reconnect to a new database file, so we restart.
              Thread.Sleep(restartDelay);
              this.Restart();
            }
            ){Name="Delayed restart after import (sdf) operation", IsBackground=true}.Start();
          }
          catch (Exception)
          {
            // Rethrowing sends copy failures to the outer catch, after the finally has unlocked
            // the connection.
            throw;
          }
          finally
          {
            DALAccessor.Instance.DataLayer.UnlockConnection();
          }
        }
        else
        {
          loggerDatabase.Error("Imported database file connection test failed.");
          result.Status = ImportState.InvalidDatabase;
        }
      }
      catch (Exception ex)
      {
        loggerDatabase.Error("An error occured during pure database import operation", ex);
        // Only OutOfMemoryException gets its own status; every other failure is
        // ErrorDuringOperation.
        if (ex is OutOfMemoryException)
          result.Status = ImportState.OutOfMemoryError;
        else
          result.Status = ImportState.ErrorDuringOperation;
        result.SystemError = ex;
        FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.OTHER, Severity.ERROR, string.Empty, string.Empty, JournalTypeID.SERVER_DATABASE_IMPORT, result.Status.ToString(), AlertState.NOT_APPLICABLE));
      }
      finally
      {
        // The temporary file is deleted only when the stream was opened, after closing the stream
        // that still holds it.
        if (filestream != null)
        {
          filestream.Close();
          File.Delete(tmpFilePath);
        }
      }

      systemLogger.Info("database import sdf end");
      return result;
    }

    /// <summary>
    /// Import the database (If archive is huge it can be imported by partial data)
    /// </summary>
    /// <param name="importInfo">info w/ offset to data, total size, original size (compressed size)</param>    
    /// <param name="withResources">True to restore resources too; false otherwise</param>
    public ImportStatusData Import(DatabaseImportData importInfo, bool withResources)
    {
      // Wait for the end of restore operation
      m_restoreOperationCompleted.Reset();

      // Pure database
      if (importInfo.CurrentBackupOffset == -1000)
      {
        // A CurrentBackupOffset of -1000 routes the whole content to ImportPureDatabase. The event
        // reset above is set again only by that method's restart thread.
        return ImportPureDatabase(importInfo.DataBaseContent);
      }

      ImportStatusData result = new ImportStatusData();
      result.Status = ImportState.Success;
      //Set in import archive mode.
      if (importInfo.BeginBackup && m_importExportProcessing)
      {
        if (DateTime.Now.Subtract(m_importExportProcessingStartDate) < m_maxImportExportDuration)
        {
          // The same age rule as Export refuses an import while another operation is younger than
          // m_maxImportExportDuration.
          result.Status = ImportState.UnableToStart;
          return result;
        }
      }

      FileStream filestream = null;
      try
      {
        if (importInfo.BeginBackup)
        {
          // Starting an import marks the shared flag and replaces any half-received archive with
          // an empty stream.
          m_importExportProcessing = true;
          m_importExportProcessingStartDate = DateTime.Now;
          if (loggerDatabase.IsInfoEnabled)
          {
            loggerDatabase.Info("Starting import operation");
          }
          // - update process to say that the current process is doing
          if (m_importArchive != null)
          {
            m_importArchive.Close();
            m_importArchive = null;
          }
          m_importArchive = new MemoryStream();
        }

        if (importInfo.DataBaseContent != null && importInfo.DataBaseContent.Length > 0)
        {
          // CurrentBackupOffset is the total received once this chunk is included, not where the
          // chunk starts. A 1000-byte first chunk carries 1000 and a following 500-byte chunk
          // carries 1500. A mismatch throws and is reported as ArchiveMismatch.
          if (importInfo.CurrentBackupOffset != m_importArchive.Length + importInfo.DataBaseContent.Length)
            throw new InvalidOperationException("Import file offset does not match current length plus chunk size: " + importInfo.CurrentBackupOffset + " != " + m_importArchive.Length + " + " + importInfo.DataBaseContent.Length);
          // Sizing the buffer to the expected total before writing means the write does not have
          // to grow it.
          m_importArchive.Capacity = importInfo.CurrentBackupOffset;
          m_importArchive.Write(importInfo.DataBaseContent, 0, importInfo.DataBaseContent.Length);
        }
           
        //if import is end
        if (importInfo.EndBackup)
        {
          // Update backup metadata  
          m_importArchive.Position = 0;
          // A null or empty chunk is skipped, so a final call may carry only EndBackup. The header
          // is read from the start of the assembled archive and becomes the current metadata.
          DatabaseArchiveData header = this.GetArchiveMetadata(m_importArchive, "", false, false);
          filestream = new FileStream(m_currentMetadataFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
          this.SaveHeader(filestream, header, true, true, false);

          // Rewound because reading the header moved the position, and LoadArchive reads from the
          // first byte.
          m_importArchive.Position = 0;
          LoadArchive(m_importArchive);

          if (m_importArchive != null)
          {
            // The assembled archive is released once loaded, since the device restarts anyway.
            m_importArchive.Close();
            m_importArchive = null;
          }

          const int restartDelay = 2500;
          if (loggerDatabase.IsInfoEnabled)
          {
            loggerDatabase.Info("Import operation end, restarting in " + restartDelay + " ms");
          }

          // Clearing the flag before the restart thread starts lets status queries and new
          // operations proceed during the 2.5 second delay.
          m_importExportProcessing = false;
          //Now that everything's done, restart the gateway.
          new Thread(delegate()
          {
            m_restoreOperationCompleted.Set();
            //DataLayer has no way to reconnect to a new database file, so we restart.
            Thread.Sleep(restartDelay);
            this.Restart();
          }
          ){Name="Delayed restart after import operation", IsBackground=true}.Start();
        }
      }
      catch (Exception ex)
      {
        // Any failure discards the partial archive, so the caller must begin again with
        // BeginBackup; the flag is cleared below.
        if (m_importArchive != null)
        {
          m_importArchive.Close();
          m_importArchive = null;
        }
        loggerDatabase.Error("An error occured while operating import", ex);
        if (ex is InvalidOperationException)
          result.Status = ImportState.ArchiveMismatch;
        else if (ex is OutOfMemoryException)
          result.Status = ImportState.OutOfMemoryError;
        else
          result.Status = ImportState.ErrorDuringOperation;
        result.SystemError = ex;
        FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.OTHER, Severity.ERROR, string.Empty, string.Empty, JournalTypeID.SERVER_DATABASE_IMPORT, result.Status.ToString(), AlertState.NOT_APPLICABLE));
        m_importExportProcessing = false;
      }
      finally
      {
        if (filestream != null)
          filestream.Close();
      }

      // The caller uses these values, unchanged by this method, to send its next chunk.
      result.BeginBackup = importInfo.BeginBackup;
      result.EndBackup = importInfo.EndBackup;
      result.CurrentBackupOffset = importInfo.CurrentBackupOffset;

      return result;
    }
  }
}
