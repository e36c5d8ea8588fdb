namespace Braroren.Framework.System
{
    /// <summary>
    /// The action to apply when a process is not responding
    /// </summary>
    public enum ProcessAction
    {
        /// <summary>
        /// Do nothing
        /// </summary>
        Nothing = 0,

        /// <summary>
        /// Kill the process
        /// </summary>
        Kill = 1,

        /// <summary>
        /// Restart the process
        /// </summary>
        Restart = 2
    }
}
