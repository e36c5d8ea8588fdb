/*
 * Lists, deletes, marks as reference and edits database archives kept in the server's manual and
 * automatic backup folders and, through the core's portal manager engine, on a remote portal; it
 * also resets the server, publishes, reports the last configuration change and dispatches exports.
 * Each portal call runs on a named background thread that the caller joins for 5000 ms, aborting
 * it and reporting failure if it has not finished. Server-side operations first check that the
 * archive name stays inside the backup folders, then look for the plain file and the file carrying
 * the reference extension, in the manual folder before the automatic one. An archive file holds an
 * XML header, read by GetArchiveMetadata and written by SaveHeader, optionally followed by
 * length-prefixed database and resources blocks. The metadata file at m_currentMetadataFilePath
 * describes the archive currently in use and is removed on reset.
 */
#region REFERENCES

using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Linq;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.Devices.AbstractDevices;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Framework.IO.Compression;

#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Implementation of IHomeServerDevice interface in order to integrate it in framework
    /// This class defines home server informations and contains the Api to read and update home server configuration.   
    /// </summary>    
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        /// <summary>
        /// Instance of Automation Engine
        /// </summary>
        private ICore m_Core;



        #region Import/Export attributes

        /// <summary>
        /// Chunk size for copying archive data between streams: 1 &lt;&lt; 12 = 4096 bytes per
        /// read; SetComment also uses it as the FileStream buffer size when it rewrites an archive.
        /// </summary>
        private static readonly int m_maxChunkSize = 1 << 12; // 2^12 should be the stream reading chunk size (by default)

        /// <summary>
        /// Upper bound on the length prefix of a database block: 1 &lt;&lt; 26 = 67,108,864 bytes
        /// (64 MiB); SetComment rejects a larger or negative size before copying anything.
        /// </summary>
        private static readonly int m_maxDatabaseSize = 1 << 26; // 2^26 is quite enough for a database


        #endregion

        #region backup management

        /// <summary>Get Archive list.</summary>
        /// <remarks>For Client ConfigurationViewModel.</remarks>
        public DatabaseArchiveListData GetDatabaseArchives(bool includePortalArchives)
        {
            // The result is built from up to three sources: the current metadata file, the two
            // server backup folders and, on request, the portal. ArchiveList is created up front,
            // so callers get a list even when every source yields nothing.
            var dbArchiveList = new DatabaseArchiveListData();
            dbArchiveList.ArchiveList = new List<DatabaseArchiveData>();

            // Current database
            if (File.Exists(m_currentMetadataFilePath))
            {
                // Read database archive metadata
                FileStream readStream = null;
                // Stream and reader are declared outside the try so the finally block can close
                // whichever of them was opened.
                XmlReader reader = null;
                try
                {
                    // FileShare.None locks the metadata file while it is parsed; if the file
                    // cannot be opened the constructor throws and the catch leaves
                    // CurrentDatabaseMetaData null.
                    readStream = new FileStream(m_currentMetadataFilePath, FileMode.Open, FileAccess.Read, FileShare.None);

                    // Skip server key
                    readStream.Position += 4;

                    // Read server version and archives metadata
                    {
                        // Whitespace is ignored so consecutive ReadElementContentAsString calls
                        // move from element to element without stopping on indentation text nodes.
                        var settings = new XmlReaderSettings();
                        settings.IgnoreWhitespace = true;

                        reader = XmlReader.Create(readStream, settings);
                        var archiveData = new DatabaseArchiveData();

                        // MoveToContent lands on the root element so its "resources" and
                        // "database" attributes can be read; a missing attribute makes
                        // GetAttribute return null, ToLower then throws and the catch discards the
                        // whole record.
                        reader.MoveToContent();
                        // Compared in lower case against "true", so "True" or "TRUE" give true and
                        // any other text gives false.
                        archiveData.Resources = reader.GetAttribute("resources").ToLower() == bool.TrueString.ToLower();
                        archiveData.Database = reader.GetAttribute("database").ToLower() == bool.TrueString.ToLower();

                        // From here the reads follow a fixed element order: label, comment,
                        // creation date, last server change date, database version, export server
                        // version; a reordered or missing element throws and the current metadata
                        // is dropped.
                        reader.ReadStartElement(); // <header>

                        archiveData.Label = reader.ReadElementContentAsString();
                        archiveData.Comment = reader.ReadElementContentAsString();
                        archiveData.CreationDate = reader.ReadElementContentAsDateTime();
                        archiveData.LastServerChangeDate = reader.ReadElementContentAsDateTime();
                        // The Version constructor needs at least "major.minor", for example "2.1";
                        // a malformed value throws and ends in the catch.
                        archiveData.DbVersion = new Version(reader.ReadElementContentAsString());
                        archiveData.ExportServerVersion = new Version(reader.ReadElementContentAsString());

                        archiveData.Installer = new DatabaseArchiveCoordData();
                        // The installer block holds four mandatory elements, optionally followed
                        // by three more.
                        reader.ReadStartElement(); // <installer>
                        archiveData.Installer.Name = reader.ReadElementContentAsString();
                        archiveData.Installer.Phone = reader.ReadElementContentAsString();
                        archiveData.Installer.Email = reader.ReadElementContentAsString();
                        archiveData.Installer.Address = reader.ReadElementContentAsString();
                        // If, after Address, the reader is not yet on the installer end tag, the
                        // header carries the extra TVA, Contact and Fax elements; headers with
                        // only the four basic elements leave these fields unset.
                        if (reader.NodeType != XmlNodeType.EndElement)
                        {
                            archiveData.Installer.TVA = reader.ReadElementContentAsString();
                            archiveData.Installer.Contact = reader.ReadElementContentAsString();
                            archiveData.Installer.Fax = reader.ReadElementContentAsString();
                        }
                        // Consumes the installer end tag so the next ReadStartElement finds the
                        // client element.
                        reader.ReadEndElement();

                        archiveData.Client = new DatabaseArchiveCoordData();
                        reader.ReadStartElement(); // <client>
                        archiveData.Client.Name = reader.ReadElementContentAsString();
                        archiveData.Client.Phone = reader.ReadElementContentAsString();
                        archiveData.Client.Email = reader.ReadElementContentAsString();
                        archiveData.Client.Address = reader.ReadElementContentAsString();

                        // Assigned only after every read has succeeded, so a partially parsed
                        // header is never returned.
                        dbArchiveList.CurrentDatabaseMetaData = archiveData;
                    }
                }
                catch
                {
                    // Any parse or IO failure yields null rather than a half-filled record;
                    // callers must expect a null CurrentDatabaseMetaData.
                    dbArchiveList.CurrentDatabaseMetaData = null;
                }
                finally
                {
                    // The reader is closed before the stream it was created over.
                    if (reader != null)
                        reader.Close();
                    if (readStream != null)
                        readStream.Close();
                }
            }

            // Get portal archives
            List<DatabaseArchiveData> portalList = null;
            // Declared outside the if so the join at the end can reach it; it stays null when
            // portal archives are not requested, which is why that later block tests the same
            // flag.
            Thread readPortalArchivesThread = null;
            // The portal request starts before the server folders are scanned, so both overlap and
            // the scan time counts toward the portal reply before the 5-second join begins.
            if (includePortalArchives)
            {
                // A separate thread is used to read portal archives list because the answer timing is uncertain:
                // If the portal is not reachable or not responding, we can wait during 20 seconds or more.
                readPortalArchivesThread = new Thread(() =>
                    {
                        // portalList is written by this worker and read by the caller only after
                        // Join returns true; it stays null when there is no portal manager engine
                        // or the engine returns null.
                        try
                        {
                            if (m_Core.PortalManagerEngine != null)
                                portalList = m_Core.PortalManagerEngine.GetPortalArchives();
                        }
                        catch (ThreadAbortException) { } // abort silently
                    });
                // Named for diagnostics and marked as background so a still-running request does
                // not keep the process alive.
                readPortalArchivesThread.Name = "Portal archives retrieving";
                readPortalArchivesThread.IsBackground = true;
                readPortalArchivesThread.Start();
            }


            // Server archives are gathered separately and appended before the portal ones, so the
            // returned list puts server entries first.
            var serverList = new List<DatabaseArchiveData>();

            // Get server backup archives
            Directory.CreateDirectory(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup);
            // The folder was created just before, so GetFiles does not fail on a first run; every
            // file is handed to GetArchiveMetadata and files it returns null for are skipped.
            foreach (string file in Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup))
            {
                // FileShare.Read lets other readers open the archive while it is inspected but
                // blocks writers.
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    // The third argument false marks the manual backup folder; the fourth tells
                    // whether the name ends with the reference extension, compared in lower case
                    // so the letter case of the extension does not matter.
                    DatabaseArchiveData backUpInfo = GetArchiveMetadata(fs, file, false, file.ToLower().EndsWith(DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower()));
                    if (backUpInfo != null)
                        serverList.Add(backUpInfo);
                }
                finally
                {
                    // Releases the handle even when GetArchiveMetadata throws; such an exception
                    // still propagates out of this method.
                    if (fs != null)
                        fs.Dispose();
                }
            }

            // Get server automatic backup archives
            Directory.CreateDirectory(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup);
            // Same scan over the automatic backup folder, this time passing true as the third
            // argument.
            foreach (string file in Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup))
            {
                FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    // Reference detection here follows the same lower-case suffix rule as for the
                    // manual folder.
                    DatabaseArchiveData backUpInfo = GetArchiveMetadata(fs, file, true, file.ToLower().EndsWith(DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower()));
                    if (backUpInfo != null)
                        serverList.Add(backUpInfo);
                }
                finally
                {
                    if (fs != null)
                        fs.Dispose();
                }
            }
            // Add server archives
            dbArchiveList.ArchiveList.AddRange(serverList);


            // Complete with portal archives if requested
            if (includePortalArchives)
            {
                // Waits up to 5000 ms after the folder scan; true means the worker finished, and a
                // null list then means no engine or no data.
                if (readPortalArchivesThread.Join(5000))
                {
                    if (portalList != null)
                    {
                        // Portal entries are appended after the server entries already in the
                        // list.
                        dbArchiveList.IsPortalResponding = true;
                        dbArchiveList.ArchiveList.AddRange(portalList);
                    }
                    else
                    {
                        // A finished but empty portal request still leaves the server archives in
                        // the result.
                        if (loggerDatabase.IsWarnEnabled)
                            loggerDatabase.Warn("Unable to get portal archive list, only server archive list has been retrieved.");
                        dbArchiveList.IsPortalResponding = false;
                    }
                }
                else
                {
                    // Kill thread to avoid blocking in case of WCF timeout (by default: 60 seconds)
                    readPortalArchivesThread.Abort();
                    // After the abort portalList is no longer read, so a late reply is ignored.
                    loggerDatabase.Error("Portal does not respond or network is too slow while retrieving its archives.");
                    // unavailable portal archive list
                    dbArchiveList.IsPortalResponding = false;
                }
            }

            return dbArchiveList;
        }


        /// <summary>Delete Archive.</summary>
        /// <param name="label">Archive label</param>
        /// <param name="location">Archive location</param>
        /// <returns>ArchiveDeletionStatusData</returns>
        /// <remarks>For Client ConfigurationViewModel.</remarks>
        public ArchiveDeletionStatusData DeleteArchive(StoragePlace location, string label)
        {
            // Status starts at NoError and is overwritten only on a failure path, so a portal
            // request with no portal manager engine also reports NoError.
            var result = new ArchiveDeletionStatusData();
            result.Status = ArchiveDeletionState.NoError;

            // The result object is captured by the worker closure, which sets its status when the
            // portal answers.
            if (location == StoragePlace.Portal)
            {
                // A separate thread is used to delete the portal archive because the answer timing is uncertain:
                // If the portal is not reachable or not responding, we can wait during 20 seconds or more.
                Thread deleteArchiveThread = new Thread(() =>
                    {
                        try
                        {
                            if (m_Core.PortalManagerEngine != null)
                            {
                                // The portal's boolean reply maps to NoError or
                                // PortalDeletionFailed.
                                result.Status = (m_Core.PortalManagerEngine.DeletePortalArchive(label) ? ArchiveDeletionState.NoError : ArchiveDeletionState.PortalDeletionFailed);
                            }
                        }
                        catch (ThreadAbortException) { } // abort silently
                    });
                deleteArchiveThread.Name = "Portal delete archive action";
                deleteArchiveThread.IsBackground = true;
                deleteArchiveThread.Start();

                // If the worker has not finished within 5000 ms it is aborted and the status
                // becomes PortalNotResponding.
                if (!deleteArchiveThread.Join(5000))
                {
                    // Kill thread to avoid blocking in case of WCF timeout (by default: 60 seconds)
                    deleteArchiveThread.Abort();
                    loggerDatabase.Error("Portal does not respond or network is too slow while deleting one of its archives.");
                    result.Status = ArchiveDeletionState.PortalNotResponding;
                }
            }
            else if (location == StoragePlace.Server && !IsArchiveNameInBackupFolders(label))
            {
                // A label that resolves outside either backup folder, such as one climbing out
                // with "..", is reported as not found and nothing is deleted.
                loggerDatabase.Error("Unable to find archive \"" + label + "\" to delete.");
                result.Status = ArchiveDeletionState.ArchiveNotFound;
            }
            else if (location == StoragePlace.Server)
            {
                // Reference archives are stored under the plain label with this extension
                // appended.
                string refExtension = DALAccessor.Instance.DataLayer.ReferenceExtension;
                string deleteFilePath;

                // Search for archive requested
                deleteFilePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, label);
                // Lookup order is manual folder plain name, manual folder with reference
                // extension, automatic folder plain name, automatic folder with reference
                // extension; only the first existing file is deleted.
                if (File.Exists(deleteFilePath))
                {
                    try
                    {
                        File.Delete(deleteFilePath);
                    }
                    catch (Exception ex)
                    {
                        loggerDatabase.Error("Unable to delete archive \"" + label + "\".", ex);
                        // A failed delete keeps the exception in SystemError so the caller can
                        // show the underlying cause.
                        result.Status = ArchiveDeletionState.ServerError;
                        result.SystemError = ex;
                    }
                }
                else if (File.Exists(deleteFilePath + refExtension))
                {
                    // Deleting a file that carries the reference mark is logged as a warning
                    // before the attempt.
                    if (loggerDatabase.IsWarnEnabled)
                        loggerDatabase.Warn("Deletion of reference archive \"" + label + "\".");
                    try
                    {
                        File.Delete(deleteFilePath + refExtension);
                    }
                    catch (Exception ex)
                    {
                        loggerDatabase.Error("Unable to delete reference archive \"" + label + "\".", ex);
                        result.Status = ArchiveDeletionState.ServerError;
                        result.SystemError = ex;
                    }
                }

                else
                {
                    // Not found in the manual folder under either name, so the same label is tried
                    // in the automatic backup folder.
                    deleteFilePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup, label);
                    if (File.Exists(deleteFilePath))
                    {
                        try
                        {
                            File.Delete(deleteFilePath);
                        }
                        catch (Exception ex)
                        {
                            loggerDatabase.Error("Unable to delete archive \"" + label + "\".", ex);
                            result.Status = ArchiveDeletionState.ServerError;
                            result.SystemError = ex;
                        }
                    }
                    else if (File.Exists(deleteFilePath + refExtension))
                    {
                        if (loggerDatabase.IsWarnEnabled)
                            loggerDatabase.Warn("Deletion of reference archive \"" + label + "\".");
                        try
                        {
                            File.Delete(deleteFilePath + refExtension);
                        }
                        catch (Exception ex)
                        {
                            loggerDatabase.Error("Unable to delete reference archive \"" + label + "\".", ex);
                            result.Status = ArchiveDeletionState.ServerError;
                            result.SystemError = ex;
                        }
                    }
                    else
                    {
                        // None of the four candidate paths exists.
                        loggerDatabase.Error("Unable to find archive \"" + label + "\" to delete.");
                        result.Status = ArchiveDeletionState.ArchiveNotFound;
                    }
                }
            }

            // Only failures are journaled, with the location and the status name as text; a
            // location other than Portal or Server leaves NoError and writes nothing.
            if (result.Status != ArchiveDeletionState.NoError)
            {
                // Write in journal log only if deletion is not successful
                FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.Configuration,
                    Severity.Error, location.ToString(), string.Empty, JournalTypeID.DeleteBackup, result.Status.ToString(), AlertState.None));
            }

            // The status object is returned even on failure; callers read Status and SystemError
            // from it.
            return result;
        }


        /// <summary>Set Archive as refence archive.</summary>
        /// <param name="location">Archive location</param>
        /// <param name="label">Archive label</param>
        /// <returns>
        /// True: if the archive is reference
        /// False: the archive is not a reference.
        /// </returns>
        /// <remarks>For Client ConfigurationViewModel.</remarks>
        public bool SetReference(Common.Enumerations.StoragePlace location, string label)
        {
            // Portal case: the portal manager engine sets the reference, called on a worker thread
            // joined for 5000 ms.
            if (location == StoragePlace.Portal)
            {
                // Stays false when there is no portal manager engine or the portal does not answer
                // in time.
                bool result = false;
                Thread setReferenceArchiveThread = new Thread(() =>
                    {
                        try
                        {
                            if (m_Core.PortalManagerEngine != null)
                            {
                                result = m_Core.PortalManagerEngine.SetPortalReferenceArchive(label);
                            }
                        }
                        catch (ThreadAbortException) { } // abort silently

                    });
                setReferenceArchiveThread.Name = "Portal set reference archive action";
                setReferenceArchiveThread.IsBackground = true;
                setReferenceArchiveThread.Start();

                // On timeout the worker is aborted and whatever result holds, normally false, is
                // returned.
                if (!setReferenceArchiveThread.Join(5000))
                {
                    // Kill thread to avoid blocking in case of WCF timeout (by default: 60 seconds)
                    setReferenceArchiveThread.Abort();
                    loggerDatabase.Error("Portal does not respond or network is too slow while setting its reference archive.");
                }
                return result;
            }
            else if (location == StoragePlace.Server && !IsArchiveNameInBackupFolders(label))
            {
                // Falls through to the final return false.
                loggerDatabase.Error("Unable to find archive \"" + label + "\" to make reference.");
            }
            else if (location == StoragePlace.Server)
            {
                // Marking an archive as reference means appending this extension to its file name.
                string refExtension = DALAccessor.Instance.DataLayer.ReferenceExtension;
                string newRefFilePath;

                newRefFilePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, label);
                // Plain archive found in the manual backup folder.
                if (File.Exists(newRefFilePath))
                {
                    // Files from both folders are collected so that any existing reference mark,
                    // in either folder, is removed before the new one is set.
                    List<string> files = new List<string>();
                    files.AddRange(Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup));
                    files.AddRange(Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup));
                    string lowerRefExtension = DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower();

                    // Rename existing reference file
                    var actionRenameRef = new Action<string>(
                        (f) =>
                        {
                            // ChangeExtension with an empty string drops the final extension but
                            // keeps its dot, which TrimEnd then removes, so a file whose last
                            // extension is the reference extension gets back its unmarked name.
                            if (f.ToLower().EndsWith(lowerRefExtension))
                                File.Move(f, Path.ChangeExtension(f, "").TrimEnd('.'));
                        });
                    // If any rename fails the new archive is not marked and false is returned;
                    // files renamed before the failure stay unmarked.
                    try
                    {
                        files.ForEach(actionRenameRef);
                    }
                    catch (Exception ex)
                    {
                        loggerDatabase.Error("Unable to remove reference mark on old reference archive. As a consequence, archive \"" + label + "\" was not set as the reference one.", ex);
                        return false;
                    }

                    // Rename archive to reference
                    try
                    {
                        // Appending the extension makes this archive the reference one.
                        File.Move(newRefFilePath, newRefFilePath + refExtension);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Falls through to the final return false.
                        loggerDatabase.Error("Unable to set archive \"" + label + "\" as the reference one.", ex);
                    }

                }
                else if (File.Exists(newRefFilePath + refExtension))
                {
                    // Already marked: true is returned without touching other files.
                    if (loggerDatabase.IsWarnEnabled)
                        loggerDatabase.Warn("Archive \"" + label + "\" is already marked as the reference one.");
                    return true;
                }
                else
                {
                    // Not in the manual folder under either name, so the same steps are repeated
                    // in the automatic backup folder.
                    newRefFilePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup, label);
                    if (File.Exists(newRefFilePath))
                    {
                        // Again both folders are scanned, so the old reference mark is cleared
                        // wherever it lies.
                        List<string> files = new List<string>();
                        files.AddRange(Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup));
                        files.AddRange(Directory.GetFiles(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup));
                        string lowerRefExtension = DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower();

                        // Rename existing reference file
                        var actionRenameRef = new Action<string>(
                            (f) =>
                            {
                                // Same unmarking rule as for the manual folder.
                                if (f.ToLower().EndsWith(lowerRefExtension))
                                    File.Move(f, Path.ChangeExtension(f, "").TrimEnd('.'));
                            });
                        try
                        {
                            files.ForEach(actionRenameRef);
                        }
                        catch (Exception ex)
                        {
                            loggerDatabase.Error("Unable to remove reference mark on old reference archive. As a consequence, archive \"" + label + "\" was not set as the reference one.", ex);
                            return false;
                        }

                        // Rename archive to reference
                        try
                        {
                            // Marks the archive found in the automatic backup folder.
                            File.Move(newRefFilePath, newRefFilePath + refExtension);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            loggerDatabase.Error("Unable to set archive \"" + label + "\" as the reference one.", ex);
                        }

                    }
                    else if (File.Exists(newRefFilePath + refExtension))
                    {
                        // Already marked in the automatic folder: reported as success.
                        if (loggerDatabase.IsWarnEnabled)
                            loggerDatabase.Warn("Archive \"" + label + "\" is already marked as the reference one.");
                        return true;
                    }
                    else
                        loggerDatabase.Error("Unable to find archive \"" + label + "\" to make reference.");
                }
            }

            // Reached for every server failure path and for locations other than Portal or Server.
            return false;
        }


        /// <summary>Set archive comment.</summary>
        /// <param name="newHeaderInfo">New archive information, label is requiered to find archive and identify location.</param>
        /// <returns>True if the comment has been changed, False else.</returns>
        /// <remarks>For Client ConfigurationViewModel.</remarks>
        public bool SetComment(DatabaseArchiveData newHeaderInfo)
        {
            // Label is required here, yet the server lookup below uses FileName; the label is only
            // passed on for the portal case.
            if (newHeaderInfo.Label == null)
                throw new ArgumentNullException("label", "Archive label must not be null to find the archive you wish to set a comment to.");

            // Portal case: only the comment is sent, through the portal manager engine on a worker
            // thread joined for 5000 ms.
            if (newHeaderInfo.Location == StoragePlace.Portal)
            {
                // Stays false when there is no portal manager engine or the portal does not answer
                // in time.
                bool result = false;
                Thread setCommentArchiveThread = new Thread(() =>
                {
                    try
                    {
                        if (m_Core.PortalManagerEngine != null)
                        {
                            result = m_Core.PortalManagerEngine.SetPortalArchiveComment(newHeaderInfo.Label, newHeaderInfo.Comment);
                        }
                    }
                    catch (ThreadAbortException) { } // abort silently

                });
                setCommentArchiveThread.Name = "Portal set comment archive action";
                setCommentArchiveThread.IsBackground = true;
                setCommentArchiveThread.Start();

                // On timeout the worker is aborted and false, or whatever result holds, is
                // returned.
                if (!setCommentArchiveThread.Join(5000))
                {
                    // Kill thread to avoid blocking in case of WCF timeout (by default: 60 seconds)
                    setCommentArchiveThread.Abort();
                    loggerDatabase.Error("Portal does not respond or network is too slow while setting an archive comment.");
                }
                return result;
            }
            else if (newHeaderInfo.Location == StoragePlace.Server && !IsArchiveNameInBackupFolders(newHeaderInfo.FileName))
            {
                // A FileName that resolves outside the backup folders is rejected before any file
                // is opened.
                loggerDatabase.Error("Unable to find archive named \"" + newHeaderInfo.FileName + "\" to update comment.");
                return false;
            }
            else if (newHeaderInfo.Location == StoragePlace.Server)
            {
                // The reference extension is needed because a marked archive is stored under its
                // name plus this extension.
                string refExtension = DALAccessor.Instance.DataLayer.ReferenceExtension;
                string filePath;

                // Resolves the file in the same order as DeleteArchive; when only the marked file
                // exists, filePath ends with the reference extension.
                filePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, newHeaderInfo.FileName);
                if (!File.Exists(filePath))
                {
                    if (!File.Exists(filePath + refExtension))
                    {
                        filePath = Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup, newHeaderInfo.FileName);
                        if (!File.Exists(filePath))
                        {
                            if (!File.Exists(filePath + refExtension))
                            {
                                loggerDatabase.Error("Unable to find archive named \"" + newHeaderInfo.FileName + "\" to update comment.");
                                return false;
                            }
                            else
                                filePath += refExtension;
                        }
                    }
                    else
                        filePath += refExtension;
                }

                FileStream readStream = null;
                MemoryStream memoryStream = null;
                try
                {
                    // FileShare.None keeps the file exclusive while it is read; the same path is
                    // opened again for writing once this handle is closed.
                    readStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);

                    // The data blocks are read from the current position afterwards, so this call
                    // must leave the stream just past the header.
                    DatabaseArchiveData metadata = GetArchiveMetadata(readStream, filePath, false, false);
                    // Only the comment and the client and installer details are replaced; label,
                    // dates and versions keep the values read from the file.
                    metadata.Comment = newHeaderInfo.Comment;                                    // update properties that can be updated by user
                    metadata.Client.Name = newHeaderInfo.Client.Name;
                    metadata.Client.Phone = newHeaderInfo.Client.Phone;
                    metadata.Client.Email = newHeaderInfo.Client.Email;
                    metadata.Client.Address = newHeaderInfo.Client.Address;
                    metadata.Installer.Name = newHeaderInfo.Installer.Name;
                    metadata.Installer.Phone = newHeaderInfo.Installer.Phone;
                    metadata.Installer.Email = newHeaderInfo.Installer.Email;
                    metadata.Installer.Address = newHeaderInfo.Installer.Address;
                    metadata.Installer.TVA = newHeaderInfo.Installer.TVA;
                    metadata.Installer.Contact = newHeaderInfo.Installer.Contact;
                    metadata.Installer.Fax = newHeaderInfo.Installer.Fax;

                    // The new archive is assembled entirely in memory before the file is
                    // truncated, so a read or validation error leaves the original file untouched.
                    memoryStream = new MemoryStream();
                    // The header is rewritten with the same database and resources flags, so the
                    // blocks copied below still match it.
                    SaveHeader(memoryStream, metadata, metadata.Database, metadata.Resources, false); // Always export server as non-reference!

                    // Read database content, if any 
                    if (metadata.Database)
                    {
                        // Each block is a 4-byte Int32 length in BitConverter byte order followed
                        // by that many bytes.
                        byte[] byteLenBuffer = new byte[4];
                        readStream.Read(byteLenBuffer, 0, byteLenBuffer.Length);
                        int dataSize = BitConverter.ToInt32(byteLenBuffer, 0);
                        // The database size must lie in [0, 67,108,864]; anything else aborts the
                        // update before the file is modified.
                        if (dataSize < 0 || dataSize > m_maxDatabaseSize)
                            throw new InvalidOperationException("Archive stream is corrupted or malicious: database size is " + dataSize + " bytes whereas it should be between 0 and " + m_maxDatabaseSize + " bytes");

                        // Write database
                        memoryStream.Write(byteLenBuffer, 0, byteLenBuffer.Length);
                        // Copied in chunks of at most 4096 bytes; for example 10,000 bytes are
                        // read as 4096, 4096 and 1808.
                        byte[] chunkBuffer = new byte[m_maxChunkSize];
                        while (dataSize > 0)
                        {
                            int readBytes = readStream.Read(chunkBuffer, 0, Math.Min(chunkBuffer.Length, dataSize));
                            // A read returning 0 before the announced size is reached means the
                            // file ended early.
                            if (readBytes <= 0)
                                throw new InvalidOperationException("Archive stream is truncated: " + dataSize + " bytes of database content are missing");
                            memoryStream.Write(chunkBuffer, 0, readBytes);
                            dataSize -= readBytes;
                        }
                    }

                    // Read references content, if any 
                    if (metadata.Resources)
                    {
                        // The resources block has the same layout as the database block.
                        byte[] byteLenBuffer = new byte[4];
                        readStream.Read(byteLenBuffer, 0, byteLenBuffer.Length);
                        int dataSize = BitConverter.ToInt32(byteLenBuffer, 0);
                        // The bound is the number of bytes left in the file; for example, with
                        // 5000 bytes left after the prefix, a prefix of 6000 is rejected.
                        if (dataSize < 0 || dataSize > (readStream.Length - readStream.Position))
                            throw new InvalidOperationException("Archive stream is corrupted or malicious: total resources size is " + dataSize + " bytes whereas it should be between 0 and " + (readStream.Length - readStream.Position) + " bytes");

                        // Write resources
                        memoryStream.Write(byteLenBuffer, 0, byteLenBuffer.Length);
                        byte[] chunkBuffer = new byte[m_maxChunkSize];
                        while (dataSize > 0)
                        {
                            int readBytes = readStream.Read(chunkBuffer, 0, Math.Min(chunkBuffer.Length, dataSize));
                            // Resources are copied chunk by chunk, each chunk at most 4096 bytes.
                            memoryStream.Write(chunkBuffer, 0, readBytes);
                            dataSize -= readBytes;
                        }
                    }

                    // Closed and nulled so the exclusive lock is released before reopening and the
                    // finally block does not close it again.
                    readStream.Close();
                    readStream = null;

                    // Re-create complete file from memory stream
                    readStream = new FileStream(filePath, FileMode.Truncate, FileAccess.Write, FileShare.None, m_maxChunkSize);
                    // Rewinds the memory stream so the copy starts with the new header.
                    memoryStream.Position = 0;
                    byte[] chunkBuff = new byte[m_maxChunkSize];
                    while (memoryStream.Position < memoryStream.Length)
                    {
                        // The file is refilled from the memory stream in 4096-byte chunks until
                        // the whole buffer is written.
                        int reads = memoryStream.Read(chunkBuff, 0, chunkBuff.Length);
                        readStream.Write(chunkBuff, 0, reads);
                    }

                    // True only after all bytes are written; the finally block then closes, and so
                    // flushes, the file.
                    return true;
                }
                catch (Exception ex)
                {
                    // The failure is logged with its exception and the method returns false.
                    loggerDatabase.Error("Unable to update comment of archive \"" + newHeaderInfo.FileName + "\".", ex);
                }
                finally
                {
                    // Closes whichever streams are still open on every path.
                    if (readStream != null)
                        readStream.Close();
                    if (memoryStream != null)
                        memoryStream.Close();
                }
            }

            // Reached after a caught exception and for locations other than Portal or Server.
            return false;
        }

        /// <summary>
        /// True only when the name, combined with each of the two backup folders, stays inside both
        /// of them.
        /// </summary>
        private static bool IsArchiveNameInBackupFolders(string name)
        {
            return IsPathInsideFolder(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, name)
                && IsPathInsideFolder(DALAccessor.Instance.DataLayer.DatabaseDirectoryAutomaticBackup, name);
        }

        private static bool IsPathInsideFolder(string folder, string name)
        {
            // The folder is normalised to a full path with exactly one trailing separator, so a
            // sibling such as "backup2" cannot pass as "backup"; a null or empty folder means the
            // current directory.
            string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments; with folder "C:\b" and name "..\x" the result
            // "C:\x" does not start with "C:\b\", and a rooted name replaces the folder entirely
            // in Path.Combine.
            string fullPath = Path.GetFullPath(Path.Combine(folder, name));
            // Compared without regard to case.
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Reset Method

        /// <summary>Reset the server</summary>
        /// <remarks>For Client ConfigurationViewModel.</remarks>
        public void Reset()
        {
            // Delete file 'current.meta' to prevent any record of the archive previously in use
            try
            {
                // The reset runs on a pool thread so the caller returns before the service
                // restarts; this catch only covers queueing, not failures inside ResetServer.
                ThreadPool.QueueUserWorkItem(ResetServer);
            }
            catch (Exception ex)
            {
                loggerDatabase.Error("Unexpected error while reseting server", ex);
                throw;
            }
        }
        
        /// <summary>
        /// Steps run in this order: stop the web server, reset the data layer, delete the metadata
        /// file, restart the service.
        /// </summary>
        private void ResetServer(object param)
        {
            // Stop web server or it will crash engine.
            ((IWebServerEngine)m_Core["WebServerEngine"]).Clean();

            // The data layer resets after the web server has been cleaned.
            DALAccessor.Instance.DataLayer.Reset();

            // Delete metadata file (current config meta file)
            if (File.Exists(m_currentMetadataFilePath))
                File.Delete(m_currentMetadataFilePath);

            // Logged before the restart call, since the service goes down during it.
            if (loggerDatabase.IsInfoEnabled)
                loggerDatabase.Info("Restarting Service ...");
            m_Core.RestartService();
        }

        #endregion

        /// <summary>
        /// Publishes every element type through the portal manager engine and journals the outcome
        /// as an information event.
        /// </summary>
        public PublishInfoData Publish()
        {
            var publishtInfoData = new PublishInfoData();
            try
            {
                // With no portal manager engine nothing is published and PublishInfo keeps its
                // default value.
                if (m_Core.PortalManagerEngine != null)
                {
                    publishtInfoData.PublishInfo = m_Core.PortalManagerEngine.Publish(ElementTypeFlags.All);
                }

                // The journal entry records the publish information as text.
                FireMessage(new AddEventActionMessage(JournalItemType.Action, DateTime.Now, JournalCategory.Configuration,
                        Severity.Info, string.Empty, string.Empty, JournalTypeID.Publish, publishtInfoData.PublishInfo.ToString(), AlertState.None));
            }
            catch (Exception exp)
            {
                loggerDatabase.Error("ERROR : HomeServerConfigurationDevice Publish", exp);
                // The exception is logged, then propagated to the caller.
                throw exp;
            }
            return publishtInfoData;
        }

        #region History Service Methode

        /// <summary>
        /// Retrieves the last configuration modification date (including all devices)
        /// </summary>
        /// <returns>Last modification date</returns>
        public DateTime GetLastConfigurationModificationDate()
        {
            // DateTime.MinValue is returned when the data layer call fails.
            DateTime lastModificationDate = DateTime.MinValue;
            try
            {
                lastModificationDate = DALAccessor.Instance.DataLayer.GetLastModificationDate(null);
            }
            catch (Exception exp)
            {
                loggerDatabase.Error("Unable to get last configuration modification date.", exp);
            }
            return lastModificationDate;
        }

        #endregion

        /// <summary>
        /// Dispatches on content.Location and, for Local, on content.SourceLocation; a null content
        /// or an unmatched combination returns null.
        /// </summary>
        public ExportStatusData ExportV2(Guid sessionId, Content content)
        {
            if (loggerDatabase.IsInfoEnabled) loggerDatabase.Info("ExportV2 start " + sessionId);
            // A session must be created for each archive

            ExportStatusData exportStatus = null;
            if (content != null)
            {
                if (loggerDatabase.IsInfoEnabled) loggerDatabase.Info("ExportV2 Content.Location = " + content.Location + " Content.SourceLocation =  " + content.SourceLocation);

                switch (content.Location)
                {
                    case StoragePlace.Local:
                        // Local exports are split by where the data comes from: device, server or
                        // portal.
                        switch (content.SourceLocation)
                        {
                            // None and Device share the same local export path.
                            case StoragePlace.None:
                            case StoragePlace.Device:
                                exportStatus = ExportLocalV2(sessionId, content);
                                break;

                            case StoragePlace.Server:
                                exportStatus = ExportLocalV2FromServer(sessionId, content);
                                break;

                            case StoragePlace.Portal:
                                exportStatus = ExportLocalV2FromPortal(sessionId, content);
                                break;
                        }
                        break;

                    case StoragePlace.Server:
                        // Server and portal exports share one routine, which tells them apart by
                        // content.Location.
                        content.Location = StoragePlace.Server;
                        exportStatus = ExportServerPortalV2(sessionId, content);
                        break;

                    case StoragePlace.Portal:
                        content.Location = StoragePlace.Portal;
                        exportStatus = ExportServerPortalV2(sessionId, content);
                        break;
                }
            }
            else
            {
                // A null content is only logged, so the method returns null.
                logger.Error("Error the content is null");
            }

            return exportStatus;
        }

    } // Class
} // Namespace
