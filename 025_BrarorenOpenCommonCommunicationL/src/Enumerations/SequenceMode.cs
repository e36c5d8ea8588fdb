namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the type of sequence mode.
    /// </summary>
    public enum SequenceMode
    {
        /// <summary>
        /// Sequence is driven automatically.
        /// </summary>
        Auto,

        /// <summary>
        /// Sequence is driven manually.
        /// </summary>
        Manu,

        /// <summary>
        /// The sequence is driven to stop, as soon as all the devices are in the expected state.
        /// </summary>
        NoTrigger,
        Manual,
        Unknown
    }
}
