using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based Virtual Devices host.
    /// </summary>
    /// As socket cannot remote a generic class containing a complex method definition (the method call has to match an existing one), one class per aggregate device definition is created.
    public abstract class ASocketVirtualDeviceHost : ASocketHost
    {
        /// <summary>
        /// Keyed by device Urn, so each urn maps to at most one device. Every access goes through
        /// lock on this dictionary, so callers on other threads must take the same lock.
        /// </summary>
        protected Dictionary<string, IBasicDevice> m_deviceList = new Dictionary<string, IBasicDevice>();

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ASocketVirtualDeviceHost() : base(null)
        {
            // Inherited attributes count too, so a subclass without its own DeviceBasicType still
            // takes the base class's device type name.
            DeviceBasicTypeAttribute[] attributes = (DeviceBasicTypeAttribute[])GetType().GetCustomAttributes(typeof(DeviceBasicTypeAttribute), true);
            // With no attribute found, m_deviceUrn keeps whatever the base constructor left it.
            if (0 < attributes.Length)
            {
                m_deviceUrn = attributes[0].AttributeType.Name;
            }
            StartDeviceHost();
        }

        /// <summary>
        /// The registered device of the urn answers the calls addressed to it.
        /// </summary>
        /// <param name="urn">The urn of the device.</param>
        protected override object GetServiceTarget(string urn)
        {
            lock (m_deviceList)
            {
                return m_deviceList[urn];
            }
        }

        /// <summary>
        /// Adds a device.
        /// </summary>
        /// <param name="device">The device to add.</param>
        public void AddDevice(IBasicDevice device)
        {
            lock (m_deviceList)
            {
                // Dictionary.Add throws ArgumentException when the urn is already registered; a
                // device must be removed before it is added again.
                m_deviceList.Add(device.Urn, device);
            }
        }

        /// <summary>
        /// Removes the device of the specified urn.
        /// </summary>
        /// <param name="urn">The urn of the device to remove.</param>
        public void RemoveDevice(string urn)
        {
            lock (m_deviceList)
            {
                // Removing an unknown urn returns false and does nothing, so removal may be
                // repeated.
                m_deviceList.Remove(urn);
            }
        }
    }
}
