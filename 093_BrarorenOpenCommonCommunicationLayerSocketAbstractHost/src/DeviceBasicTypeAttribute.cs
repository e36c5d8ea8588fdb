using System;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// Marks a socket host class with the device interface it serves; the hives match
    /// AttributeType against the interfaces of a device to pick its host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DeviceBasicTypeAttribute : Attribute
    {
        private readonly Type m_AttributeType;

        public DeviceBasicTypeAttribute(Type attributeType)
        {
            m_AttributeType = attributeType;
        }

        /// <summary>
        /// The device interface the marked host serves.
        /// </summary>
        public Type AttributeType
        {
            get { return m_AttributeType; }
        }
    }
}
