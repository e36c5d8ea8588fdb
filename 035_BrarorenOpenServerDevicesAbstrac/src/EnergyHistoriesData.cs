/*
 * Pairs per-tariff totals, held as ElectricalDeviceTariff items, with a list of energy history
 * entries. Both sit behind plain properties and there is no constructor, so each list is null
 * until assigned. Nothing here keeps the totals in line with the history.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class EnergyHistoriesData
    {
        #region fields

        private List<ElectricalDeviceTariff> m_TariffsTotalEnergy;
        private List<EnergyHistoryData> m_EnergyHistory;

        #endregion

        #region properties

        public List<ElectricalDeviceTariff> TariffsTotalEnergy
        {
            get { return m_TariffsTotalEnergy; }
            set { m_TariffsTotalEnergy = value; }
        }

        public List<EnergyHistoryData> EnergyHistory
        {
            get { return m_EnergyHistory; }
            set { m_EnergyHistory = value; }
        }

        #endregion
    }
}
