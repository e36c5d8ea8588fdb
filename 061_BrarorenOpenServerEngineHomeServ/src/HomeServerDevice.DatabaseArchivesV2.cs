/*
 * Manages Home/Server database archives kept on the server disk, on the portal, or as a single
 * default metadata file, and routes each public operation by the archive's Location. An archive
 * header is length-prefixed XML. SaveHeader writes a 4-byte placeholder and the XML elements in a
 * fixed order, then fills in the length. GetDefaultMetadataInformations reads the metadata file by
 * skipping those 4 bytes and taking the elements in that same order. Server operations build a
 * file path from the backup folder, an optional automatic subfolder and the archive file name, and
 * act only after IsInsideFolder and File.Exists accept it; portal operations run on a background
 * thread that is aborted after 5000 ms.
 */
using System;
using System.Threading;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using log4net;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.DataBaseArchive;

using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineInterface;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Framework.IO.Compression;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Provides all service for managing a HOMEServer.
    /// </summary>
    public partial class HomeServerDevice
    {
        #region DatabaseArchive v2

        /// <summary>
        /// Builds the Content for the default metadata archive. It starts from live server values:
        /// the server's last start time as the creation date and the data layer's last modification
        /// date. When the metadata file exists, it overlays the comment, change date, versions and
        /// contacts read from that file's header.
        /// </summary>
        Content GetDefaultMetadataInformations()
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("GetDefaultMetadataInformations");
            }

            Content result = new Content
            {
                Location = StoragePlace.Metadata,
                CreationDate = DALAccessor.Instance.DataLayer.GetExDServer().LastStartTime,
                LastServerChangeDate = DALAccessor.Instance.DataLayer.GetLastModificationDate(null),
                ArchiveVersion = ArchiveVersion.V3
            };

            if (File.Exists(m_currentMetadataFilePath))
            {
                if (loggerDatabase.IsInfoEnabled)
                {
                    loggerDatabase.Info("GetDefaultMetadataInformations file found " + m_currentMetadataFilePath);
                }

                try
                {
                    // FileShare.None makes the open fail while another handle holds the file; the
                    // resulting exception lands in the catch below and the live defaults are kept.
                    using (FileStream archiveStreamOfDatabase = new FileStream(m_currentMetadataFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        // Skips the 4-byte length prefix that SaveHeader writes ahead of the XML,
                        // so the reader starts on the header document itself.
                        archiveStreamOfDatabase.Position += 4;
                        using (XmlReader xmlArchiveReader = XmlReader.Create(archiveStreamOfDatabase, new XmlReaderSettings { IgnoreWhitespace = true }))
                        {
                            xmlArchiveReader.MoveToContent();
                            // Enters the root element; its resources and database attributes are
                            // not examined here.
                            xmlArchiveReader.ReadStartElement(); //<domoveaBackup>
                            // The installation name is read only to move past it, so the label is
                            // never taken from the file.
                            xmlArchiveReader.ReadElementContentAsString(); //<installationName>
                            // userComment follows installationName in SaveHeader's write order, so
                            // this element becomes the Comment.
                            result.Comment = xmlArchiveReader.ReadElementContentAsString();

                            //Necessary o read because element lastServerChangeDate exists.
                            xmlArchiveReader.ReadElementContentAsDateTime(); //<exportDate>
                            // Replaces the data-layer change date set in the initializer with the
                            // one stored in the file.
                            result.LastServerChangeDate = xmlArchiveReader.ReadElementContentAsDateTime(); //<lastServerChangeDate>

                            string dbVersion = xmlArchiveReader.ReadElementContentAsString();
                            // SaveHeader writes an empty string when it has no version, so empty
                            // means absent and the property keeps its default; a malformed
                            // non-empty value makes new Version throw, which the catch below
                            // absorbs.
                            if (!string.IsNullOrEmpty(dbVersion))
                            {
                                result.DbVersion = new Version(dbVersion);
                            }

                            string exportServerVersion = xmlArchiveReader.ReadElementContentAsString();
                            if (!string.IsNullOrEmpty(exportServerVersion))
                            {
                                result.ExportServerVersion = new Version(exportServerVersion);
                            }

                            result.Installer = new InstallerContact();

                            // ReadStartElement and ReadElementContentAsString are called without
                            // names, so every field is taken by its position in the header, not by
                            // its tag name.
                            xmlArchiveReader.ReadStartElement(); //<installerContact>
                            result.Installer.Name = xmlArchiveReader.ReadElementContentAsString();
                            result.Installer.Phone = xmlArchiveReader.ReadElementContentAsString();
                            result.Installer.Email = xmlArchiveReader.ReadElementContentAsString();
                            result.Installer.Address = xmlArchiveReader.ReadElementContentAsString();

                            //New fields in models 3, check end of XML file.
                            if (xmlArchiveReader.NodeType != XmlNodeType.EndElement)
                            {
                                // Reached only when more elements follow the four basic installer
                                // fields, as in headers from SaveHeader, which always writes tva,
                                // contact and fax in this order after address.
                                result.Installer.TVA = xmlArchiveReader.ReadElementContentAsString();
                                result.Installer.Contact = xmlArchiveReader.ReadElementContentAsString();
                                result.Installer.Fax = xmlArchiveReader.ReadElementContentAsString();
                            }

                            xmlArchiveReader.ReadEndElement(); //</installerContact>

                            result.Client = new ClientContact();

                            // Only four client fields are read, matching the four SaveHeader
                            // writes for clientContact; the closing tags are left unread because
                            // the reader is disposed right after.
                            xmlArchiveReader.ReadStartElement(); //<clientContact>
                            result.Client.Name = xmlArchiveReader.ReadElementContentAsString();
                            result.Client.Phone = xmlArchiveReader.ReadElementContentAsString();
                            result.Client.Email = xmlArchiveReader.ReadElementContentAsString();
                            result.Client.Address = xmlArchiveReader.ReadElementContentAsString();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are logged and swallowed, so callers always receive a Content; fields
                    // read before the failure keep their file values, and the rest keep the live
                    // defaults.
                    logger.Error("An error occured while reading default metadata", exc);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies a Content into the DatabaseArchiveData shape used by SaveHeader and SetComment,
        /// mapping IsAutomatic to Automatic. Client and Installer are always non-null in the
        /// result, empty when the source lacks them, so SaveHeader then writes both contact
        /// elements.
        /// </summary>
        DatabaseArchiveData ConvertContent(Content content)
        {
            DatabaseArchiveData result = new DatabaseArchiveData();
            result.Automatic = content.IsAutomatic;
            result.Comment = content.Comment;
            result.CreationDate = content.CreationDate;
            result.DbVersion = content.DbVersion;
            result.ExportServerVersion = content.ExportServerVersion;
            result.FileName = content.FileName;
            result.IsReference = content.IsReference;
            result.Label = content.Label;
            result.LastServerChangeDate = content.LastServerChangeDate;
            result.Location = content.Location;

            result.Client = new DatabaseArchiveCoordData();
            if (content.Client != null)
            {
                result.Client.Address = content.Client.Address;
                result.Client.Contact = content.Client.Contact;
                result.Client.Email = content.Client.Email;
                result.Client.Fax = content.Client.Fax;
                result.Client.Name = content.Client.Name;
                result.Client.Phone = content.Client.Phone;
                result.Client.TVA = content.Client.TVA;
            }

            result.Installer = new DatabaseArchiveCoordData();
            if (content.Installer != null)
            {
                result.Installer.Address = content.Installer.Address;
                result.Installer.Contact = content.Installer.Contact;
                result.Installer.Email = content.Installer.Email;
                result.Installer.Fax = content.Installer.Fax;
                result.Installer.Name = content.Installer.Name;
                result.Installer.Phone = content.Installer.Phone;
                result.Installer.TVA = content.Installer.TVA;
            }

            return result;
        }

        /// <summary>
        /// Maps a server archive record back to Content, marking it as a database archive with
        /// ArchiveTargetSize set to long.MinValue. Client is always created, while Installer is
        /// assigned only when the source has one and otherwise keeps whatever new Content() gives
        /// it.
        /// </summary>
        Content ConvertDatabaseArchiveData(DatabaseArchiveData serverArchive)
        {
            Content result = new Content();
            result.ArchiveMode = ArchiveContent.Database;
            result.ArchiveTargetSize = long.MinValue;
            result.Comment = serverArchive.Comment;
            result.CreationDate = serverArchive.CreationDate;
            result.DbVersion = serverArchive.DbVersion;
            result.ExportServerVersion = serverArchive.ExportServerVersion;
            result.FileName = serverArchive.FileName;
            result.IsReference = serverArchive.IsReference;
            result.Label = serverArchive.Label;
            result.LastServerChangeDate = serverArchive.LastServerChangeDate;
            result.Location = serverArchive.Location;

            result.Client = new ClientContact();
            if (serverArchive.Client != null)
            {
                result.Client.Address = serverArchive.Client.Address;
                result.Client.Contact = serverArchive.Client.Contact;
                result.Client.Email = serverArchive.Client.Email;
                result.Client.Fax = serverArchive.Client.Fax;
                result.Client.Name = serverArchive.Client.Name;
                result.Client.Phone = serverArchive.Client.Phone;
                result.Client.TVA = serverArchive.Client.TVA;
            }

            if (serverArchive.Installer != null)
            {
                result.Installer = new InstallerContact();
                result.Installer.Address = serverArchive.Installer.Address;
                result.Installer.Contact = serverArchive.Installer.Contact;
                result.Installer.Email = serverArchive.Installer.Email;
                result.Installer.Fax = serverArchive.Installer.Fax;
                result.Installer.Name = serverArchive.Installer.Name;
                result.Installer.Phone = serverArchive.Installer.Phone;
                result.Installer.TVA = serverArchive.Installer.TVA;
            }

            return result;
        }

        /// <summary>
        /// Delete an archive. remove on the server or send a request to delete on the portal.
        /// </summary>
        /// <param name="content">the archive to delete</param>
        /// <returns></returns>
        public ExportState DeleteArchiveV2(Content content)
        {
            // Starts as Successful, so a Content whose Location is neither Server nor Portal, such
            // as Metadata, is reported as deleted without any file or portal action.
            ExportState result = ExportState.Successful;
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("RemoveArchive");
            }

            if (content != null)
            {
                if (content.Location == StoragePlace.Server)
                {
                    result = RemoveServerArchive(content);
                }
                else if (content.Location == StoragePlace.Portal)
                {
                    result = RemovePortalArchive(content);
                }
            }
            else
            {
                result = ExportState.InvalidParameter;
                logger.Error("RemoveArchive content is null");
            }

            return result;
        }

        /// <summary>
        /// Deletes one archive file on the server, using as base directory the folder of the
        /// executing assembly's first module, and returns Successful or FilenotFound.
        /// </summary>
        ExportState RemoveServerArchive(Content content)
        {
            ExportState result = ExportState.Successful;
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("RemoveServerArchive " + content.Label);
            }

            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Example: an automatic reference archive named N gives base + BACKUPFOLDER +
            // AUTOFOLDER + N + the lowercased reference extension, while a manual non-reference
            // archive gives base + BACKUPFOLDER + N.
            string fileName = path + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + content.FileName + (content.IsReference ? DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower() : string.Empty);
            // The file is deleted only when IsInsideFolder accepts the path against the backup
            // folder and the file exists; either check failing yields FilenotFound, and exceptions
            // from File.Delete are not caught here, so they reach the caller.
            if (IsInsideFolder(fileName, path + BACKUPFOLDER) && File.Exists(fileName))
            {
                if (loggerDatabase.IsInfoEnabled)
                {
                    loggerDatabase.Info("RemoveArchive file removed " + fileName);
                }

                File.Delete(fileName);
            }
            else
            {
                result = ExportState.FilenotFound;
                if (loggerDatabase.IsInfoEnabled)
                {
                    loggerDatabase.Info("RemoveArchive file not found " + fileName);
                }
            }

            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("RemoveServerArchive done " + result);
            }

            return result;
        }

        /// <summary>
        /// Asks the portal engine to delete the archive by its label and waits at most 5000 ms. A
        /// null portal engine leaves the result Successful, a false answer gives Error, and a
        /// missed deadline gives Timeout.
        /// </summary>
        ExportState RemovePortalArchive(Content archive)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("RemovePortalArchive " + archive.Label);
            }

            ExportState result = ExportState.Successful;

            // result is captured by the lambda and written on the worker thread; the caller reads
            // it only after Join succeeds or after overwriting it with Timeout.
            Thread internalThread = new Thread(() =>
            {
                try
                {
                    if (m_Core.PortalManagerEngine != null)
                    {
                        result = m_Core.PortalManagerEngine.DeletePortalArchive(archive.Label) ? ExportState.Successful : ExportState.Error;
                    }
                }
                catch (ThreadAbortException)
                {
                    //Thread aborted, the portal didn't respond on time
                }
            }) { Name = "Portal delete archive action", IsBackground = true };
            // As a background thread it cannot keep the process alive if the portal call hangs.
            internalThread.Start();
            
            // Join returns false when the worker is still running after 5000 ms; the worker is
            // then aborted and the outcome replaced by Timeout.
            if (!internalThread.Join(5000))
            {
                internalThread.Abort();
                loggerDatabase.Error("Portal does not respond or network is too slow while deleting one of its archives.");
                result = ExportState.Timeout;
            }

            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("RemovePortalArchive done " + result);
            }

            return result;
        }

        /// <summary>
        /// Set an archive as reference and remove this status for other archives
        /// </summary>
        /// <param name="content">the archive to set as reference</param>
        /// <returns>true if operation succeeded</returns>
        public bool SetReferenceV2(Content content)
        {
            // Starts true, so a null content, or a Location other than Portal or Server such as
            // Metadata, returns true with nothing changed.
            bool result = true;

            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("SetReferenceV2 content.Location " + (content != null ? content.Location.ToString() : "null"));
            }

            if (content != null)
            {
                if (content.Location == StoragePlace.Portal)
                {
                    result = SetReferencePortal(content.Label);
                }
                else if (content.Location == StoragePlace.Server)
                {
                    result = SetReferenceServer(content);
                }
            }
            else
            {
                if (loggerDatabase.IsInfoEnabled)
                {
                    loggerDatabase.Info("SetReferenceV2 content is null");
                }
            }

            return result;
        }

        /// <summary>
        /// Makes one server archive the sole reference by renaming files. Every file in the backup
        /// folder and its automatic subfolder that ends with the lowercased reference extension
        /// loses that suffix, and then the chosen file gains it. Any exception gives false.
        /// </summary>
        bool SetReferenceServer(Content content)
        {
            if (loggerDatabase.IsInfoEnabled)
            {
                loggerDatabase.Info("SetReferenceServer " + content.FileName);
            }

            bool result = true;
            try
            {
                string refExtension = DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower();
                string path = m_Core.HomeAutomationServerDirectory;
                // The path omits the reference extension, so the check below succeeds only when
                // the chosen archive's file does not yet carry the reference suffix.
                string fileName = path + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + content.FileName;
                if (loggerDatabase.IsInfoEnabled)
                {
                    loggerDatabase.Info("SetReferenceServer path file " + fileName);
                }

                if (IsInsideFolder(fileName, path + BACKUPFOLDER) && File.Exists(fileName))
                {
                    //Get all archive
                    List<string> backupFiles = new List<string>();
                    if (Directory.Exists(path + BACKUPFOLDER))
                    {
                        // Directory.GetFiles lists only the top level of each folder, so the scan
                        // covers exactly the backup folder and, when present, the automatic
                        // subfolder.
                        backupFiles.AddRange(Directory.GetFiles(path + BACKUPFOLDER));
                        if (Directory.Exists(path + BACKUPFOLDER + AUTOFOLDER))
                        {
                            backupFiles.AddRange(Directory.GetFiles(path + BACKUPFOLDER + AUTOFOLDER));
                        }
                    }

                    //Remove previous reference extension
                    backupFiles.ForEach((backupFile) =>
                    {
                        // The comparison is against the lowercased extension, so files whose
                        // suffix uses other casing are not renamed.
                        if (backupFile.EndsWith(refExtension))
                        {
                            if (loggerDatabase.IsInfoEnabled)
                            {
                                loggerDatabase.Info("SetReferenceServer change file " + backupFile + " to " + Path.ChangeExtension(backupFile, "").TrimEnd('.'));
                            }
                            // For a file A.B where .B is the reference extension, ChangeExtension
                            // gives A. and TrimEnd drops the trailing dot, leaving A; File.Move
                            // throws if A already exists.
                            File.Move(backupFile, Path.ChangeExtension(backupFile, "").TrimEnd('.'));
                        }
                    });

                    //Reference file
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("SetReferenceServer change file " + fileName + " to " + fileName + DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower());
                    }
                    // Runs after the loop, so on success the chosen file is the only one in the
                    // scanned folders with the extension; if a rename fails partway, the catch
                    // returns false and renames already made stay in place.
                    File.Move(fileName, fileName + DALAccessor.Instance.DataLayer.ReferenceExtension.ToLower());
                }
                else
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("SetReferenceServer the file doesn't exist " + fileName);
                    }
                    result = false;
                }
            }
            catch (Exception exc)
            {
                logger.Error("SetReferenceServer error", exc);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Asks the portal engine to mark the archive with this label as reference, under the same
        /// 5000 ms background-thread deadline as RemovePortalArchive. A timeout gives false, and a
        /// null portal engine leaves the result true.
        /// </summary>
        bool SetReferencePortal(string label)
        {
            bool result = true;

            Thread internalThread = new Thread(() =>
            {
                try
                {
                    if (m_Core.PortalManagerEngine != null)
                    {
                        result = m_Core.PortalManagerEngine.SetPortalReferenceArchive(label);
                    }
                }
                catch (ThreadAbortException)
                {
                    result = false;
                }
            }) { Name = "Portal set reference archive action", IsBackground = true };
            internalThread.Start();

            if (!internalThread.Join(5000))
            {
                result = false;
                internalThread.Abort();
                loggerDatabase.Error("Portal does not respond or network is too slow while setting its reference archive.");
            }

            return result;
        }

        /// <summary>
        /// Set the comment on an archive
        /// </summary>
        /// <param name="content">comment with information of the file</param>
        /// <returns>true if operation succeeded</returns>
        public bool SetCommentV2(Content content)
        {
            // Starts false, so a null content, a portal archive, a missing file or any caught
            // exception all return false.
            bool result = false;

            try
            {
                if (content != null)
                {
                    if (loggerDatabase.IsInfoEnabled)
                    {
                        loggerDatabase.Info("SetCommentV2 " + content.Label);
                    }

                    if (content.Location == StoragePlace.Server)
                    {
                        string path = m_Core.HomeAutomationServerDirectory;
                        // Reference archives get the reference extension appended, so the path
                        // targets the file name that currently carries it.
                        string fileName = path + BACKUPFOLDER + (content.IsAutomatic ? AUTOFOLDER : string.Empty) + content.FileName + (content.IsReference ? DALAccessor.Instance.DataLayer.ReferenceExtension : string.Empty);

                        if (IsInsideFolder(fileName, path + BACKUPFOLDER) && File.Exists(fileName))
                        {
                            // The archive data is written with IsReference cleared, and the change
                            // is also visible on the caller's Content object.
                            content.IsReference = false;
                            // The format is detected from the file itself, not from the Content,
                            // and picks between the V2 header writer and the V3 Archive class.
                            ArchiveVersion version = Braroren.Open.Common.DataBaseArchive.ArchiveTools.IsFileFormatV3(fileName) ? ArchiveVersion.V3 : ArchiveVersion.V2;
                            if (version == ArchiveVersion.V2)
                            {
                                if (loggerDatabase.IsInfoEnabled)
                                {
                                    loggerDatabase.Info("SetCommentV2 archive version V2");
                                }
                                // V2 files are rewritten through SetComment with the
                                // DatabaseArchiveData form of the content.
                                result = SetComment(ConvertContent(content));
                            }
                            else if (version == ArchiveVersion.V3)
                            {
                                if (loggerDatabase.IsInfoEnabled)
                                {
                                    loggerDatabase.Info("SetCommentV2 archive version V3");
                                }

                                // V3 files are edited through Archive: the new content is set and
                                // saved, and the using block disposes the archive afterwards.
                                using (Archive archive = new Archive(fileName))
                                {
                                    archive.SetContentFile(content);
                                    archive.Save();
                                }

                                result = true;

                            }
                        }
                        else
                        {
                            logger.Error("Can't modify archive comment the file was not found " + fileName);
                        }
                    }
                    else if (content.Location == StoragePlace.Metadata)
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("SetCommentV2 modify default metadata file");
                        }
                        // FileMode.Create truncates the metadata file, which is rebuilt as a
                        // header only. Passing true for useCurrentDatabaseInfo takes the export
                        // date, change date and versions from the live server, so only the label,
                        // comment and contacts come from content.
                        using (Stream archiveStreamOfDatabase = new FileStream(m_currentMetadataFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            SaveHeader(archiveStreamOfDatabase, ConvertContent(content), true, true, true);
                            result = true;
                        }
                    }
                    else
                    {
                        if (loggerDatabase.IsInfoEnabled)
                        {
                            loggerDatabase.Info("SetCommentV2 can't modify content of portal archive " + content.Label);
                        }
                    }
                }
                else
                {
                    logger.Error("SetCommentV2 content is null");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SetCommentV2 error", exc);
            }
            return result;
        }

        /// <summary>
        /// Save to the specified stream the necessary information to allow a backup/restore of the complete Home/Server structure.
        /// The stream must be writable and seakable.
        /// </summary>
        /// <param name="archiveInfo">Information to store in archive's header.</param>
        /// <param name="includeDatabase">Include current installation's database in archive</param>
        /// <param name="includeResources">Include resources directory in archive</param>
        /// <param name="destination">Destination archive stream</param>
        void SaveArchive(DatabaseArchiveData archiveInfo, bool includeDatabase, bool includeResources, Stream destination)
        {
            // A null stream throws ArgumentNullException, and a stream that cannot both write and
            // seek throws ArgumentException, before any byte is written.
            if (destination == null)
            {
                throw new ArgumentNullException("destination", "Destination archive stream must not be null");
            }

            lock (destination)
            {
                if (!destination.CanWrite || !destination.CanSeek)
                {
                    throw new ArgumentException("Destination stream must be writable and seekable", "destination");
                }
            }

            try
            {
                // The header is written first, so the length-prefixed XML sits at the start of the
                // stream, where GetDefaultMetadataInformations expects it after skipping 4 bytes;
                // the database and resources follow in that order.
                SaveHeader(destination, archiveInfo, includeDatabase, includeResources, true);

                if (includeDatabase)
                {
                    SaveDatabase(destination);
                }

                if (includeResources)
                {
                    SaveResources(destination);
                }
            }
            catch (Exception exc)
            {
                loggerDatabase.Error("Unable to create archive.", exc);
                // After logging, the exception is rethrown with its stack intact; bytes already
                // written stay in the destination stream.
                throw;
            }
        }

        /// <summary>
        /// Writes a 4-byte length placeholder and the XML header, then seeks back to fill in the
        /// XML's byte length and returns to the end, which is why the stream must be seekable.
        /// useCurrentDatabaseInfo chooses between live server values and those in archiveInfo for
        /// the dates and versions.
        /// </summary>
        void SaveHeader(Stream archive, DatabaseArchiveData archiveInfo, bool saveDatabase, bool saveResources, bool useCurrentDatabaseInfo)
        {
            if (archive == null)
            {
                throw new ArgumentNullException("archive", "Destination archive stream must not be null");
            }

            lock (archive)
            {
                if (!archive.CanWrite || !archive.CanSeek)
                {
                    throw new ArgumentException("Archive stream must be writable and seekable", "archive");
                }
            }

            // For a MemoryStream, capacity is set to the current length plus the 4-byte prefix
            // plus m_maxHeaderLength, reserving room for the header up front.
            if (archive is MemoryStream)
            {
                lock (archive)
                {
                    ((MemoryStream)archive).Capacity = (int)archive.Length + 4 + m_maxHeaderLength;
                }
            }

            lock (archive)
            {
                // Placeholder for the header length, patched once the XML size is known.
                archive.Write(new byte[4], 0, 4);
                int beginHeaderPosition = (int)archive.Position;

                XmlWriterSettings xmlArchiveHeaderSettings = new XmlWriterSettings();
                xmlArchiveHeaderSettings.Indent = true;
                // The XmlWriter is disposed before Position is read below, which flushes its
                // buffered output into the stream; default settings leave the stream itself open
                // after disposal.
                using (XmlWriter xmlArchiveWriter = XmlWriter.Create(archive, xmlArchiveHeaderSettings))
                {
                    // This element order is the order GetDefaultMetadataInformations reads back by
                    // position, so reordering or inserting elements changes what that reader
                    // assigns.
                    xmlArchiveWriter.WriteStartElement("domoveaBackup");
                    xmlArchiveWriter.WriteStartAttribute("resources");
                    xmlArchiveWriter.WriteValue(saveResources);
                    xmlArchiveWriter.WriteEndAttribute();
                    xmlArchiveWriter.WriteStartAttribute("database");
                    xmlArchiveWriter.WriteValue(saveDatabase);
                    xmlArchiveWriter.WriteEndAttribute();

                    xmlArchiveWriter.WriteElementString("installationName", archiveInfo.Label);
                    xmlArchiveWriter.WriteElementString("userComment", archiveInfo.Comment);

                    xmlArchiveWriter.WriteStartElement("exportDate");
                    // With useCurrentDatabaseInfo the export date is the current local time
                    // instead of archiveInfo.CreationDate.
                    xmlArchiveWriter.WriteValue(useCurrentDatabaseInfo ? DateTime.Now : archiveInfo.CreationDate);
                    xmlArchiveWriter.WriteEndElement();

                    xmlArchiveWriter.WriteStartElement("lastServerChangeDate");
                    xmlArchiveWriter.WriteValue(useCurrentDatabaseInfo ? GetLastConfigurationModificationDate() : archiveInfo.LastServerChangeDate);
                    xmlArchiveWriter.WriteEndElement();

                    xmlArchiveWriter.WriteStartElement("dbVersion");
                    // A null version in archiveInfo becomes an empty string, which the reader
                    // treats as no version.
                    xmlArchiveWriter.WriteValue(useCurrentDatabaseInfo ? DALAccessor.Instance.DataLayer.DataBaseCurrentVersion.ToString() : archiveInfo.DbVersion == null ? string.Empty : archiveInfo.DbVersion.ToString());
                    xmlArchiveWriter.WriteEndElement();

                    xmlArchiveWriter.WriteStartElement("exportServerVersion");
                    xmlArchiveWriter.WriteValue(useCurrentDatabaseInfo ? Assembly.GetExecutingAssembly().GetName().Version.ToString() : archiveInfo.ExportServerVersion == null ? string.Empty : archiveInfo.ExportServerVersion.ToString());
                    xmlArchiveWriter.WriteEndElement();

                    // When present, installerContact always carries all seven fields; a null
                    // Installer drops the element entirely.
                    if (archiveInfo.Installer != null)
                    {
                        xmlArchiveWriter.WriteStartElement("installerContact");
                        xmlArchiveWriter.WriteElementString("name", archiveInfo.Installer.Name);
                        xmlArchiveWriter.WriteElementString("phone", archiveInfo.Installer.Phone);
                        xmlArchiveWriter.WriteElementString("email", archiveInfo.Installer.Email);
                        xmlArchiveWriter.WriteElementString("address", archiveInfo.Installer.Address);
                        xmlArchiveWriter.WriteElementString("tva", archiveInfo.Installer.TVA);
                        xmlArchiveWriter.WriteElementString("contact", archiveInfo.Installer.Contact);
                        xmlArchiveWriter.WriteElementString("fax", archiveInfo.Installer.Fax);
                        xmlArchiveWriter.WriteEndElement();
                    }

                    if (archiveInfo.Client != null)
                    {
                        xmlArchiveWriter.WriteStartElement("clientContact");
                        xmlArchiveWriter.WriteElementString("name", archiveInfo.Client.Name);
                        xmlArchiveWriter.WriteElementString("phone", archiveInfo.Client.Phone);
                        xmlArchiveWriter.WriteElementString("email", archiveInfo.Client.Email);
                        xmlArchiveWriter.WriteElementString("address", archiveInfo.Client.Address);
                        xmlArchiveWriter.WriteEndElement();
                    }

                    xmlArchiveWriter.WriteEndElement();
                }

                // Example: a placeholder written at 0 makes beginHeaderPosition 4, and XML ending
                // at 1004 gives headerLength 1000. Moving back 1004 lands on 0, the 4-byte write
                // reaches 4, and adding 1000 returns to 1004.
                int headerLength = (int)archive.Position - beginHeaderPosition;
                if (headerLength > 0)
                {
                    archive.Position -= headerLength + 4;
                    // BitConverter writes the length in the machine's byte order; if headerLength
                    // were 0, the placeholder would stay all zeros.
                    archive.Write(BitConverter.GetBytes(headerLength), 0, 4);
                    archive.Position += headerLength;
                }
            }
        }

        #endregion

    }
}
