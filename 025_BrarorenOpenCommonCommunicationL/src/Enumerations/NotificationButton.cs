namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the button a client can select in a notification
    /// </summary>
    public enum NotificationButton
    {
        /// <summary>
        /// Ok button
        /// </summary>
        Ok,
        /// <summary>
        /// Cancel button
        /// </summary>
        Cancel,
        /// <summary>
        /// Yes button
        /// </summary>
        Yes,
        /// <summary>
        /// No button
        /// </summary>
        No,
        Skipped
    }
}
