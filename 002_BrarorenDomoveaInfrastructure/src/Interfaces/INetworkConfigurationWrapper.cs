namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Define the wrapper of the global network configuration.
    /// </summary>
    public interface INetworkConfigurationWrapper
    {
        /// <summary>
        /// Gets or sets the controller name (hostname).
        /// </summary>
        string Hostname { get; set; }

        /// <summary>
        /// Gets the controller's mac address.
        /// </summary>
        string MacAddress { get; }

        /// <summary>
        ///Gets a value indicating whether configuration has error.
        /// </summary>
        bool HasConfigurationError { get; }

        /// <summary>
        /// Gets or sets the controllers' IP address.
        /// </summary>
        string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the controllers' subnet mask.
        /// </summary>
        string SubnetMask { get; set; }

        /// <summary>
        /// Gets or sets the controllers' gateway address.
        /// </summary>
        string GatewayAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IP is configured by DHCP.
        /// </summary>
        bool IsDhcpEnabled { get; set; }

        /// <summary>
        /// Gets or sets the controllers' primary DNS server.
        /// </summary>
        string PrimaryDnsServer { get; set; }

        /// <summary>
        /// Gets or sets the controllers' secondary DNS server.
        /// </summary>
        string SecondaryDnsServer { get; set; }
    }
}
