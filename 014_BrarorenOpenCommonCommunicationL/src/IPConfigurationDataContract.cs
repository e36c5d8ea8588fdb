namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to send the current ip configuration.<br />If any information is null you can use the DHCPEnabled property to adapt your behavior.
    /// </summary>
    [DataContract]
    public class IPConfigurationDataContract
    {
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        /// <summary>
        /// Provides information regarding the automatic (or not)ip configuration.<br />If true, the unit using this object should enable the DHCP protocol and reset the networkInterface.
        /// </summary>
        [DataMember]
        public bool DHCPEnabled;
        /// <summary>
        /// IP address.
        /// </summary>
        [DataMember]
        public string IPAddress;
        /// <summary>
        /// IP subnet mask.
        /// </summary>
        [DataMember]
        public string SubnetMask;
        /// <summary>
        /// IP gateway.
        /// </summary>
        [DataMember]
        public string GatewayIP;
        /// <summary>
        /// IP primary DNS.
        /// </summary>
        [DataMember]
        public string PrimaryDNSIP;
        /// <summary>
        /// IP secondary DNS.
        /// </summary>
        [DataMember]
        public string SecondaryDNSIP;
    }
}
