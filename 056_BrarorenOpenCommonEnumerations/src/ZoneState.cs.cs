namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Contains all possible status types a zone can have.
    /// </summary>
    public enum ZoneState
    {
        /// <summary>
        /// Normal operation
        /// </summary>
        Automatic,
        /// <summary>
        /// The zone is skipped until the next Defined event changes the zone.
        /// </summary>
        Skipped,
        /// <summary>
        /// In scheduled mode no actor triggers are evaluated.
        /// </summary>
        ScheduledSkipped,
        /// <summary>
        /// Controls absence because of motion detector
        /// </summary>
        PIRAbsence,
        /// <summary>
        /// Controls lower level because of high tariff rate
        /// </summary>
        TariffDown,
        /// <summary>
        /// Controls increased level because the zone is prioritized
        /// </summary>
        Priority,
        /// <summary>
        /// The window is opened and heating is abandoned.
        /// </summary>
        OpenedWindow
    }
}
