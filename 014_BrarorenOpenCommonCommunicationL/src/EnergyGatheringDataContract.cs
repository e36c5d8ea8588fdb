namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContrat used to get a EnergyGathering.
    /// </summary>
    [DataContract]
    public class EnergyGatheringDataContract
    {
        /// <summary>
        /// An EnergyGathering.
        /// </summary>
        [DataMember]
        public EnergyGatheringBO EnergyGathering;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        
    }
}
