namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Running is 0. Initialization is last, with the value 9.
    /// </summary>
    public enum SequenceStatus
    {
        Running,
        Finished,
        Paused,
        Waiting,
        Idle,
        OnTransition,
        Cancelling,
        Rollbacking,
        AutoEvaluation,
        Initialization,
        Initialize,
        Error,
        Failed,
        Processing = Running,
        WaitingForProcessing = Waiting,
        Done = Finished,
        Terminated = Finished
    }
}
