namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get a Profile.
    /// </summary>
    [DataContract]
    public class ProfileDataContract
    {
        /// <summary>
        /// Profiles.
        /// </summary>
        [DataMember]
        public ProfileBO Profile;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
