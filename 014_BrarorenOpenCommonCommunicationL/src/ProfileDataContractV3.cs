namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV3.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV3
    {
        /// <summary>
        /// ProfilesV3.
        /// </summary>
        [DataMember]
        public ProfileBOV3 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
