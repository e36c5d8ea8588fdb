namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is 0. The other values are failure causes in declaration order.
    /// </summary>
    public enum BackupState
    {
        Success,
        UnexplainedFailure,
        NoPortal,
        ArchiveAlreadyExists,
        FullBuffer,
        FileSystemError,
        OutOfMemory
    }
}
