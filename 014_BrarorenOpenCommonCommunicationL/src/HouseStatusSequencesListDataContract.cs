/*
 * List result returned by GetHouseStatusSequences and GetHouseStatusSequence in
 * IHouseStatusServiceContract; the per-ID call returns this list type too.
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
    /// List of sequences linked to House Status.
    /// </summary>
    [DataContract]
    public class HouseStatusSequencesListDataContract
    {
        /// <summary>
        /// Element type is the singular HouseStatusSequenceBO, unlike the plural BO held by
        /// HouseStatusSequencesDataContract.
        /// </summary>
        [DataMember]
        public List<HouseStatusSequenceBO> HouseStatusSequencesList;
        
        [DataMember]
        public ErrorDataContract Error;
    }
}
