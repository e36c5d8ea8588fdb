using System;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Server's informations
    /// </summary>
    [DataContract]
    public class ServerInfoDataContract
    {
        /// <summary>
        /// Server's name
        /// </summary>
        [DataMember]
        public string ServerName;

        /// <summary>
        /// Urn of the server
        /// </summary>
        [DataMember]
        public string ServerUrn;

        /// <summary>
        /// Software version
        /// </summary>
        [DataMember]
        public string Version;

        /// <summary>
        /// Last date of reboot
        /// </summary>
        [DataMember]
        public DateTime LastStartTime;

        /// <summary>
        /// Data base version
        /// </summary>
        [DataMember]
        public string DataBaseVersion;

        /// <summary>
        /// Operating system family reported by the server, sent as the .NET PlatformID enum.
        /// </summary>
        [DataMember]
        public PlatformID PlateformIdentifier;

        /// <summary>
        /// Operating system version as free text, kept apart from the platform family.
        /// </summary>
        [DataMember]
        public string OSVersion;

        /// <summary>
        /// Status of the call. The first version of server info; later versions repeat these fields
        /// and add more.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
