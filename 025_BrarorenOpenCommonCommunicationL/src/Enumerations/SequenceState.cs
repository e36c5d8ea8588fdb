namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Current state of a sequence: Play to Skipnext in the same order as SequenceAction (SetSequenceState sends them as
    /// the action); the states the server reports carry its SequenceStatus numbers: Playing is Running, Paused is Paused,
    /// Stopped is Idle (where a stopped sequence rests), SkipNext is SKIP. A sequence that ran to its end rests at Finished
    /// (1), which has no state here: 065's view models read it as Stopped, so Play launches it again.
    /// </summary>
    public enum SequenceState
    {
        Play, Pause, Stop, Record, Skipnext,
        Paused = 2,
        Playing = 0,
        SkipNext = 17,
        Stopped = 4
    }
}
