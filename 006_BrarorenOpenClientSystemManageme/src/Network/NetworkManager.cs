/*
 * Reads and writes the network settings of the first adapter that NetworkWmiWrapper.GetAdapters
 * returns. Init and Refresh both call ReloadConfiguration, which reads the host name, MAC, IP,
 * gateway and DNS into a new NetworkConfiguration and publishes it through CurrentConfiguration.
 * SaveConfiguration writes that same object back, so a caller edits CurrentConfiguration between
 * the two calls. Every WMI return code goes through Check, which turns it into a success flag,
 * adds to MustReboot and, on error, logs it and raises ErrorEvent through OnWmiError.
 */
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    /// <summary>
    /// Reads and writes the network settings of the first IP enabled adapter through WMI
    /// </summary>
    public class NetworkManager : AManager
    {
        /// <summary>
        /// Logger for Client.SystemManagement.Common namespace
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Client.SystemManagement.Common");

        /// <summary>
        /// Id of the manager
        /// </summary>
        public const string MANAGER_ID = "Network";

        public override string ManagerId
        {
            get { return MANAGER_ID; }
        }

        /// <summary>
        /// Configuration of the managed adapter (null when no adapter was found)
        /// </summary>
        public NetworkConfiguration CurrentConfiguration
        {
            get { return m_CurrentConfiguration; }
            // Every assignment raises PropertyChanged, even when the same object or null is
            // assigned again.
            private set
            {
                m_CurrentConfiguration = value;
                NotifyPropertyChanged("CurrentConfiguration");
            }
        }
        private NetworkConfiguration m_CurrentConfiguration;

        /// <summary>
        /// True when a saved setting needs a restart to apply
        /// </summary>
        public bool MustReboot { get; private set; }

        /// <summary>
        /// Error event
        /// </summary>
        public event NetworkManagerErrorEventHandler ErrorEvent;

        public override void Init()
        {
            // The configuration is read before base.Init, so Initialized only becomes true after
            // the first read.
            ReloadConfiguration();
            base.Init();
        }

        public override void Refresh()
        {
            ReloadConfiguration();
        }

        /// <summary>
        /// Read the settings of the first IP enabled adapter
        /// </summary>
        public void ReloadConfiguration()
        {
            Dictionary<uint, string> adapters;
            // Adapters.Count is evaluated only when GetAdapters succeeded. On failure or with no
            // adapter, CurrentConfiguration becomes null and SaveConfiguration then returns false.
            if (!Check("GetAdapters", NetworkWmiWrapper.GetAdapters(true, out adapters)) || adapters.Count == 0)
            {
                CurrentConfiguration = null;
                return;
            }

            // The adapter chosen is the first entry the dictionary enumerates. Its key is the
            // adapter id passed to every later per-adapter call.
            KeyValuePair<uint, string> adapter = adapters.First();
            NetworkConfiguration configuration = new NetworkConfiguration(adapter.Key, adapter.Value);
            string hostName, macAddress, ipAddress, subnetMask, gateway, primaryDns, secondaryDns;
            bool dhcpEnabled, dnsAuto;
            // Using &= instead of && means every read still runs after one fails, so the
            // configuration may hold a mix of read values and whatever a failed call left in its
            // out parameter.
            bool ok = Check("GetHostName", NetworkWmiWrapper.GetHostName(out hostName));
            ok &= Check("GetMacAddress", NetworkWmiWrapper.GetMacAddress(adapter.Key, out macAddress));
            ok &= Check("GetIpInfos", NetworkWmiWrapper.GetIpInfos(adapter.Key, out dhcpEnabled, out ipAddress, out subnetMask));
            ok &= Check("GetGateway", NetworkWmiWrapper.GetGateway(adapter.Key, out gateway));
            ok &= Check("GetDnsInfos", NetworkWmiWrapper.GetDnsInfos(adapter.Key, out dnsAuto, out primaryDns, out secondaryDns));
            configuration.HostName = hostName;
            configuration.MacAddress = macAddress;
            configuration.IsDhcpEnabled = dhcpEnabled;
            configuration.IsDynamicDnsEnabled = dnsAuto;
            configuration.IpAddress = ipAddress;
            configuration.SubnetMask = subnetMask;
            configuration.DefaultGateway = gateway;
            configuration.DnsPrimaryServerAddress = primaryDns;
            configuration.DnsSecondaryServerAddress = secondaryDns;
            // True when at least one of the five reads failed. The configuration is still
            // published.
            configuration.IsConfigurationError = !ok;
            CurrentConfiguration = configuration;
        }

        /// <summary>
        /// Write the current configuration through WMI
        /// </summary>
        /// <returns>true when every setting was written</returns>
        public bool SaveConfiguration()
        {
            NetworkConfiguration configuration = CurrentConfiguration;
            // Nothing is written when there is no configuration or it fails its own validation.
            if (configuration == null || !configuration.IsValid)
            {
                return false;
            }

            uint adapterId = configuration.AdapterId;
            bool ok = true;
            // The host name is written only when it has changed, which avoids an unneeded host
            // name change.
            if (configuration.HasHostnameChanged)
            {
                ok &= Check("SetHostName", NetworkWmiWrapper.SetHostName(configuration.HostName));
            }

            // DHCP and static addressing exclude each other. The static branch writes the IP and
            // subnet mask first, then the gateway.
            if (configuration.IsDhcpEnabled)
            {
                ok &= Check("EnableDhcp", NetworkWmiWrapper.EnableDhcp(adapterId));
            }
            else
            {
                ok &= Check("EnableStatic", NetworkWmiWrapper.EnableStatic(adapterId, configuration.IpAddress, configuration.SubnetMask));
                ok &= Check("SetGateway", NetworkWmiWrapper.SetGateway(adapterId, configuration.DefaultGateway));
            }

            // With automatic DNS, the stored primary and secondary addresses are not written.
            if (configuration.IsDynamicDnsEnabled)
            {
                ok &= Check("SetDnsAuto", NetworkWmiWrapper.SetDnsAuto(adapterId));
            }
            else
            {
                ok &= Check("SetDnsAdresses", NetworkWmiWrapper.SetDnsAdresses(adapterId, configuration.GetDnsAddressesArray()));
            }

            // As with ok, every setter runs even after an earlier one fails. The flag records
            // whether any of them failed.
            configuration.IsConfigurationError = !ok;
            return ok;
        }

        private bool Check(string source, EWmiNetworkReturnCodes returnCode)
        {
            bool mustReboot;
            bool ok = NetworkWmiWrapper.WmiNetworkReturnCodeWrapper(source, returnCode, false, OnWmiError, out mustReboot);
            // MustReboot is only ever OR-ed with each result, so once a call asks for a restart it
            // stays true for the life of this manager.
            MustReboot |= mustReboot;
            return ok;
        }

        private void OnWmiError(string source, EWmiNetworkReturnCodes returnCode)
        {
            // Each failed call is logged and then reported to ErrorEvent subscribers, when there
            // are any, with its function name and code.
            LOGGER.ErrorFormat("{0} failed: {1}", source, returnCode);
            if (ErrorEvent != null)
            {
                ErrorEvent(new NetworkManagerErrorEventArgs(source, returnCode));
            }
        }
    }
}
