namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Failed is -1 and Succeeded is 0, so a negative value means failure.
    /// </summary>
    public enum PublishState
    {
        Failed = -1,
        Succeeded = 0,
        Pending = 1,
        AlreadyDone = 2,
        NO_ERROR_STARTED = Pending,
        NO_ERROR_ENDED = Succeeded,
        ERROR_PUBLISH = Failed,
        ERROR_PUBLISH_DBLOCKED = 3,
        // Other names the callers use for the values above.
        INPROGRESS = Pending
    }
}
