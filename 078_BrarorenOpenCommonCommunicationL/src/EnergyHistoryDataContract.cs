using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// EnergyHistory Data Contract
    /// </summary>
    [DataContract]
    public class EnergyHistoryDataContract
    {
        /// <summary>
        /// Cost associated to the energy
        /// </summary>
        [DataMember]
        public double Cost;

        /// <summary>
        /// Date information
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// Consumed Energy
        /// </summary>
        [DataMember]
        public double Energy;
    }
}
