/*
 * Wraps one HouseStatusSequencesBO with an error status; the class uses the long attribute name
 * DataContractAttribute, which means the same as DataContract.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// House Status Sequences
    /// </summary>
    [DataContractAttribute]    
    public class HouseStatusSequencesDataContract
    {
        [DataMember]
        public HouseStatusSequencesBO HouseStatusSequences;
        
        /// <summary>
        /// Status of the call that filled the payload.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
