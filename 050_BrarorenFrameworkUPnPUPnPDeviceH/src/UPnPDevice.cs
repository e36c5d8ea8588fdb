/*
 * Announces a UPnP device over SSDP and answers its searches. It opens one IPv4 UDP socket on port
 * 1900 for each selected local address, joining the multicast group on each. It writes the device
 * and service description XML into a web folder. A timer sends ssdp:alive NOTIFY bursts on every
 * open socket, and incoming M-SEARCH requests get unicast replies. All sockets live in m_Sessions,
 * keyed by local address and locked around every traversal. Start must run before Stop or a
 * refresh, because Stop disposes the timer that Start creates, and RefreshReceivingSockets does
 * nothing until the device has started.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using log4net;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
    public class UPnPDevice
    {
        /// <summary>
        /// This value is passed to every search response and NOTIFY message built through
        /// UPnPUtils. The alive interval below is a quarter of it (1800 / 4 = 450).
        /// </summary>
        private const int CACHE_CONTROL = 1800;
        /// <summary>
        /// The value is in seconds. It is multiplied by 1000 when the timer is created, giving a
        /// period of 450000 ms.
        /// </summary>
        private const int NOTIFY_TIMER_INTERVAL = 450; //450s = sendTimer interval
        public const int HTTP_SERVER_PORT = 2899;
        // The SSDP group and the host whose addresses are served are settings (appSettings
        // UPnPMulticastAddress and UPnPHostName); a unicast group (loopback) is sent to without joining.
        private static readonly string UPNP_MULTICAST_ADDRESS = ConfigurationManager.AppSettings["UPnPMulticastAddress"] ?? "239.255.255.250";
        /// <summary>
        /// The host name is resolved with Dns.GetHostEntry to get the candidate local addresses,
        /// which are then filtered in GenerateLocalAddressesList.
        /// </summary>
        private static readonly string UPNP_HOST_NAME = ConfigurationManager.AppSettings["UPnPHostName"] ?? string.Empty;
        private const int UPNP_MULTICAST_PACKETS_TTL = 4;
        private const int HTTP_STOP_REQUEST_WAIT_TIMEOUT = 2 * 1000;
        private const int UPNP_MULTICAST_PORT = 1900;
        private const int RECEIVE_BUFFER_SIZE = 8192;
        /// <summary>
        /// The address is parsed once per instance from the static setting. An unparsable setting
        /// makes IPAddress.Parse throw a FormatException while the device is being constructed.
        /// </summary>
        private IPAddress m_UPnPMulticastAddress = IPAddress.Parse(UPNP_MULTICAST_ADDRESS);
        /// <summary>
        /// All NOTIFY traffic, both alive and byebye, is sent to this group endpoint on port 1900.
        /// </summary>
        private IPEndPoint m_UPnPMulticastEndPoint = new IPEndPoint(IPAddress.Parse(UPNP_MULTICAST_ADDRESS), UPNP_MULTICAST_PORT);
        private Timer m_AliveMessagesTimer;
        private UPnPDeviceProperties m_DeviceProperties;
        /// <summary>
        /// Maps each local address to the socket that receives SSDP on it. It also serves as the
        /// lock object for every traversal, because the timer thread and the public methods can
        /// both walk it. An address is added only after its socket has bound, joined and started
        /// receiving.
        /// </summary>
        private Dictionary<IPAddress, UdpClient> m_Sessions = new Dictionary<IPAddress, UdpClient>();
        /// <summary>
        /// The flag becomes true only at the end of StartUPnPDevice, after the timer exists, and
        /// false in Stop. The property setters use it to decide whether to rebuild the sockets.
        /// </summary>
        private bool m_IsStarted;
        private bool m_ExcludeLoopbackInterfaces = false;
        private bool m_ExcludeNonInterNetwork = false;
        private bool m_ExcludeNonPhysicalInterfaces = false;
        private string m_ExcludeMask = string.Empty;
        private string m_WebServerFolder;
        private static readonly ILog logger = LogManager.GetLogger("Framework.UPnP");
        private static readonly string ROOT_DESC = "rootdesc.xml";
        private static readonly string BASIC_SERVICE = "basicservice.xml";

        #region Properties

        public bool ExcludeLoopbackInterfaces
        {
            get
            {
                return m_ExcludeLoopbackInterfaces;
            }
            set
            {
                m_ExcludeLoopbackInterfaces = value;
                // The socket set is rebuilt immediately when the device is running. Before Start,
                // the new value is only stored and takes effect when Start builds the address
                // list.
                RefreshReceivingSockets();
            }
        }
        public bool ExcludeNonInterNetwork
        {
            get
            {
                return m_ExcludeNonInterNetwork;
            }
            set
            {
                m_ExcludeNonInterNetwork = value;
                RefreshReceivingSockets();
            }
        }
        public bool ExcludeNonPhysicalInterfaces
        {
            get
            {
                return m_ExcludeNonPhysicalInterfaces;
            }
            set
            {
                m_ExcludeNonPhysicalInterfaces = value;
                RefreshReceivingSockets();
            }
        }
        public string ExcludeMask
        {
            get
            {
                return m_ExcludeMask;
            }
            set
            {
                m_ExcludeMask = value;
                // The mask is a dotted pattern of four parts, where "*" matches any octet. Setting
                // it while the device is running rebuilds the sockets.
                RefreshReceivingSockets();
            }
        }

        #endregion Properties

        #region Constructors

        public UPnPDevice(UPnPDeviceProperties properties, string webServerFolder)
        {
            m_DeviceProperties = properties;
            m_WebServerFolder = webServerFolder;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// The device starts with whatever exclusion settings are currently stored. Unlike the
        /// overload below, this one does not catch exceptions, so a resolve or bind failure reaches
        /// the caller.
        /// </summary>
        public void Start()
        {
            List<IPAddress> addresses = GenerateLocalAddressesList();

            StartUPnPDevice(addresses);
        }

        /// <summary>
        /// The backing fields are written directly rather than through the properties. This avoids
        /// four refresh passes, which would also be no-ops because the device has not started yet.
        /// Any exception is logged and swallowed, so the caller cannot tell whether the start
        /// succeeded.
        /// </summary>
        public void Start(bool excludeLoopback, bool excludeNonInterNetwork, bool excludeNonPhysical, string excludeMask)
        {
            try
            {
                m_ExcludeLoopbackInterfaces = excludeLoopback;
                m_ExcludeMask = excludeMask;
                m_ExcludeNonInterNetwork = excludeNonInterNetwork;
                m_ExcludeNonPhysicalInterfaces = excludeNonPhysical;
                //Start Listening for udp broadcast

                List<IPAddress> addresses = GenerateLocalAddressesList();

                StartUPnPDevice(addresses);
            }
            catch (Exception ex)
            {
                logger.Error("Start error ", ex);
            }
        }

        /// <summary>
        /// This is the timer callback and runs on a thread-pool thread. The state argument is
        /// ignored.
        /// </summary>
        public void SendNotifyMessages_TimerElasped(object state)
        {
            SendAllNotifyMessages();
        }

        /// <summary>
        /// The timer is disposed first so that no new alive burst starts after the goodbyes. Byebye
        /// messages are sent before the sockets are closed, because BuildNotifyPackets reads each
        /// session socket's local endpoint.
        /// </summary>
        public void Stop(bool sendByeMessages)
        {
            m_AliveMessagesTimer.Dispose();

            // Send Bye messages.
            if (sendByeMessages)
                SendAllByeMessages();

            // Delete local files.
            RemoveUPnPFiles();

            lock (m_Sessions)
            {
                foreach (UdpClient udpClient in m_Sessions.Values)
                {
                    // Closing a socket completes its pending BeginReceive. The resulting
                    // EndReceive failure is caught in OnReceiveSink, which then stops re-arming,
                    // so the receive loop on that socket ends here.
                    udpClient.Close();
                }
                m_Sessions.Clear();
            }
            if (logger.IsInfoEnabled) logger.Info("UDP sockets closed.");

            m_IsStarted = false;
            if (logger.IsInfoEnabled) logger.Info("HTTP server stopped.");
        }

        /// <summary>
        /// The description files are rewritten from the new properties even if the device is not
        /// started. A new properties object regenerates its XML, because the XML is cached per
        /// object.
        /// </summary>
        public void RefreshReceivingSockets(UPnPDeviceProperties properties)
        {
            m_DeviceProperties = properties;
            GenerateUPnPFiles();
            RefreshReceivingSockets();
        }

        /// <summary>
        /// When the device is running, this sends byebye on the current sockets, closes them,
        /// re-resolves and re-filters the local addresses, reopens the sockets and announces alive
        /// on the new set. When it is not running, nothing happens.
        /// </summary>
        public void RefreshReceivingSockets()
        {
            if (m_IsStarted)
            {
                SendAllByeMessages();
                //Close socket connections

                lock (m_Sessions)
                {
                    foreach (UdpClient session in m_Sessions.Values)
                    {
                        session.Close();
                    }
                    m_Sessions.Clear();
                    // The address list is rebuilt here, inside the lock, so the current exclusion
                    // settings apply to the new socket set.
                    List<IPAddress> addresses = GenerateLocalAddressesList();

                    foreach (IPAddress local in addresses)
                    {
                        OpenReceivingSocket(local);
                    }
                    // SendAllNotifyMessages takes the same lock again. This is allowed because C#
                    // lock (Monitor) is re-entrant on the same thread.
                    SendAllNotifyMessages();
                }
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// On a SocketException the address is only logged and skipped, so the device keeps running
        /// on the other interfaces. Other exception types propagate to the caller.
        /// </summary>
        private void OpenReceivingSocket(IPAddress addr)
        {
            UdpClient reception = new UdpClient(AddressFamily.InterNetwork);
            try
            {
                if (logger.IsInfoEnabled) logger.InfoFormat("Opening UDP socket (SSDP) on IP address: '{0}'", addr);
                // ReuseAddress must be set before Bind. It lets several sockets, and other SSDP
                // listeners on the machine, share port 1900.
                reception.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                reception.Client.Bind(new IPEndPoint(addr, UPNP_MULTICAST_PORT));
                reception.EnableBroadcast = true;
                if (m_UPnPMulticastAddress.GetAddressBytes()[0] >= 224) reception.JoinMulticastGroup(m_UPnPMulticastAddress, addr);
                // The state array carries the socket and its local endpoint into OnReceiveSink.
                // OnReceiveSink passes the same array back when it re-arms.
                reception.BeginReceive(new AsyncCallback(OnReceiveSink), new object[] { reception, new IPEndPoint(addr, ((IPEndPoint)reception.Client.LocalEndPoint).Port) });
                m_Sessions.Add(addr, reception);
            }
            catch (SocketException ex)
            {
                logger.Warn(string.Format("An error occured while creating UDP sockets for IP Address: '{0}'", addr.ToString()), ex);
            }
        }

        /// <summary>
        /// The order of steps matters. Sockets are opened before the timer is created because the
        /// timer's due time of 0 fires the first alive burst at once, and that burst needs the
        /// sessions to be in place.
        /// </summary>
        private void StartUPnPDevice(List<IPAddress> addresses)
        {
            // Write local files containing the device description.
            GenerateUPnPFiles();
            if (logger.IsInfoEnabled) logger.InfoFormat("HTTP server started. Listening on port {0}'", HTTP_SERVER_PORT);

            foreach (IPAddress addr in addresses)
            {
                OpenReceivingSocket(addr);
            }
            m_AliveMessagesTimer = new Timer(SendNotifyMessages_TimerElasped, null, 0, NOTIFY_TIMER_INTERVAL * 1000);
            // Flag the object as started.
            m_IsStarted = true;
        }

        private void GenerateUPnPFiles()
        {
            // Without a web folder no files are written, but the description URL is still
            // advertised.
            if (!string.IsNullOrEmpty(m_WebServerFolder))
            {
                CreateFile(ROOT_DESC, this.m_DeviceProperties.XmlDeviceDescription);
                CreateFile(BASIC_SERVICE, this.m_DeviceProperties.XmlServiceDescription);
            }
        }
        private void RemoveUPnPFiles()
        {
            if (!string.IsNullOrEmpty(m_WebServerFolder))
            {
                RemoveFile(ROOT_DESC);
                RemoveFile(BASIC_SERVICE);
            }
        }

        private void CreateFile(string fileName, string fileContent)
        {
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(fileContent))
            {
                string filePath = Path.Combine(m_WebServerFolder, fileName);
                // The existing file is deleted first because FileMode.OpenOrCreate does not
                // truncate. Without the delete, shorter new content would leave the tail of the
                // old file behind.
                RemoveFile(filePath);
                using (Stream fileDevice = File.Open(filePath, FileMode.OpenOrCreate))
                {
                    using (StreamWriter svWriter = new StreamWriter(fileDevice))
                    {
                        svWriter.Write(fileContent);
                    }
                }
            }
        }

        /// <summary>
        /// The file is deleted only if it exists. The five listed exception types are logged and
        /// not rethrown, so a failed delete does not abort Stop or file creation.
        /// </summary>
        private void RemoveFile(string filePath)
        {
            if (File.Exists(filePath))
                try
                {
                    File.Delete(filePath);
                }
                catch (ArgumentException ex)
                {
                    logger.Error("Error while deleting file " + filePath, ex);
                }
                catch (DirectoryNotFoundException ex)
                {
                    logger.Error("Error while deleting file " + filePath, ex);
                }
                catch (IOException ex)
                {
                    logger.Error("Error while deleting file " + filePath, ex);
                }
                catch (NotSupportedException ex)
                {
                    logger.Error("Error while deleting file " + filePath, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    logger.Error("Error while deleting file " + filePath, ex);
                }
        }
        /// <summary>
        /// This is a Windows-only native call into iphlpapi. It returns 0 on success and fills the
        /// buffer with the hardware address of DestIP.
        /// </summary>
        [DllImport("iphlpapi", EntryPoint = "SendARP")]
        private extern static uint SendARP(Int32 DestIP, Int32 SrcIP, [Out]Byte[] pMacAddr, ref UInt32 PhyAddrLen);

        private static byte[] GetMACAddress(IPAddress ip)
        {
            // The buffer holds 8 bytes, and its length is passed by reference. On return, the
            // length holds the number of bytes actually written.
            byte[] macAddress = new byte[2 * 4];
            uint macAddressLength = (uint)macAddress.Length;
            // Both IPv4 addresses are passed as their four address bytes reinterpreted as an
            // Int32. The source address is IPAddress.Any.
            uint retVal = SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), BitConverter.ToInt32(IPAddress.Any.GetAddressBytes(), 0), macAddress, ref macAddressLength);
            if (retVal == 0)
            {
                // The result is trimmed to the reported length. An Ethernet interface yields 6
                // bytes, and that is the length GenerateLocalAddressesList tests for.
                byte[] finalResult = new byte[(int)macAddressLength];
                Array.Copy(macAddress, finalResult, (int)macAddressLength);
                return finalResult;
            }
            else
            {
                if (logger.IsWarnEnabled) logger.Warn("Unable to get MAC address for interface that has " + ip.ToString() + " as IP address. System error #" + retVal);
                // Msdn article about SendARP => "The IPHLPAPI_DLL_LINKAGE SendARP(...) is used to send out an ARP request for the hardware address corresponding IP address DestIP. 
                //                               The hardware address is 6 bytes long. The 6 bytes are returned in the buffer pointed to by *pMacAddr. How many bytes were put into the buffer (6) are indicated by the *macAddrLen. 
                //                               On success, 0 (NO_ERROR) is returned. On Windows CE, error codes are not distinctly defined as they do not exist for this platform. 
                //                               There are no 2 distinct values where a returned failure always means something specific. Even on other Windows platforms, 
                //                               ERROR_NOT_FOUND (65) could mean IP address not found in the ARP cache table, 
                //                               or the server service is stopped (or not started yet) so the SendARP cannot work. 
                //                               There are probably other reasons which cause the error in the case when the return value does not equal (NO_ERROR) 0."
                return new byte[0];
            }
        }

        /// <summary>
        /// The filters run in this order: loopback, address family, physical interface and mask.
        /// Each filter removes entries from the resolved host address list.
        /// </summary>
        private List<IPAddress> GenerateLocalAddressesList()
        {
            List<IPAddress> allAddresses;

            // Get all local IP addresses
            allAddresses = new List<IPAddress>(Dns.GetHostEntry(UPNP_HOST_NAME).AddressList);

            if (ExcludeLoopbackInterfaces)
            {
                allAddresses.RemoveAll(delegate(IPAddress ip) { return IPAddress.IsLoopback(ip); });
            }
            else 
            {
                allAddresses.Remove(IPAddress.IPv6Loopback); // IPv6Loopback by default should not be locked by UPnPDevice
            }
            if (ExcludeNonInterNetwork)
            {
                // Excluding non-InterNetwork addresses removes every IPv6 address, which leaves
                // only addresses that the IPv4 sockets used here can bind.
                allAddresses.RemoveAll(delegate(IPAddress ip) { return ip.AddressFamily != AddressFamily.InterNetwork; });
            }
            if (ExcludeNonPhysicalInterfaces)
            {
                allAddresses.RemoveAll(delegate(IPAddress ip)
                { return ((IPAddress.IsLoopback(ip) && ExcludeLoopbackInterfaces) || !IPAddress.IsLoopback(ip)) && GetMACAddress(ip).Length != 6; }); //(MAC address is 6 bytes)
            }
            if (!string.IsNullOrEmpty(ExcludeMask))
            {
                string[] maskElements = ExcludeMask.Split('.');
                allAddresses.RemoveAll(delegate(IPAddress ip) { string[] ipElements = ip.ToString().Split('.'); if (ipElements.Length < 4 || maskElements.Length < 4) return false; for (int i = 0; i < 4; i++) { if (maskElements[i] != "*" && maskElements[i] != ipElements[i]) return false; } return true; });
            }

            return allAddresses;
        }

        /// <summary>
        /// Port 0 lets the system choose a free port. Binding to the local address makes the packet
        /// leave from that address. The caller owns the returned socket and must close it.
        /// </summary>
        private UdpClient GetSendingSocket(IPAddress ipAddr)
        {
            UdpClient reception = new UdpClient(AddressFamily.InterNetwork);
            reception.Client.Bind(new IPEndPoint(ipAddr, 0));
            return reception;
        }

        /// <summary>
        /// The outer catch handles a malformed state array. The inner catch ends the loop for this
        /// socket.
        /// </summary>
        private void OnReceiveSink(IAsyncResult result)
        {
            try
            {
                byte[] buffer = null;
                IPEndPoint remoteEP = null;
                // The state array holds the UdpClient at index 0 and the local endpoint at index
                // 1, as built in OpenReceivingSocket.
                object[] arrayState = (object[])(result.AsyncState);
                UdpClient client = (UdpClient)arrayState[0];
                IPEndPoint localEP = (IPEndPoint)arrayState[1];
                try
                {
                    // Receiving is re-armed after processing. An exception from EndReceive stops
                    // receiving on this socket.
                    buffer = client.EndReceive(result, ref remoteEP);
                    try
                    {
                        ProcessSSDPPacket(buffer, localEP, remoteEP);
                    }
                    catch (Exception ex)
                    {
                        if (logger.IsDebugEnabled) logger.Debug(string.Format("An error occured while processing a UDP packet on IP address '{0}'", localEP.Address), ex);
                    }
                    // Asynchronously start listening for new packets.
                    client.BeginReceive(new AsyncCallback(OnReceiveSink), arrayState);
                }
                catch (Exception ex)
                {
                    if (logger.IsDebugEnabled) logger.Debug(string.Format("An error occured while receiving a UDP packet on IP address '{0}'", localEP.Address), ex);
                }
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.Warn("An error occured while receiving a UDP packet", ex);
            }
        }

        private void ProcessSSDPPacket(byte[] buffer, IPEndPoint localEP, IPEndPoint ep)
        {
            // The whole datagram is decoded as ASCII. Only a packet that starts with M-SEARCH is
            // answered, so NOTIFY messages from other devices fall through and are dropped.
            string packet = Encoding.ASCII.GetString(buffer, 0, buffer.Length);

            if (packet.StartsWith("M-SEARCH"))
            {
                // A control point sent a search message after startup, so we have to respond.
                if (logger.IsInfoEnabled) logger.InfoFormat("Received SSDP packet (M-SEARCH) on '{0}' from '{1}:{2}'", localEP.Address, ep.Address, ep.Port);
                HTTPMessage request = new HTTPMessage(packet);
                if (request.ParseMessage())
                {
                    // Header keys are matched case-sensitively because the parsed Dictionary uses
                    // the default comparer. A request that has MX but no ST throws
                    // KeyNotFoundException at the first ST lookup, and OnReceiveSink logs it.
                    if (request.Headers.ContainsKey("MX"))
                    {
                        // MX Field
                        // According to the UPnP specs all devices should wait a random interval bounded by 0 and the MX value (in seconds) before sending their response
                        // Random interval is ignored in the current implementation

                        // The responses should be sent to the specified end point
                        List<HTTPMessage> responses = new List<HTTPMessage>();
                        // The URL uses the address the query arrived on, so the searcher receives
                        // a description location on its own network.
                        string xmlPath = string.Format("http://{0}:{1}/rootDesc.xml", localEP.Address.ToString(), HTTP_SERVER_PORT);

                        // ST decides the replies. ssdp:all gives three (root device, UDN, device
                        // type), upnp:rootdevice gives one, the exact UDN gives one, and an ST
                        // that starts with DeviceType gives one. Any other ST leaves the list
                        // empty, so a socket is opened and closed without sending anything.
                        if (request.Headers["ST"] == "upnp:rootdevice" || request.Headers["ST"] == "ssdp:all")
                            responses.Add(UPnPUtils.GenerateMsearchResponse(m_DeviceProperties.ServerString, CACHE_CONTROL, "upnp:rootdevice", m_DeviceProperties.UDN + "::upnp:rootdevice", xmlPath));
                        if (request.Headers["ST"] == "ssdp:all")
                        {
                            responses.Add(UPnPUtils.GenerateMsearchResponse(m_DeviceProperties.ServerString, CACHE_CONTROL, m_DeviceProperties.UDN, m_DeviceProperties.UDN, xmlPath));
                            responses.Add(UPnPUtils.GenerateMsearchResponse(m_DeviceProperties.ServerString, CACHE_CONTROL, m_DeviceProperties.DeviceType, string.Format("{0}::{1}", m_DeviceProperties.UDN, m_DeviceProperties.DeviceType), xmlPath));
                        }
                        if (m_DeviceProperties.UDN == request.Headers["ST"])
                            responses.Add(UPnPUtils.GenerateMsearchResponse(m_DeviceProperties.ServerString, CACHE_CONTROL, request.Headers["ST"], m_DeviceProperties.UDN, xmlPath));
                        if (request.Headers["ST"].StartsWith(m_DeviceProperties.DeviceType))
                            responses.Add(UPnPUtils.GenerateMsearchResponse(m_DeviceProperties.ServerString, CACHE_CONTROL, m_DeviceProperties.DeviceType, string.Format("{0}::{1}", m_DeviceProperties.UDN, m_DeviceProperties.DeviceType), xmlPath));

                        try
                        {
                            UdpClient sender = GetSendingSocket(localEP.Address);
                            byte[] mSearchResp;
                            foreach (HTTPMessage response in responses)
                            {
                                mSearchResp = Encoding.ASCII.GetBytes(response.FullContent);
                                if (logger.IsInfoEnabled) logger.InfoFormat("Sending M-SEARCH response to '{0}:{1}' (ST: {2}, USN: {3}).", ep.Address, ep.Port, response.Headers["ST"], response.Headers["USN"]);

                                // Replies go unicast to the searcher's source endpoint, not to the
                                // multicast group.
                                sender.Send(mSearchResp, mSearchResp.Length, ep);
                                // The search response is sent two times for consistency with notify messages.
                                // As stated by the UPnP norms as notify messages are sent in a multicast way and they may not be delivered
                                // they are sent in fact two times.
                                // See section "1.1.4 Search response" of UPnP Device Architecture 1.0 norms for more details
                                sender.Send(mSearchResp, mSearchResp.Length, ep);
                            }
                            sender.Close();
                        }
                        catch (SocketException ex)
                        {
                            logger.Warn(string.Format("An error occurred while sending the SSDP response through the UDP socket having this IP: {0}", localEP.Address), ex);
                        }
                    }
                    else
                    {
                        if (logger.IsInfoEnabled) logger.InfoFormat("Received incorrect SSDP packet (M-SEARCH) on '{0}' from '{1}:{2}'. Packet dropped.", localEP.Address, ep.Address, ep.Port);
                        return;
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.InfoFormat("Received incorrect SSDP packet (M-SEARCH) on '{0}' from '{1}:{2}'. Packet dropped.", localEP.Address, ep.Address, ep.Port);
                    return;
                }
            }
            else
            {
                if (logger.IsInfoEnabled) logger.InfoFormat("Received unknown SSDP packet on '{0}' from '{1}:{2}'. Packet dropped.", localEP.Address, ep.Address, ep.Port);
            }
        }

        /// <summary>
        /// The local address must be a key in m_Sessions, or the indexer throws. Callers iterate
        /// the keys under the lock, which keeps it present. Three messages are built, for the root
        /// device, the device type and the UDN, and all share the given NTS value.
        /// </summary>
        private List<HTTPMessage> BuildNotifyPackets(IPAddress local, string nts)
        {
            List<HTTPMessage> packets = new List<HTTPMessage>();
            IPEndPoint localEP = (IPEndPoint)m_Sessions[local].Client.LocalEndPoint;

            string xmlPath = string.Format("http://{0}:{1}/rootDesc.xml", localEP.Address.ToString(), HTTP_SERVER_PORT);
            packets.Add(UPnPUtils.GenerateNotifyMessage(m_DeviceProperties.ServerString, CACHE_CONTROL, "upnp:rootdevice", nts, string.Format("{0}::upnp:rootdevice", m_DeviceProperties.UDN), UPNP_MULTICAST_ADDRESS, UPNP_MULTICAST_PORT, xmlPath));
            packets.Add(UPnPUtils.GenerateNotifyMessage(m_DeviceProperties.ServerString, CACHE_CONTROL, m_DeviceProperties.DeviceType, nts, string.Format("{0}::{1}", m_DeviceProperties.UDN, m_DeviceProperties.DeviceType), UPNP_MULTICAST_ADDRESS, UPNP_MULTICAST_PORT, xmlPath));
            packets.Add(UPnPUtils.GenerateNotifyMessage(m_DeviceProperties.ServerString, CACHE_CONTROL, m_DeviceProperties.UDN, nts, m_DeviceProperties.UDN, UPNP_MULTICAST_ADDRESS, UPNP_MULTICAST_PORT, xmlPath));

            return packets;
        }

        /// <summary>
        /// Each byebye message is sent once, while alive messages are sent twice. A SocketException
        /// skips only the interface where it occurs.
        /// </summary>
        private void SendAllByeMessages()
        {
            lock (m_Sessions)
            {
                List<HTTPMessage> messages;
                UdpClient sender;
                byte[] buffer;
                foreach (IPAddress local in m_Sessions.Keys)
                {
                    messages = BuildNotifyPackets(local, "ssdp:byebye");
                    if (logger.IsInfoEnabled) logger.InfoFormat("Sending NOTIFY byebye messages through IP address '{0}'", local);

                    try
                    {
                        sender = GetSendingSocket(local);
                        foreach (HTTPMessage message in messages)
                        {
                            buffer = Encoding.ASCII.GetBytes(message.FullContent);

                            // The multicast interface option selects which interface the group
                            // packet leaves through, using the session's IPv4 address bytes.
                            sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, local.GetAddressBytes());
                            sender.Send(buffer, buffer.Length, m_UPnPMulticastEndPoint);
                        }
                        sender.Close();
                    }
                    catch (SocketException ex)
                    {
                        logger.Warn(string.Format("An error occurred while sending NOTIFY packets through the UDP socket having this IP: {0}.", local), ex);
                    }
                }
            }
        }

        /// <summary>
        /// This runs from the timer thread and from RefreshReceivingSockets. The lock stops
        /// m_Sessions from changing during the foreach, which would otherwise throw
        /// InvalidOperationException.
        /// </summary>
        private void SendAllNotifyMessages()
        {
            lock (m_Sessions)
            {
                List<HTTPMessage> messages;
                UdpClient sender;
                byte[] buffer;
                foreach (IPAddress local in m_Sessions.Keys)
                {
                    messages = BuildNotifyPackets(local, "ssdp:alive");
                    if (logger.IsInfoEnabled) logger.InfoFormat("Sending NOTIFY alive messages through IP address '{0}'", local);

                    try
                    {
                        // A fresh sending socket is used for each interface and closed after its
                        // three messages, which makes six datagrams because each is sent twice.
                        sender = GetSendingSocket(local);
                        foreach (HTTPMessage message in messages)
                        {
                            buffer = Encoding.ASCII.GetBytes(message.FullContent);
                            sender.Send(buffer, buffer.Length, m_UPnPMulticastEndPoint);
                            // The notify packets are sent two times as notify packets are sent in best effort ways and to ensure 
                            // packets delivery.
                            // See section "1.1.2 Multicast Discovery Announcements" of UPnP Device Architecture 1.0 norms for more details.
                            sender.Send(buffer, buffer.Length, m_UPnPMulticastEndPoint);
                        }
                        sender.Close();
                    }
                    catch (SocketException ex)
                    {
                        logger.Error(string.Format("An error occurred while sending NOTIFY packets through the UDP socket having this IP: {0}.", local), ex);
                    }
                }
            }
        }
        #endregion Private methods

    }


}
