namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get a DeviceProperty.
    /// </summary>
    [DataContract]
    public class DevicePropertyContract
    {
        /// <summary>
        /// DevicePropertyBO object.
        /// </summary>
        [DataMember]
        public DevicePropertyBO DeviceProperty;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
