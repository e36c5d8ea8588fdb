/*
 * Restore results 0 to 5, a block of aliases, then new values 6 and 7.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum RestoreState
    {
        Success,
        UnexplainedFailure,
        NoPortal,
        NonexistentArchive,
        FileSystemError,
        OutOfMemory,
        ErrorDuringOperation = UnexplainedFailure,
        NoResponse = NoPortal,
        ReadingError = FileSystemError,
        UnableToFindingArchive = NonexistentArchive,
        OK = Success,
        GENERAL_ERROR = UnexplainedFailure,
        PORTAL_ERROR = NoPortal,
        FILE_ACCESS_ERROR = FileSystemError,
        SQL_ERROR = 6,
        /// <summary>
        /// PATCH_IN_PROGRESS is 7 here but 11 in BackupState; match these enums by name, not
        /// number.
        /// </summary>
        PATCH_IN_PROGRESS = 7
    }
}
