namespace Braroren.Framework.System
{
    /// <summary>
    /// Defines the different types of process
    /// </summary>
    public enum ProcessType
    {
        /// <summary>
        /// The developed application
        /// </summary>
        Application = 0,

        /// <summary>
        /// Windows service
        /// </summary>
        Service = 1
    }
}
