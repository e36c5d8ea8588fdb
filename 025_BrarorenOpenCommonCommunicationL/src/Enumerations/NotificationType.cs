namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the different kind of notifications
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// A basic notification
        /// </summary>
        BasicNotification,

        /// <summary>
        /// A notification on door phone ringing
        /// </summary>
        DoorPhoneNotification,

        /// <summary>
        /// An extended notification
        /// </summary>
        ExtendedNotification,

        /// <summary>
        /// A security notification
        /// </summary>
        SecurityNotification
    }
}
