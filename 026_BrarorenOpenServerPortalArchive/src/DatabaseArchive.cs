/*
 * Moves the server database between its local file and a remote archive web service: backups
 * upload the file's bytes, restore downloads an archive and overwrites the database file, and the
 * other calls manage archives by label. Every public method creates its own BackupClient for the
 * address from GetWebServiceAddress, sends one request object, and in finally closes the client
 * only if it is still Opened. Failures are logged and turned into return values
 * (BackupState.Error, false or null) rather than thrown to the caller. Reading or writing the
 * database file is wrapped in LockConnection(true)/UnlockConnection on the data layer, and that
 * lock is never held during a web service call. No instance state is kept; methods share only the
 * static readonly URL parts and the logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Portal.PortalAddressResolution;
using System.ServiceModel;
using Braroren.Open.Server.Portal.Archive.ArchiveServiceProxy;

namespace Braroren.Open.Server.Portal.Archive
{
    /// Class to handle the portal archive of the server database
    public class DatabaseArchive
    {
        #region Members

        private const int MAXRECEIVEDMESSAGESIZE = 5242880;
        #endregion Members


        #region Constructor
        public DatabaseArchive()
        {
        }
        #endregion Constructors

        #region Properties

        #endregion Properties

        #region Methods

        /// This method backup the database to a remote specified location
        /// <param name="label">Label for this backup</param>
        /// <param name="comment">Comment on this backup </param>
        /// <param name="automatic">false if this backup is the result of a explicit user request and true if it is a routine backup</param>
        /// <param name="memoryStream">Memory stream that contains the compressed database that shall be backed up</param>
        /// <returns>Backup state</returns>
        public BackupState Backup(string label, string comment, bool automatic, MemoryStream memoryStream)
        {
            // Starts as Error so that any path that does not reach an explicit Success,
            // NameAlreadyUsed or PortalFull assignment reports Error.
            var result = BackupState.Error;

            // A null or zero-length stream is rejected before any service call is made; the check
            // uses the stream's total Length, not the bytes left after Position.
            if (memoryStream != null && memoryStream.Length != 0)
            {                
                ArchiveServiceProxy.BackupClient proxy = null;

                try
                {
                    ArchiveServiceProxy.BackupBackupRequest request = new ArchiveServiceProxy.BackupBackupRequest();                    
                    request.Label = label;                                              
                    // The timestamp is this server's local time when the request is built, not the
                    // time the compressed data was produced.
                    request.TimeStamp = (DateTime.Now);                    
                    request.Automatic = automatic;                    
                    request.Description = comment;                    
                    // ToArray copies the whole stream from offset zero, so the caller's current
                    // Position has no effect on what is uploaded.
                    request.Data = memoryStream.ToArray();
                    // A new client is built per call with a default-constructed BasicHttpBinding,
                    // so binding settings are WCF defaults rather than configuration values.
                    proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));
                    BackupBackupResponse response = proxy.Backup(request);
                    // Result mapping: Success gives Success; ArchiveNameAlreadyUsed gives
                    // NameAlreadyUsed; MaxArchiveReached gives PortalFull; any other code, or a
                    // failed response with no Error object, leaves Error.
                    if (!response.Success)
                    {
                        logger.Error("DatabaseArchive.Backup - Unable to backup database to portal archive \"" + label + "\" due to WS error.");
                        if (response.Error != null)
                        {
                            logger.Error("Portal error message: " + response.Error.ErrorMessage);
                            if (response.Error.ErrorCode == ArchiveServiceProxy.WebServiceErrorCode.ArchiveNameAlreadyUsed)
                            {
                                result = BackupState.NameAlreadyUsed;
                            }
                            else if (response.Error.ErrorCode == ArchiveServiceProxy.WebServiceErrorCode.MaxArchiveReached)
                            {
                                result = BackupState.PortalFull;
                            }
                        }
                    }
                    else
                    {
                        result = BackupState.Success;
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from building the request, creating the channel or the call
                    // itself, including a null response being dereferenced, ends here as Error.
                    result = BackupState.Error;
                    logger.Error("DatabaseArchive.Backup - unable to backup database to portal. ", exception);
                }
                finally
                {
                    // Close is attempted only in the Opened state because WCF's Close throws on a
                    // Faulted channel, and an exception here would escape finally and replace the
                    // returned value.
                    if (proxy != null && proxy.State == CommunicationState.Opened)
                    {
                        proxy.Close();
                    }
                }
            }
            else
            {
                logger.Error("DatabaseArchive.Backup - No data to backup up !!!");
                result = BackupState.Error;
            }

            return result;
        }

        /// This method backup the database to a remote specified location
        /// <param name="label">Label for this backup</param>
        /// <param name="comment">Comment on this backup </param>
        /// <param name="automatic">false if this backup is the result of a explicit user request and true if it is a routine backup</param>
        /// <returns>Backup state</returns>
        public BackupState Backup(string label, string comment, bool automatic)
        {
            ArchiveServiceProxy.BackupClient proxy = null;
            FileStream fileStream = null;

            // Holds the entire database file in memory between the locked read and the upload.
            byte[] dbBinaryData = null;

            BackupState result = BackupState.Error;

            try
            {
                // Locks the data layer connection so the file is copied while the data layer is
                // locked; the finally below releases it on every path, including the early return
                // from catch.
                DALAccessor.Instance.DataLayer.LockConnection(true);
                // FileShare.Read lets other readers open the file during the copy while refusing
                // anyone who wants write access.
                fileStream = new FileStream(Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectory, DALAccessor.Instance.DataLayer.DatabaseName), FileMode.Open, FileAccess.Read, FileShare.Read);
                dbBinaryData = new byte[fileStream.Length];
                fileStream.Read(dbBinaryData, 0, dbBinaryData.Length);
                // The stream is closed and nulled inside try so the finally check sees null and
                // does not close it a second time.
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }

            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.Backup - unable to backup database to portal.", exception);
                // Returns Error without contacting the portal; the finally still runs first and
                // releases the lock.
                return result;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                // Unlocking here, before the upload, keeps the lock from being held during a slow
                // service call.
                DALAccessor.Instance.DataLayer.UnlockConnection();
            }

            // Sets the new backup on the WS
            try
            {
                ArchiveServiceProxy.BackupBackupRequest request = new ArchiveServiceProxy.BackupBackupRequest();
                request.Label = label;
                request.TimeStamp = (DateTime.Now);
                request.Automatic = automatic;
                request.Description = comment;

                // A zero-length database file is treated like missing data: it is logged and no
                // service call is made.
                if (dbBinaryData != null && dbBinaryData.Length != 0)
                {
                    request.Data = dbBinaryData;
                    proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));
                    BackupBackupResponse response = proxy.Backup(request);
                    // Same mapping as the stream overload: only ArchiveNameAlreadyUsed and
                    // MaxArchiveReached change the result away from Error on failure.
                    if (!response.Success)
                    {
                        logger.Error("DatabaseArchive.Backup - Unable to backup database to portal archive \"" + label + "\" due to WS error.");
                        if (response.Error != null)
                        {
                            logger.Error("Portal error message: " + response.Error.ErrorMessage);
                            if (response.Error.ErrorCode == ArchiveServiceProxy.WebServiceErrorCode.ArchiveNameAlreadyUsed)
                            {
                                result = BackupState.NameAlreadyUsed;
                            }
                            else if (response.Error.ErrorCode == ArchiveServiceProxy.WebServiceErrorCode.MaxArchiveReached)
                            {
                                result = BackupState.PortalFull;
                            }
                        }
                    }
                    else
                    {
                        result = BackupState.Success;
                    }
                }
                else
                {
                    logger.Error("DatabaseArchive.Backup - No data to backup up !!!");
                    result = BackupState.Error;
                }


                return result;
            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.Backup - unable to backup database to portal.", exception);
                // Returns Error directly; finally still runs and closes the proxy if it was
                // opened.
                return BackupState.Error;
            }
            finally
            {
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        /// This method restores the database from a remote specified location
        /// <param name="label">Label that uniquely references a backup on the distant location</param>
        /// <returns>true for success, false otherwise</returns>
        public bool Restore(string label)
        {
            ArchiveServiceProxy.BackupClient proxy = null;
            FileStream fileStream = null;
            // Set only once LockConnection has been called, so finally unlocks only when this call
            // took the lock; a failed download returns without touching the data layer.
            bool locked = false;

            try
            {
                // Unlike Backup, Delete, SetReference, GetArchivesMetadataList and SetComment,
                // this binding is built from the configuration entry named
                // BasicHttpBinding_IBackup, so its settings come from the application's
                // configuration file rather than WCF defaults.
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding("BasicHttpBinding_IBackup"), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupClient visibleProxy = proxy;
                
                ArchiveServiceProxy.BackupExportRequest request = new ArchiveServiceProxy.BackupExportRequest();
                request.Label = label;                
                BackupExportResponse response = visibleProxy.Export(request);

                // A null Data array is the only failure test here; the response's success flag is
                // not consulted.
                if (response.Data != null)
                {
                    byte[] unchunkedData = null;
                    // The stream works on the downloaded array, so setting response.Data to null
                    // only drops the response's own reference to it.
                    using (MemoryStream stream = new MemoryStream(response.Data))
                    {
                        response.Data = null;
                        ///////////////////////////////////////
                        // Read initial chunk size on 4 bytes
                        byte[] initalChunkSizeBuffer = new byte[4];
                        // The payload begins with a 4-byte size read through BitConverter, which
                        // uses the machine's byte order.
                        stream.Read(initalChunkSizeBuffer, 0, initalChunkSizeBuffer.Length);                   
                        int initalChunkSize = BitConverter.ToInt32(initalChunkSizeBuffer, 0);
                        // After the read Position is 4, so it moves to 4 + size + 4; a header
                        // value of 100 leaves Position at 108, and every byte from 108 onward is
                        // treated as the database file.
                        stream.Position = stream.Position + initalChunkSize + 4; // +4 as the first 4 bytes are the chunk size

                        //////////////////////////////////////////////////////
                        // Extract database                        
                        unchunkedData = new byte[stream.Length - stream.Position];
                        // The bytes from Position to the end become the database; a header value
                        // pointing past the end makes the array length negative, which throws and
                        // is caught as false.
                        stream.Read(unchunkedData, 0, (int)(stream.Length - stream.Position));
                    }

                    ///////////////////////////////////////////
                    // Now, writes files on HBox
                    DALAccessor.Instance.DataLayer.LockConnection(true);
                    // The lock is taken only after the download and unpacking succeed, so a
                    // network failure never locks the data layer.
                    locked = true;
                    // FileMode.Truncate requires the database file to already exist and empties it
                    // before the write; FileShare.Read keeps any other writer out meanwhile.
                    fileStream = new FileStream(Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectory, DALAccessor.Instance.DataLayer.DatabaseName), FileMode.Truncate, FileAccess.Write, FileShare.Read);
                    fileStream.Write(unchunkedData, 0, unchunkedData.Length);

                    // The return value is held while finally closes the file (flushing it),
                    // releases the lock and closes the proxy, in that order.
                    return true;
                }
                else
                {
                    logger.Error("DatabaseArchive.Restore - unable to retrieve archive \"" + label + "\" from the portal.");
                    if (response.Error != null)
                    {
                        logger.Error("Portal error message: " + response.Error.ErrorMessage);
                    }
                    // Failure without an exception; response.Error, when present, adds only log
                    // detail.
                    return false;
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged here, not the stack trace, unlike the
                // Backup overloads.
                logger.Error("DatabaseArchive.Restore - unable to restore archive \"" + label + "\" from the portal. " + exception.Message);
                return false;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (locked)
                    DALAccessor.Instance.DataLayer.UnlockConnection();

                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        /// <summary>
        /// Fetches an archive with the same configured binding as Restore and returns the bytes
        /// exactly as the service sent them, without the header skipping Restore applies; null
        /// means the archive could not be fetched or an exception occurred.
        /// </summary>
        public Byte[] Export(string label)
        {
            ArchiveServiceProxy.BackupClient proxy = null;

            try
            {
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding("BasicHttpBinding_IBackup"), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupClient visibleProxy = proxy;                
                ArchiveServiceProxy.BackupExportRequest request = new ArchiveServiceProxy.BackupExportRequest();
                request.Label = label;                
                BackupExportResponse response = visibleProxy.Export(request);

                // This branch only logs; response.Data is returned either way, so a null reaches
                // the caller unchanged.
                if (response.Data == null)
                {
                    logger.Error("DatabaseArchive.Export - unable to retrieve archive \"" + label + "\" from the portal.");
                    if (response.Error != null)
                    {
                        logger.Error("Portal error message: " + response.Error.ErrorMessage);
                    }
                }

                return response.Data;
            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.Export - unable to export archive \"" + label + "\" from the portal. " + exception.Message);                
                return null;
            }
            finally
            {                
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        /// This method deletes the database from a remote specified location
        /// <param name="label">Label of the archive</param>
        /// <returns>true for success, false otherwise</returns>
        public bool Delete(string label)
        {
            ArchiveServiceProxy.BackupClient proxy = null;

            try
            {
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupClient visibleProxy = proxy;

                ArchiveServiceProxy.BackupDeleteArchiveRequest request = new ArchiveServiceProxy.BackupDeleteArchiveRequest();
                request.Label = label;                
                BackupDeleteArchiveResponse response = visibleProxy.DeleteArchive(request);
                // The service's Success flag alone decides the return value; Error only adds
                // detail to the log.
                if (!response.Success)
                {
                    logger.Error("DatabaseArchive.Delete - Unable to delete archive \"" + label + "\" from the portal.");
                    if (response.Error != null)
                    {
                        logger.Error("Portal error message: " + response.Error.ErrorMessage);
                    }
                }

                // A response whose Success is false returns false after logging, the same as a
                // thrown exception.
                return response.Success;
            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.Delete - unable to delete archive \"" + label + "\" from the portal. " + exception.Message);                
                return false;
            }
            finally
            {                
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        /// This method sets an archive as the reference on the remote location
        /// <param name="label">Label that uniquely references a backup on the distant location</param>
        /// <returns>true for success, false otherwise</returns>
        public bool SetReference(string label)
        {
            ArchiveServiceProxy.BackupClient proxy = null;

            try
            {
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupClient visibleProxy = proxy;
                ArchiveServiceProxy.BackupSetReferenceArchiveRequest request = new ArchiveServiceProxy.BackupSetReferenceArchiveRequest();
                request.Label = label;                
                BackupSetReferenceArchiveResponse response = visibleProxy.SetReferenceArchive(request);

                // Same pattern as Delete: Success is returned as is and the error message is only
                // logged.
                if (!response.Success)
                {
                    logger.Error("DatabaseArchive.SetReference - Unable to set archive \"" + label + "\" as the reference on the portal.");
                    if (response.Error != null)
                    {
                        logger.Error("Portal error message: " + response.Error.ErrorMessage);
                    }
                }

                return response.Success;
            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.SetReference - Unable to set archive \"" + label + "\" as the reference on the portal. " + exception.Message);                
                return false;
            }
            finally
            {                
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }

        }

        /// This method returns the meta data of all the database archives of the user that reside on a remote location
        /// <returns>List of DatabaseArchiveData or null</returns>
        public List<DatabaseArchiveData> GetArchivesMetadataList()
        {
            ArchiveServiceProxy.BackupClient proxy = null;

            try
            {
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupGetArchivesRequest request = new ArchiveServiceProxy.BackupGetArchivesRequest();                
                BackupGetArchivesResponse response =  proxy.GetArchives(request);

                // Null signals failure to the caller, while an empty list means the service
                // returned no archives.
                List<DatabaseArchiveData> result = null;

                // A missing Backups collection is the failure signal here, regardless of any
                // success indication.
                if (response.Backups == null)
                {
                    logger.Error("DatabaseArchive.GetMetadataList - Unable to get archives list from the portal.");
                    if (response.Error != null)
                    {
                        logger.Error("Portal error message: " + response.Error.ErrorMessage);
                    }
                }
                else
                {
                    result = new List<DatabaseArchiveData>();
                    // Each BackupData becomes one DatabaseArchiveData: TimeStamp maps to
                    // CreationDate, Description to Comment, and Location is always ExternalServer
                    // for records that come from this service.
                    foreach (ArchiveServiceProxy.BackupData backUpData in response.Backups)
                    {
                        DatabaseArchiveData databaseArchiveData = new DatabaseArchiveData();
                        databaseArchiveData.Automatic = backUpData.Automatic;
                        databaseArchiveData.CreationDate = backUpData.TimeStamp;
                        databaseArchiveData.IsReference = backUpData.IsReference;
                        databaseArchiveData.Location = StoragePlace.ExternalServer;
                        databaseArchiveData.Label = backUpData.Label;
                        databaseArchiveData.Comment = backUpData.Description;
                        result.Add(databaseArchiveData);
                    }
                }

                return result;
            }
            catch (Exception exception)
            {
                logger.Error("DatabaseArchive.GetMetadataList - unable to get archives list from the portal. " + exception.Message);                
                return null;
            }
            finally
            {                
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        /// This method set the comment in the database archive
        /// <param name="label">Label that uniquely references a backup on the distant location</param>
        /// <param name="comment">Comment to be set on this label</param>
        /// <returns></returns>
        public bool SetComment(string label, string comment)
        {
            ArchiveServiceProxy.BackupClient proxy = null;
            try
            {
                proxy = new ArchiveServiceProxy.BackupClient(new System.ServiceModel.BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));

                ArchiveServiceProxy.BackupSetCommentRequest request = new ArchiveServiceProxy.BackupSetCommentRequest();
                request.Comment = comment;
                request.Label = label;
                ArchiveServiceProxy.BackupSetCommentResponse response = proxy.SetComment(request);

                if (!response.Success)
                {
                    logger.Error("DatabaseArchive.SetComment - unable to set the comment of \"" + label + "\" archive on the portal.");

                    if (response.Error != null)
                    {
                        // Unlike the other methods, this log line also includes the numeric error
                        // code alongside the message.
                        logger.Error("DatabaseArchive.setComment - error message: " + response.Error.ErrorMessage + ", error code: " + response.Error.ErrorCode);
                    }
                }

                // The Success flag is returned unchanged; a failed response and a caught exception
                // both give false.
                return response.Success;
            }
            catch (Exception ex)
            {
                logger.Error("DatabaseArchive.SetComment - Exception setting the database comment on the portal", ex);
                return false;
            }
            finally
            {
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
            }
        }

        private string GetWebServiceAddress()
        {
            string defaultSiteAddress = AddressResolver.Instance.GetWebServiceAddress(m_DefaultSiteAddress);
            string result = m_archiveServiceServerURL.Replace(STRING_TO_REPLACE, defaultSiteAddress);
            // The guard avoids building the log string when Info logging is off.
            if (logger.IsInfoEnabled)
            {
                logger.Info("GetWebServiceAddress " + result);
            }
            return result;
        }
        #endregion Methods


        #region Private members

        /// <summary>
        /// Declaring the default portal master, used when portal access failed
        /// </summary>
        private static readonly string m_DefaultSiteAddress = "ws.homeportal.example";
        private static readonly string STRING_TO_REPLACE = "WEBSERVICE_ADDRESS";        
        /// <summary>
        /// URL template whose placeholder GetWebServiceAddress replaces with the resolved host on
        /// every call.
        /// </summary>
        private static readonly string m_archiveServiceServerURL = "http://" + STRING_TO_REPLACE + "/BackupRestore.svc";

        /// <summary>
        /// The logger is named by a fixed string, so these entries appear under that name rather
        /// than under this class's name.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.PortalConnection");
        #endregion Private members
    }
}
