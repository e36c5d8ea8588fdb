namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the timer modes of the ECS
    /// </summary>
    public enum TimerMode
    {
        /// <summary>
        /// No timer set
        /// </summary>
        Disabled,
        /// <summary>
        /// Timer ON : Skip ON during some time, then automatic mode
        /// </summary>
        TimerON,
        /// <summary>
        /// Timer OFF : Priority OFF during some time, then automatic mode
        /// </summary>
        TimerOFF,
        None
    }
}
