/*
 * Result carrying a device description as a single XmlElement together with an error status.
 */
using System.Xml;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Xml Device description.
    /// </summary>
    [DataContract]
    public class XmlDevicesDataContract
    {
        /// <summary>
        /// The field and its type share the name XmlElement, and that name is also its wire name.
        /// </summary>
        [DataMember]
        public System.Xml.XmlElement XmlElement;

        [DataMember]
        public ErrorDataContract Error;
    }
}
