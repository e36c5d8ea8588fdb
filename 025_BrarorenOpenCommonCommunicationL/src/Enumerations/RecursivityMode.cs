namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the recursive mode of program exceptions
    /// </summary>
    public enum RecursivityMode
    {
        /// <summary>
        /// The exception is only one day
        /// </summary>
        OneDay,
        /// <summary>
        /// The exception is recursive every week
        /// </summary>
        EveryWeek,
        /// <summary>
        /// The exception is recursive every month
        /// </summary>
        EveryMonth,
        /// <summary>
        /// The exception is recursive every year
        /// </summary>
        EveryYear,
        /// <summary>
        /// The exception is discontinuous, from a day to another
        /// </summary>
        Interval,
        /// <summary>
        /// The exception is applied every days of the week (for a homeserver revision &lt; 8).
        /// </summary>
        Daily
    }
}
