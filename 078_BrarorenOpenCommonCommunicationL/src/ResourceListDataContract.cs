using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Datacontract that represents a list of resources.
    /// </summary>
    [DataContract]
    public class ResourceListDataContract
    {
        /// <summary>
        /// Gets or sets the list of resources.
        /// </summary>
        [DataMember]
        public List<ResourceDataContract> Items;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
