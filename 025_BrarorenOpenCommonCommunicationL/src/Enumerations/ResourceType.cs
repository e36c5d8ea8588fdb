namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of resource. A resource is a file that can be transferred to and from the API client
    /// to the home server.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// The resource is a background.
        /// </summary>
        Background,

        /// <summary>
        /// The resource is an icon.
        /// </summary>
        Icon
    }
}
