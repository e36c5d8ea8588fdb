namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    /// <summary>
    /// This interface defines the watched process configuration
    /// </summary>
    public interface IWatchedProcessConfiguration
    {
        /// <summary>
        /// Gets the detection interval.
        /// </summary>
        /// <value>
        /// The detection interval in seconds.
        /// </value>
        int DetectionInterval { get; }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        string FilePath { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is foreground.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is foreground; otherwise, <c>false</c>.
        /// </value>
        bool IsForeground { get; }

        /// <summary>
        /// Gets the name of the process.
        /// </summary>
        /// <value>
        /// The name of the process.
        /// </value>
        string ProcessName { get; }

        /// <summary>
        /// Gets the responding config.
        /// </summary>
        /// <value>
        /// The responding configuration.
        /// </value>
        IProcessRespondingActionConfiguration RespondingAction { get; }

        /// <summary>
        /// Gets the running action.
        /// </summary>
        /// <value>
        /// The running action configuration.
        /// </value>
        IProcessRunningActionConfiguration RunningAction { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type of the process.
        /// </value>
        ProcessType Type { get; }

        /// <summary>
        /// Gets the name of the process which could inhibit the detection of responding/running issue
        /// </summary>
        string InhibitionProcessName { get; }

        /// <summary>
        /// Gets the maximum allowed physical memory for the process
        /// </summary>
        /// <value>
        /// If <c>0</c>, no memory check will be performed.
        /// </value>
        long MaxAllowedMemory { get; }

        /// <summary>
        /// Gets a value whether the test for the main window should be performed.
        /// </summary>
        bool TestForMainWindow { get; }
    }
}
