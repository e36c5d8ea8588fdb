/*
 * Holds string keys for network address fields; each constant's value is spelled exactly like its
 * own name.
 */
namespace Braroren.Domovea.Modules.Settings.Models
{
    public static class NetworkAddresses
    {
        public const string IpAddress = "IpAddress";
        public const string SubnetMask = "SubnetMask";
        public const string GatewayAddress = "GatewayAddress";
        public const string PrimaryDns = "PrimaryDns";
        public const string SecondaryDns = "SecondaryDns";
    }
}
