namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of house status.
    /// </summary>
    public enum HouseStatus
    {
        /// <summary>
        /// The at home house status.
        /// </summary>
        AtHome,

        /// <summary>
        /// The short absence house status.
        /// </summary>
        ShortAbsence,

        /// <summary>
        /// The long absence house status.
        /// </summary>
        LongAbsence,

        /// <summary>
        /// The watching house status.
        /// </summary>
        Watching,

        /// <summary>
        /// The night house status.
        /// </summary>
        Night,

        /// <summary>
        /// The guest house status.
        /// </summary>
        Guest,

        /// <summary>
        /// The do not disturb house status.
        /// </summary>
        DoNotDisturb,

        /// <summary>
        /// The manual house status.
        /// </summary>
        Manual,
        HsAtHome,
        HsDoNotDisturb,
        HsGuest,
        HsLongAbsent,
        HsManual,
        HsNight,
        HsShortAbsent,
        HsWatching
    }
}
