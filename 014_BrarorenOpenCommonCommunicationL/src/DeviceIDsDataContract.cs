namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get the list of DeviceIDs.
    /// </summary>
    [DataContract]
    public class DeviceIDsDataContract
    {
        /// <summary>
        /// List of device IDs.
        /// </summary>
        [DataMember]
        public List<int> ListOfDeviceIDs;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
