/*
 * Carries one DeviceAction. The parameterless constructor leaves it null.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendDeviceActionRequest
    {
        public SendDeviceActionRequest()
        {
        }

        public SendDeviceActionRequest(DeviceAction action)
        {
            DeviceAction = action;
        }

        public DeviceAction DeviceAction { get; set; }
    }
}
