using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.IO;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Datacontract that represents a stream that contains resources sorting order.
    /// </summary>
    [DataContract]
    public class ProfileSortingOrderStreamDataContract
    {
        /// <summary>
        /// Gets or sets the stream.
        /// </summary>
        [DataMember]
        public Stream Stream;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
