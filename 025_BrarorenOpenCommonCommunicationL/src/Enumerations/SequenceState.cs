namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Current state of a sequence, in the same order as SequenceAction.
    /// </summary>
    public enum SequenceState
    {
        Play, Pause, Stop, Record, Skipnext,
        Paused,
        Playing,
        SkipNext,
        Stopped
    }
}
