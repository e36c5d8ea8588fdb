/*
 * Every name here maps onto one of eighteen values, 0 to 17, so any two names with the same value
 * test equal.
 */
namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Running is 0. Initialization is 9; the sequence engine's own states follow, then the other names the workflow and the engine use for these values.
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
        Error,
        Failed,
        /// <summary>
        /// Counting goes on by position: SEQUENCE_CANCELED is 12 and SKIP ends at 17.
        /// </summary>
        SEQUENCE_CANCELED,
        SEQUENCEABORTED,
        SEQUENCEALARM,
        SEQUENCER,
        EXTERNAL_EMERGENCY,
        SKIP,
        /// <summary>
        /// Several aliases point at Idle (4), including Triggered and SEQUENCE_START; UNKNOWN
        /// points at Finished (1).
        /// </summary>
        Initialize = Idle,
        WaitingForProcessing = Idle,
        SEQUENCE_IDLE = Idle,
        SEQUENCE_START = Idle,
        WAITINGFORTRIGGERSR = Idle,
        Triggered = Idle,
        Processing = Running,
        SEQUENCE_PROCESS = Running,
        SEQUENCERUNNING = Running,
        Done = Finished,
        Terminated = Finished,
        SEQUENCEDONE = Finished,
        UNKNOWN = Finished,
        SEQUENCE_WAITING = Waiting,
        Pending = Paused,
        SEQUENCE_STOPPING = Cancelling,
        SEQUENCECANCELLED = SEQUENCE_CANCELED,
        Rollback = Rollbacking,
        SEQUENCE_LAUNCHING = Initialization,
        /// <summary>
        /// These alias other aliases: EXECUTING and TEST are Idle, and STOP is Cancelling (6).
        /// </summary>
        EXECUTING = SEQUENCE_START,
        TEST = SEQUENCE_START,
        STOP = SEQUENCE_STOPPING,
        /// <summary>
        /// Activated is set to 16, the value of EXTERNAL_EMERGENCY.
        /// </summary>
        Activated = 16
    }
}
