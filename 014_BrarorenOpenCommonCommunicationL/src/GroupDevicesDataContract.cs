/*
 * Result carrying the device business objects of a group together with an error status, serialized
 * through DataMember fields.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Group devices.
    /// </summary>
    [DataContract]
    public class GroupDevicesDataContract
    {
        /// <summary>
        /// Each element is serialized with DeviceBO's own data contract shape.
        /// </summary>
        [DataMember]
        public List<DeviceBO> Devices;

        [DataMember]
        public ErrorDataContract Error;
    }
}
