/*
 * Restores the home server's database and data folders from an archive and lists the archives
 * available for restore. An archive can come as uploaded bytes, as a V3 or V2 file in the server
 * backup folder, or as a portal archive fetched on a background thread. Each restore path checks
 * the session id under m_SessionLock, stages the archive in the restore folder, stops the engines
 * and wipes the live data through DeleteData. m_RollbackTimer is a one-shot timer that SendFile
 * pushes back; if it fires, CleanImportData runs. EndSession is set to EndImport, which disposes
 * the timer and restarts the service on its own thread.
 */
namespace Braroren.Open.Server.Engine.HomeServer
{
    #region using directives

    using Braroren.Framework.Messaging;
    using Braroren.Framework.Serialization.GenericSerialization;
    using Braroren.Open.Common.BusinessLayer.BOSerialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.DataBaseArchive;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Engine.EngineInterface;
    using Braroren.Open.Server.Engine.EngineMessage;

    using log4net;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    #endregion 

    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        #region Public service methods

        /// <summary>
        /// Stages an uploaded archive for restore and returns SUCCEED once the live data has been
        /// wiped. The restart is left to EndSession or the rollback timer.
        /// </summary>
        public ExportState RestoreV2(Guid idSession, byte[] archive)
        {
            ExportState result = ExportState.SUCCEED;

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("RestoreV2 start session id " + idSession);

            // The session id mismatch is tested first. So a non-empty idSession against an empty
            // m_SessionId gives BAD_SESSION_ID, and NO_SESSION is returned only when both are
            // Guid.Empty.
            lock (m_SessionLock)
            {
                if (idSession != m_SessionId)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("RestoreV2 ExportState.BadSessionId");

                    result = ExportState.BAD_SESSION_ID;
                }
                else if (m_SessionId == System.Guid.Empty)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("RestoreV2 ExportState.NoSession");

                    result = ExportState.NO_SESSION;
                }
            }

            if (result != ExportState.SUCCEED)
                return result;

            if (archive != null)
            {
                // EndSession is assigned before any staging, so ending the session after this call
                // restarts the service through EndImport.
                EndSession = new Action<object>(EndImport);

                try
                {
                    // A zero period makes the timer fire once, OPERATION_TIMEOUT after this point,
                    // unless SendFile rearms it or EndImport disposes it. The timer is created
                    // before the archive is parsed, so it stays armed even when the catch below
                    // returns ERROR.
                    m_RollbackTimer = new Timer(CleanImportData, null, OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));

                    using (MemoryStream envoloppATelecharger = new MemoryStream(archive))
                    using (Archive archiv = new Archive(envoloppATelecharger))
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("RestoreV2 Save file on disk");

                        if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER))
                        {
                            Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER);
                        }
                        else
                        {
                            // An existing restore folder is deleted and recreated so that files
                            // from an earlier attempt are not mixed with this archive.
                            Directory.Delete(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER, true);
                            Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER);
                        }

                        string pArchivePath = m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + ARCHIVENAME;
                        archiv.Save(pArchivePath);

                        // The engines are stopped only after the archive has been saved to disk,
                        // and before DeleteData removes the database file they use.
                        m_Core.StopEngines();


                        DeleteData();
                    }
                }
                catch (Exception e)
                {
                    logger.Error("RestoreV2 error", e);

                    result = ExportState.ERROR;
                }
            }
            else
            {
                logger.Error("RestoreV2 failed there is no data to restore");
                result = ExportState.UNEXPECTED_EXCEPTION;
            }

            return result;
        }
        /// <summary>
        /// Chooses the restore path from the content's Location and ArchiveVersion. A SERVER V3
        /// archive is restored synchronously, a SERVER V2 archive is passed to Restore, and a
        /// PORTAL archive is handed to RestorePortal. Any other combination returns SUCCEED without
        /// doing anything.
        /// </summary>
        public ExportState RestoreV2(Guid idSession, Content content)
        {
            ExportState result = ExportState.SUCCEED;

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("RestoreV2 start session id " + idSession);

            lock (m_SessionLock)
            {
                if (idSession != m_SessionId)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("RestoreV2 ExportState.BadSessionId");

                    result = ExportState.BAD_SESSION_ID;
                }
                else if (m_SessionId == System.Guid.Empty)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("RestoreV2 ExportState.NoSession");

                    result = ExportState.NO_SESSION;
                }
            }

            if (result != ExportState.SUCCEED)
                return result;

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Label = " + (content != null ? content.Label : null));

            if (content != null)
            {
                // This branch arms the rollback timer and stops the engines before
                // RestoreDatabaseV3 wipes the data, which is the same order that the byte-array
                // overload uses.
                if (content.Location == StoragePlace.SERVER && content.ArchiveVersion == ArchiveVersion.V3)
                {
                    EndSession = new Action<object>(EndImport);
                    m_RollbackTimer = new Timer(CleanImportData, null, OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));

                    m_Core.StopEngines();

                    result = RestoreDatabaseV3(content);
                }
                else if (content.Location == StoragePlace.SERVER && content.ArchiveVersion == ArchiveVersion.V2)
                {
                    // The value returned by Restore is not assigned to result here. This branch
                    // therefore reports SUCCEED, and it sets neither EndSession nor the timer.
                    Restore(StoragePlace.SERVER, content.FileName);
                }
                else if (content.Location == StoragePlace.PORTAL)
                {
                    // No timer is armed at this point. RestorePortal arms it itself, and only when
                    // it starts a new download thread.
                    EndSession = new Action<object>(EndImport);
                    result = RestorePortal(content);
                }
            }
            else
            {
                result = ExportState.UNEXPECTED_EXCEPTION;
                logger.Error("RestoreV2 content is null");
            }

            return result;
        }

        /// <summary>
        /// Copies a V3 backup file from the backup folder into the restore folder as ARCHIVENAME,
        /// extracts its camera presets next to it, and then wipes the live data. Both folders are
        /// resolved from the executing assembly's directory, not from
        /// HomeAutomationServerDirectory.
        /// </summary>
        private ExportState RestoreDatabaseV3(Content content)
        {
            ExportState result = ExportState.SUCCEED;

            try
            {
                string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The path is built as backup folder + AUTOFOLDER (automatic backups only) +
                // FileName + the lower-cased reference extension (reference archives only).
                string finalPath = assemblyPath + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + content.FileName + (content.IsReference ? DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower() : string.Empty);

                if (loggerDatabase.IsInfoEnabled)
                    loggerDatabase.Info("RestoreV2 restore file : " + finalPath);

                // Containment is checked on the resolved path, so a FileName containing ".."
                // segments that leads out of the backup folder gives DATA_NOT_FOUND, just as a
                // missing file does.
                if (IsInsideFolder(finalPath, assemblyPath + BACKUPFOLDER) && File.Exists(finalPath))
                {
                    if (!Directory.Exists(assemblyPath + RESTOREFOLDER))
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("RestoreV2 create restore folder : " + assemblyPath + RESTOREFOLDER);

                        Directory.CreateDirectory(assemblyPath + RESTOREFOLDER);
                    }
                    else
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("RestoreV2 folder already exists : " + assemblyPath + RESTOREFOLDER);

                        Directory.Delete(assemblyPath + RESTOREFOLDER, true);
                        Directory.CreateDirectory(assemblyPath + RESTOREFOLDER);
                    }

                    // The restore folder was just recreated empty, so File.Copy, which does not
                    // overwrite here, cannot collide with an earlier ARCHIVENAME.
                    File.Copy(finalPath, assemblyPath + RESTOREFOLDER + ARCHIVENAME);

                    if (logger.IsInfoEnabled)
                        logger.Info("Extract presets to restore folder");

                    // Presets are extracted before DeleteData, because DeleteData removes the live
                    // CameraPresets folder.
                    ExtractPresetsToRestoreFolder(ARCHIVENAME, assemblyPath + RESTOREFOLDER);

                    DeleteData();
                }
                else
                {
                    result = ExportState.DATA_NOT_FOUND;
                    loggerDatabase.Info("RestoreV2 can't find file to restore : " + finalPath);
                }
            }
            catch (Exception e)
            {
                logger.Error("RestoreV2 an error ", e);

                result = ExportState.ERROR;
            }

            return result;
        }

        /// <summary>
        /// Opens the archive at restoreFolderPath + archiveName and copies every file in its
        /// CAMERA_PRESETS folder into restoreFolderPath by bare file name, so any subfolder
        /// structure is dropped. Nothing happens if either argument is null or empty.
        /// </summary>
        void ExtractPresetsToRestoreFolder(string archiveName, string restoreFolderPath)
        {
            if (logger.IsInfoEnabled)
                logger.InfoFormat("Extract preset folder : {0}, {1}", archiveName, restoreFolderPath);

            if (!string.IsNullOrEmpty(archiveName) && !string.IsNullOrEmpty(restoreFolderPath))
            {
                using (Braroren.Open.Common.DataBaseArchive.Archive archive = new Braroren.Open.Common.DataBaseArchive.Archive(restoreFolderPath + archiveName))
                {
                    // Entries returned here may carry a folder prefix. Path.GetFileName strips it,
                    // so that ExtractFile receives just the name inside CAMERA_PRESETS.
                    List<string> presetFilesInArchive = archive.GetFolderFiles(CAMERA_PRESETS);

                    presetFilesInArchive.ForEach(file =>
                        {
                            string fileName = Path.GetFileName(file);

                            if (logger.IsInfoEnabled)
                                logger.InfoFormat("Extract {0} to {1}", file, restoreFolderPath + fileName);

                            archive.ExtractFile(CAMERA_PRESETS, fileName, restoreFolderPath);
                        });
                }
            }
        }

        /// <summary>
        /// Implements polling for portal restores. The first call starts a download thread and
        /// returns PENDING, and calls made while that thread runs also return PENDING. Once the
        /// thread has set m_LocalExportDone, calls return SUCCEED.
        /// </summary>
        private ExportState RestorePortal(Content content)
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("RestorePortal " + content.Label);

            ExportState result = ExportState.SUCCEED;
            bool bLocalExportDone = false;

            lock (m_backupLock)
            {
                // m_LocalExportDone is written by the download thread, so it is read under the
                // same m_backupLock.
                bLocalExportDone = m_LocalExportDone;
            }

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Thread null = " + (m_GetPortalArchiveThread == null));

            if (bLocalExportDone)
            {
                result = ExportState.SUCCEED;
            }
            else if (m_GetPortalArchiveThread == null || m_GetPortalArchiveThread.Join(0))
            {
                if (loggerDatabase.IsInfoEnabled)
                    loggerDatabase.Info("Create thread used to export portal archive");

                m_RollbackTimer = new Timer(CleanImportData, null, OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));

                m_Core.StopEngines();

                // The label is copied to a local before the lambda captures it. result is passed
                // by value, so any value that the thread assigns to its parameter is not seen by
                // this method.
                var label = content.Label;
                m_GetPortalArchiveThread = new Thread(() => RestorePortalThreadMethod(label, result));
                m_GetPortalArchiveThread.Name = "Thread used to get an archive stored on portal";
                m_GetPortalArchiveThread.IsBackground = true;
                m_GetPortalArchiveThread.Start();

                result = ExportState.PENDING;
            }
            else
            {
                result = ExportState.PENDING;
            }

            return result;
        }

        /// <summary>
        /// Downloads the portal archive into tmp.ddb under the server directory and detects its
        /// format. A V3 file is staged in the restore folder and the data is wiped; a V2 file is
        /// moved into the backup folder as "portaltmp" and passed to Restore. A null download
        /// leaves m_LocalExportDone false, so the next RestorePortal call retries.
        /// </summary>
        private void RestorePortalThreadMethod(string label, ExportState result)
        {
            string assemblyPath = m_Core.HomeAutomationServerDirectory;
            string tmpArchive = assemblyPath + "\\tmp.ddb";

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Save tmp archive to " + tmpArchive + " label " + label);

            try
            {
                byte[] archiveBytes = m_Core.PortalManagerEngine.GetPortalArchive(label);

                if (loggerDatabase.IsInfoEnabled)
                    loggerDatabase.Info("Archive retrieved on portal size " + (archiveBytes != null ? archiveBytes.Length : 0));

                if (archiveBytes != null)
                {
                    using (Stream stream = File.Open(tmpArchive, FileMode.Create))
                    {
                        stream.Write(archiveBytes, 0, archiveBytes.Length);

                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("File save on disk file " + tmpArchive);
                    }

                    // The format is decided from the file written to disk. Any file that
                    // IsFileFormatV3 does not recognise is treated as V2.
                    ArchiveVersion databaseVersion = Braroren.Open.Common.DataBaseArchive.ArchiveTools.IsFileFormatV3(tmpArchive) ? ArchiveVersion.V3 : ArchiveVersion.V2;

                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("RestorePortal database version " + databaseVersion);

                    if (databaseVersion == ArchiveVersion.V3)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("ArchiveVersion.V3 : " + tmpArchive);

                        if (File.Exists(tmpArchive))
                        {
                            if (!Directory.Exists(assemblyPath + RESTOREFOLDER))
                            {
                                if (loggerDatabase.IsInfoEnabled)
                                    loggerDatabase.Info("RestoreV2 create restore folder : " + assemblyPath + RESTOREFOLDER);

                                Directory.CreateDirectory(assemblyPath + RESTOREFOLDER);
                            }
                            else
                            {
                                if (loggerDatabase.IsInfoEnabled)
                                    loggerDatabase.Info("RestoreV2 folder already exists delete it and create it: " + assemblyPath +
                                        RESTOREFOLDER);

                                Directory.Delete(assemblyPath + RESTOREFOLDER, true);

                                Directory.CreateDirectory(assemblyPath + RESTOREFOLDER);
                            }

                            // From here on the steps are the same as in RestoreDatabaseV3: copy to
                            // ARCHIVENAME in a freshly emptied restore folder, extract presets,
                            // then wipe the live data.
                            File.Copy(tmpArchive, assemblyPath + RESTOREFOLDER + ARCHIVENAME);

                            ExtractPresetsToRestoreFolder(ARCHIVENAME, assemblyPath + RESTOREFOLDER);

                            DeleteData();
                        }
                        else
                        {
                            result = ExportState.DATA_NOT_FOUND;
                            loggerDatabase.Info("RestoreV2 can't find file to restore : " + tmpArchive);
                        }
                    }
                    else if (databaseVersion == ArchiveVersion.V2)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("ArchiveVersion.V2 : " + tmpArchive);

                        if (File.Exists(tmpArchive))
                        {
                            // The file is moved into the backup folder under
                            // HomeAutomationServerDirectory so that Restore can find it by the
                            // name "portaltmp" with StoragePlace.SERVER.
                            File.Move(tmpArchive, assemblyPath + BACKUPFOLDER + "portaltmp");
                        }

                        Restore(StoragePlace.SERVER, "portaltmp");
                    }

                    // Completion is set after either branch. It is what lets the next
                    // RestorePortal call return SUCCEED instead of PENDING.
                    lock (m_backupLock)
                    {
                        m_LocalExportDone = true;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("RestorePortal error", e);
            }
            finally
            {
                // The finally block removes both temporary files on success, on failure and when
                // the thread is aborted, so a leftover "portaltmp" cannot make the next File.Move
                // fail.
                if (File.Exists(tmpArchive))
                {
                    File.Delete(tmpArchive);
                }

                if (File.Exists(assemblyPath + BACKUPFOLDER + "portaltmp"))
                {
                    File.Delete(assemblyPath + BACKUPFOLDER + "portaltmp");
                }
            }
        }

        /// <summary>
        /// Writes one uploaded file under the restore folder, in a subfolder named after the
        /// ArchiveContent value. Each call also pushes the rollback timer back, so a client can
        /// upload many files one after another without the restore being rolled back.
        /// </summary>
        public ExportState SendFile(Guid idSession, ArchiveContent type, string path, byte[] file)
        {
            ExportState result = ExportState.SUCCEED;

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("SendFile " + type);

            // The timer is rearmed before the session check, so even calls rejected for a bad or
            // missing session delay the rollback.
            RearmTimer();

            lock (m_SessionLock)
            {
                if (idSession != m_SessionId)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Error("SendFile ExportState.BadSessionId");

                    result = ExportState.BAD_SESSION_ID;
                }
                else if (m_SessionId == System.Guid.Empty)
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("SendFile ExportState.NoSession");

                    result = ExportState.NO_SESSION;
                }
            }

            if (result != ExportState.SUCCEED)
                return result;

            if (!string.IsNullOrEmpty(path) && file != null)
            {
                if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + type))
                {
                    Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + type);
                }

                // The "//" separator is normalised by Path.GetFullPath inside IsInsideFolder. A
                // path such as "..\\x" therefore resolves outside the type folder and is rejected.
                string completePath = m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + type + "//" + path;

                if (!IsInsideFolder(completePath, m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + type))
                {
                    result = ExportState.UNEXPECTED_EXCEPTION;
                    logger.Error("SendFile the file name is not valid " + path);
                }
                else if (!File.Exists(completePath))
                {
                    // CreateNew never overwrites. An existing name is also caught just above,
                    // where it is logged but result stays SUCCEED.
                    using (Stream stream = File.Open(completePath, FileMode.CreateNew))
                    {
                        stream.Write(file, 0, file.Length);
                    }
                }
                else
                {
                    logger.Error("SendFile a file with the same name already exists on the disk " + m_Core.HomeAutomationServerDirectory + RESTOREFOLDER + type + "//" + path);
                }
            }
            else
            {
                // When both path and file are missing, the path test comes first, so the call
                // returns DATA_NOT_FOUND.
                if (string.IsNullOrEmpty(path))
                {
                    result = ExportState.DATA_NOT_FOUND;
                    logger.Error("SendFile the file name is null or empty");
                }
                else if (file == null)
                {
                    result = ExportState.UNEXPECTED_EXCEPTION;
                    logger.Error("SendFile the file null");
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when filePath resolves strictly inside folderPath, compared
        /// case-insensitively.
        /// </summary>
        private static bool IsInsideFolder(string filePath, string folderPath)
        {
            // The folder is normalised to end with exactly one separator. Without it,
            // "C:\\Restore" would match "C:\\RestoreX\\a.txt"; with it, the folder itself (no
            // trailing separator once resolved) does not match either.
            string fullFolder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes the live database file and the CameraArchives, Resources and CameraPresets
        /// folders under Data, each only if it exists.
        /// </summary>
        private void DeleteData()
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Delete Database " + m_Core.HomeAutomationServerDirectory + "\\Data\\DataBase.sdf");

            // The data layer connection is locked before the .sdf file is deleted and unlocked
            // after the folders are removed.
            DALAccessor.Instance.DataLayer.LockConnection(true);

            if (File.Exists(m_Core.HomeAutomationServerDirectory + "\\Data\\DataBase.sdf"))
            {
                File.Delete(m_Core.HomeAutomationServerDirectory + "\\Data\\DataBase.sdf");
            }

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Delete Camera archive folder " + m_Core.HomeAutomationServerDirectory + "\\Data\\CameraArchives");

            if (Directory.Exists(m_Core.HomeAutomationServerDirectory + "\\Data\\CameraArchives"))
            {
                Directory.Delete(m_Core.HomeAutomationServerDirectory + "\\Data\\CameraArchives", true);
            }

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Delete Resources folder " + m_Core.HomeAutomationServerDirectory + "\\Data\\Resources");

            
            if (Directory.Exists(m_Core.HomeAutomationServerDirectory + "\\Data\\Resources"))
            {
                Directory.Delete(m_Core.HomeAutomationServerDirectory + "\\Data\\Resources", true);
            }

            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Delete Presets folder " + m_Core.HomeAutomationServerDirectory + "\\Data\\CameraPresets");

            if (Directory.Exists(m_Core.HomeAutomationServerDirectory + "\\Data\\CameraPresets"))
            {
                Directory.Delete(m_Core.HomeAutomationServerDirectory + "\\Data\\CameraPresets", true);
            }

            DALAccessor.Instance.DataLayer.UnlockConnection();
        }

        /// <summary>
        /// Callback of the rollback timer, run when no SendFile or session end has come within
        /// OPERATION_TIMEOUT. It discards the staged restore folder, aborts a running portal
        /// download and restarts the service through EndImport.
        /// </summary>
        private void CleanImportData(object state)
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("CleanImportData remove restore folder " + m_Core.HomeAutomationServerDirectory + RESTOREFOLDER);

            if (Directory.Exists(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER))
            {
                Directory.Delete(m_Core.HomeAutomationServerDirectory + RESTOREFOLDER, true);
            }

            if (m_GetPortalArchiveThread != null)
            {
                // Aborting the download thread runs its finally block, which removes tmp.ddb and
                // portaltmp.
                m_GetPortalArchiveThread.Abort();
                m_GetPortalArchiveThread = null;
            }

            EndImport(null);
        }

        /// <summary>
        /// Used both as EndSession and at the end of CleanImportData. Disposing the timer first
        /// keeps it from firing CleanImportData after the session has already ended.
        /// </summary>
        private void EndImport(object state)
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("EndImport server will restart");

            // stop rollback timer
            if (m_RollbackTimer != null)
            {
                m_RollbackTimer.Dispose();
                m_RollbackTimer = null;
            }

            // The restart runs on a new thread, so this method, which may itself be running on a
            // timer thread, returns without waiting for RestartService.
            var restartThread = new Thread(() => m_Core.RestartService());
            restartThread.Start();
        }

        /// <summary>
        /// Moves the one-shot timer's due time back to a full OPERATION_TIMEOUT from now. Does
        /// nothing if no restore has armed the timer.
        /// </summary>
        private void RearmTimer()
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Rollback timer rearmed");

            lock (m_SessionLock)
            {
                if (m_RollbackTimer != null)
                {
                    m_RollbackTimer.Change(OPERATION_TIMEOUT, TimeSpan.FromSeconds(0));
                }
            }
        }

        /// <summary>
        /// Builds the list of restorable archives in this order: the default metadata entry, the
        /// files in the backup folder, the files in its automatic subfolder, then the portal
        /// archives. The portal list is fetched on a background thread while the local folders are
        /// scanned, and the wait for it is capped at 10 seconds.
        /// </summary>
        public ContentListData GetArchiveInformations(bool portalArchive)
        {
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("GetArchiveInformations");

            var contentList = new ContentListData { ArchiveContentList = new List<Content>() };

            List<DatabaseArchiveData> portalList = null;
            Thread portalArchiveThread = null;
            if (portalArchive)
            {
                portalArchiveThread = new Thread(() =>
                {
                    try
                    {
                        // If PortalManagerEngine is null, portalList stays null, which is later
                        // reported as IsPortalAvailable false.
                        if (m_Core.PortalManagerEngine != null)
                            portalList = m_Core.PortalManagerEngine.GetPortalArchives();
                    }
                    catch (ThreadAbortException)
                    {
                        // Dont care.
                    }
                });
                portalArchiveThread.Name = "Portal archives retrieving";
                portalArchiveThread.IsBackground = true;
                portalArchiveThread.Start();
            }

            contentList.ArchiveContentList.Add(GetDefaultMetadataInformations());

            // Backups are listed from the executing assembly's directory, the same base that
            // RestoreDatabaseV3 uses to find the file it restores.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (Directory.Exists(assemblyPath + BACKUPFOLDER))
            {
                if (loggerDatabase.IsInfoEnabled)
                    loggerDatabase.Info("Backup folder found");

                // Directory.GetFiles is not recursive, so only files directly in the backup folder
                // and directly in AUTOFOLDER are listed.
                List<string> alldatabases = new List<string>(Directory.GetFiles(assemblyPath + BACKUPFOLDER));

                if (Directory.Exists(assemblyPath + BACKUPFOLDER + AUTOFOLDER))
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("Auto Backup folder found");

                    alldatabases.AddRange(Directory.GetFiles(assemblyPath + BACKUPFOLDER + AUTOFOLDER));
                }
                else
                {
                    if (loggerDatabase.IsInfoEnabled)
                        loggerDatabase.Info("No Auto Backup folder found");
                }

                alldatabases.ForEach(archivePath =>
                    {
                        if (loggerDatabase.IsInfoEnabled)
                            loggerDatabase.Info("Get information for " + archivePath);

                        ArchiveVersion version = Braroren.Open.Common.DataBaseArchive.ArchiveTools.IsFileFormatV3(archivePath) ? ArchiveVersion.V3 : ArchiveVersion.V2;

                        switch (version)
                        {
                            case ArchiveVersion.V2:
                                {
                                    if (loggerDatabase.IsInfoEnabled)
                                        loggerDatabase.Info("it' an archive V2");

                                    using (Stream archiveStream = File.Open(archivePath, FileMode.Open))
                                    {
                                        // V2 files carry no content file, so their metadata is
                                        // read from the stream. The automatic flag comes from
                                        // AUTOFOLDER appearing in the path.
                                        DatabaseArchiveData data = GetArchiveMetadata(archiveStream, Path.GetFileName(archivePath), true,
                                            Path.GetFileName(archivePath).ToLower().EndsWith(DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower()));
                                        Content myArchiveContainer = ConvertDatabaseArchiveData(data);
                                        myArchiveContainer.IsAutomatic = archivePath.Contains(AUTOFOLDER);
                                        myArchiveContainer.ArchiveVersion = ArchiveVersion.V2;
                                        myArchiveContainer.Location = StoragePlace.SERVER;
                                        myArchiveContainer.IsReference = archivePath.EndsWith(DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower());
                                        contentList.ArchiveContentList.Add(myArchiveContainer);
                                    }

                                    break;
                                }
                            case ArchiveVersion.V3:
                                {
                                    if (loggerDatabase.IsInfoEnabled)
                                        loggerDatabase.Info("it' an archive V3");

                                    using (Braroren.Open.Common.DataBaseArchive.Archive archive = new Braroren.Open.Common.DataBaseArchive.Archive(archivePath))
                                    {
                                        if (loggerDatabase.IsInfoEnabled)
                                            loggerDatabase.Info("Get content file for " + archivePath);

                                        // V3 archives supply their own Content. Only version,
                                        // location and the reference flag are overwritten here;
                                        // IsAutomatic is left as the content file has it.
                                        var myArchiveContainer = archive.GetContentFile();
                                        myArchiveContainer.ArchiveVersion = ArchiveVersion.V3;
                                        myArchiveContainer.Location = StoragePlace.SERVER;
                                        myArchiveContainer.IsReference = archivePath.EndsWith(DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower());

                                        contentList.ArchiveContentList.Add(myArchiveContainer);
                                    }
                                    break;
                                }
                        }
                    });
            }
            else
            {
                if (loggerDatabase.IsInfoEnabled)
                    loggerDatabase.Info("No Backup folder found");
            }

            if (portalArchive)
            {
                // On timeout the thread is aborted and its ThreadAbortException is swallowed
                // inside the lambda. The list then holds only local archives.
                if (!portalArchiveThread.Join(10000)) // We wait 10 second max while retrieving archives from portal.
                {
                    contentList.IsPortalAvailable = false;
                    portalArchiveThread.Abort();
                    loggerDatabase.Error("Portal does not respond or network is too slow while retrieving its archives.");
                }
                else if (portalList != null)
                {
                    contentList.IsPortalAvailable = true;
                    portalList.ForEach(dataBaseArchiveData => contentList.ArchiveContentList.Add(ConvertDatabaseArchiveData(dataBaseArchiveData)));
                }
                else
                {
                    contentList.IsPortalAvailable = false;
                    if (loggerDatabase.IsWarnEnabled)
                        loggerDatabase.Warn("Unable to get portal archive list, only server archive list has been retrieved.");
                }
            }
            else
            {
                // no need to await archives from portal.
                contentList.IsPortalAvailable = true;
            }

            return contentList;
        }

        #endregion
    }
}
