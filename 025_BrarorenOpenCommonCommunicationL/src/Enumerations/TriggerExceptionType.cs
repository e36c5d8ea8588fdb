namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enum describing the type of exceptions which are linked to an automation
    /// </summary>
    public enum TriggerExceptionType
    {
        /// <summary>
        /// No exceptions, used in the filters to search
        /// </summary>
        None,
        /// <summary>
        /// Automations skipped
        /// </summary>
        Skipped,
        /// <summary>
        /// Automations changed (e.g. HH:mm --> another time)
        /// </summary>
        Changed,
        /// <summary>
        /// Both exceptions : skipped and changed
        /// </summary>
        SkippedAndChanged,
        /// <summary>
        /// All steps are concerned (e.g. when the program is disabled, no sequence can be executed)
        /// </summary>
        All,
    }
}
