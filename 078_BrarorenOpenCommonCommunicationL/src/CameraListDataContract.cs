using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Datacontract that represents a list of cameras.
    /// </summary>
    [DataContract]
    public class CameraListDataContract
    {
        /// <summary>
        /// Gets or sets the list of cameras.
        /// </summary>
        [DataMember]
        public List<CameraDataContract> Items;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
