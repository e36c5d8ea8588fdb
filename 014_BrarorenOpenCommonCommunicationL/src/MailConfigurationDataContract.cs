/*
 * Result carrying the mail configuration as a whole XmlDocument together with an error status.
 */
using System.Xml;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Contract used to send back the mail configuration.
    /// </summary>
    [DataContract]
    public class MailConfigurationDataContract
    {
        /// <summary>
        /// Passed as an XML document rather than typed fields, so this contract does not check its
        /// structure.
        /// </summary>
        [DataMember]
        public System.Xml.XmlDocument MailConfig;

        /// <summary>
        /// Status of reading the configuration.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
