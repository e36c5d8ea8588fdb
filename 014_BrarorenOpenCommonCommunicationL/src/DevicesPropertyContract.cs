namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using System.Collections.Generic;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a list of DevicesProperty.
    /// </summary>
    [DataContract]
    public class DevicesPropertyContract
    {
        /// <summary>
        /// List of DevicePropertyBO object.
        /// </summary>
        [DataMember]
        public List<DevicePropertyBO> DevicesProperty;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
