namespace Braroren.Framework.System
{
    /// <summary>
    /// The protocol of a port (tcp or udp)
    /// </summary>
    public enum PortProtocol
    {
        /// <summary>
        /// tcp port
        /// </summary>
        TCP = 0,

        /// <summary>
        /// udp port
        /// </summary>
        UDP = 1
    }
}
