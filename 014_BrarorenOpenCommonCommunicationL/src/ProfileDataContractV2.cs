namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get a ProfileV2.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV2
    {
        /// <summary>
        /// ProfilesV2.
        /// </summary>
        [DataMember]
        public ProfileBOV2 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
