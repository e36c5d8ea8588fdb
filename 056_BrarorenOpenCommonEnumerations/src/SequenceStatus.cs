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
        EXTERNAL_EMERGENCY,
        SKIP,
        TEST,
        EXECUTING = Running,
        STOP = Finished
    }
}
