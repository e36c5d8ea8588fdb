using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// DeviceListDataContract
    /// </summary>
    [DataContract]
    public class DeviceListDataContract
    {
        /// <summary>
        /// Items (Type: List<DeviceDataContract>)
        /// </summary>
        [DataMember]
        public List<DeviceDataContract> Items;

        /// <summary>
        /// error received
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
