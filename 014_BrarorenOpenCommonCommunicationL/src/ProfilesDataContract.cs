namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using System.Collections.Generic;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get the list of Profiles.
    /// </summary>
    [DataContract]
    public class ProfilesDataContract
    {
        /// <summary>
        /// List of ProfilesBO.
        /// </summary>
        [DataMember]
        public List<ProfileBO> Profiles;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
