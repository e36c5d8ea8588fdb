namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is 0. The others are failure causes numbered in declaration order.
    /// </summary>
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
        ServerError = FileSystemError
    }
}
