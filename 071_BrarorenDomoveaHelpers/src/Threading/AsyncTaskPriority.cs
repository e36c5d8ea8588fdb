namespace Braroren.Domovea.Helpers.Threading
{
    /// <summary>
    /// The priority of an asynchronous task: the queued ones run one after another on the
    /// helper's queues, the others on the thread pool.
    /// </summary>
    public enum AsyncTaskPriority
    {
        Lowest,
        Low,
        Medium,
        Normal,
        Standard,
        AboveStandard,
        High,
        Immediate,
        QueuedLow,
        QueuedNormal,
        MEDIUM = Medium
    }
}
