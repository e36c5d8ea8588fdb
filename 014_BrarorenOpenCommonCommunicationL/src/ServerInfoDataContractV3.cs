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
    public class ServerInfoDataContractV3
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
        /// Security Code.
        /// </summary>
        [DataMember]
        public string SecurityGlobalCode;

        /// <summary>
        /// Number max of measures by function block.
        /// </summary>
        [DataMember]
        public int MaxMeasures;

        /// <summary>
        /// UTC Time offset.
        /// </summary>
        [DataMember]
        public int UtcOffset;

        /// <summary>
        /// Status of the call. This version adds SecurityGlobalCode and UtcOffset to the V2 fields;
        /// UtcOffset is an int with no unit stated in the type.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
