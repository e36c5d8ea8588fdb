/*
 * Wraps a list of DeviceBO objects in one field, which is null until assigned.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DevicesData
    {
        public List<DeviceBO> ListOfDevices;
    }
}
