using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// DataContract used to get the list of ProfilesV4.
    /// </summary>
    [DataContract]
    public class ProfilesDataContractV4
    {
        /// <summary>
        /// List of Profile V4.
        /// </summary>
        [DataMember]
        public List<ProfileBOV4> Profiles;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
