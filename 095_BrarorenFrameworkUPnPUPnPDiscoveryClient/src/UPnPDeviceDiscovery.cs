using System;
using log4net;
using UPNPLib;

namespace Braroren.Framework.UPnP.UPnPDiscoveryClient
{
    /// <summary>
    /// Raised when a device of the searched type is found.
    /// </summary>
    public delegate void DeviceAddedEventHandler(UPnPDeviceDiscovery discovery, IUPnPDevice device);

    /// <summary>
    /// Raised when a device leaves the network, with its unique device name.
    /// </summary>
    public delegate void DeviceRemovedEventHandler(UPnPDeviceDiscovery discovery, string uniqueDeviceName);

    /// <summary>
    /// Raised when the first search pass is over.
    /// </summary>
    public delegate void SearchCompleteEventHandler(UPnPDeviceDiscovery discovery);

    /// <summary>
    /// Asynchronous search of the UPnP devices of one type through the system's UPnP device finder
    /// </summary>
    public class UPnPDeviceDiscovery : IUPnPDeviceFinderCallback, IDisposable
    {
        private static readonly ILog logger = LogManager.GetLogger("Framework.UPnP");

        private readonly string m_DeviceType;

        private UPnPDeviceFinder m_Finder;

        private int m_FindHandle;

        /// <summary>
        /// Initializes a new instance for the device type URN.
        /// </summary>
        public UPnPDeviceDiscovery(string deviceType)
        {
            m_DeviceType = deviceType;
        }

        public event DeviceAddedEventHandler DeviceAdded;

        public event DeviceRemovedEventHandler DeviceRemoved;

        public event SearchCompleteEventHandler SearchComplete;

        /// <summary>
        /// Starts the search; devices are reported through the events until Stop.
        /// </summary>
        public void Start()
        {
            if (m_Finder != null)
            {
                return;
            }

            logger.DebugFormat("Searching UPnP devices of type {0}", m_DeviceType);
            m_Finder = new UPnPDeviceFinder();
            m_FindHandle = m_Finder.CreateAsyncFind(m_DeviceType, 0, this);
            m_Finder.StartAsyncFind(m_FindHandle);
        }

        /// <summary>
        /// Stops the search.
        /// </summary>
        public void Stop()
        {
            if (m_Finder == null)
            {
                return;
            }

            m_Finder.CancelAsyncFind(m_FindHandle);
            m_Finder = null;
        }

        public void Dispose()
        {
            Stop();
        }

        void IUPnPDeviceFinderCallback.DeviceAdded(int lFindData, IUPnPDevice pDevice)
        {
            if (DeviceAdded != null)
            {
                DeviceAdded(this, pDevice);
            }
        }

        void IUPnPDeviceFinderCallback.DeviceRemoved(int lFindData, string bstrUDN)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(this, bstrUDN);
            }
        }

        void IUPnPDeviceFinderCallback.SearchComplete(int lFindData)
        {
            if (SearchComplete != null)
            {
                SearchComplete(this);
            }
        }
    }
}
