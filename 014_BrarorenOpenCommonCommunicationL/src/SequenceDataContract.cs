/*
 * Single-sequence result pairing a SequenceBO with an error status, in the same payload-plus-error
 * shape as the other configuration contracts.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Sequence data.
    /// </summary>
    [DataContract]
    public class SequenceDataContract
    {
        /// <summary>
        /// Sequence
        /// </summary>
        [DataMember]
        public SequenceBO Sequence;

        /// <summary>
        /// Status of the call that produced Sequence.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
