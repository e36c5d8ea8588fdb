namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the status of the event.
    /// </summary>
    public enum ClientSourceType
    {
        /// <summary>
        /// This event is triggered by other client.
        /// </summary>
        Remote,

        /// <summary>
        /// This event is trigger by this client only
        /// </summary>
        LocalAndRemote,
        None,
        Unknown
    }
}
