namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// Programs states
    /// </summary>
    public enum ProgramState
    {
        /// <summary>
        /// Undefined state
        /// </summary>
        None,
        /// <summary>
        /// The program is enabled
        /// </summary>
        Enabled,

        /// <summary>
        /// Disabled
        /// </summary>
        Disabled,
        Blocked
    }
}
