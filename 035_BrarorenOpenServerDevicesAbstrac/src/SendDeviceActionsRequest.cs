/*
 * Carries a list of DeviceAction items, created empty so actions can be added directly.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendDeviceActionsRequest
    {
        public List<DeviceAction> DeviceActions { get; set; }

        public SendDeviceActionsRequest()
        {
            DeviceActions = new List<DeviceAction>();
        }
    }
}
