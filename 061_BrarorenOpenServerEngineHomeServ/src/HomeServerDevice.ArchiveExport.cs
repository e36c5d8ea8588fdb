/*
 * Runs the archive export session that a client drives by polling. StartSession hands out one
 * session id at a time under m_SessionLock, and the export methods check it before doing anything
 * else. The first matching export call starts a background thread that builds the archive and
 * returns CREATING_ARCHIVE at once. Later calls report progress, the finished result, or a failure
 * read from the shared session fields. When an archive is ready, a one-shot timer calls
 * CleanExportData after OPERATION_TIMEOUT, and EndArchiveSession commits or aborts through the
 * same cleanup delegate.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Framework.NetUtils.Ephemeride;


using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.IO.Compression;


#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Open Server HomeServer module.
    /// </summary>
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {

        /// <summary>
        /// this method build the response to the client that asks for an archive content with PORTAL value
        /// </summary>
        /// <param name="sessionId">archive session identifier</param>
        /// <param name="content">content  of the archive</param>
        /// <returns>an object that contains status for the operation, archive content if the operation had succeeded and if the client do not call EndArchiveSession a timeout will finally elaps and the archive session will be closed</returns>
        private ExportStatusData ExportServerPortalV2(System.Guid sessionId, Content content)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("ExportServerV2 start " + sessionId);
            }
            // The result is returned as constructed, with no status set here, when content is null
            // or the session id is empty. Those two cases are only logged.
            ExportStatusData result = new ExportStatusData();
            // Three session fields are copied inside the lock so the decisions below work on one
            // consistent snapshot, while the slow work runs outside the lock.
            if (content != null && sessionId != System.Guid.Empty)
            {
                bool sameSessionIds = false;
                bool exportLocalDone = false;
                bool exportDataFailed = false;
                lock (m_SessionLock)
                {
                    if (m_SessionId == sessionId)
                    {
                        sameSessionIds = true;
                        exportLocalDone = m_LocalExportDone;
                        exportDataFailed = m_ExportDataFailed;
                    }
                }
                if (sameSessionIds)
                {

                    // A finished export wins over a failure flag, and both win over starting a new
                    // export. So a poll after completion always returns the stored result, even if
                    // a later run failed.
                    if (exportLocalDone)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("ExportV2 backup operation ended " + sessionId);
                        }
                        lock (m_SessionLock)
                        {
                            // m_ExportResult is the same ExportStatusData object that the
                            // background thread filled in and published under the lock.
                            result = m_ExportResult;
                        }
                    }
                    else if (exportDataFailed)
                    {
                        // m_ExportDataFailed is set by the thread's catch block. It stays true
                        // until StartSession resets it, so every poll in this session reports
                        // MEMORY.
                        result.Status = ExportState.MEMORY;
                    }

                    else if (m_ArchiveCreationThread == null || m_ArchiveCreationThread.Join(0))
                    {
                        // Join(0) returns immediately: true when the previous thread has finished,
                        // false while it still runs. This lambda is created and invoked at once
                        // with a null argument that it ignores. Its body runs on the caller's
                        // thread; only the Thread it creates runs in the background.
                        Action<object> exportAction = (o) =>
                             {
                                 if (loggerDatabase.IsInfoEnabled)
                                 {
                                     loggerDatabase.Info("ExportServerV2 new backup operation started " + sessionId);
                                 }

                                 // This is the directory of the executing assembly's first module.
                                 // It is also the base path the thread uses to store the archive.
                                 string modulePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                                 bool createArchive = true;
                                 // The archive-count limit is checked only for server storage and
                                 // only when the folder already exists. A missing folder lets the
                                 // export go on, and the thread creates the folder later.
                                 if (content.Location == StoragePlace.SERVER)
                                 {
                                     if (Directory.Exists(modulePath + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty)))
                                     {
                                         if (loggerDatabase.IsInfoEnabled)
                                         {
                                             loggerDatabase.Info("Backup folder found " + modulePath + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty));
                                         }
                                         // Directory.GetFiles counts files only, not subfolders.
                                         // For a manual export the automatic subfolder's files are
                                         // therefore not counted. Example: with MAXMANUALARCHIVE
                                         // equal to 5 and 5 files already present, the status
                                         // becomes TOO_MANY_ARCHIVES and no thread starts.
                                         if (Directory.GetFiles(modulePath + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty)).Length >= MAXMANUALARCHIVE)
                                         {
                                             if (loggerDatabase.IsInfoEnabled)
                                             {
                                                 loggerDatabase.Info("There are too many archives on hbox content.IsAutomatic = " + content.IsAutomatic);
                                             }
                                             result.Status = ExportState.TOO_MANY_ARCHIVES;
                                             createArchive = false;
                                         }
                                     }
                                     else
                                     {
                                         if (loggerDatabase.IsInfoEnabled)
                                         {
                                             loggerDatabase.Info("No backup folder found " + modulePath + BACKUPFOLDER);
                                         }
                                     }
                                 }
                         
                                 if (createArchive)
                                 {
                                     // Registering CleanExportData as EndSession lets
                                     // EndArchiveSession release the archive, timer and thread for
                                     // this export.
                                     this.EndSession = this.CleanExportData;
                                     m_ArchiveCreationThread = new Thread(
                                          () =>
                                          {
                                              // The thread writes into the same result object that
                                              // this call returns. The stored result is later read
                                              // back through m_ExportResult.
                                              this.ExportLocalPortailThreadMethod(content, modulePath, result);
                                          });
                                     m_ArchiveCreationThread.Name = "Thread used to create an archive";
                                     m_ArchiveCreationThread.Start();
                                     // This status is set after the thread starts, on the object
                                     // the caller receives now.
                                     result.Status = ExportState.CREATING_ARCHIVE;
                                 }
                             };
                        exportAction(null);
                    }
                    else
                    {
                        // The previous thread is still running, so the client is simply told to
                        // poll again.
                        result.Status = ExportState.CREATING_ARCHIVE;
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("ExportServerV2 backup operation running " + sessionId);
                        }
                    }
                }
                else
                {
                    // A mismatched id never touches the shared export state.
                    result.Status = ExportState.NOT_SAME_SESSION_ID;
                    loggerDatabase.Error("the session id doesn't correspond to the initialized session");
                }
            }
            else if (content == null)
            {
                loggerDatabase.Error("the content file is null can't export data");
            }
            else if (sessionId == Guid.Empty)
            {
                loggerDatabase.Error("the session id is empty, you have to call StartSession first");
            }
            return result;
        }

        /// <summary>
        /// this method export local archive where archive is exported and sent to portal
        /// </summary>
        /// <param name="content">archive content</param>
        /// <param name="path">local path to use to create archive</param>
        /// <param name="exportStatusData">the data of export status</param>
        private void ExportLocalPortailThreadMethod(Content content, string path, ExportStatusData exportStatusData)
        {
            // Every archive written by this method gets a unique file name from a new Guid,
            // whether it is automatic or manual.
            content.FileName = MANUALARCHIVENAME + Guid.NewGuid() + ".ddb";

            Stream archiveStream = null;
            try
            {
                #region define archive content

                // The base archive is built first. Camera presets, if any, are then added on top,
                // and archiveStream is replaced by the stream the Archive writer produces.
                archiveStream = CreateArchive(content);
                // This presets path is based on the core's server directory, not on the module
                // path passed in as path.
                string presetsDirectoryPath = Path.Combine(this.m_Core.HomeAutomationServerDirectory, @"Data\CameraPresets");
                if (Directory.Exists(presetsDirectoryPath))
                {
                    Action<string> addFilesToArchive;
                    using (Archive archive = new Archive(archiveStream))
                    {
                        if (logger.IsInfoEnabled)
                        {
                            logger.InfoFormat("Presets folder has been found: {0}", presetsDirectoryPath);
                        }
                        // Only files directly inside each first-level subfolder of the presets
                        // folder are added. Files placed directly in the presets folder, or nested
                        // deeper, are not read.
                        String[] subdirectoryEntries = Directory.GetDirectories(presetsDirectoryPath);
                        List<string> directoryList = new List<string>(subdirectoryEntries);
                        addFilesToArchive = (directory) =>
                                            {
                                                string[] files = Directory.GetFiles(directory);
                                                List<string> fileList = new List<string>(files);
                                                fileList.ForEach(file =>
                                                                     {
                                                                         using (FileStream stream = File.OpenRead(file))
                                                                         {
                                                                             // The whole preset file is loaded into memory with a
                                                                             // single Read call, sized by the stream length.
                                                                             byte[] bytes = new byte[stream.Length];
                                                                             stream.Read(bytes, 0, (int)stream.Length);
                                                                             // Entries are named only by file name under the
                                                                             // CAMERA_PRESET category. Two subfolders holding the
                                                                             // same file name therefore add two entries with one
                                                                             // name.
                                                                             archive.AddFileToArchive(ArchiveContent.CAMERA_PRESET.ToString(), Path.GetFileName(file), bytes);
                                                                         }
                                                                     });
                                            };
                        directoryList.ForEach(addFilesToArchive);

                        // The stream returned by Write replaces the builder's stream. From here on
                        // it is the one stored, sent to the portal, and closed in the finally
                        // block.
                        archiveStream = archive.Write();
                    }
                }
                #endregion

                #region where to store the file

                if (content.Location == StoragePlace.SERVER)
                {
                    // Paths are joined by plain string concatenation, with no separator added
                    // here. The base backup folder is created before the automatic subfolder that
                    // lives inside it.
                    if (!Directory.Exists(path + BACKUPFOLDER))
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("Backup folder not found " + path + BACKUPFOLDER + " create it");
                        }
                        Directory.CreateDirectory(path + BACKUPFOLDER);
                    }
                    if (content.IsAutomatic
                        && !Directory.Exists(path + BACKUPFOLDER + AUTOFOLDER))
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("Auto Backup folder not found " + path + BACKUPFOLDER + AUTOFOLDER + " create it");
                        }
                        Directory.CreateDirectory(path + BACKUPFOLDER + AUTOFOLDER);
                    }

                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("Save archive on file system " + path + BACKUPFOLDER + content.FileName);
                    }
                    // The automatic subfolder is inserted only for automatic archives. Example: a
                    // manual export gives path + BACKUPFOLDER + FileName.
                    string filepath = path + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + content.FileName;
                    using (FileStream fileStream = File.Open(filepath, FileMode.Create))
                    {
                        // The whole archive is copied through one byte buffer of its full length,
                        // using a single Read from the stream's current position.
                        byte[] buffer = new byte[archiveStream.Length];
                        archiveStream.Read(buffer, 0, buffer.Length);
                        fileStream.Write(buffer, 0, buffer.Length);
                    }
                    // Server storage reports RESULT_OK once the file is written. Any I/O exception
                    // goes to the catch below and marks the export as failed.
                    exportStatusData.Status = ExportState.RESULT_OK;

                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("Save archive on file system done");
                    }
                }

                else if (content.Location == StoragePlace.PORTAL)
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("Save archive on portal");
                    }
                    // The size limit is strict: an archive of exactly PORTAL_ARCHIVE_MAX_SIZE
                    // bytes gets ARCHIVE_TOO_BIG and is never sent.
                    if (archiveStream.Length < PORTAL_ARCHIVE_MAX_SIZE)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            byte[] buffer = new byte[archiveStream.Length];
                            archiveStream.Read(buffer, 0, buffer.Length);
                            memoryStream.Write(buffer, 0, buffer.Length);

                            // The archive bytes are copied into a MemoryStream, and that stream is
                            // passed to the portal upload together with the label, comment and
                            // automatic flag.
                            BackupState backupState = m_Core.PortalManagerEngine.BackupToPortal(content.Label, content.Comment, content.IsAutomatic, memoryStream);
                            // Each listed BackupState maps to an ExportState. Several are renamed,
                            // for example SYSTEM_MEMORY_ERROR becomes TOO_MANY_ARCHIVES and
                            // SYSTEM_NO_FREE_SPACE becomes MEMORY. Any value not listed leaves the
                            // status unchanged.
                            switch (backupState)
                            {
                                case BackupState.COMMUNICATION_ERROR:
                                    exportStatusData.Status = ExportState.COMMUNICATION_ERROR;
                                    break;
                                case BackupState.NO_MACHINE_BOX_EXISTING:
                                    exportStatusData.Status = ExportState.NO_LOCAL_ARCHIVE;
                                    break;
                                case BackupState.SYSTEM_MEMORY_ERROR:
                                    exportStatusData.Status = ExportState.TOO_MANY_ARCHIVES;
                                    break;
                                case BackupState.LABEL_ALREADY_EXISTING:
                                    exportStatusData.Status = ExportState.LABEL_ALREADY_EXISTING;
                                    break;
                                case BackupState.UNKNOWN_ERROR:
                                    exportStatusData.Status = ExportState.UNKNOWN_ERROR;
                                    break;
                                case BackupState.RESULT_OK:
                                    exportStatusData.Status = ExportState.RESULT_OK;
                                    break;
                                case BackupState.SYSTEM_NO_FREE_SPACE:
                                    exportStatusData.Status = ExportState.MEMORY;
                                    break;
                            }
                        }
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("Save archive on portal done");
                        }
                    }
                    else
                    {
                        exportStatusData.Status = ExportState.ARCHIVE_TOO_BIG;
                    }
                }

                #endregion
                // The result is published only if the session was not aborted meanwhile. After an
                // abort, the outcome is dropped and no cleanup timer is started.
                lock (m_SessionLock)
                {
                    if (!m_SessionAbort)
                    {
                        m_ExportResult = exportStatusData;
                        m_LocalExportDone = true;
                        // With a zero period, System.Threading.Timer fires once. After
                        // OPERATION_TIMEOUT it calls CleanExportData, which ends the session if
                        // the client has not done so.
                        m_RollbackTimer = new Timer(new TimerCallback(this.CleanExportData), null, OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));
                    }
                }
            }
            catch (Exception ex)
            {
                lock (m_SessionLock)
                {
                    // The failure flag is what ExportServerPortalV2 reports as MEMORY on the next
                    // poll.
                    m_ExportDataFailed = true;
                }
                logger.Error("An error occured into ExportLocalPortailThreadMethod", ex);
            }
            finally
            {
                // This closes whichever stream archiveStream last referred to, including after a
                // failure.
                if (archiveStream != null)
                {
                    archiveStream.Close();
                }
            }
        }

        /// <summary>
        /// this method build the response to the client that asks for an archive content with LOCAL value
        /// </summary>
        /// <param name="sessionId">archive session identifier</param>
        /// <param name="content">content  of the archive</param>
        /// <returns>an object that contains status for the operation, archive content if the operation had succeeded and if the client do not call EndArchiveSession a timeout will finally elaps and the archive session will be closed</returns>
        private ExportStatusData ExportLocalV2(Guid sessionId, Content content)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("ExportLocalV2 start " + sessionId);
            }
            // As in the portal variant, a null content or an empty session id only logs, and the
            // result keeps its constructed values.
            ExportStatusData result = new ExportStatusData();
            if (content != null && sessionId != Guid.Empty)
            {
                bool sameSessionIds = false;
                bool archiveCreated = false;
                bool exportDataFailed = false;
                lock (m_SessionLock)
                {
                    if (m_SessionId == sessionId)
                    {
                        sameSessionIds = true;
                        // For local export, completion is signalled by m_Archive being non-null,
                        // not by m_LocalExportDone.
                        archiveCreated = m_Archive != null;
                        exportDataFailed = m_ExportDataFailed;
                    }
                }
                if (sameSessionIds)
                {

                    if (archiveCreated)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("ExportLocalV2 backup operation ended " + sessionId);
                        }
                        // The archive is read into one array of its full length. Then it is
                        // closed, disposed and cleared, so each built archive is handed out once.
                        // A following poll, with the thread finished, starts a new build.
                        byte[] archiveContent = new byte[m_Archive.Length];
                        lock (m_SessionLock)
                        {
                            m_Archive.Read(archiveContent, 0, archiveContent.Length);
                            m_Archive.Close();
                            m_Archive.Dispose();
                            m_Archive = null; // if we don't do this, archive will leak
                            // RearmTimer is called while m_SessionLock is held, right after the
                            // archive is released.
                            RearmTimer();
                        }
                        result.Content = archiveContent;
                        result.Status = ExportState.RESULT_OK;
                    }
                    else if (exportDataFailed)
                    {
                        result.Status = ExportState.MEMORY;
                    }

                    else if (m_ArchiveCreationThread == null || m_ArchiveCreationThread.Join(0))
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("ExportV2 new backup operation started " + sessionId);
                        }
                        // Example poll sequence: call one starts the thread and returns
                        // CREATING_ARCHIVE. Calls made while the thread runs also return
                        // CREATING_ARCHIVE. The first call after m_Archive is set returns
                        // RESULT_OK with the bytes.
                        this.EndSession = this.CleanExportData;
                        m_ArchiveCreationThread = new Thread(
                            () =>
                            {
                                try
                                {
                                    // The archive is built outside the lock and only published
                                    // inside it, so polls are not blocked during the build.
                                    Stream archiveStream = CreateArchive(content);
                                    lock (m_SessionLock)
                                    {
                                        // If the session was aborted during the build, the stream
                                        // is neither stored nor given a cleanup timer.
                                        if (!m_SessionAbort)
                                        {
                                            if (loggerDatabase.IsInfoEnabled)
                                            {
                                                loggerDatabase.Info("Start Rollback thread");
                                            }
                                            m_Archive = archiveStream;
                                            // This is the same one-shot timer as in the portal
                                            // path. It clears the unclaimed archive after
                                            // OPERATION_TIMEOUT.
                                            m_RollbackTimer = new Timer(new TimerCallback(this.CleanExportData), null, OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lock (m_SessionLock)
                                    {
                                        // Any build exception marks the session failed, and
                                        // ExportLocalV2 then returns MEMORY on the next poll.
                                        m_ExportDataFailed = true;
                                    }
                                    loggerDatabase.Error("m_ArchiveCreationThread error", ex);
                                }
                            });
                        m_ArchiveCreationThread.Name = "Thread used to create an archive";
                        m_ArchiveCreationThread.Start();
                        result.Status = ExportState.CREATING_ARCHIVE;
                    }
                    else
                    {
                        // The build thread is still running, so the client must poll again.
                        result.Status = ExportState.CREATING_ARCHIVE;
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("ExportLocalV2 backup operation running " + sessionId);
                        }
                    }
                }
                else
                {
                    result.Status = ExportState.NOT_SAME_SESSION_ID;
                    loggerDatabase.Error("the session id doesn't correspond to the initialized session");
                }
            }
            else if (content == null)
            {
                loggerDatabase.Error("the content file is null can't export data");
            }
            else if (sessionId == Guid.Empty)
            {
                loggerDatabase.Error("the session id is empty, you have to call StartSession first");
            }
            return result;
        }

        /// <summary>
        /// this method build the response to the client that asks for an archive content with LOCAL value and
        /// PORTAL source
        /// This kind of call need selecting one token to get one content archive.
        /// </summary>
        /// <param name="sessionId">archive session identifier</param>
        /// <param name="content">content  of the archive</param>
        /// <returns>an object that contains status for the operation, archive content if the operation had succeeded and if the client do not call EndArchiveSession a timeout will finally elaps and the archive session will be closed</returns>
        private ExportStatusData ExportLocalV2FromPortal(Guid sessionId, Content content)
        {
            // Unlike the other export methods, this one does not check for an empty session id. A
            // mismatched id returns the result as constructed, with no status set.
            ExportStatusData result = new ExportStatusData();
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("ExportLocalV2FromServer");
            }
            if (content != null)
            {
                bool sameSessionIds = false;
                lock (m_SessionLock)
                {
                    if (m_SessionId == sessionId)
                    {
                        sameSessionIds = true;
                    }
                }

                if (sameSessionIds)
                {
                    //We create a thread so that we will wait for a given time the portal to respond
                    //If this max time is reached, then the thread is killed and we go on with the processing
                    Thread askForPortalArchiveThread = 
                        new Thread(() => 
                        {
                            try
                            {
                                // The portal download runs on its own thread and writes straight
                                // into result, so the caller can bound how long it waits.
                                result.Content = m_Core.PortalManagerEngine.GetPortalArchive(content.Label);
                                result.Status = ExportState.RESULT_OK;
                            }
                            catch(Exception ex)
                            {
                               logger.Error("ExportLocalV2FromPortal getting portal archive failed", ex); 
                               // Any download failure is reported as MEMORY.
                               result.Status = ExportState.MEMORY;
                            }
                        });
                    askForPortalArchiveThread.Name = "Thread used to get an archive on the portal";
                    askForPortalArchiveThread.Start();

                    // The caller waits at most 10000 ms. If the thread has not finished, it is
                    // aborted and the status is set to LABEL_ALREADY_EXISTING. This is the value
                    // the client receives for a portal timeout.
                    if (!askForPortalArchiveThread.Join(10000))
                    {
                        askForPortalArchiveThread.Abort();
                        string errorMessage = "Portal does not respond or network is too slow while retrieving its archives.";
                        loggerDatabase.Error(errorMessage);
                        //Error message is 'useless' in this method since we don't show it to the user, but we can log it
                        result.Status = ExportState.LABEL_ALREADY_EXISTING;
                    }
                }
            }
            else 
            {
                // A null content is the only case here that sets MEMORY without contacting the
                // portal.
                logger.Error("ExportLocalV2FromPortal content is null");
                result.Status = ExportState.MEMORY;
            }
            return result;
        }

        /// <summary>
        /// this method build the response to the client that asks for an archive content with LOCAL value and
        /// SERVER source
        /// This kind of call need selecting one token to get one content archive.
        /// </summary>
        /// <param name="sessionId">archive session identifier</param>
        /// <param name="content">content  of the archive</param>
        /// <returns>an object that contains status for the operation, archive content if the operation had succeeded and if the client do not call EndArchiveSession a timeout will finally elaps and the archive session will be closed</returns>
        private ExportStatusData ExportLocalV2FromServer(Guid sessionId, Content content)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("ExportLocalV2FromServer");
            }
            ExportStatusData result = new ExportStatusData();
            // A source file name is required because it names the stored archive to read back.
            if (content != null && !string.IsNullOrEmpty(content.SourceFileName))
            {
                bool sameSessionIds = false;
                lock (m_SessionLock)
                {
                    if (m_SessionId == sessionId)
                    {
                        sameSessionIds = true;
                    }
                }

                if (sameSessionIds)
                {
                    // The stored archive is read from the core's server directory, which is not
                    // necessarily the assembly directory used when storing.
                    string modulePath = this.m_Core.HomeAutomationServerDirectory;

                    if (Directory.Exists(modulePath + BACKUPFOLDER))
                    {
                        // An automatic archive requested while the automatic subfolder is missing
                        // returns NO_LOCAL_ARCHIVE straight away.
                        if (content.IsAutomatic && !Directory.Exists(modulePath + BACKUPFOLDER + AUTOFOLDER))
                        {
                            logger.Error("ExportLocalV2FromServer auto backup folder doesn't exists");
                            result.Status = ExportState.NO_LOCAL_ARCHIVE;
                            return result;
                        }

                        // Path.GetFileName keeps only the last path segment of SourceFileName. For
                        // reference files, the lowercased ReferenceExtension is appended. Example:
                        // SourceFileName "dir\a.ddb", manual, with IsReference true gives
                        // modulePath + BACKUPFOLDER + "a.ddb" + that extension.
                        string filePath = modulePath + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + Path.GetFileName(content.SourceFileName) + (content.IsReference ? DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower() : String.Empty);
                        if (File.Exists(filePath))
                        {
                            // The whole file is returned as the content in one byte array, filled
                            // by a single Read call.
                            using (FileStream fileStream = File.Open(filePath, FileMode.Open))
                            {
                                result.Content = new byte[fileStream.Length];
                                fileStream.Read(result.Content, 0, result.Content.Length);
                                result.Status = ExportState.RESULT_OK;
                            }
                        }
                        else
                        {
                            logger.Error("ExportLocalV2FromServer the file doen't exists " + filePath);
                            result.Status = ExportState.NO_LOCAL_ARCHIVE;
                        }
                    }
                    else
                    {
                        logger.Error("ExportLocalV2FromServer backup folder doesn't exists");
                        result.Status = ExportState.NO_LOCAL_ARCHIVE;
                    }
                }
            }
            else if (content == null)
            {
                logger.Error("ExportLocalV2FromServer content is null");
                // Both input errors report MEMORY. A mismatched session id, by contrast, leaves
                // the status unset.
                result.Status = ExportState.MEMORY;
            }
            else if (string.IsNullOrEmpty(content.SourceFileName))
            {
                logger.Error("ExportLocalV2FromServer SourceFileName is null or empty");
                result.Status = ExportState.MEMORY;
            }
            return result;
        }

        /// <summary>
        /// this method build an archive thanks to archive information present into the content
        /// </summary>
        /// <param name="content">content of the archive</param>
        /// <returns>a stream representing an archive content</returns>
        private Stream CreateArchive(Content content)
        {
            ArchiveBuilder archiveBuilder = new ArchiveBuilder();
            // The builder receives the directory of the executing assembly's first module as its
            // base directory.
            return archiveBuilder.CreateArchive(content, Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
        }

        /// <summary>
        /// this method open an archive session
        /// </summary>
        /// <returns>a session ID generate by server or ExportState.ExportState.SESSION_ALREADY_RUNNING</returns>
        public SessionData StartSession()
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("StartSession");
            }

            SessionData result = new SessionData();
            lock (m_SessionLock)
            {
                // Thanks to lock mechanism we are thread safe
                // Don't forget that this operation is heavy in resources so we don't want multiple export in same time
                m_SessionAbort = false;
                // m_SessionAbort is cleared on every call, even when another session is already
                // running. Only an empty id allows a new session, so one session exists at a time.
                if (m_SessionId == Guid.Empty)
                {
                    m_SessionId = Guid.NewGuid();
                    m_ExportDataFailed = false;
                    m_LocalExportDone = false;

                    result.SessionId = m_SessionId;
                    result.Result = ExportState.RESULT_OK;
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("A new session is has been created " + m_SessionId);
                    }
                }
                else
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("A session is already running");
                    }
                    // A refused request returns no session id, only this status.
                    result.Result = ExportState.SESSION_ALREADY_RUNNING;
                }
            }
            return result;
        }

        /// <summary>
        /// this method terminate an archive session
        /// </summary>
        /// <param name="idSession">the session ID to end</param>
        /// <param name="action">the action you want to do : COMMIT = 0  or ABORT = 1</param>
        /// <returns>a ExportState.ExportState to say if the session has been closed</returns>
        public ExportState EndArchiveSession(Guid idSession, ArchiveSessionOperation action)
        {
            ExportState result = ExportState.RESULT_OK;
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("EndArchiveSession " + idSession + " action " + action);
            }
            lock (m_SessionLock)
            {
                // Checks run in order: no session first, then a mismatched id, then the requested
                // action.
                if (m_SessionId == Guid.Empty)
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("EndArchiveSession no session is running");
                    }
                    result = ExportState.NO_SESSION_RUNNING;
                }
                else if (idSession != this.m_SessionId)
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("EndArchiveSession the session id is not the good one " + m_SessionId);
                    }
                    result = ExportState.NOT_SAME_SESSION_ID;
                }
                else
                {
                    // Both actions end with an empty session id and run EndSession if one was set.
                    // EndSession stays null until an export method has assigned it.
                    if (action == ArchiveSessionOperation.ABORT)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("EndArchiveSession abort operation");
                        }
                        // The abort flag is raised before cleanup, so a build thread that reaches
                        // its lock later will not publish its result or start a timer.
                        m_SessionAbort = true;
                        if (EndSession != null)
                        {
                            // EndSession is CleanExportData once an export has started. It locks
                            // m_SessionLock again, which is allowed because C# locks are
                            // re-entrant on the same thread.
                            EndSession(null);
                        }
                        // Cleanup has already emptied the id when EndSession is set. This line
                        // covers the case where it is null.
                        m_SessionId = Guid.Empty;
                        result = ExportState.RESULT_OK;
                    }
                    else
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("EndArchiveSession commit changes");
                        }
                        // On commit, the id is cleared before cleanup. The final state is the same
                        // as after an abort, except that the abort flag is false.
                        m_SessionAbort = false;
                        m_SessionId = Guid.Empty;
                        if (EndSession != null)
                        {
                            EndSession(null);
                        }
                        result = ExportState.RESULT_OK;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// this method clean all resources in use to export data
        /// </summary>
        /// <param name="state">not in use</param>
        private void CleanExportData(object state)
        {
            // This runs from the one-shot timer, on a thread-pool thread, or from
            // EndArchiveSession. Either way it ends the session, so the client must call
            // StartSession again.
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("CleanExportData");
            }
            lock (m_SessionLock)
            {
                // dispose the archive was created so we don't consume memory
                if (m_Archive != null)
                {
                    // The held archive is released so an unclaimed export does not keep its
                    // memory.
                    m_Archive.Close();
                    m_Archive.Dispose();
                    m_Archive = null;
                    m_SessionId = Guid.Empty;
                }

                // stop rollback timer
                if (m_RollbackTimer != null)
                {
                    // Disposing the timer here also covers the case where this call comes from
                    // that timer's own callback.
                    m_RollbackTimer.Dispose();
                    m_RollbackTimer = null;
                }

                if (m_ArchiveCreationThread != null)
                {
                    // A build thread that is still running is aborted, so a cancelled or expired
                    // session does not keep building.
                    m_ArchiveCreationThread.Abort();
                    m_ArchiveCreationThread = null;
                }

                // The id is emptied whether or not an archive existed. m_LocalExportDone and
                // m_ExportDataFailed are left as they are until the next StartSession.
                m_SessionId = Guid.Empty;
            }
        }

        /// <summary>
        /// method used to transfert data from server to client
        /// This method need to have an opened session
        /// </summary>
        /// <param name="idSession">the session Id opened by startsession</param>
        /// <param name="archiveContent">archive content type</param>
        /// <param name="idOrPath">data path or data identifier you want to have</param>
        /// <returns>an object that contains status for the operation, archive content if the operation had succeeded and if the client do not call EndArchiveSession a timeout will finally elaps and the archive session will be closed</returns>
        public ExportStatusData GetData(Guid idSession, ArchiveContent archiveContent, string idOrPath)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("GetData session " + idSession + " archive content " + archiveContent + " idOrPath " + idOrPath);
            }

            ExportStatusData result = new ExportStatusData();
            try
            {
                // The timer is rearmed before the session is checked and outside the lock, so
                // every call rearms it, even one with a wrong id.
                RearmTimer();
                result.Status = ExportState.RESULT_OK;
                lock (m_SessionLock)
                {
                    // The mismatch test comes first. Example: with no session running, passing
                    // Guid.Empty gives NO_SESSION_RUNNING, while passing any other id gives
                    // NOT_SAME_SESSION_ID.
                    if (idSession != m_SessionId)
                    {
                        result.Status = ExportState.NOT_SAME_SESSION_ID;
                    }
                    else if (m_SessionId == Guid.Empty)
                    {
                        result.Status = ExportState.NO_SESSION_RUNNING;
                    }
                }
                if (result.Status == ExportState.RESULT_OK)
                {
                    try
                    {
                        // The data accessor is queried outside the lock, once the session id has
                        // been accepted.
                        result.Content = m_DataAccessor.GetData(archiveContent, idOrPath);
                    }
                    catch (ArgumentNullException)
                    {
                        // Two accessor exceptions map to specific statuses: a null argument
                        // becomes MEMORY and a missing file becomes NO_LOCAL_ARCHIVE.
                        result.Status = ExportState.MEMORY;
                    }
                    catch (FileNotFoundException)
                    {
                        result.Status = ExportState.NO_LOCAL_ARCHIVE;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetData failed session id " + idSession + " archiveContent " + archiveContent + " idOrPath " + idOrPath, ex);
                // Any other exception, including one thrown by RearmTimer, is logged with the
                // request details and reported as MEMORY.
                result.Status = ExportState.MEMORY;
            }
            return result;
        }
    }

}
