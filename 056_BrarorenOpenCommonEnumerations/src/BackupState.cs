/*
 * Backup results: Success is 0 and the other distinct values run from 1 to 12.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum BackupState
    {
        Success,
        UnexplainedFailure,
        NoPortal,
        ArchiveAlreadyExists,
        FullBuffer,
        FileSystemError,
        OutOfMemory,
        NO_MACHINE_BOX_EXISTING,
        SYSTEM_NO_FREE_SPACE,
        /// <summary>
        /// Members from here on reuse earlier values, so 2 may print as NoPortal,
        /// COMMUNICATION_ERROR or PortalDoesntRespond.
        /// </summary>
        COMMUNICATION_ERROR = NoPortal,
        Error = UnexplainedFailure,
        IOError = FileSystemError,
        LABEL_ALREADY_EXISTING = ArchiveAlreadyExists,
        PortalDoesntRespond = NoPortal,
        RESULT_OK = Success,
        SYSTEM_MEMORY_ERROR = OutOfMemory,
        ServerDatabaseBufferFull = FullBuffer,
        UNKNOWN_ERROR = UnexplainedFailure,
        OK = Success,
        GENERAL_ERROR = UnexplainedFailure,
        FILE_ACCESS_ERROR = FileSystemError,
        /// <summary>
        /// New values 9 to 12 continue after SYSTEM_NO_FREE_SPACE, which is 8.
        /// </summary>
        BACKUP_IN_PROGRESS = 9,
        HEADER_ACCESS_ERROR = 10,
        PATCH_IN_PROGRESS = 11,
        READ_FILE_ACCESS_ERROR = 12,
        // Other names the callers use for the values above.
        FAILED = UnexplainedFailure,
        NameAlreadyUsed = ArchiveAlreadyExists,
        PortalFull = FullBuffer
    }
}
