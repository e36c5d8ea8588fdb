/*
 * Runs a UPnP search for one of two device types on a background task and keeps the list of
 * servers found, publishing events as devices appear or vanish and when the search ends. Start
 * first calls Stop to tear down any earlier finder, then resets the flags, clears the list and
 * builds a new finder wired to the three handlers. Each added device is turned into a
 * GenericServer whose host name comes from its friendly name, then added on the UI thread.
 * Removals match by Id, and the Refresh methods simply restart the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Braroren.Domovea.Business.UPnP;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.DeviceDiscovery;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Framework.UPnP.UPnPDiscoveryClient;
using Microsoft.Practices.Prism.Events;
using UPNPLib;

namespace Braroren.Domovea.Communication.DeviceDiscovery
{
    public class DeviceDiscoveryService : BrarorenServiceBase, IDeviceDiscoveryService
    {
        private UPnPDeviceDiscovery m_DeviceFinder;
        private List<GenericServer> m_Servers;
        public List<GenericServer> Servers
        {
            // Created on first read, so callers never see null even before any search.
            get { return m_Servers ?? (m_Servers = new List<GenericServer>()); }
        }

        public bool IsServerSearchCompleted { get; private set; }
        public bool IsSearching { get; private set; }

        public void StartDomoveaServer()
        {
            Start("urn:schemas-domovea-com:device:DomoveaServer:1");
        }

        public void StartEasyToolServer()
        {
            Start("urn:schemas-braroren-com:device:txa100:1");
        }

        /// <summary>
        /// Returns at once if a search is flagged as running; otherwise the reset and restart
        /// happen on a high-priority background task.
        /// </summary>
        private void Start(string upnpType)
        {
            if (IsSearching)
                return;

            ThreadingHelper.ExecuteAsyncAction(() =>
                {
                    Stop();
                    IsSearching = true;
                    IsServerSearchCompleted = false;
                    Servers.Clear();
                    // Any previous finder is released by Stop above, so each call searches for
                    // the device type it asks for.
                    if (m_DeviceFinder == null)
                    {
                        m_DeviceFinder = new UPnPDeviceDiscovery(upnpType);
                        m_DeviceFinder.DeviceAdded += OnDeviceAdded;
                        m_DeviceFinder.DeviceRemoved += OnDeviceRemoved;
                        m_DeviceFinder.SearchComplete += OnSearchComplete;
                    }
                    m_DeviceFinder.Start();

                }, null, AsyncTaskPriority.High);

        }


        /// <summary>
        /// Handlers are detached before the finder is stopped and disposed, so a late callback
        /// cannot reach this service. IsServerSearchCompleted is left as it was.
        /// </summary>
        public void Stop()
        {
            if (m_DeviceFinder == null)
                return;

            m_DeviceFinder.DeviceAdded -= OnDeviceAdded;
            m_DeviceFinder.DeviceRemoved -= OnDeviceRemoved;
            m_DeviceFinder.SearchComplete -= OnSearchComplete;

            IsSearching = false;

            m_DeviceFinder.Stop();
            m_DeviceFinder.Dispose();
            m_DeviceFinder = null;
        }

        public void RefreshDomoveaServer()
        {
            StartDomoveaServer();
        }

        public void RefreshEasyToolServer()
        {
            StartEasyToolServer();
        }

        /// <summary>
        /// A friendly name such as "domovea (srv01)" gives "SRV01": it is upper-cased, the prefix
        /// and opening bracket are removed, then the closing bracket. The same steps apply to the
        /// TJA665 form.
        /// </summary>
        private GenericServer ConvertIUPnpDeviceToGenericServer(IUPnPDevice device)
        {
            if (device == null)
                throw new ArgumentNullException("device");

            string ipAddress = string.Empty;
            // Needs at least one space before the bracket and at least one character inside it.
            var regex = new Regex(@"domovea[ ]+\(.+\)");
            var regex2 = new Regex(@"TJA665[ ]+\(.+\)");
            if (regex.IsMatch(device.FriendlyName))
            {
                var hostname = device.FriendlyName.ToUpper();
                // The match above is case-sensitive on the original name, but this replace runs on
                // the upper-cased copy, so it must ignore case to find the prefix.
                hostname = Regex.Replace(hostname, @"domovea[ ]+\(", "", RegexOptions.IgnoreCase);
                hostname = Regex.Replace(hostname, @"\)", "", RegexOptions.IgnoreCase);
                ipAddress = hostname;
            }
            else if (regex2.IsMatch(device.FriendlyName))
            {
                var hostname = device.FriendlyName.ToUpper();
                hostname = Regex.Replace(hostname, @"TJA665[ ]+\(", "", RegexOptions.IgnoreCase);
                hostname = Regex.Replace(hostname, @"\)", "", RegexOptions.IgnoreCase);
                ipAddress = hostname;
            }
            else
            {
                try
                {
                    // Without the bracketed form the friendly name is looked up as the host
                    // name; a match with the local host name means the device is this PC and it
                    // is left out.
                    ipAddress = Dns.GetHostEntry(device.FriendlyName).HostName;
                    // If the lookup throws a SocketException, ipAddress stays empty and a server
                    // is still built with that empty host.
                    if (ipAddress == Dns.GetHostName())
                        return null;
                }
                catch (SocketException)
                {
                }
            }

            return new GenericServer(ipAddress, device.FriendlyName, ipAddress, device.UniqueDeviceName);
        }

        /// <summary>
        /// Clears the searching flag and publishes the service itself as the event payload.
        /// </summary>
        private void OnSearchComplete(UPnPDeviceDiscovery discovery)
        {
            IsServerSearchCompleted = true;
            IsSearching = false;
            EventAggregator.GetEvent<DeviceSearchCompletedEvent>().Publish(this);
        }

        private void OnDeviceRemoved(UPnPDeviceDiscovery discovery, string serverId)
        {
            GenericServer server;

            lock (this)
            {
                // Only the first server with this Id is removed. The removal event is published
                // even when no server matched.
                server = Servers.FirstOrDefault(d => d.Id == serverId);
                if (server != null)
                {
                    Servers.Remove(server);
                }
            }

            EventAggregator.GetEvent<DeviceRemovedEvent>().Publish(serverId);
        }

        private void OnDeviceAdded(UPnPDeviceDiscovery discovery, IUPnPDevice device)
        {

            Action addServerAction = null;



            lock (this)
            {

                // A null result means the device is the local machine, so nothing is added for it.
                GenericServer convertedServer = ConvertIUPnpDeviceToGenericServer(device);
                if (convertedServer != null)//On ne retourne pas le Domovea PC
                {
                    if (addServerAction == null)
                    {
                        addServerAction = delegate
                        {
                            Servers.Add(convertedServer);
                            EventAggregator.GetEvent<DeviceDiscoveredEvent>().Publish(convertedServer);
                        };
                    }
                    // The list is changed and the discovery event raised on the UI thread, outside
                    // this lock, so the add may run after the lock is released.
                    ThreadingHelper.ExecuteOnUiThread(addServerAction, true);
                }

            }
        }
    }
}
