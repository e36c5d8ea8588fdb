/*
 * Models an abstract production electric meter. It holds live power, energy, device tariff,
 * instant cost and a cost-threshold flag, and pushes each change into the device property bag. It
 * also keeps one energy/cost slot per clock hour for the last 24 hours. Reading mode and cost
 * threshold come from the XML configuration at construction. UpdateTariff sets the tariff cost,
 * which drives ComputeInstantCost and then CheckThresholdSate. Cumulative readings passed to
 * UpdateNewHistoryEntries become per-hour deltas in the shared history list, which is guarded by
 * its SyncRoot and persisted by SaveData and ReadData in the device's "Data" configuration
 * element.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.Enumerations;
using log4net;
using Braroren.Framework.Validators.Validator;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Framework.Validators.UnitsConverter;
using Braroren.Framework.Types;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AProductionElectricMeter : ABasicDevice, IProductionElectricMeter
    {

        #region Private and Protected Members

        /// <summary>
        /// The same object as m_Properties, cast in InitializeDeviceProperties; it exposes the
        /// history and tariff lists, so every member touching those lists depends on that method
        /// having run.
        /// </summary>
        protected ElectricalEnergyProperties m_TypedProperties;

        // Events
        private ResetCounterEventHandler m_ResetCounterEvent;

        /// <summary>
        ///The logger used by this class to log messages
        /// </summary>
        protected static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        protected Dictionary<byte, double> m_EnergyValues;

        /// <summary>
        /// Device-side tariff byte; UpdateTariff fills it through Tariff from the matching
        /// TariffBO's DeviceTariffId.
        /// </summary>
        protected byte m_Tariff;

        /// <summary>
        /// Set from the "ReadingMode" parameter. It becomes RELATIVE_MODE when no parameters exist
        /// or parsing fails, and otherwise keeps the enum default.
        /// </summary>
        protected ReadingMode m_ReadingMode;

        /// <summary>
        /// Compared against InstantCost in CheckThresholdSate; 0 until metadata supplies a value.
        /// </summary>
        protected double m_CostThreshold;

        /// <summary>
        /// Tariff cost divided by 1000 before it multiplies energy or power, both for history costs
        /// and for InstantCost.
        /// </summary>
        protected double m_CurrentTariffCost;

        /// <summary>
        /// Metadata id read both at construction and in SetMetadata, so either path updates the
        /// threshold.
        /// </summary>
        private static readonly string THRESHOLD_METADATA = "MaximumDevisePerDayValue";

        /// <summary>
        /// True only while InstantCost is strictly below m_CostThreshold.
        /// </summary>
        private bool m_ThresoldStatus = false;

        private double m_InstantCost;

        private Action<EnergyHistoriesData,MeasureDataType> m_EnergyHistoriesDataChange;

        private bool m_isProduction = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor runs first; ReadMetadataValues then reads only the XML and writes
        /// plain fields, so it does not need the property bag.
        /// </summary>
        protected AProductionElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc): base(deviceID, urn, friendlyName)
        {
            // ReadMetadataValues catches its own exceptions, so malformed metadata falls back to
            // defaults instead of failing construction.
            ReadMetadataValues(xmlDoc);
        }

        protected AProductionElectricMeter(int deviceID, string friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        #endregion

        #region Public and Protected Methods

        #region Test Method

        /// <summary>
        /// Test hook that simply runs the device's DynamicBoost action.
        /// </summary>
        public override void TestDevice()
        {
            DynamicBoost();
        }

        /// <summary>
        /// Recomputes each history slot's Cost from the subscription's tariff-change history and
        /// the chosen tariff's cost history, then republishes today's energy and the history.
        /// </summary>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
            // Holds the history lock for the whole recalculation, so concurrent updates cannot add
            // or remove slots mid-loop.
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach (var history in m_TypedProperties.EnergyHistories)
                {
                    if (history != null)
                    {
                        var subscriptionBytes = subscription.TariffChangesHistory;
                        var tariffHistory = SubscriptionParseHelper.Parse(AElectricMeter.UnzipData(subscriptionBytes));
                        var tariffId = -1;

                        // The last entry in enumeration order whose date is not after the slot
                        // wins. With changes to tariff 3 at 00:00 and to tariff 5 at 12:00, a
                        // 14:00 slot gets 5 and a 09:00 slot gets 3.
                        foreach (var tariff in tariffHistory)
                        {
                            if (tariff.Key <= history.Date)
                            {
                                tariffId = tariff.Value;
                            }
                        }

                        // If no tariff change precedes the slot, tariffId stays -1 and the slot
                        // keeps its existing Cost.
                        if (tariffId >= 0)
                        {
                            var tariffHistoryBytes = DALAccessor.Instance.DataLayer.GetTariffCostHistory(tariffId);
                            var tariffCostHistory = TariffParseHelper.Parse(AElectricMeter.UnzipData(tariffHistoryBytes));
                            var cost = -1d;

                            foreach (var t in tariffCostHistory)
                            {
                                if (t.Key <= history.Date)
                                {
                                    cost = t.Value;
                                }
                            }

                            // When no cost entry is dated at or before the slot, the last entry of
                            // the cost history is used instead.
                            if (cost < 0)
                            {
                                cost = tariffCostHistory.LastOrDefault(c => true).Value;
                            }

                            // For example, a cost of 150 and 2 of energy give 150 / 1000 * 2 =
                            // 0.3.
                            history.Cost = cost / 1000 * history.Energy;
                        }
                    }
                }
            }

            // Runs after the lock is released; GetElectricalEnergy takes the same lock again to
            // sum today's slots.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", GetElectricalEnergy().ElectricalEnergy);
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        #endregion

        #region ReadMetadataValues

        /// <summary>
        /// Scans every "Parameter" element in the document and picks out the reading mode and the
        /// cost threshold by their id attribute.
        /// </summary>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList parameters = xmlDoc.GetElementsByTagName("Parameter");
                if (parameters != null && parameters.Count > 0)
                {
                    foreach (XmlNode node in parameters)
                    {
                        if (node.Attributes["id"] != null && node.Attributes["id"].Value == "ReadingMode")
                        {
                            // Case-sensitive parse of the child "Value" text; an unknown name
                            // throws and sends control to the catch.
                            var parsedReadingMode =
                                (ReadingMode)System.Enum.Parse(typeof(ReadingMode), node["Value"].InnerText, false);
                            m_ReadingMode = parsedReadingMode;
                        }
                        else if (node.Attributes["id"] != null &&
                                 node.Attributes["id"].Value == THRESHOLD_METADATA)
                        {
                            // Uses the invariant culture, so "12.5" parses the same on any server
                            // locale.
                            m_CostThreshold = double.Parse(node["Value"].InnerText,
                                System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                    }
                }
                else
                {
                    // With no parameters at all, only the reading mode is defaulted; the threshold
                    // keeps its field value.
                    m_ReadingMode = ReadingMode.RELATIVE_MODE;
                }
            }
            catch (Exception e)
            {
                logger.Error("AProductionElectricMeter ReadReadingMode", e);
                // Any failure resets both values, even one that was already parsed successfully
                // earlier in the loop.
                m_ReadingMode = ReadingMode.RELATIVE_MODE;
                m_CostThreshold = 0;
            }
        }
        #endregion

        #region GetElectricalPower
        /// <summary>
        /// Returns the same stored value as the Power getter.
        /// </summary>
        public double GetElectricalPower()
        {
            return m_Power;
        }
        #endregion

        #region GetThresholdStatus
        public bool GetThresholdStatus()
        {
            return m_ThresoldStatus;
        }
        #endregion

        #region GetInstantCost
        public double GetInstantCost()
        {
            return m_InstantCost;
        }
        #endregion

        #region ComputeInstantCost
        protected void ComputeInstantCost()
        {
            // For example, a cost of 200 and a power of 1.5 give 200 / 1000 * 1.5 * 24 = 7.2.
            // Assigning through InstantCost rounds, takes the absolute value and publishes the
            // result.
            InstantCost = (m_CurrentTariffCost / 1000 * m_Power) * 24;
        }
        #endregion

        #region CheckThresholdSate

        /// <summary>
        /// Checks if we are under the defined threshold or not.
        /// </summary>
        protected void CheckThresholdSate()
        {
            // Uses a strict comparison, so an InstantCost equal to the threshold gives false. With
            // the default threshold of 0, any positive cost gives false. Call this after
            // ComputeInstantCost so the check sees the fresh cost.
            ThresoldStatus = (InstantCost < m_CostThreshold);
        }
        #endregion

        #region EnergyHistory

        /// <summary>
        /// The accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
        /// calls do not lose handlers.
        /// </summary>
        public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_EnergyHistoriesDataChange += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_EnergyHistoriesDataChange -= value;
            }
        }

        /// <summary>
        /// Always tags the payload with ElectricalType.
        /// </summary>
        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            if (this.m_EnergyHistoriesDataChange != null)
            {
                this.m_EnergyHistoriesDataChange(newEnergyHistoriesData, ElectricalType);
            }
        }

        public Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ElectricalEnergyData ElectricalEnergy
        {
            get { return GetElectricalEnergy(); }
        }

        /// <summary>
        /// Sums the Energy of the slots that share today's local calendar date. For example, slots
        /// of 0.4 and 1.1 today give 1.5.
        /// </summary>
        public Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ElectricalEnergyData GetElectricalEnergy()
        {
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(Double.NaN);
            EnergyHistoriesData energyHistory = GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);
            // Replaces the NaN seed, so a day with no slots reports 0 rather than NaN.
            ElectricalEnergy.ElectricalEnergy = 0;
            
                energyHistory.EnergyHistory.ForEach(eHD => { ElectricalEnergy.ElectricalEnergy += eHD.Energy; });
           
            return ElectricalEnergy;
        }

        private bool m_isUsageTotal = true;

        /// <summary>
        /// Changing the flag notifies listeners with today's history plus tariff totals; assigning
        /// the current value does nothing.
        /// </summary>
        public bool IsUsageTotal
        {
            get { return m_isUsageTotal; }
            set
            {
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }

            }
        }

        /// <summary>
        /// Behaves like IsUsageTotal: only a real change fires the history event.
        /// </summary>
        public bool IsProduction
        {
            get { return m_isProduction; }
            set
            {
                if (m_isProduction != value)
                {
                    m_isProduction = value;
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        /// <summary>
        /// Keys each tariff's energy by the matched TariffBO ID when UpdateEnergyWithTariff found
        /// one, and by the raw device tariff id otherwise. Two entries mapping to the same key make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> consumptionByTariffId = new Dictionary<int,double>();
            foreach (ElectricalDeviceTariff tariff in m_TypedProperties.TariffEnergyList)
            {
                consumptionByTariffId.Add(tariff.IsDomoveaTariff ? tariff.DomoveaTariffId : tariff.TariffId,tariff.Energy);
            }
            return consumptionByTariffId;
        }

        public void FireResetCounterEvent(string deviceUrn, string propertyName, object newCounterValue)
        {
            if (m_ResetCounterEvent != null)
            {
                m_ResetCounterEvent(deviceUrn, propertyName, newCounterValue);
            }
        }

        /// <summary>
        /// Set only through UpdateTariff.
        /// </summary>
        public int CurrentTariffId { get; private set; }

        public double CurrentTariffCost
        {
            get
            {
                return m_CurrentTariffCost;
            }
            private set
            {
                m_CurrentTariffCost = value;
            }
        }

        /// <summary>
        /// Order matters here: the cost is stored first, so the instant cost and the threshold
        /// check use it before the device tariff byte is mapped.
        /// </summary>
        public void UpdateTariff(int tariffId, double tariffCost)
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;

            ComputeInstantCost();
            CheckThresholdSate();

            // A null tariff list or an unmatched ID leaves Tariff unchanged. Convert.ToByte throws
            // when DeviceTariffId falls outside 0 to 255.
            if (TariffsBO == null)
                return;

            var tariff = TariffsBO.FirstOrDefault(t => t.ID == tariffId);
            
            if (tariff != null)
            {
                Tariff = Convert.ToByte(tariff.DeviceTariffId);
            }
        }

        public MeasureDataType ElectricalType
        {
            // A constant that does not depend on IsProduction.
            get { return MeasureDataType.ElectricalConsomation; }
        }

        public event ResetCounterEventHandler ResetCounterEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.m_ResetCounterEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.m_ResetCounterEvent -= value; }
        }

        public virtual double Power 
        {
            get { return m_Power; }
            set 
            {
                // Rounding happens before the comparison, so 1.234 stored as 1.23 makes a later
                // 1.231 a no-op. The initial NaN never equals a number, so the first real value is
                // always published.
                double roundedFlow = Math.Round(value, 2);

                if (m_Power != roundedFlow)
                {
                    m_Power = roundedFlow;
                    m_Properties.ModifyPropertyValue(POWER, m_Power);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AProductionElectricMeter Power change : " + m_Power + " urn : " + Urn);
                    }
                }
            }
        }

        public virtual double Energy
        {
            get { return m_Energy; }
            set
            {
                // A negative reading is stored as its absolute value.
                double absValue = Math.Abs(value);

                if (m_Energy != absValue)
                {
                    m_Energy = absValue;
                    var eeData = GetElectricalEnergy();
                    // Publishes the raw counter and today's history sum in a single call; the
                    // second value comes from the history slots, not from m_Energy.
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { ENERGY, m_Energy }, { "ElectricalEnergy", eeData.ElectricalEnergy } });
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AProductionElectricMeter Energy change : " + m_Energy + " urn : " + Urn);
                    }
                }
            }
        }

        public virtual byte Tariff
        {
            get { return m_Tariff; }
            set
            {

                if (m_Tariff != value)
                {
                    m_Tariff = value;
                    m_Properties.ModifyPropertyValue("Tariff", value);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AProductionElectricMeter Tariff change : " + m_Tariff + " urn : " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, a change is only logged and is not written to the property
        /// bag.
        /// </summary>
        public virtual ReadingMode ReadingMode
        {
            get { return m_ReadingMode; }
            set
            {
                if (m_ReadingMode != value)
                {
                    m_ReadingMode = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(
                            DateTime.Now + " ####Event AProductionElectricMeter ReadingMode change : " + m_ReadingMode + " urn : " +
                            Urn);
                    }
                }
            }
        }

        public virtual bool ThresoldStatus
        {
            get { return m_ThresoldStatus; }
            set
            {
                if (m_ThresoldStatus != value)
                {
                    m_ThresoldStatus = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower ThresoldStatus change : " +
                                     m_ThresoldStatus + " urn : " + Urn);
                    }
                    // The property bag is updated under FLOWTHRESHOLDSTATUS, while the change
                    // event is fired under POWERTHRESHOLDSTATUS as a Command message.
                    m_Properties.ModifyPropertyValue(FLOWTHRESHOLDSTATUS, ThresoldStatus);
                    FirePropertyChangedEvent(POWERTHRESHOLDSTATUS, m_ThresoldStatus, FieldBusMessageType.Command);

                }
            }
        }

        public double InstantCost
        {
            get
            {
                return m_InstantCost;
            }
            set
            {
                // Rounds first and then drops the sign, so -3.456 becomes 3.46.
                double absValue = Math.Abs(Math.Round(value, 2));
                if (m_InstantCost != absValue)
                {
                    m_InstantCost = absValue;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower InstantCost change : " + m_InstantCost + " urn : " + Urn);
                    }
                    m_Properties.ModifyPropertyValue("InstantCost", m_InstantCost);
                }
            }
        }

        /// <summary>
        /// A plain store with no notification; -1 until assigned.
        /// </summary>
        public int SubscriptionId
        {
            get
            {
                return m_SubscriptionId;
            }
            set
            {
                m_SubscriptionId = value;
            }
        }

        /// <summary>
        /// NaN means no reading has arrived yet; InitializeDeviceProperties publishes this value
        /// for POWER.
        /// </summary>
        protected double m_Power = Double.NaN;

        protected double m_Energy = Double.NaN;

        protected int m_SubscriptionId = -1;

        /// <summary>
        /// Baseline of the cumulative counter. While it is NaN, UpdateNewHistoryEntries records no
        /// delta and only stores the first non-zero reading.
        /// </summary>
        protected double m_LastEnergyValue = Double.NaN;

        /// <summary>
        /// Starts empty rather than null, so UpdateTariff can search it before any list is
        /// assigned.
        /// </summary>
        private List<TariffBO> m_TariffsBO = new List<TariffBO>();
        #endregion

        #region EnergyHistoryList
        /// <summary>
        /// return Energy History values of the last 24 hours
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories
        {
            get { return m_TypedProperties.EnergyHistories; }
        }

        /// <summary>
        /// Adds the per-tariff totals to the filtered history.
        /// </summary>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            EnergyHistoriesData energiesData = GetEnergyHistoryWithoutTotal(mode);
            energiesData.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;
            return energiesData;
        }


        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData energiesData = new EnergyHistoriesData();
            switch (mode)
            {
                case HistoryMode.FromMidnight:
                    lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // FindAll runs under the lock and compares day, month and year with the
                        // local current date.
                        energiesData.EnergyHistory = m_TypedProperties.EnergyHistories.FindAll(
                        eHD => eHD.Date.Day == DateTime.Now.Day && eHD.Date.Month == DateTime.Now.Month && eHD.Date.Year == DateTime.Now.Year);
                    }
                    break;

                case HistoryMode.Last24Hours:
                    // Uses no filter and takes no lock here; the list holds about 24 hours only
                    // because UpdateNewHistoryEntries and ReadData prune it.
                    energiesData.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;

                default:
                    energiesData.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }
            return energiesData;
        }

        /// <summary>
        /// Converts a cumulative meter reading into a delta added to the current hour's slot, then
        /// prunes the list.
        /// </summary>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            EnergyHistoryData currentEntry;
            DateTime now = DateTime.Now;

            // A delta is recorded only when a baseline exists, the reading is non-zero and it
            // differs from the baseline.
            if (!Double.IsNaN(m_LastEnergyValue) && lastEnergyValue != 0 && m_LastEnergyValue != lastEnergyValue)
            {
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // Matches on day of month and hour only. Slots more than 24 hours old are
                    // pruned, so within the window this identifies one hour.
                    currentEntry = m_TypedProperties.EnergyHistories.Find(eHD => eHD.Date.Day == now.Day && eHD.Date.Hour == now.Hour);
                    if (currentEntry == null)
                    {
                        // SaveData persists the history each time an hour gets its first slot. Its
                        // nested lock on the same SyncRoot does not block, because Monitor locks
                        // are re-entrant for the owning thread.
                        SaveData();
                        currentEntry = new EnergyHistoryData();
                        // Truncated to the whole hour, so all readings in 14:00 to 14:59 share one
                        // slot.
                        currentEntry.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                        m_TypedProperties.EnergyHistories.Add(currentEntry);
                    }

                    // For example, a baseline of 1200.5 and a reading of 1201.3 add 0.8 to the
                    // slot. With a tariff cost of 150, the cost grows by 0.12. A lower reading
                    // adds a negative delta.
                    var diff = lastEnergyValue - m_LastEnergyValue;
                    currentEntry.Energy += diff;
                    currentEntry.Cost += (m_CurrentTariffCost / 1000 * diff);
                    var eeData = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValue("ElectricalEnergy", eeData.ElectricalEnergy);
                }

            }

            // Slots older than 24 hours are dropped, and so are slots dated in the future, for
            // example after the system clock moves back. These two RemoveAll calls run under the
            // SyncRoot lock.
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                m_TypedProperties.EnergyHistories.RemoveAll(eHD => now - eHD.Date > TimeSpan.FromHours(24));
                m_TypedProperties.EnergyHistories.RemoveAll(eHd => now < eHd.Date);
            }
            // Fires even when no slot changed, because pruning alone may have removed entries.
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            // The baseline is updated only for non-zero readings, so a zero reading leaves the
            // previous baseline in place.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        /// <summary>
        /// Clears only the slots; m_LastEnergyValue and the published ElectricalEnergy value are
        /// left as they are.
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                m_TypedProperties.EnergyHistories.Clear();
                m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }

        /// <summary>
        /// Rewrites the device's "Data" configuration element from the current history and stores
        /// it through the data layer.
        /// </summary>
        public void SaveData()
        {
            try
            {

                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                XmlElement dataElement = device.ConfigurationElement["Data"];
                if (dataElement == null)
                {
                    dataElement = device.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    device.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    // RemoveAll clears both the children and the attributes, so the element is
                    // rebuilt from scratch on each save.
                    dataElement.RemoveAll();
                }
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    m_TypedProperties.EnergyHistories.ForEach(history =>
                    {
                        // Each slot becomes a Parameter element: the date goes in the id
                        // attribute, the cost in the cost attribute, and the energy in a Value
                        // child, all in invariant format so ReadData can parse them back.
                        XmlElement param = device.ConfigurationElement.OwnerDocument.CreateElement("Parameter");

                        XmlAttribute idParam = device.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                        idParam.Value = history.Date.ToString(DateTimeFormatInfo.InvariantInfo);

                        XmlAttribute costParam = device.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                        costParam.Value = history.Cost.ToString(NumberFormatInfo.InvariantInfo);

                        XmlElement textValue = device.ConfigurationElement.OwnerDocument.CreateElement("Value");
                        textValue.InnerText = history.Energy.ToString(NumberFormatInfo.InvariantInfo);

                        param.Attributes.Append(idParam);
                        param.Attributes.Append(costParam);
                        param.AppendChild(textValue);
                        dataElement.AppendChild(param);
                    });
                }
                DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, false);
            }
            catch (Exception e)
            {
                // Failures are logged at Info level and swallowed, so the history in memory stays
                // intact.
                logger.Info("AElectricalDevice SaveData", e);
            }
        }

        /// <summary>
        /// Rebuilds the in-memory history from the "Data" element, keeping only entries less than
        /// 24 hours old, then republishes today's energy.
        /// </summary>
        public void ReadData()
        {
            try
            {
                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                XmlElement node = device.ConfigurationElement["Data"];
                if (node != null)
                {
                    XmlNodeList dataHistoryList = node.GetElementsByTagName("Parameter");
                    lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        m_TypedProperties.EnergyHistories.Clear();
                        foreach (var parameter in dataHistoryList)
                        {
                            XmlElement historyParameter = (XmlElement)parameter;
                            // Entries lacking the id or cost attribute, or whose first child is
                            // not Value, are skipped silently.
                            if (historyParameter.Attributes["id"] != null &&
                               historyParameter.Attributes["cost"] != null &&
                               historyParameter.FirstChild != null && historyParameter.FirstChild.Name == "Value")
                            {
                                //Parse values
                                DateTime date = DateTime.Parse(historyParameter.Attributes["id"].Value, DateTimeFormatInfo.InvariantInfo);
                                // Only age is checked here; future-dated entries are kept until
                                // the next UpdateNewHistoryEntries prunes them.
                                if (DateTime.Now - date < TimeSpan.FromHours(24))
                                {
                                    // A parse failure jumps to the catch after the list was
                                    // cleared, so entries read before it remain and later ones are
                                    // lost.
                                    var cost = Double.Parse(historyParameter.Attributes["cost"].Value, NumberFormatInfo.InvariantInfo);
                                    var energy = Double.Parse(historyParameter.FirstChild.InnerText, NumberFormatInfo.InvariantInfo);

                                    var history = new EnergyHistoryData();
                                    history.Date = date;
                                    history.Cost = cost;
                                    history.Energy = energy;

                                    m_TypedProperties.EnergyHistories.Add(history);
                                }
                            }
                        }
                        m_TypedProperties.FireEnergyHistoriesPropertyChanged();
                        var eeData =  GetElectricalEnergy();
                        m_Properties.ModifyPropertyValue("ElectricalEnergy", eeData.ElectricalEnergy);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("AElectricalDevice ReadData", e);
            }
        }

        /// <summary>
        /// Zeroes only the published value; the slots remain, so the next republish restores their
        /// sum.
        /// </summary>
        public void Reset24EnergyField()
        {
            m_Properties.ModifyPropertyValue("ElectricalEnergy", 0.0);
        }

        #endregion

        #region SetMetadata
        public override void SetMetadata(string metadataId, string metadataValue)
        {
            // The base call runs first. A threshold that cannot be parsed then throws
            // FormatException out of this method.
            base.SetMetadata(metadataId, metadataValue);
            if (metadataId == THRESHOLD_METADATA)
            {
                m_CostThreshold = double.Parse(metadataValue, System.Globalization.NumberFormatInfo.InvariantInfo);
                // Re-evaluates the threshold flag against the current InstantCost, without
                // recomputing the cost.
                CheckThresholdSate();
            }
        }

        #endregion

        #region Tariffs management

        public List<TariffBO> TariffsBO
        {
            get
            {
                return m_TariffsBO;
            }
            // Assigning a list re-annotates every tariff energy entry; null is stored but skips
            // the annotation.
            set
            {
                m_TariffsBO = value;
                UpdateEnergyWithTariff(value);
            }
        }

        /// <summary>
        /// Marks each tariff energy entry whose TariffId equals some TariffBO's DeviceTariffId and
        /// copies that TariffBO's ID. Unmatched entries are reset to false and 0, which is what
        /// GetConsumptionByTariffs keys on.
        /// </summary>
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            if (tariffs != null)
            {
                lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(energyWithTariff =>
                    {
                        TariffBO matchingTariff = tariffs.Find(tariff => tariff.DeviceTariffId == energyWithTariff.TariffId);
                        if (matchingTariff != null)
                        {
                            energyWithTariff.IsDomoveaTariff = true;
                            energyWithTariff.DomoveaTariffId = matchingTariff.ID;
                        }
                        else
                        {
                            energyWithTariff.IsDomoveaTariff = false;
                            energyWithTariff.DomoveaTariffId = 0;
                        }
                    });
                    // Fired while the lock is still held, so listeners run before other threads
                    // can modify the list.
                    m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }

        private Action<IBasicDevice, string, List<ElectricalDeviceTariff>> m_TariffsListChanged;
        
        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_TariffsListChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_TariffsListChanged -= value;
            }
        }

        /// <summary>
        /// Sends the current tariff energy list under the ENERGY property name.
        /// </summary>
        public void FireTariffsListEvent()
        {
            if( m_TariffsListChanged != null )
            {
                m_TariffsListChanged(this, ENERGY, m_TypedProperties.TariffEnergyList);
            }
        }
        #endregion

        protected override void InitializeDeviceProperties()
        {
            // The energy entries start at 0.0 while m_Energy is NaN. The other entries copy the
            // current field values, so Power is NaN until a reading arrives. Capacity 24 matches
            // one slot per hour.
            m_Properties = new ElectricalEnergyProperties(m_Urn, BasicType.ProductionElectricMeter,
                                                        new Dictionary<string, object>
                    {
                        { "ElectricalEnergy", 0.0 },
                        { ENERGY, 0.0 },
                        { "Tariff", Tariff },
                        { "InstantCost", InstantCost },
                        { POWER, Power },
                        { FLOWTHRESHOLDSTATUS, ThresoldStatus }
                    },
                                                        new Dictionary<string, string>(),
                                                        new List<EnergyHistoryData>(24),
                                                        new List<ElectricalDeviceTariff>());

            m_TypedProperties = (ElectricalEnergyProperties)m_Properties;
        }

        /// <summary>
        /// Abstract action, exposed under the DeviceAction name "DynamicBoost" and also run by
        /// TestDevice.
        /// </summary>
        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();

        #endregion
    }
}
