using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Max memory capacity for camera archives, and used capacity
    /// </summary>
    [DataContract]
    public class MaxCameraArchivesDataContract
    {
        /// <summary>
        /// Used capacity in octet
        /// </summary>
        [DataMember]
        public int MemoryUsed;

        /// <summary>
        /// Max capacity in octet.
        /// </summary>
        [DataMember]
        public int MemoryAvailable;

        /// <summary>
        /// Status of the call. Both sizes are int octets, so neither can exceed int.MaxValue, about
        /// 2 GiB.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
