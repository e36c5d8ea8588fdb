namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the result type that can be returned for a profile item.
    /// </summary>
    public enum ProfileItemType
    {
        /// <summary>
        /// The profile is returned.
        /// </summary>
        Profile,
        /// <summary>
        /// The profile extension is returned.
        /// </summary>
        ProfileExtension,
        /// <summary>
        /// The favorite is returned.
        /// </summary>
        Favorite
    }
}
