/*
 * Resolves an IPv4 address to the hardware address of the machine that owns it, using the native
 * SendARP call. It returns an empty array when the address is loopback or when resolution fails.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Address Resolution Protocol class
    /// </summary>
    public static class ARP
    {
        /// <summary>
        /// logger instance
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

        /// <summary>
        /// Send ARP request
        /// </summary>
        /// <param name="DestIP"></param>
        /// <param name="SrcIP"></param>
        /// <param name="pMacAddr"></param>
        /// <param name="PhyAddrLen"></param>
        /// <returns></returns>
        [DllImport("iphlpapi", EntryPoint = "SendARP")]
        private static extern uint SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref uint PhyAddrLen);

        /// <summary>
        /// Get MAC address
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static byte[] GetMACAddress(IPAddress ip)
        {
            // No ARP on loopback interface
            if (!IPAddress.IsLoopback(ip))
            {
                // Eight bytes are offered as capacity. On success the native call rewrites
                // macAddrLen to the count it actually filled, for example 6 for an Ethernet
                // address.
                byte[] macAddr = new byte[8];
                uint macAddrLen = (uint)macAddr.Length;
                // Each address's four bytes are reinterpreted as an int in memory order, so the
                // native side sees them in network order. Passing IPAddress.Any as the source
                // leaves the choice of source interface to the system.
                uint result = SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), BitConverter.ToInt32(IPAddress.Any.GetAddressBytes(), 0), macAddr, ref macAddrLen);
                // Zero means success. Any other value is the system error code logged below.
                if (result == 0)
                {
                    byte[] _macAddr = new byte[macAddrLen];
                    // Only the filled bytes are copied, so the caller gets an array exactly as
                    // long as the hardware address.
                    Array.Copy(macAddr, _macAddr, (int) macAddrLen);
                    return _macAddr;
                }
                else
                {
                    m_logger.Error("Unable to get MAC address for interface that has " + ip.ToString() + " as IP address. System error #" + result);
                }
            }
            else
            {
                m_logger.Warn("Unable to do ARP request for loopback IP address");
            }
            // Every failure path returns an empty array, never null, so callers check Length.
            return new byte[0];
        }
    }
}
