namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes an item's severity.
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// The informational severity.
        /// </summary>
        Informational = 1,

        /// <summary>
        /// The warning severity.
        /// </summary>
        Warning,

        /// <summary>
        /// The alert severity.
        /// </summary>
        Alert,

        /// <summary>
        /// The ring severity.
        /// </summary>
        Ring,
        High,
        Informal,
        Low,
        Medium,

        /// <summary>
        /// A notification the client does not show.
        /// </summary>
        Hidden
    }
}
