/*
 * Wraps a list of DeviceBO objects in one public field, which is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GroupDevicesData
    {
        public List<DeviceBO> Devices;
    }
}
