namespace Braroren.Framework.System.ProcessWatcherConfiguration
{
    /// <summary>
    /// The process running action
    /// </summary>
    public interface IProcessRunningActionConfiguration
    {
        /// <summary>
        /// Gets the action on fail.
        /// </summary>
        /// <value>
        /// The action on fail.
        /// </value>
        ProcessAction ActionOnFail { get; }
    }
}
