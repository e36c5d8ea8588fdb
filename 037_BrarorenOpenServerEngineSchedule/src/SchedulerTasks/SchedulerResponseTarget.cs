namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
    /// <summary>
    /// Target of a trigger (the int stored in its Target column): which response message its task
    /// sends when it is reached. 0, the target the data layer gives a new trigger, is the sequence one.
    /// </summary>
    public enum SchedulerResponseTarget
    {
        SequenceTaskDoneReached = 0
    }
}
