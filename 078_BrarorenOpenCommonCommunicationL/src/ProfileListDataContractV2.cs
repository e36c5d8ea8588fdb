using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Datacontract that represents a list of profiles.
    /// </summary>
    [DataContract]
    public class ProfileListDataContractV2
    {
        /// <summary>
        /// Gets or sets the list of profiles.
        /// </summary>
        [DataMember]
        public List<ProfileDataContractV2> Items;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
