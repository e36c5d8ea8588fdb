namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    /// <summary>
    /// Raw and Interoperability decide whether the module is driven by TAPKO command strings or by
    /// ETS group addresses.
    /// </summary>
    public enum TapkoMode
    {
        /// <summary>
        /// Tapko mode in which TAPKO commands must be used
        /// </summary>
        Raw = 0,
        /// <summary>
        /// Tapko mode in which ETS Group Addresses must be used
        /// </summary>
        Interoperability = 1,
    }
}
