namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describe the availability of a programCalendar
    /// </summary>
    public enum CalendarState
    {
        /// <summary>
        /// Enabled / Disabled are both possible
        /// </summary>
        None,

        /// <summary>
        /// Only True is allowed
        /// </summary>
        Enabled,

        /// <summary>
        /// Only False is allowed
        /// </summary>
        Disabled
    }
}
