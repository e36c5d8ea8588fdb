/*
 * Wraps a list of device property sets in a response, then pairs that response with a Result in a
 * result object. Both classes keep references as given, and their parameterless constructors leave
 * every member null.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DevicesPropertiesResponse
    {
        public List<IDeviceProperties> Properties
        {
            get; set;
        }

        public DevicesPropertiesResponse(List<IDeviceProperties> properties)
        {
            Properties = properties;
        }

        public DevicesPropertiesResponse()
        {
        }
    }

    public class DevicesPropertiesResult  
    {
        public DevicesPropertiesResponse DevicePropertiesResponse
        {
            get; set;
        }

        public Result RequestResult
        {
            get; set;
        }

        public DevicesPropertiesResult(DevicesPropertiesResponse response, Result res)
        {
            DevicePropertiesResponse = response;
            RequestResult = res;
        }

        public DevicesPropertiesResult()
        {
        }
    }
}
