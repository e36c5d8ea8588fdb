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
        PortalArchiveTooBig,
        CREATING_ARCHIVE,
        InvalidParameter,
        PENDING,
        Timeout,
        ARCHIVE_TOO_BIG = PortalArchiveTooBig,
        BAD_SESSION_ID = BadSessionId,
        COMMUNICATION_ERROR = NoPortal,
        DATA_NOT_FOUND = NoData,
        ERROR = UnexplainedFailure,
        Error = UnexplainedFailure,
        ErrorDuringOperation = UnexplainedFailure,
        FilenotFound = NonexistentArchive,
        LABEL_ALREADY_EXISTING = ArchiveAlreadyExists,
        MEMORY = OutOfMemory,
        NOT_SAME_SESSION_ID = BadSessionId,
        NO_LOCAL_ARCHIVE = NonexistentArchive,
        NO_SESSION = NoSession,
        NO_SESSION_RUNNING = NoSession,
        NoResponse = NoPortal,
        OutOfMemoryError = OutOfMemory,
        RESULT_OK = Success,
        ReadingError = FileSystemError,
        SESSION_ALREADY_RUNNING = SessionAlreadyCreated,
        SUCCEED = Success,
        Successful = Success,
        TOO_MANY_ARCHIVES = TooManyArchives,
        UNEXPECTED_EXCEPTION = UnexplainedFailure,
        UNKNOWN_ERROR = UnexplainedFailure,
        UnableToFindingArchive = NonexistentArchive,
        UnableToStart = AlreadyProcessing
    }
}
