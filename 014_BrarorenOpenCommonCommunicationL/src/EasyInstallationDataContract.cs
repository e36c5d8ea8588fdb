namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get an EasyInstallation.
    /// </summary>
    [DataContract]
    public class EasyInstallationDataContract
    {
        /// <summary>
        /// An EasyInstallationBO object.
        /// </summary>
        [DataMember]
        public EasyInstallationBO Installation;
        
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        
    }
}
