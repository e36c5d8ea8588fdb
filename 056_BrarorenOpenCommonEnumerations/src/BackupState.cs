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
        OutOfMemory,
        // Other names the callers use for the values above.
        Error = UnexplainedFailure,
        FAILED = UnexplainedFailure,
        NameAlreadyUsed = ArchiveAlreadyExists,
        PortalFull = FullBuffer
    }
}
