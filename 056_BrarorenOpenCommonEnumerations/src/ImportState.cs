/*
 * Import results 0 to 4 are followed by aliases, e.g. UNKNOWN_ERROR and ErrorDuringOperation both
 * equal FileSystemError (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ImportState
    {
        Success,
        InvalidFile,
        FileSystemError,
        AlreadyProcessing,
        OutOfMemory,
        ArchiveMismatch = InvalidFile,
        ErrorDuringOperation = FileSystemError,
        InvalidDatabase = InvalidFile,
        OutOfMemoryError = OutOfMemory,
        UnableToStart = AlreadyProcessing,
        OK = Success,
        UNKNOWN_ERROR = FileSystemError,
        IMPORT_IN_PROGRESS = AlreadyProcessing,
        CHECK_FILE_ERROR = InvalidFile,
        /// <summary>
        /// ERROR_COPY_INSTALLERLOGO is the only new value here, 5.
        /// </summary>
        ERROR_COPY_INSTALLERLOGO = 5
    }
}
