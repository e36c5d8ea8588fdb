namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Idle is 0.
    /// </summary>
    public enum ResetStatus
    {
        Idle,
        Succeeded,
        Pending,
        ResetFailed,
        NoModuleFound,
        UnknownError,
        Running = Pending,
        Success = Succeeded,
        Failed = ResetFailed,
        Aborted = NoModuleFound,
        Error = UnknownError,
        Unknown = UnknownError
    }
}
