namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the state types of programs
    /// </summary>
    public enum ProgramState
    {
        /// <summary>
        /// None (used in add/modify filters)
        /// </summary>
        None,
        /// <summary>
        /// Program enabled
        /// </summary>
        Enabled,
        /// <summary>
        /// Program disabled (all automations are cancelled and steps skipped, for sequences)
        /// </summary>
        Disabled
    }
}
