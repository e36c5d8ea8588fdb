using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// DataContract used to get a ProfileV9.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV9
    {
        /// <summary>
        /// ProfileV9.
        /// </summary>
        [DataMember]
        public ProfileBOV9 Profile;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
