using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// GroupListDataContract
    /// </summary>
    [DataContract]
    public class GroupListDataContract
    {
        /// <summary>
        /// Items (Type: List<GroupDataContract>)
        /// </summary>
        [DataMember]
        public List<GroupDataContract> Items;

        /// <summary>
        /// error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
