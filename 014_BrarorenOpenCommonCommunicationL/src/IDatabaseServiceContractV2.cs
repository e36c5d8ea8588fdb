using System;
using System.IO;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Second version of the database service, which adds session-based archive transfer. Unlike
    /// V1, it states no session mode.
    /// </summary>
    [ServiceContract]
    public interface IDatabaseServiceContractV2 : IDatabaseServiceContract
    {

        /// <summary>
        /// Backs up the content described by the given archive descriptor within an archive
        /// session. The session ID comes from StartArchiveSession. The reply may take up to 1020000
        /// ms, which is 17 minutes.
        /// </summary>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ArchiveDataContract BackupV2(Guid IdSession, Content content);
       
        /// <summary>
        /// Restores from archive bytes sent within an archive session. The whole archive travels in
        /// one byte array, so message size limits bound its length.
        /// </summary>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract RestoreV2(Guid IdSession, Byte[] Archive);

        /// <summary>
        /// Reads one file of the given archive content type and path within an archive session.
        /// </summary>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ArchiveFileContract GetFile(Guid IdSession, ArchiveContent type, string path);

        /// <summary>
        /// Writes one file of the given archive content type and path within an archive session.
        /// The file is sent whole as a byte array.
        /// </summary>
        [OperationContract]
        [OperationDetails(ResultTimeoutInMilliseconds = 1020000, OperationTimeoutInMilliseconds = 90000)]
        ErrorDataContract SendFile(Guid IdSession, ArchiveContent type, string path, Byte[] File);
      
        /// <summary>
        /// Opens an archive session; the returned ID is passed to the session-based operations.
        /// </summary>
        [OperationContract]
        ArchiveSessionContract StartArchiveSession();
        
        /// <summary>
        /// Closes an archive session; the action parameter chooses what the server does at the
        /// close.
        /// </summary>
        [OperationContract]
        ErrorDataContract EndArchiveSession(Guid IdSession,ArchiveSessionOperation action);

        /// <summary>
        /// Gets the list of the Database Archives on the Server
        /// </summary>
        /// <returns>A collection of database archives</returns>	
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        ArchiveContentListDataContract GetDatabaseArchivesV2(bool getPortalArchives);

        /// <summary>
        /// Restores an archive
        /// </summary>
        /// <param name="IdSession">Archive session ID</param>
        /// <param name="content">Archive to restore</param>
        /// <returns>Status</returns>
        [OperationContract]
        ErrorDataContract RestoreRemoteV2(Guid IdSession,Content content);

        /// <summary>
        /// Deletes the archive described by the descriptor; no session ID is needed.
        /// </summary>
        [OperationContract]
        ErrorDataContract DeleteArchiveV2(Content content);

        /// <summary>
        /// Marks the described archive as the reference archive; no session ID is needed.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetReferenceV2(Content content);

        /// <summary>
        /// Stores the comment carried by the descriptor on that archive.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetCommentV2(Content content);

    }
}
