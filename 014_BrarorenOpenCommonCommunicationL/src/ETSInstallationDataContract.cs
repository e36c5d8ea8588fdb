namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get an ETSInstallation.
    /// </summary>
    [DataContract]
    public class ETSInstallationDataContract
    {
        /// <summary>
        /// An ETSInstallation.
        /// </summary>
        [DataMember]
        public ETSInstallationBO ETSInstallation { get; set; }

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error { get; set; }
    }
}
