namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the state of stepActions
    /// </summary>
    public enum StepActionState
    {
        /// <summary>
        /// None 
        /// </summary>
        None,
        /// <summary>
        /// The stepAction that is executed during the step's level
        /// </summary>
        Enabled,
        /// <summary>
        /// The stepAction that is executed when the step is skipped
        /// </summary>
        Disabled
    }
}
