using System.Xml;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Contract used to send back the trigger device addresses description.
    /// </summary>
    [DataContract]
    public class TriggerDeviceAddressesDataContract
    {
        /// <summary>
        /// Trigger device addresses sent as a raw XML element; the schema is not fixed by this
        /// contract.
        /// </summary>
        [DataMember]
        public System.Xml.XmlElement TriggerDeviceAddresses;

        /// <summary>
        /// Status of the call; check it before reading TriggerDeviceAddresses.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
