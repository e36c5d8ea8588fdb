/*
 * Pairs one ProfileBOV8 with an ErrorDataContract in a single serializable data contract, matching
 * the earlier versioned profile contracts.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV8
    /// </summary>
    [DataContract]
    public class ProfileDataContractV8
    {
        /// <summary>
        /// Profile carried by this contract.
        /// </summary>
        [DataMember]
        public ProfileBOV8 Profile;
        /// <summary>
        /// Error details carried alongside the profile.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
