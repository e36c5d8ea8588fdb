using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// This class is the hive of the virtual device hives. It will create the hosts and register the devices on
    /// it.
    /// </summary>
    public class VirtualDeviceHive : IDisposable
    {
        #region type members

        /// <summary>
        /// The trace logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Common.CommunicationLayer.Socket");
        #endregion

        /// <summary>
        /// This dictionary collects the device interfaces and the urns. If a device will be removed this dictonary will be asked.
        /// With the interface information the registered virtual device will be requested and the device can be removed from the
        /// virtual Device.
        /// </summary>
        private Dictionary<string, Type> m_deviceInterface = new Dictionary<string, Type>();

        protected bool disposed;

        /// <summary>
        /// This dictionarry collects all the virtual devices. A virtual device knows how to handle
        /// the devices and collects all the devices of the same type into one virtual device.
        /// </summary>
        private Dictionary<string, ASocketVirtualDeviceHost> m_virtualDeviceList = new Dictionary<string, ASocketVirtualDeviceHost>();
        /// <summary>
        /// The virtual device list
        /// </summary>
        public Dictionary<string, ASocketVirtualDeviceHost> VirtualDeviceList
        { 
            // This returns the live dictionary, not a copy. Readers should lock it as the methods
            // here do.
            get { 
                return m_virtualDeviceList; 
            }
        }
        #region lifecycle
        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualDeviceHive()
        {
            // Hosts are created up front. If this stops on an exception, DeviceServiceAdded still
            // creates any missing host when its first device arrives.
            CreateVirtualDeviceHosts();
        }

        #endregion
        #region service callback

        /// <summary>
        /// remove the device from the virtual device list
        /// </summary>
        /// <param name="urn">The urn of the device</param>
        public void DeviceServiceRemoved(string urn)
        {
            Type deviceInterface;
            ASocketVirtualDeviceHost virtualDevice = null;
            // Lock order is always m_deviceInterface first, then m_virtualDeviceList.
            // DeviceServiceAdded and Dispose use the same order, so keep it when adding code that
            // takes both.
            lock (m_deviceInterface)
            {
                if (m_deviceInterface.TryGetValue(urn, out deviceInterface))
                {
                    lock (m_virtualDeviceList)
                    {
                        if (m_virtualDeviceList.TryGetValue(deviceInterface.Name, out virtualDevice))
                        {
                            virtualDevice.RemoveDevice(urn);
                        }
                    }
                    // The urn is forgotten even when no host was found for its interface.
                    m_deviceInterface.Remove(urn); 
                }
            }
        }

        /// <summary>
        /// called if a device service has changed
        /// </summary>
        /// <param name="newDevice">New instance of the device</param>
        public void DeviceServiceChanged(IBasicDevice newDevice)
        {
        }

        /// <summary>
        /// called if a device service has been added
        /// </summary>
        /// <param name="newDevice">New instance of the device</param>
        public void DeviceServiceAdded(IBasicDevice newDevice)
        {
            try
            {
                Type[] newDeviceInterfaces = newDevice.GetType().GetInterfaces();
                ASocketVirtualDeviceHost virtualDeviceFound;
                // Only the assembly that holds this class is searched for host classes.
                foreach (Type socketDeviceType in Assembly.GetExecutingAssembly().GetTypes())
                {
                    // Passing true also counts the attribute when it is declared on a base class.
                    foreach (DeviceBasicTypeAttribute deviceBasicTypeAttribute in socketDeviceType.GetCustomAttributes(typeof(DeviceBasicTypeAttribute), true))
                    {
                        foreach (Type newDeviceInterface in newDeviceInterfaces)
                        {
                            if (deviceBasicTypeAttribute.AttributeType == newDeviceInterface)
                            {
                                // A device that implements two matching interfaces reaches this
                                // Add twice with the same urn. The second Add throws, which ends
                                // the scan, and the exception is logged below.
                                lock (m_deviceInterface)
                                {
                                    // save for remove
                                    m_deviceInterface.Add(newDevice.Urn, newDeviceInterface);
                                    lock (m_virtualDeviceList)
                                    {
                                        // Hosts are keyed by the interface's short Name, so
                                        // interfaces with equal names in different namespaces
                                        // share one host.
                                        if (m_virtualDeviceList.TryGetValue(newDeviceInterface.Name, out virtualDeviceFound))
                                        {
                                            virtualDeviceFound.AddDevice(newDevice);
                                        }
                                        else
                                        {
                                            // The host class needs a public parameterless
                                            // constructor. Otherwise GetConstructor returns null,
                                            // and the resulting exception is caught and logged.
                                            virtualDeviceFound = (ASocketVirtualDeviceHost)socketDeviceType.GetConstructor(new Type[] { }).Invoke(null);
                                            m_virtualDeviceList.Add(newDeviceInterface.Name, virtualDeviceFound);
                                            virtualDeviceFound.AddDevice(newDevice);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Exception in constructor will be logged
                logger.Error("Unable to create virtual device host for a device", ex);
            }
        }
        #endregion

        #region private
        /// <summary>
        /// create the virtual device Hosts. Searches all classes with the attribute 'DeviceBasicTypeAttribute'
        /// </summary>
        private void CreateVirtualDeviceHosts()
        {
            try
            {
                ASocketVirtualDeviceHost virtualDevice;
                foreach (Type socketDeviceType in Assembly.GetExecutingAssembly().GetTypes())
                {
                    foreach (DeviceBasicTypeAttribute deviceBasicTypeAttribute in socketDeviceType.GetCustomAttributes(typeof(DeviceBasicTypeAttribute), true))
                    {
                        lock (m_virtualDeviceList)
                        {
                            // If several classes declare the same interface, the first one found
                            // gets the host and later ones are skipped.
                            if (!m_virtualDeviceList.TryGetValue(deviceBasicTypeAttribute.AttributeType.Name, out virtualDevice))
                            {
                                ASocketVirtualDeviceHost newInstance = (ASocketVirtualDeviceHost)socketDeviceType.GetConstructor(new Type[] { }).Invoke(null);
                                m_virtualDeviceList.Add(deviceBasicTypeAttribute.AttributeType.Name, newInstance);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exception in constructor will be logged
                logger.Error("Unable to create virtual device hosts", ex);
            }
        }
        #endregion
        #region IDisposable Members of VirtualDeviceHost
        public void Dispose()
        {
            // Tell the GC that it doesn't need to call our finalizer
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// called to dispose the object
        /// </summary>
        /// <param name="disposeManagedResources">Dispose only managed resources during logout otherwise managed and unmanaged</param>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            // A second Dispose does nothing.
            if (!this.disposed)
            {
                lock (m_deviceInterface)
                {
                    m_deviceInterface.Clear();
                    // After this the field is null, so the service callbacks must not run once
                    // Dispose has started. The lock on a null field would throw.
                    m_deviceInterface = null;
                    lock (m_virtualDeviceList)
                    {
                        foreach (ASocketVirtualDeviceHost host in m_virtualDeviceList.Values)
                        {
                            // Terminate runs while both locks are held.
                            host.Terminate();
                        }
                        m_virtualDeviceList.Clear();
                    }
                }
                this.disposed = true;
            }
        }

        #endregion

    }
}
