namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using Open.Common.Enumerations;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get lists of commands, Tps and type bases of devices.
    /// </summary>
    [DataContract]
    public class DeviceTypesDataContract
    {
        /// <summary>
        /// List of device types.
        /// </summary>
        [DataMember]
        public List<BasicType> DeviceTypes;
        /// <summary>
        /// List of individual commands.
        /// </summary>
        [DataMember]
        public List<bool> IndivCommands;
        /// <summary>
        /// List of group commands.
        /// </summary>
        [DataMember]
        public List<bool> GroupCommands;
        /// <summary>
        /// List of any devices with TP.
        /// </summary>
        [DataMember]
        public List<bool> HasTPAddresses;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
