namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    using global::System.Collections.Generic;

    /// <summary>
    /// interface defining the process watcher configuration
    /// </summary>
    public interface IProcessWatcherConfiguration
    {
        /// <summary>
        /// Gets the processes.
        /// </summary>
        /// <value>
        /// The processes.
        /// </value>
        List<IWatchedProcessConfiguration> Processes { get; }

        /// <summary>
        /// Gets the start delay.
        /// </summary>
        /// <value>
        /// The start delay.
        /// </value>
        int StartDelay { get; }
    }
}
