namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get the xml lite configuration files for devices reference modes.
    /// </summary>
    [DataContract]
    public class DeviceReferenceModesDataContract
    {
        /// <summary>
        /// Content of the configuration file for device reference modes.
        /// </summary>
        [DataMember]
        public byte[] DeviceReferenceModes;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
