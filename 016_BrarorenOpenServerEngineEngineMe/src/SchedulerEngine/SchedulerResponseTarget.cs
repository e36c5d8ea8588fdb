namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    /// What a scheduled or cyclic trigger answers when it is reached (the trigger's Target): the
    /// response message the scheduler sends back.
    /// </summary>
    public enum SchedulerResponseTarget
    {
        /// <summary>
        /// A SequenceTaskDoneScheduledMessage carrying the trigger id.
        /// </summary>
        SequenceTaskDoneReached
    }
}
