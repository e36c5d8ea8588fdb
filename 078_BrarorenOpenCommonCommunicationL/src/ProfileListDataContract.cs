using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ProfileListDataContract
    /// </summary>
    [DataContract]
    public class ProfileListDataContract
    {
        /// <summary>
        /// Items (Type: List<ProfileDataContract>)
        /// </summary>
        [DataMember]
        public List<ProfileDataContract> Items;

        /// <summary>
        /// description error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
