namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContrat used to get the list of the EnergyGathering.
    /// </summary>
    [DataContract]
    public class EnergyGatheringsDataContract
    {
        /// <summary>
        /// List of EnergyGathering.
        /// </summary>
        [DataMember]
        public List<EnergyGatheringBO> EnergyGatherings;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
