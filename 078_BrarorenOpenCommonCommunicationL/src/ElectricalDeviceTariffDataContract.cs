using System;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Properties of a Device that represents an electrical consumption 
    /// and measures the energy consumed by tariffs, also have a cost for each tariff
    /// </summary>
    [DataContract]
    public class ElectricalDeviceTariffDataContract
    {
        /// <summary>
        /// Tells which of the two identifiers below applies: DomoveaTariffId when true, TariffId
        /// otherwise.
        /// </summary>
        public Boolean IsDomoveaTariff;

        public Int32 DomoveaTariffId;

        public Int32 TariffId;

        /// <summary>
        /// Energy counted under this tariff.
        /// </summary>
        public double Energy;
    }
}
