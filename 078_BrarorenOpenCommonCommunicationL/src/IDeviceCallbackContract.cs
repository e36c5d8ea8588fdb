/*
 * Declares the callback through which the device service pushes changed device properties to a
 * client.
 */
using System.Net.NetworkInformation;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public interface IDeviceCallbackContract
    {
        void DevicePropertiesChanged(DevicePropertiesResponseDataContract properties);
    }
}
