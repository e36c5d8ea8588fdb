namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using System.Collections.Generic;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get the list of ProfilesV2.
    /// </summary>
    [DataContract]
    public class ProfilesDataContractV2
    {
        /// <summary>
        /// List of ProfileBO V2.
        /// </summary>
        [DataMember]
        public List<ProfileBOV2> Profiles;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
