namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is 0. The other values are failure causes.
    /// </summary>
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
        UnableToFindingArchive = NonexistentArchive
    }
}
