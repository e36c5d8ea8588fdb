namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV6.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV6
    {
        /// <summary>
        /// ProfilesV6.
        /// </summary>
        [DataMember]
        public ProfileBOV6 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
