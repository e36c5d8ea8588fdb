/*
 * Answers a device properties request with a list of DevicePropertiesDataContract entries and an
 * Error contract.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class DevicePropertiesResponseDataContract
    {
        [DataMember]
        public List<DevicePropertiesDataContract> DeviceProperties;

        [DataMember]
        public ErrorDataContract Error;
    }
}
