namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get the xml lite configuration files for devices Schedutation.
    /// </summary>
    [DataContract]
    public class DeviceSchedutationDataContract
    {
        /// <summary>
        /// Content of the configuration file for device Schedutation.
        /// </summary>
        [DataMember]
        public byte[] DeviceSchedutation;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
