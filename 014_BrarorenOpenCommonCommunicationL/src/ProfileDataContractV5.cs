namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV5.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV5
    {
        /// <summary>
        /// ProfilesV5.
        /// </summary>
        [DataMember]
        public ProfileBOV5 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
