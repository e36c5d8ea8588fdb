using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ContainerListDataContract
    /// </summary>
    [DataContract]
    public class ContainerListDataContract
    {
        /// <summary>
        /// Items (Type: List<ContainerDataContract>)
        /// </summary>
        [DataMember]
        public List<ContainerDataContract> Items;

        /// <summary>
        /// error infos
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
