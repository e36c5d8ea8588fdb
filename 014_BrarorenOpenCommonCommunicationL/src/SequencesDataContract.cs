/*
 * Sequence-list result returned by GetGroupSequences in IContainerServiceContract, pairing the
 * list with an error status.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;


namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Sequences data.
    /// </summary>
    [DataContract]
    public class SequencesDataContract
    {
        /// <summary>
        /// List of sequences
        /// </summary>
        [DataMember]
        public List<SequenceBO> Sequences;

        /// <summary>
        /// Status of the call; it sits beside the list rather than inside it, as in the other
        /// result contracts here.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
