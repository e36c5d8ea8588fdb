namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the various round mode that can be set.
    /// </summary>
    public enum RoundMode
    {
        /// <summary>
        /// Round the value to unit.
        /// </summary>
        Unit,

        /// <summary>
        /// Round the value to tenth.
        /// </summary>
        Tenth,

        /// <summary>
        /// Round the value to hundredth.
        /// </summary>
        Hundredth
    }
}
