using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Detects IP addresses appearing on or leaving the network interfaces whose MAC address
    /// matches a filter, using a polling timer (the framework's own network events are not enough).
    /// </summary>
    public class NetworkSensor : IDisposable
    {
        /// <summary>
        /// Log4net object for logging
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Framework.System");

        private readonly Timer m_Timer;
        private readonly bool m_InterNetworkOnly;
        private readonly bool m_IncludeLoopback;
        private readonly Regex m_MacFilter;
        private bool m_LaunchEvents;
        private Dictionary<IPAddress, int> m_Addresses = new Dictionary<IPAddress, int>();

        /// <summary>
        /// Raised for each address that appears
        /// </summary>
        public event NetworkAddedCallback OnNetworkAdded;

        /// <summary>
        /// Raised for each address that disappears
        /// </summary>
        public event NetworkRemovedCallback OnNetworkRemoved;

        /// <summary>
        /// Class constructor: polling starts at once.
        /// </summary>
        /// <param name="pollingInterval">Polling interval in ms</param>
        /// <param name="launchEventsOnStart">Whether the addresses found by the first scan are reported</param>
        /// <param name="interNetworkOnly">Only IPv4 addresses are watched</param>
        /// <param name="includeLoopback">Loopback addresses are watched too</param>
        /// <param name="macFilter">Regex the interface MAC address (12 hex digits) must match</param>
        public NetworkSensor(int pollingInterval, bool launchEventsOnStart, bool interNetworkOnly, bool includeLoopback, string macFilter)
        {
            m_LaunchEvents = launchEventsOnStart;
            m_InterNetworkOnly = interNetworkOnly;
            m_IncludeLoopback = includeLoopback;
            m_MacFilter = new Regex(macFilter);
            m_Timer = new Timer(Scan, null, 0, pollingInterval);
        }

        /// <summary>
        /// Compares the current addresses with the previous scan and raises the events.
        /// </summary>
        private void Scan(object state)
        {
            try
            {
                Dictionary<IPAddress, int> current = new Dictionary<IPAddress, int>();
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < interfaces.Length; i++)
                {
                    if (interfaces[i].OperationalStatus != OperationalStatus.Up || !m_MacFilter.IsMatch(interfaces[i].GetPhysicalAddress().ToString())) continue;
                    foreach (UnicastIPAddressInformation info in interfaces[i].GetIPProperties().UnicastAddresses)
                    {
                        if (m_InterNetworkOnly && info.Address.AddressFamily != AddressFamily.InterNetwork) continue;
                        if (!m_IncludeLoopback && IPAddress.IsLoopback(info.Address)) continue;
                        current[info.Address] = i;
                    }
                }
                Dictionary<IPAddress, int> previous = m_Addresses;
                m_Addresses = current;
                if (m_LaunchEvents)
                {
                    foreach (KeyValuePair<IPAddress, int> address in previous)
                    {
                        if (!current.ContainsKey(address.Key) && OnNetworkRemoved != null)
                            OnNetworkRemoved(address.Key, current.Count == 0);
                    }
                    foreach (KeyValuePair<IPAddress, int> address in current)
                    {
                        if (!previous.ContainsKey(address.Key) && OnNetworkAdded != null)
                            OnNetworkAdded(address.Key, address.Value);
                    }
                }
                m_LaunchEvents = true;
            }
            catch (Exception e)
            {
                m_Logger.Error("An error occured while scanning the network interfaces", e);
            }
        }

        /// <summary>
        /// Stops the polling
        /// </summary>
        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
