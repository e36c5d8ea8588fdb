namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of HVAC mode.
    /// </summary>
    public enum HVACMode
    {
        /// <summary>
        /// The confort HVAC mode.
        /// </summary>
        Comfort = 1,

        /// <summary>
        /// The standby HVAC mode.
        /// </summary>
        Standby,

        /// <summary>
        /// The economy HVAC mode.
        /// </summary>
        Economy,

        /// <summary>
        /// The building protection HVAC mode.
        /// </summary>
        BuildingProtection,
        Normal,
        Protection,
        StandBy
    }
}
