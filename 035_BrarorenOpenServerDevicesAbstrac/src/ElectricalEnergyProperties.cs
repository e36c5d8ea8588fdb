/*
 * Extends DeviceProperties with an energy history list and a tariff list, and raises the base
 * change event whenever either list is replaced through its setter. Each setter stores the new
 * list first and then calls its Fire method. That method builds a fresh ElectricalEnergyProperties
 * holding only the id, the type and the changed list, with properties, metadata and the other list
 * left null. The fresh instance is built through the constructor, which assigns the fields
 * directly, so building it raises no further event.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.AData;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ElectricalEnergyProperties : DeviceProperties
    {
        #region field

        private List<EnergyHistoryData> m_EnergyHistories;
        private List<ElectricalDeviceTariff> m_TariffEnergyList;

        #endregion

        #region properties

        public List<EnergyHistoryData> EnergyHistories
        {
            get
            { return m_EnergyHistories; }
            set 
            { 
                m_EnergyHistories = value;
                FireEnergyHistoriesPropertyChanged();
            }
        }

        public List<ElectricalDeviceTariff> TariffEnergyList
        {
            get
            { return m_TariffEnergyList; }
            set
            {
                m_TariffEnergyList = value;
                FireTariffEnergyListPropertyChanged();
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Starts with empty lists, so readers see null only if a setter or the other constructor
        /// supplies it.
        /// </summary>
        public ElectricalEnergyProperties()
            : base()
        {
            m_EnergyHistories = new List<EnergyHistoryData>();
            m_TariffEnergyList = new List<ElectricalDeviceTariff>();

        }

        /// <summary>
        /// Keeps both lists exactly as given, including null, and raises no event.
        /// </summary>
        public ElectricalEnergyProperties(String id, BasicType type, Dictionary<String, Object> properties, Dictionary<String, String> metadata, List<EnergyHistoryData> histories, List<ElectricalDeviceTariff> tariffs)
            : base(id, type, properties, metadata)
        {
            m_EnergyHistories = histories;
            m_TariffEnergyList = tariffs;
        }
        #endregion
        public void FireEnergyHistoriesPropertyChanged()
        {
            FireDevicePropertiesChangedEvent(new ElectricalEnergyProperties(Id, Type, null, null, m_EnergyHistories, null));
        }

        /// <summary>
        /// Passes the same list reference, so later changes to its contents also show in the event
        /// payload. Adding to or removing from a list raises no event; only replacing the list
        /// through a setter does.
        /// </summary>
        public void FireTariffEnergyListPropertyChanged()
        {
            FireDevicePropertiesChangedEvent(new ElectricalEnergyProperties(Id, Type, null, null, null, m_TariffEnergyList));
        }
    }
}
