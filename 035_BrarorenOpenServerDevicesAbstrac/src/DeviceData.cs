/*
 * Summarizes a device by its id, name, icon and type strings, the list of its group ids, and the
 * full DeviceBO.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DeviceData
    {
        public string ID;

        public string Name;

        public string Icon;

        public string Type;

        public List<int> groupID;

        public DeviceBO Device;
    }
}
