// Stand-in for the Windows UPnP COM library (UPNPLib): the device finder and the device interface the client calls.
// The finder does the members' work over SSDP: an M-SEARCH for the device type to the address in appSettings
// UPnPMulticastAddress (the SSDP group when unset; loopback in runs and tests), then the description (Location) of
// each device that answers, reported to the callback; the search completes after MX seconds.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UPNPLib
{
    public interface IUPnPDevice
    {
        string FriendlyName { get; }

        string UniqueDeviceName { get; }
    }

    public interface IUPnPDeviceFinderCallback
    {
        void DeviceAdded(int lFindData, IUPnPDevice pDevice);

        void DeviceRemoved(int lFindData, string bstrUDN);

        void SearchComplete(int lFindData);
    }

    public class UPnPDeviceFinder
    {
        private const int SSDP_PORT = 1900;
        private const int MX = 3;
        private static readonly string SSDP_ADDRESS = ConfigurationManager.AppSettings["UPnPMulticastAddress"] ?? "239.255.255.250";

        private readonly Dictionary<int, Find> m_Finds = new Dictionary<int, Find>();

        public int CreateAsyncFind(string bstrTypeURI, int dwFlags, object punkDeviceFinderCallback)
        {
            lock (m_Finds)
            {
                int lFindData = m_Finds.Count + 1;
                m_Finds[lFindData] = new Find { TypeUri = bstrTypeURI, Callback = (IUPnPDeviceFinderCallback)punkDeviceFinderCallback, Socket = new UdpClient(0) };
                return lFindData;
            }
        }

        public void StartAsyncFind(int lFindData)
        {
            Find find;
            lock (m_Finds)
            {
                find = m_Finds[lFindData];
            }
            new Thread(() => Search(lFindData, find)) { IsBackground = true }.Start();
        }

        public void CancelAsyncFind(int lFindData)
        {
            lock (m_Finds)
            {
                m_Finds[lFindData].Cancelled = true;
                m_Finds[lFindData].Socket.Close();
            }
        }

        private static void Search(int lFindData, Find find)
        {
            try
            {
                byte[] search = Encoding.ASCII.GetBytes(string.Format("M-SEARCH * HTTP/1.1\r\nHOST: {0}:{1}\r\nMAN: \"ssdp:discover\"\r\nMX: {2}\r\nST: {3}\r\n\r\n", SSDP_ADDRESS, SSDP_PORT, MX, find.TypeUri));
                find.Socket.Send(search, search.Length, new IPEndPoint(IPAddress.Parse(SSDP_ADDRESS), SSDP_PORT));
                // A device answers each search more than once: it is reported once, by its description's location.
                var locations = new List<string>();
                DateTime end = DateTime.UtcNow.AddSeconds(MX);
                while (DateTime.UtcNow < end)
                {
                    find.Socket.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds);
                    IPEndPoint from = null;
                    string answer;
                    try
                    {
                        answer = Encoding.ASCII.GetString(find.Socket.Receive(ref from));
                    }
                    catch (SocketException)
                    {
                        break;
                    }
                    // Lines end in CRLF, or in LF from a server on Mono.
                    foreach (string line in answer.Split('\n'))
                    {
                        if (line.StartsWith("Location:", StringComparison.OrdinalIgnoreCase))
                        {
                            string location = line.Substring("Location:".Length).Trim();
                            if (!locations.Contains(location) && !find.Cancelled)
                            {
                                locations.Add(location);
                                find.Callback.DeviceAdded(lFindData, new UPnPDevice(XDocument.Load(location)));
                            }
                        }
                    }
                }
                if (!find.Cancelled)
                {
                    find.Callback.SearchComplete(lFindData);
                }
            }
            catch (ObjectDisposedException)
            {
                // Cancelled: the socket was closed.
            }
        }

        private class Find
        {
            public string TypeUri;
            public IUPnPDeviceFinderCallback Callback;
            public UdpClient Socket;
            public volatile bool Cancelled;
        }

        /// <summary>A device as its description (rootDesc.xml) gives it.</summary>
        private class UPnPDevice : IUPnPDevice
        {
            public UPnPDevice(XDocument description)
            {
                XNamespace ns = description.Root.Name.Namespace;
                XElement device = description.Root.Element(ns + "device");
                FriendlyName = (string)device.Element(ns + "friendlyName");
                UniqueDeviceName = (string)device.Element(ns + "UDN");
            }

            public string FriendlyName { get; private set; }

            public string UniqueDeviceName { get; private set; }
        }
    }
}
