namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV4.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV4
    {
        /// <summary>
        /// ProfilesV4.
        /// </summary>
        [DataMember]
        public ProfileBOV4 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
