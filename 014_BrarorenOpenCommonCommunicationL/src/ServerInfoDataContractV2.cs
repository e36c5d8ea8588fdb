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
    public class ServerInfoDataContractV2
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
        /// Plateform identifier.
        /// </summary>
        [DataMember]
        public PlatformID PlateformIdentifier;

        /// <summary>
        /// Operation System Version.
        /// </summary>
        [DataMember]
        public string OSVersion;

        /// <summary>
        /// Currency symbol.
        /// </summary>
        [DataMember]
        public string CurrencySymbol;

        /// <summary>
        /// Number max of measures by function block.
        /// </summary>
        [DataMember]
        public int MaxMeasures;

        /// <summary>
        /// Status of the call. This version adds CurrencySymbol and MaxMeasures. It has no
        /// DataContract attribute, so WCF serializes it by the data contract rules for types
        /// without that attribute.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
