namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a ProfileV7.
    /// </summary>
    [DataContract]
    public class ProfileDataContractV7
    {
        /// <summary>
        /// ProfilesV7.
        /// </summary>
        [DataMember]
        public ProfileBOV7 Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
