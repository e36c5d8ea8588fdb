namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of shutter state.
    /// </summary>
    public enum ShutterState
    {
        /// <summary>
        /// The intermediate shutter state.
        /// </summary>
        Intermediate,

        /// <summary>
        ///The opened shutter state.
        /// </summary>
        Opened,

        /// <summary>
        /// The closed shutter state.
        /// </summary>
        Closed,

        /// <summary>
        /// The unknown shutter state.
        /// </summary>
        /// <remarks>
        /// Added in API v2.0.
        /// </remarks>
        Unknown,
        Error,
        Level,
        Off,
        PositionAndInclination,
        PositionOnly
    }
}
