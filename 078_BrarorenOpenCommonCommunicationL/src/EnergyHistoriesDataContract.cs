/*
 * Returns per-tariff energy totals in TariffsTotalEnergy and dated cost and energy entries in
 * EnergyHistory, plus an Error contract.
 */
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class EnergyHistoriesDataContract
    {
        [DataMember]
        public List<ElectricalDeviceTariffDataContract> TariffsTotalEnergy;

        [DataMember]
        public List<EnergyHistoryDataContract> EnergyHistory;

        [DataMember]
        public ErrorDataContract Error;
    }
}
