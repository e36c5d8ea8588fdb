/*
 * Requests properties for the listed device ids. IncludeMetadata chooses whether metadata is asked
 * for as well.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]

    public class DevicePropertiesRequestDataContract
    {
        [DataMember]
        public List<string> DeviceIds;

        [DataMember]
        public bool IncludeMetadata;
    }
}
