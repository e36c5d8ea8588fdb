namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    /// <summary>
    /// This interface defines the process responding action
    /// </summary>
    public interface IProcessRespondingActionConfiguration
    {
        /// <summary>
        /// Gets the action on fail.
        /// </summary>
        /// <value>
        /// The action on fail.
        /// </value>
        ProcessAction ActionOnNotResponding { get; }

        /// <summary>
        /// Gets the not responding count.
        /// </summary>
        /// <value>
        /// The not responding count.
        /// </value>
        int NotRespondingCount { get; }
    }
}
