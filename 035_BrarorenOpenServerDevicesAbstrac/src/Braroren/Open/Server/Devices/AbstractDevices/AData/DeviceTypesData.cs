/*
 * Carries a list of BasicType values in one public field, which is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.AData
{
    public class DeviceTypesData
    {
        public List<BasicType> DeviceTypes;
    }
}
