/*
 * Carries device actions as one raw XmlElement, which is null until assigned.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DeviceActionsData
    {
        public XmlElement DeviceActions;
    }
}
