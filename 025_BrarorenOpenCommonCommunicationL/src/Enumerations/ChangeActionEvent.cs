namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the various eventing mode.
    /// </summary>
    public enum ChangeActionEvent
    {
        /// <summary>
        /// Inform Client about ID added.
        /// </summary>
        Add,

        /// <summary>
        /// Inform Client about ID removed.
        /// 
        /// Not used anymore.
        /// </summary>
        Remove,

        /// <summary>
        /// Inform Client about ID updated.
        /// </summary>
        Update
    }
}
