/*
 * Deletion results are 0 to 5; the members after PortalDeletionFailed alias them until ERROR_BDD.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ArchiveDeletionState
    {
        Success,
        UnexplainedFailure,
        NoPortal,
        NonexistentArchive,
        FileSystemError,
        PortalDeletionFailed,
        ArchiveNotFound = NonexistentArchive,
        NoError = Success,
        PortalNotResponding = NoPortal,
        ServerError = FileSystemError,
        NO_ERROR = Success,
        ERROR_ARCHIVE_NOT_FOUND = NonexistentArchive,
        ERROR_UNKNOWN = UnexplainedFailure,
        /// <summary>
        /// ERROR_BDD and ERROR_NOT_ALLOWED are new values, 6 and 7, not aliases.
        /// </summary>
        ERROR_BDD = 6,
        ERROR_NOT_ALLOWED = 7
    }
}
