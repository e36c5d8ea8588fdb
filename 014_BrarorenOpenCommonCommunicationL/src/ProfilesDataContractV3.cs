namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Open.Common.BusinessLayer.BusinessObjects;
    /// <summary>
    /// DataContract used to get the list of ProfilesV3.
    /// </summary>
    [DataContract]
    public class ProfilesDataContractV3
    {
        /// <summary>
        /// List of ProfileBO V3.
        /// </summary>
        [DataMember]
        public List<ProfileBOV3> Profiles;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
