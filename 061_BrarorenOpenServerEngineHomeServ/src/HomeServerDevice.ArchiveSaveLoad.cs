using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;

using log4net;

using Braroren.Framework.System;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;

/* DEVICES INTERFACES */
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

/* SERVICES INTERFACES */
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

/* ENGINE INTERFACE   */ 
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;

/* DATACONTRACTS    DEPENDENCIES    */

using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Framework.NetUtils.IPCameraUtils;

using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Framework.IO;


namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// The HomeServer message receiver
    /// </summary>
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
    {
        #region Properties
        /// <summary>
        /// The invocation list
        /// </summary>
        /// <remarks>
        /// The EventHandler must not be raised on a locked object otherwise a dead lock occurs
        /// </remarks>
        public event AllCameraArchivesClearedEventHandler AllCameraArchivesCleared
        {
            // On an instance accessor, MethodImplOptions.Synchronized takes a lock on this object
            // for the whole add, so two threads subscribing at once cannot overwrite each other's
            // combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combining builds a new delegate and stores it in the backing field, so a copy of
                // the field read earlier keeps its old invocation list.
                m_AllCameraArchivesCleared += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing the last handler leaves the backing field null, and removing a handler
                // that was never added leaves the list unchanged.
                m_AllCameraArchivesCleared -= value;
            }
        }

        /// <summary>
        /// The invocation list
        /// </summary>
        /// <remarks>
        /// The EventHandler must not be raised on a locked object otherwise a dead lock occurs
        /// </remarks>
        public event Action<string> AllCameraArchivesClearedByUrn
        {
            // Same per-instance lock as the accessors above, here for the variant whose handlers
            // take a string argument.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The combined delegate replaces m_AllCameraArchivesClearedByUrn, and copies taken
                // earlier keep their old list.
                m_AllCameraArchivesClearedByUrn += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Once the last handler is removed the field is null.
                m_AllCameraArchivesClearedByUrn -= value;
            }
        }

        #endregion

        #region IDatabaseConfigurationService
        /// <summary>
        /// Saves into resources the specified archive.
        /// </summary>
        /// <param name="archive">The destination stream.</param>
        private void SaveResources(Stream archive)
        {
            // All argument checks run before anything is written, so a rejected call leaves the
            // stream untouched.
            if (archive == null)
            {
                throw new ArgumentNullException("archive", "Destination archive stream must not be null");
            }
            lock (archive)
            {
                // A read-only or forward-only stream is refused with ArgumentException.
                if (!archive.CanWrite || !archive.CanSeek)
                {
                    throw new ArgumentException("Archive stream must be writable and seekable", "archive");
                }
            }
            lock (archive)
            {
                // A MemoryStream is grown just enough for the 4-byte total written next, e.g. a
                // length of 1000 gives a capacity of 1004; later resource bytes grow it on demand
                // through Write.
                if (archive is MemoryStream)
                {
                    ((MemoryStream)archive).Capacity = (int)archive.Length + 4;
                }
            }
            // The resource list comes from the current database, and each entry's file lies under
            // the server directory, in the background or icon folder chosen by its type.
            List<ResourceBO> resources = DALAccessor.Instance.DataLayer.GetResources();
            if (resources != null && resources.Count > 0)
            {
                // The first pass sums 16 GUID bytes, 4 length bytes and the file size for each
                // resource: two files of 500 and 504 bytes give 520 + 524 = 1044.
                int totalResourcesSize = 0;
                resources.ForEach(delegate (ResourceBO resource)
                {
                    // The path is built by plain string concatenation, so the folder fields and
                    // resource.Path must already carry their directory separators.
                    string path = m_Core.HomeAutomationServerDirectory + (resource.Type == ResourceType.Background ? m_backgroundPath : m_iconPath) + resource.Path;
                    totalResourcesSize += 16 + 4 + (int)new FileInfo(path).Length;
                });
                lock (archive)
                {
                    // The total written here counts payload bytes plus the 20 bytes of identifier
                    // and length per entry, which the reader in LoadArchive takes off the same
                    // total.
                    archive.Write(BitConverter.GetBytes(totalResourcesSize), 0, 4);
                }
                // One chunk buffer is reused for every resource file.
                byte[] buffer = new byte[m_maxChunkSize];
                resources.ForEach(delegate (ResourceBO resource)
                {
                    string path = m_Core.HomeAutomationServerDirectory + (resource.Type == ResourceType.Background ? m_backgroundPath : m_iconPath) + resource.Path;
                    // FileShare.None opens the file exclusively, so a file held open elsewhere
                    // makes this throw, and the archive is left with a partial section.
                    using (FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        int read;
                        lock (archive)
                        {
                            // Each entry starts with the 16 bytes of Guid.ToByteArray, which
                            // LoadArchive turns back into the same Guid with new Guid(byte[]),
                            // followed by the 4-byte file length.
                            archive.Write(resource.GUID.ToByteArray(), 0, 16);
                            archive.Write(BitConverter.GetBytes((int)input.Length), 0, 4);
                        }
                        // The lock is taken per chunk rather than for the whole file, and copying
                        // stops when the input position reaches its length.
                        while (input.Position < input.Length)
                        {
                            read = input.Read(buffer, 0, buffer.Length);
                            lock (archive)
                            {
                                archive.Write(buffer, 0, read);
                            }
                        }
                    }
                });
            }
            else
            {
                lock (archive)
                {
                    // With no resources a zero total is still written, so the section keeps its
                    // 4-byte prefix and a reader sees an empty section.
                    archive.Write(new byte[4], 0, 4);
                }
            }
        }

        /// <summary>
        /// Saves into database the specified archive.
        /// </summary>
        /// <param name="archive">The destination stream.</param>
        private void SaveDatabase(Stream archive)
        {
            // Same argument checks as SaveResources, all made before any write.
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
            FileStream database = null;
            try
            {
                // The data layer connection lock is taken before the file is opened and held for
                // the whole copy; the finally block releases it even when the copy fails.
                DALAccessor.Instance.DataLayer.LockConnection(true);
                // The database file is opened for exclusive reading from the data layer's
                // directory and name.
                database = new FileStream(Path.Combine(
                    DALAccessor.Instance.DataLayer.DatabaseDirectory,
                    DALAccessor.Instance.DataLayer.DatabaseName),
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.None);
                lock (archive)
                {
                    // A MemoryStream is pre-sized for the prefix plus the whole file, e.g. 300 + 4
                    // + 65536 = 65840 bytes, so the copy below does not reallocate.
                    if (archive is MemoryStream)
                    {
                        ((MemoryStream)archive).Capacity = (int)archive.Length + 4 + (int)database.Length;
                    }
                }
                lock (archive)
                {
                    // The length prefix is the file size at open time; LoadArchive later reads
                    // exactly that many bytes for the database.
                    archive.Write(BitConverter.GetBytes((int)database.Length), 0, 4);
                }
                byte[] buffer = new byte[m_maxChunkSize];
                while (database.Position < database.Length)
                {
                    // Each read returns at most one chunk, and the loop ends when the file
                    // position reaches its length.
                    int read = database.Read(buffer, 0, buffer.Length);
                    lock (archive)
                    {
                        archive.Write(buffer, 0, read);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, and the stream may already hold a partial
                // section.
                loggerDatabase.Error("Unable to save database into archive.", ex);
                throw;
            }
            finally
            {
                if (database != null)
                {
                    // The file is closed before the connection lock is released.
                    database.Close();
                }
                DALAccessor.Instance.DataLayer.UnlockConnection();
            }
        }

        /// <summary>
        /// Gets the archive metadata.
        /// </summary>
        /// <param name="archive">The destination stream.</param>
        /// <param name="name">The name of the database archive.</param>
        /// <param name="automatic">if set to <c>true</c> if the database is exported automatically, else exported manually.</param>
        /// <param name="isReference">if set to <c>true</c> if the database is the reference, if set to <c>false</c> if the database is a backup.</param>
        /// <returns>The archive metadatas</returns>
        private DatabaseArchiveData GetArchiveMetadata(Stream archive, string name, bool automatic, bool isReference)
        {
            // Only readability is checked, and reading starts at the current position, which must
            // be the start of an archive.
            if (archive == null)
            {
                throw new ArgumentNullException("archive", "Source archive stream must not be null");
            }
            lock (archive)
            {
                if (!archive.CanRead)
                {
                    throw new ArgumentException("Archive stream must be readable", "archive");
                }
            }
            // Fields known from the arguments are filled in before parsing, and Location is always
            // StoragePlace.OS here.
            DatabaseArchiveData archiveData = new DatabaseArchiveData();
            archiveData.FileName = name;
            archiveData.Automatic = automatic;
            archiveData.IsReference = isReference;
            archiveData.Location = StoragePlace.OS;
            XmlReader header = null;
            try
            {
                byte[] length = new byte[4];
                lock (archive)
                {
                    // The first 4 bytes hold the header length, decoded by BitConverter in the
                    // machine's byte order.
                    archive.Read(length, 0, length.Length);
                }
                int headerLength = BitConverter.ToInt32(length, 0);
                // The length is checked before the buffer is allocated, so a damaged prefix cannot
                // request a negative or oversized array.
                if (headerLength < 0 || headerLength > m_maxHeaderLength)
                {
                    throw new InvalidOperationException("Archive stream is corrupted or malicious: header length is " +
                        headerLength + " bytes whereas it should be between 0 and " + m_maxHeaderLength + " bytes");
                }
                byte[] headerData = new byte[headerLength];
                int cursor = 0;
                while (cursor < headerData.Length)
                {
                    lock (archive)
                    {
                        // Stream.Read may return fewer bytes than asked, so the header is read in
                        // a loop until the whole length announced by the prefix has arrived. If
                        // the stream ends early, Read returns 0 and parsing stops.
                        int read = archive.Read(headerData, cursor, headerData.Length - cursor);
                        if (read == 0)
                        {
                            throw new EndOfStreamException("Archive stream ended inside the header");
                        }
                        cursor += read;
                    }
                }
                // Ignoring whitespace lets the positional reads below skip indentation between
                // elements, and lets the NodeType test in the Installer block see its end element
                // directly.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                header = XmlReader.Create(new MemoryStream(headerData), settings);
                header.MoveToContent();
                // Only the text "true" in any case sets these flags; a missing attribute gives
                // null and ToLower throws, so this method needs both attributes.
                archiveData.Resources = header.GetAttribute(@"resources").ToLower() == Boolean.TrueString.ToLower();
                archiveData.Database = header.GetAttribute(@"database").ToLower() == Boolean.TrueString.ToLower();
                // The root's children are read by position, not by name: Label, Comment, two
                // dateTime values and two version strings, in that order.
                header.ReadStartElement();
                archiveData.Label = header.ReadElementContentAsString();
                archiveData.Comment = header.ReadElementContentAsString();
                // ReadElementContentAsDateTime needs xs:dateTime text, otherwise it throws and the
                // catch below logs and rethrows.
                archiveData.CreationDate = header.ReadElementContentAsDateTime();
                archiveData.LastServerChangeDate = header.ReadElementContentAsDateTime();
                // new Version throws on text that is not of the form major.minor with optional
                // build and revision.
                archiveData.DbVersion = new Version(header.ReadElementContentAsString());
                archiveData.ExportServerVersion = new Version(header.ReadElementContentAsString());
                archiveData.Installer = new DatabaseArchiveCoordData();
                // Enters the Installer block, whose first four children are Name, Phone, Email and
                // Address.
                header.ReadStartElement();
                archiveData.Installer.Name = header.ReadElementContentAsString();
                archiveData.Installer.Phone = header.ReadElementContentAsString();
                archiveData.Installer.Email = header.ReadElementContentAsString();
                archiveData.Installer.Address = header.ReadElementContentAsString();
                // A header may end the Installer block after Address; then TVA, Contact and Fax
                // stay unset.
                if (header.NodeType != XmlNodeType.EndElement)
                {
                    archiveData.Installer.TVA = header.ReadElementContentAsString();
                    archiveData.Installer.Contact = header.ReadElementContentAsString();
                    archiveData.Installer.Fax = header.ReadElementContentAsString();
                }
                header.ReadEndElement();
                archiveData.Client = new DatabaseArchiveCoordData();
                // The Client block holds only the four basic fields.
                header.ReadStartElement();
                archiveData.Client.Name = header.ReadElementContentAsString();
                archiveData.Client.Phone = header.ReadElementContentAsString();
                archiveData.Client.Email = header.ReadElementContentAsString();
                archiveData.Client.Address = header.ReadElementContentAsString();
                header.ReadEndElement();
            }
            catch (Exception ex)
            {
                // Any parse failure is logged and rethrown, so callers never get partial metadata.
                loggerDatabase.Error("Unable to parse archive header", ex);
                throw;
            }
            finally
            {
                if (header != null)
                {
                    header.Close();
                }
            }
            // The stream is now positioned right after the header, at the first section.
            return archiveData;
        }

        /// <summary>
        /// Loads from database the specified archive.
        /// </summary>
        /// <param name="archive">The source stream.</param>
        private void LoadArchive(Stream archive)
        {
            // Reads the header flags, then restores the database section and then the resource
            // section, in that order.
            if (archive == null)
            {
                throw new ArgumentNullException("archive", "Source archive stream must not be null");
            }
            lock (archive)
            {
                if (!archive.CanRead)
                {
                    throw new ArgumentException("Archive stream must be readable", "archive");
                }
            }
            // Both flags default to false, so a missing or empty attribute means that section is
            // absent; this differs from GetArchiveMetadata, which needs both attributes.
            bool includesDatabase = false;
            bool includesResources = false;
            XmlReader header = null;
            try
            {
                byte[] length = new byte[4];
                lock (archive)
                {
                    // The 4-byte prefix and the length-bounded, looped read of the header are the
                    // same as in GetArchiveMetadata.
                    archive.Read(length, 0, length.Length);
                }
                int headerLength = BitConverter.ToInt32(length, 0);
                if (headerLength < 0 || headerLength > m_maxHeaderLength)
                {
                    throw new InvalidOperationException("Archive stream is corrupted or malicious: header length is " +
                        headerLength + " bytes whereas it should be between 0 and " + m_maxHeaderLength + " bytes");
                }
                byte[] headerData = new byte[headerLength];
                int cursor = 0;
                while (cursor < headerData.Length)
                {
                    lock (archive)
                    {
                        int read = archive.Read(headerData, cursor, headerData.Length - cursor);
                        if (read == 0)
                        {
                            throw new EndOfStreamException("Archive stream ended inside the header");
                        }
                        cursor += read;
                    }
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                header = XmlReader.Create(new MemoryStream(headerData));
                // Only the root element's attributes are used, and the header bytes are already
                // fully consumed from the archive.
                header.MoveToContent();
                string includesResourcesText = header.GetAttribute(@"resources");
                if (!string.IsNullOrEmpty(includesResourcesText))
                {
                    // Only "true" in any case counts, so values such as "1" or "yes" read as
                    // false.
                    includesResources = includesResourcesText.ToLower() == Boolean.TrueString.ToLower();
                }
                if(loggerDatabase.IsDebugEnabled)
                    loggerDatabase.Debug("Archive " + (includesResources ? "includes" : "does not include") + " resources");
                string includesDatabaseText = header.GetAttribute(@"database");
                if (!string.IsNullOrEmpty(includesDatabaseText))
                {
                    includesDatabase = includesDatabaseText.ToLower() == Boolean.TrueString.ToLower();
                }
                if(loggerDatabase.IsDebugEnabled)
                    loggerDatabase.Debug("Archive " + (includesDatabase ? "includes" : "does not include") + " database");
            }
            catch (Exception ex)
            {
                loggerDatabase.Error("Unable to parse archive header", ex);
                throw;
            }
            finally
            {
                if (header != null)
                {
                    header.Close();
                }
            }
            // The database section must directly follow the header, because no offset is stored
            // and reading continues from the current position.
            if (includesDatabase)
            {
                if(loggerDatabase.IsDebugEnabled)
                    lock (archive)
                    { 
                        loggerDatabase.Debug("Database offset in archive: " + archive.Position + "(" + archive.Position.ToString("X") + "h)");
                    }
                FileStream database = null;
                // The live database path, also used as the base of the ".bak" copy.
                string originalDatabasePath = System.IO.Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectory, DALAccessor.Instance.DataLayer.DatabaseName);
                try
                {
                    byte[] length = new byte[4];
                    lock (archive)
                    {
                        archive.Read(length, 0, length.Length);
                    }
                    int databaseLength = BitConverter.ToInt32(length, 0);
                    // The size prefix is bounded by m_maxDatabaseSize before any file is touched,
                    // so a bad prefix fails before the current database is moved.
                    if (databaseLength < 0 || databaseLength > m_maxDatabaseSize)
                    {
                        throw new InvalidOperationException("Archive stream is corrupted or malicious: database size is " +
                            databaseLength + " bytes whereas it should be between 0 and " + m_maxDatabaseSize + " bytes");
                    }
                    // From here until the finally block, the data layer connection stays locked
                    // while the file is swapped.
                    DALAccessor.Instance.DataLayer.LockConnection(true);
                    // The current database is renamed to ".bak" so it can be restored; File.Move
                    // throws IOException if a ".bak" file already exists.
                    File.Move(originalDatabasePath, originalDatabasePath + ".bak");
                    database = new FileStream(originalDatabasePath, FileMode.Create, FileAccess.Write, FileShare.None, m_maxChunkSize);
                    byte[] buffer = new byte[m_maxChunkSize];
                    // Math.Min keeps each read inside the section: for a 10000-byte database and a
                    // 4096-byte buffer, the reads ask for 4096, 4096, then 1808 bytes and never
                    // reach the resources that follow.
                    while (databaseLength > 0)
                    {
                        int read;
                        lock (archive)
                        {
                            read = archive.Read(buffer, 0, Math.Min(buffer.Length, databaseLength));
                            // A zero-byte read means the stream ended before the announced size
                            // was read.
                            if (read == 0)
                            {
                                throw new EndOfStreamException("Archive stream ended inside the database");
                            }
                        }
                        database.Write(buffer, 0, read);
                        databaseLength -= read;
                    }
                    // Closing releases the FileShare.None handle before TestDatabaseFile opens the
                    // file.
                    database.Close();
                    database = null;
                    // The data layer checks the written file before the restore counts as done.
                    if(!DALAccessor.Instance.DataLayer.TestDatabaseFile(originalDatabasePath))
                    {
                        throw new InvalidOperationException("Database file is corrupted or is not compatible with DBMS");
                    }
                }
                catch (Exception ex)
                {
                    // This rollback runs when the output file is still open, i.e. the failure
                    // happened during the copy: the partial file is deleted and the ".bak" copy is
                    // moved back.
                    if (database != null && File.Exists(originalDatabasePath + ".bak"))
                    {
                        database.Close();
                        database = null;
                        if (File.Exists(originalDatabasePath))
                        {
                            File.Delete(originalDatabasePath);
                        }
                        File.Move(originalDatabasePath + ".bak", originalDatabasePath);
                    }
                    loggerDatabase.Error("Unable to parse archive database", ex);
                    throw;
                }
                finally
                {
                    if (database != null)
                    {
                        database.Close();
                    }
                    // Any ".bak" left over, whether after a successful restore or after a failure,
                    // is deleted here.
                    if (File.Exists(originalDatabasePath + ".bak"))
                    {
                        File.Delete(originalDatabasePath + ".bak");
                    }
                    // The connection lock is released on every path out of this section.
                    DALAccessor.Instance.DataLayer.UnlockConnection();
                }
            }
            // Resources are handled after the database, so when a database was restored,
            // GetResources below reads the restored table.
            if (includesResources)
            {
                if(loggerDatabase.IsDebugEnabled)
                    lock (archive)
                    { 
                        loggerDatabase.Debug("Resources offset in archive: " + archive.Position + "(" + archive.Position.ToString("X") + "h)");
                    }
                try
                {
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_backgroundPath);
                    Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_iconPath);
                    List<ResourceBO> resources = DALAccessor.Instance.DataLayer.GetResources();
                    // With no resources in the database the section is not read at all, and the
                    // stream is left at its start.
                    if (resources != null && resources.Count > 0)
                    {
                        byte[] length = new byte[4];
                        int totalResourcesSize;
                        lock (archive)
                        {
                            archive.Read(length, 0, length.Length);
                            totalResourcesSize = BitConverter.ToInt32(length, 0);
                            // The total may not exceed the bytes left in the stream; Length and
                            // Position need a seekable stream here.
                            if (totalResourcesSize < 0 || totalResourcesSize > (archive.Length - archive.Position))
                            {
                                throw new InvalidOperationException("Archive stream is corrupted or malicious: total resources size is " +
                                    totalResourcesSize + " bytes whereas it should be between 0 and " + (archive.Length - archive.Position) + " bytes");
                            }
                        }
                        // Marshal.SizeOf(Guid) is 16, the same size as the Guid.ToByteArray bytes
                        // written by SaveResources.
                        byte[] resourceIdentifierBytes = new byte[Marshal.SizeOf(typeof(Guid))];
                        byte[] resourceLengthBytes = new byte[4];
                        byte[] buffer = new byte[m_maxChunkSize];
                        while (totalResourcesSize > 0)
                        {
                            int resourceCursor, resourceLength;
                            Guid resourceIdentifier;
                            // Read resource identifier
                            lock(archive)
                            {
                                // The entry's start offset is kept so the bytes it uses can be
                                // subtracted from the total afterwards.
                                resourceCursor = (int)archive.Position;
                                archive.Read(resourceIdentifierBytes, 0, resourceIdentifierBytes.Length);
                            }
                            resourceIdentifier = new Guid(resourceIdentifierBytes);
                            // Read resource size
                            lock (archive)
                            {
                                archive.Read(resourceLengthBytes, 0, resourceLengthBytes.Length);
                            }
                            resourceLength = BitConverter.ToInt32(resourceLengthBytes, 0);
                            // Entries are matched to database rows by GUID; entries with no
                            // matching row are skipped below.
                            ResourceBO resource = resources.Find(delegate (ResourceBO candidate)
                            {
                                return candidate.GUID == resourceIdentifier;
                            });
                            // Search for the resource on DB matching the specified resource GUID
                            if(resource != null)
                            {
                                // Resource size check
                                if(resourceLength < 0 || resourceLength > m_maxResourceSize)
                                {
                                    throw new InvalidOperationException("Archive stream is corrupted or malicious: resource (identifier: " + resourceIdentifier.ToString() +
                                        ") size is " + resourceLength + " bytes whereas it should be between 0 and " + m_maxResourceSize + " bytes");
                                }
                                // Overwrite it with that resource
                                string resourcePath = m_Core.HomeAutomationServerDirectory + (resource.Type == ResourceType.Background ? m_backgroundPath : m_iconPath) + resource.Path;
                                // GetFullPath normalizes the folder, and a trailing separator is
                                // added before the prefix test, so a folder "C:\HS\icons\" does
                                // not match a file in "C:\HS\icons2\".
                                string resourceDirectory = Path.GetFullPath(m_Core.HomeAutomationServerDirectory + (resource.Type == ResourceType.Background ? m_backgroundPath : m_iconPath));
                                if (!resourceDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                {
                                    resourceDirectory += Path.DirectorySeparatorChar;
                                }
                                // A resource path such as "..\other.db" resolves outside the
                                // folder and is refused before any file is opened.
                                if (!Path.GetFullPath(resourcePath).StartsWith(resourceDirectory, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new InvalidOperationException("Archive database is corrupted: resource (identifier: " + resourceIdentifier.ToString() +
                                        ") path is outside the resource directory");
                                }
                                // FileMode.Create replaces an existing resource file with the
                                // archive's bytes.
                                using (FileStream outResource = new FileStream(resourcePath, FileMode.Create, FileAccess.Write, FileShare.None, m_maxChunkSize))
                                {
                                    while (resourceLength > 0)
                                    {
                                        int read;
                                        lock (archive)
                                        {
                                            // As for the database, each read is capped by the
                                            // bytes left in this entry.
                                            read = archive.Read(buffer, 0, Math.Min(buffer.Length, resourceLength));
                                            if (read == 0)
                                            {
                                                throw new EndOfStreamException("Archive stream ended inside a resource");
                                            }
                                        }
                                        outResource.Write(buffer, 0, read);
                                        resourceLength -= read;
                                    }
                                }
                            }
                            else // Drop the entry
                            {
                                // This algorithm assumes that resources present on the HS were NOT removed by the import mechanism, 
                                // if this is not true some generated resources will not reapear (what could happen if interface is 
                                // slower than HS)
                                lock (archive)
                                {
                                    // A skipped entry is bounded only by the bytes left in the
                                    // stream, not by m_maxResourceSize, and is passed over by
                                    // moving Position.
                                    if (resourceLength < 0 || resourceLength > (archive.Length - archive.Position))
                                    {
                                        throw new InvalidOperationException("Archive stream is corrupted or malicious: resource (identifier: " + resourceIdentifier.ToString() +
                                            ") size is " + resourceLength + " bytes whereas it should be between 0 and " + (archive.Length - archive.Position) + " bytes");
                                    }
                                    archive.Position += resourceLength;
                                }
                            }
                            lock (archive)
                            {
                                // Each entry uses 20 header bytes plus its body: a total of 1044
                                // with bodies of 500 and 504 bytes goes to 524, then to 0.
                                totalResourcesSize -= (int)(archive.Position - resourceCursor);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and rethrown; a database already restored above stays in
                    // place.
                    loggerDatabase.Error("Unable to parse archive resources", ex);
                    throw;
                }
            }
        }
        #endregion

        #region ICPAcessManager
        /// <summary>
        /// Always returns a list, which is empty for an unknown filter type or when a failure is
        /// logged.
        /// </summary>
        public List<CameraArchiveBOV4> GetCameraArchives(CameraArchiveFilterType filterType, string filterValue)
        {
            if(loggerHistory.IsDebugEnabled)
            { 
                loggerHistory.Debug("IHistory GetCameraArchives");
            }
            List<CameraArchiveBOV4> fullList = new List<CameraArchiveBOV4>();
            try
            {
                switch (filterType)
                {
                    case CameraArchiveFilterType.ALL:
                        fullList.AddRange(DALAccessor.Instance.DataLayer.GetCameraArchives());
                        break;
                    case CameraArchiveFilterType.CODE:
                        List<CameraArchiveBOV4> allArchives = DALAccessor.Instance.DataLayer.GetCameraArchives();
                        fullList.AddRange(allArchives.FindAll(delegate(CameraArchiveBOV4 archive)
                            {
                                // CODE keeps archives whose ID, as text, equals filterValue, so
                                // "42" matches ID 42; a null filterValue throws inside FindAll and
                                // is caught below.
                                return filterValue.CompareTo(archive.ID.ToString()) == 0;
                            }));
                        break;
                    case CameraArchiveFilterType.CAMERA_URN:
                        fullList.AddRange(DALAccessor.Instance.DataLayer.GetCameraArchivesByCameraUrn(filterValue));
                        break;
                    case CameraArchiveFilterType.DATE:
                        List<CameraArchiveBOV4> archives = DALAccessor.Instance.DataLayer.GetCameraArchives();
                        // DATE reads filterValue as DateTime ticks and keeps only archives
                        // strictly later, so an archive with equal ticks is excluded; non-numeric
                        // text throws before anything is added.
                        long filterTicks = long.Parse(filterValue);
                        fullList.AddRange(archives.FindAll(delegate(CameraArchiveBOV4 archive)
                            {
                                return filterTicks < archive.Date.Ticks;
                            }));
                        break;
                    case CameraArchiveFilterType.NAME:
                        fullList.AddRange(DALAccessor.Instance.DataLayer.GetCameraArchivesByName(filterValue));
                        break;
                    case CameraArchiveFilterType.LIMIT:
                        // LIMIT converts filterValue with Convert.ToInt32, which turns null into 0
                        // and throws on non-numeric text.
                        fullList.AddRange(DALAccessor.Instance.DataLayer.GetLastCameraArchives(Convert.ToInt32(filterValue)));
                        break;
                    default:
                        // An unknown filter type is only logged, and the list stays empty.
                        loggerHistory.Error("HomeServerHistory GetCameraArchives - unknown filter type (" + filterType.ToString() + ")");
                        break;
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and not rethrown; the failing case has added nothing, so the
                // list is returned without its results.
                loggerHistory.Error("HomeServerHistory GetCameraArchives", exception);
            }
            return fullList;
        }

        /// <summary>
        /// Returns null when the image cannot be fetched.
        /// </summary>
        public byte[] GetArchiveImage(string cameraArchiveID)
        {
            byte[] archiveImage = null;
            if(loggerHistory.IsDebugEnabled)
            { 
                loggerHistory.Debug("IHistory GetArchiveImage");
            }
            try
            {
                // The device engine is looked up by name on the core, indexed by
                // FieldBusType.Camera and cast to CameraDeviceController; a failed cast or lookup
                // is caught below.
                archiveImage = ((CameraDeviceController)((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.Camera]).GetArchiveImage(cameraArchiveID);
            }
            catch (Exception exception)
            {
                loggerHistory.Error("HomeServerHistory GetArchiveImage", exception);
            }
            return archiveImage;
        }

        /// <summary>
        /// Deletes the given archives, then writes a journal entry; failures are logged and not
        /// rethrown.
        /// </summary>
        public void ClearCameraArchivesbyId(List<int> archives)
        {
            try
            {
                // The journal user name is the Name of group 0, or an empty string when that group
                // is missing.
                GroupBO group = DALAccessor.Instance.DataLayer.GetGroupByID(0);
                string userName = group == null ? string.Empty : group.Name;
                DALAccessor.Instance.DataLayer.RemoveCameraArchive(archives);
                // The ArchiveRemoved entry is sent only after RemoveCameraArchive returns, so a
                // failed removal writes no journal entry.
                FireMessage(new AddEventActionMessage(JournalItemType.Info,
                                                  DateTime.Now,
                                                  JournalCategory.Surveillance,
                                                  Severity.Information,
                                                  userName,
                                                  string.Empty,
                                                  JournalTypeID.ArchiveRemoved,
                                                  string.Empty,
                                                  AlertState.Off));
            }
            catch (Exception exception)
            {
                // The exception is logged and the caller gets no sign of the failure.
                loggerHistory.Error("HomeServerHistory ClearCameraArchivesbyId", exception);
            }
        }
        #endregion
    }
}
