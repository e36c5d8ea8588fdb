/*
 * Result carrying one port name as a string, plus an error status.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Port name.
    /// </summary>
    [DataContract]
    public class PortDataContract
    {
        [DataMember]
        public string PortName;

        /// <summary>
        /// Status of the call that produced PortName.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
