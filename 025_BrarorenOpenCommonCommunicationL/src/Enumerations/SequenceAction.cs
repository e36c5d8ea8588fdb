namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of sequence action, numbered as the server's SequenceAction: Play and Launch are START, Stop is
    /// STOP, Skipnext is SKIP.
    /// </summary>
    public enum SequenceAction
    {
        /// <summary>
        /// The play sequence action.
        /// </summary>
        Play,

        /// <summary>
        /// The pause sequence action.
        /// </summary>
        Pause,

        /// <summary>
        /// The stop sequence action.
        /// </summary>
        Stop,

        /// <summary>
        /// The record sequence action.
        /// </summary>
        Record,

        /// <summary>
        /// The skip next sequence action.
        /// </summary>
        Skipnext,
        Launch = Play,
        TogglePause = Pause
    }
}
