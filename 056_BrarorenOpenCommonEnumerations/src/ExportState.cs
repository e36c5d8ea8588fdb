namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Success is 0. Failure causes follow in order, and new ones must be appended to keep existing
    /// values.
    /// </summary>
    public enum ExportState
    {
        Success,
        UnexplainedFailure,
        NoPortal,
        NonexistentArchive,
        FileSystemError,
        AlreadyProcessing,
        OutOfMemory,
        BadSessionId,
        SessionAlreadyCreated,
        NoSession,
        NoData,
        TooManyArchives,
        ArchiveAlreadyExists,
        PortalArchiveTooBig
    }
}
