namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to send the supervisor host name
    /// </summary>
    [DataContract]
    public class HostNameDataContract
    {
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        /// <summary>
        /// the supervisor host name
        /// </summary>
        [DataMember]
        public string HostName;
    }
}
