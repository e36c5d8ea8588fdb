/*
 * Models a pulse electric meter that keeps hourly energy and cost buckets for the last 24 hours,
 * derives today's energy total from them and mirrors values into the device property bag.
 * Subclasses pass cumulative readings to UpdateNewHistoryEntries, which adds each delta to the
 * current hour's bucket and prices it with the current tariff cost. It also trims the window and
 * calls SaveData whenever a new hour starts. ReadData restores that history from the device
 * configuration XML, and RefreshCostsForLast24 reprices it from subscription data. Most access to
 * the shared EnergyHistories list is locked on its SyncRoot, and every history or tariff method
 * dereferences m_TypedProperties, which InitializeDeviceProperties creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.DAL.DALAccessor;
using System.Globalization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class APulseElectricMeter : ABasicDevice, IPulseElectricMeter
    {
        #region Fields

        /// <summary>
        /// The same object as m_Properties, cast once in InitializeDeviceProperties so the class
        /// can reach EnergyHistories and TariffEnergyList without casting each time.
        /// </summary>
        protected ElectricalEnergyProperties m_TypedProperties;
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Exposed as a device action, and TestDevice also calls it, so each concrete meter decides
        /// what a test does.
        /// </summary>
        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();
        /// <summary>
        /// The software reset counter event.
        /// </summary>
        public event ResetCounterEventHandler ResetCounterEvent;

        /// <summary>
        /// Multiplier used by the EnergyValues setter. It defaults to 1 and ReadMetadataValues can
        /// replace it with a "WeightStep" parameter. For example, a raw value of 120 with a step of
        /// 0.5 is stored as 60.
        /// </summary>
        protected double m_WeightStep = 1;
        /// <summary>
        /// Obtient ou défini le Weight
        /// </summary>
        public double WeightStep
        {
            get { return m_WeightStep; }
            set { m_WeightStep = value; }
        }

        /// <summary>
        /// NaN until the Energy setter first runs, so readers can tell "never set" from zero.
        /// </summary>
        protected double m_Energy = Double.NaN;
        protected int m_SubscriptionId = -1;

        protected Braroren.Open.Common.Enumerations.ReadingMode m_ReadingMode = Braroren.Open.Common.Enumerations.ReadingMode.Immediate;
        protected byte m_Tariff;
        public virtual byte Tariff
        {
            get { return m_Tariff; }
            set
            {
                m_Tariff = value;
                m_Properties.ModifyPropertyValue("Tariff", m_Tariff);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event PulseElectricMeter Tariff change : " + m_Tariff + " urn : " + this.Urn);
                }
            }
        }

        protected HistoryMode m_Mode;
        protected EnergyHistoriesData m_EnergyHistoriesData;
        /// <summary>
        /// Only the NOTARIFFAVALABLE key (0) is read or written in this class, through
        /// EnergyValues.
        /// </summary>
        protected Dictionary<byte, double> m_EnergyValues;
        private const byte NOTARIFFAVALABLE = 0;

        public virtual double Energy
        {
            get { return m_Energy; }
            set
            {
                // The absolute value is kept, so -3.5 is stored as 3.5. Today's total is
                // recomputed from the history and sent with the energy in a single
                // ModifyPropertyValues call, so both properties change together.
                m_Energy = Math.Abs(value);
                ElectricalEnergyData electricalEnergy = this.GetElectricalEnergy();
                m_Properties.ModifyPropertyValues(new Dictionary<string, object>() {
                    { ENERGY, m_Energy },
                    { "ElectricalEnergy", electricalEnergy.ElectricalEnergy } });

                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ####Event PulseElectricMeter Energy change : " + m_Energy + " urn : " + this.Urn);
                }
            }
        }

        public ElectricalEnergyData ElectricalEnergy
        {
            get { return GetElectricalEnergy(); }
        }
        public int SubscriptionId
        {
            get { return m_SubscriptionId; }
            set { m_SubscriptionId = value; }
        }

        /// <summary>
        /// Obtient ou défini le ReadingMode
        /// </summary>
        public virtual Braroren.Open.Common.Enumerations.ReadingMode ReadingMode
        {
            get
            {
                return m_ReadingMode;
            }
            set
            {
                // Assigning the same mode again does nothing, so only real changes are logged.
                if (m_ReadingMode != value)
                {
                    m_ReadingMode = value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event PulseElectricMeter ReadingMode change : " + m_ReadingMode + " urn : " + this.Urn);
                    }
                }
            }
        }

        public virtual double EnergyValues
        {
            get { return m_EnergyValues[NOTARIFFAVALABLE]; }
            // The weight is applied before rounding to two decimals. With WeightStep 1, 123.456
            // becomes 123.46. With WeightStep 0.1, 1234 becomes 123.4.
            set { m_EnergyValues[NOTARIFFAVALABLE] = Math.Round(value * WeightStep, 2); }
        }

        #endregion Fields

        #region Constructor/Destructor

        /// <summary>
        /// Metadata is read after the base constructor has run, so ReadingMode and WeightStep from
        /// the XML overwrite the field defaults.
        /// </summary>
        protected APulseElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        protected APulseElectricMeter(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        #endregion Constructor/Destructor

        #region Methods
        public override void TestDevice()
        {
            DynamicBoost();
        }

        /// <summary>
        /// Reprices every hourly bucket from the subscription data. For each hour, it finds the
        /// contract in force at that hour, loads that contract's cost history, picks the cost in
        /// force at that hour and sets the cost to that price per 1000 units times the energy.
        /// </summary>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach (var history in m_TypedProperties.EnergyHistories)
                {
                    if (history == null) continue;

                    var byteTariffChanges = subscription.TariffChangesHistory;
                    var parsedTariffChanges = SubscriptionParseHelper
                        .Parse(AElectricMeter.UnzipData(byteTariffChanges));
                    var contractHistoryId = -1;
                    // The last change in enumeration order whose date is not after the hour wins.
                    // If no change qualifies, the id stays -1 and the hour keeps its existing
                    // cost.
                    foreach (var tariffChangeDate in parsedTariffChanges)
                    {
                        if (tariffChangeDate.Key <= history.Date)
                        {
                            contractHistoryId = tariffChangeDate.Value;
                        }
                    }

                    if (contractHistoryId >= 0)
                    {
                        var byteHistory = DALAccessor.Instance.DataLayer
                            .GetTariffCostHistory(contractHistoryId);
                        var parsedHistory = TariffParseHelper.Parse(
                            AElectricMeter.UnzipData(byteHistory));
                        var tariffCost = -1.0;
                        // Same rule as above: the last cost entry dated at or before the hour is
                        // used, and -1 marks that none was found.
                        foreach (var costDate in parsedHistory)
                        {
                            if (costDate.Key <= history.Date)
                            {
                                tariffCost = costDate.Value;
                            }
                        }
                        // When every cost entry is dated after the hour, the last entry in the
                        // cost history is used instead.
                        if (tariffCost < 0)
                        {
                            tariffCost = parsedHistory.LastOrDefault(c => true).Value;
                        }
                        // Cost is quoted per 1000 energy units. For example, a cost of 150 and an
                        // energy of 2.4 give 150 / 1000 * 2.4 = 0.36.
                        history.Cost = (tariffCost/1000) * history.Energy;
                    }
                }
            }
            // Runs outside the lock. It republishes today's total and notifies listeners that the
            // repriced history changed.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", GetElectricalEnergy().ElectricalEnergy);
            this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        /// <summary>
        /// Scans every "Parameter" element. ReadingMode is parsed case-sensitively, and WeightStep
        /// is parsed with invariant culture, so "0.5" works regardless of locale. Any exception
        /// stops the scan, keeps any WeightStep already parsed and puts ReadingMode back to
        /// Immediate.
        /// </summary>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                var oXmlNodeList = xmlDoc.GetElementsByTagName("Parameter");
                if (oXmlNodeList != null && oXmlNodeList.Count > 0)
                {
                    foreach (XmlNode xmlNode in oXmlNodeList)
                    {
                        if (xmlNode.Attributes["id"] != null && xmlNode.Attributes["id"].Value == "ReadingMode")
                        {
                            Braroren.Open.Common.Enumerations.ReadingMode readingMode = (Braroren.Open.Common.Enumerations.ReadingMode)Enum.Parse(typeof(Braroren.Open.Common.Enumerations.ReadingMode), xmlNode["Value"].InnerText, false);
                            m_ReadingMode = readingMode;
                        }
                        else if (xmlNode.Attributes["id"] != null && xmlNode.Attributes["id"].Value == "WeightStep")
                        {
                            m_WeightStep = double.Parse(xmlNode["Value"].InnerText, NumberFormatInfo.InvariantInfo);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                logger.Error("PulseElectricMeter ReadReadingMode", exc);
                m_ReadingMode = Braroren.Open.Common.Enumerations.ReadingMode.Immediate;
            }
        }

        public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange;

        /// <summary>
        /// Listeners receive the history together with this meter's ElectricalType. With no
        /// subscribers, nothing happens.
        /// </summary>
        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            if (EnergyHistoriesDataChange != null)
            {
                EnergyHistoriesDataChange(newEnergyHistoriesData, this.ElectricalType);
            }
        }

        /// <summary>
        /// Sums the energy of all of today's buckets. The NaN from the constructor is replaced by 0
        /// first, so an empty day gives 0 rather than NaN. For example, buckets of 1.2 and 0.8 give
        /// 2.0.
        /// </summary>
        public ElectricalEnergyData GetElectricalEnergy()
        {
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(Double.NaN);
            var energyHistoryTotal = GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);

            ElectricalEnergy.ElectricalEnergy = 0;
            energyHistoryTotal.EnergyHistory.ForEach(eHD => ElectricalEnergy.ElectricalEnergy += eHD.Energy);
            return ElectricalEnergy;
        }

        private bool m_isUsageTotal = true;

        public bool IsUsageTotal
        {
            get { return m_isUsageTotal; }
            set
            {
                // Only a real change fires the event. The event carries today's history along with
                // the tariff totals.
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        private bool m_isProduction = false;

        public bool IsProduction
        {
            get
            {
                return m_isProduction;
            }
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
        /// Each tariff entry is keyed by the business tariff ID when it is mapped, and by the
        /// meter's own tariff ID otherwise. Dictionary.Add throws if two entries resolve to the
        /// same key.
        /// </summary>
        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> oDicTotalEnergy = new Dictionary<int, double>();
            foreach (var tariffEnergy in m_TypedProperties.TariffEnergyList)
            {
                oDicTotalEnergy.Add(tariffEnergy.IsDomoveaTariff ? tariffEnergy.DomoveaTariffId : tariffEnergy.TariffId,tariffEnergy.Energy);
            }
            return oDicTotalEnergy;
        }

        public byte GetElectricalTariff()
        {
            return m_Tariff;
        }

        /// <summary>
        /// Définit le tarif
        /// </summary>
        /// <param name="electricalTariff">tarif de l'électricité</param>
        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff(byte electricalTariff)
        {
        }
        /// <summary>
        /// Nothing happens without subscribers. The arguments are passed through unchanged.
        /// </summary>
        public void FireResetCounterEvent(string deviceUrn, string propertyName, object newCounterValue)
        {
            if (ResetCounterEvent != null)
            {
                ResetCounterEvent(deviceUrn, propertyName, newCounterValue);
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that iterate or change it should
        /// lock its SyncRoot as this class does.
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories
        {
            get { return m_TypedProperties.EnergyHistories; }
        }

        /// <summary>
        /// Like GetEnergyHistoryWithoutTotal, but it also attaches the live TariffEnergyList as the
        /// per-tariff totals.
        /// </summary>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            EnergyHistoriesData retVal = GetEnergyHistoryWithoutTotal(mode);
            retVal.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;
            return retVal;
        }

        /// <summary>
        /// FromMidnight returns a new list with only the buckets dated today on the calendar, so at
        /// 00:30 only the 00:00 bucket counts. Last24Hours and every other mode hand back the live
        /// list itself, which UpdateNewHistoryEntries already limits to 24 hours.
        /// </summary>
        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData retVal = new EnergyHistoriesData();
            switch (mode)
            {
                case HistoryMode.FromMidnight:
                    {
                        lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                            retVal.EnergyHistory = m_TypedProperties.EnergyHistories
                                .FindAll(eHD => eHD.Date.Day == DateTime.Now.Day && eHD.Date.Month == DateTime.Now.Month && eHD.Date.Year == DateTime.Now.Year);
                        break;
                    }
                case HistoryMode.Last24Hours:
                    {
                        retVal.EnergyHistory = m_TypedProperties.EnergyHistories;
                        break;
                    }
                default:
                    retVal.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }
            return retVal;
        }

        protected double m_LastEnergyValue = Double.NaN;
        protected double m_CurrentTariffCost;

        /// <summary>
        /// lastEnergyValue is a cumulative meter reading, and each call books the difference from
        /// the previous reading. For example, with a baseline of 1500.0 and a reading of 1500.7 at
        /// 14:20, 0.7 is added to the 14:00 bucket and its cost rises by m_CurrentTariffCost / 1000
        /// * 0.7.
        /// </summary>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {

            EnergyHistoryData history;
            double newEnergy;
            DateTime now = DateTime.Now;

            // Nothing is recorded on the first reading (m_LastEnergyValue still NaN) or when the
            // reading is zero. A non-zero value is still stored at the end, so the next call has a
            // baseline.
            if (!Double.IsNaN(m_LastEnergyValue)
                && lastEnergyValue != 0)
            {
                // A repeated reading adds nothing, although pruning and notification below still
                // run.
                if (m_LastEnergyValue != lastEnergyValue)

                {
                    lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // Matching on day of month and hour is enough because entries older than
                        // 24 hours are pruned, so at most one bucket can share a given day and
                        // hour.
                        history = m_TypedProperties.EnergyHistories
                           .Find(eHD => eHD.Date.Day == now.Day && eHD.Date.Hour == now.Hour);

                        if (history == null)
                        {
                            // Runs before the new hour's bucket is added, so the stored data holds
                            // the history as it stood up to the previous hour.
                            SaveData();

                            history = new EnergyHistoryData();
                            // The time is truncated to the hour, so all readings within one hour
                            // fall into the same bucket.
                            history.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                            m_TypedProperties.EnergyHistories.Add(history);
                        }

                        // A reading below the baseline gives a negative delta, which lowers both
                        // the bucket's energy and its cost.
                        newEnergy = lastEnergyValue - m_LastEnergyValue;
                        history.Energy += newEnergy;
                        history.Cost += m_CurrentTariffCost / 1000 * newEnergy;

                        var electricalEnergy = GetElectricalEnergy();
                        m_Properties.ModifyPropertyValue("ElectricalEnergy", electricalEnergy.ElectricalEnergy);
                    }
                }
            }
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                // Removes buckets older than 24 hours, as well as any dated in the future, for
                // example after the system clock moves back.
                m_TypedProperties.EnergyHistories
                    .RemoveAll(eHD => now - eHD.Date > TimeSpan.FromHours(24));
                m_TypedProperties.EnergyHistories
                    .RemoveAll(eHd => now < eHd.Date);
            }
            // Fires on every call, even when no bucket changed.
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            // The baseline must be updated last, after the delta has used the old value. A zero
            // reading leaves the previous baseline in place.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        /// <summary>
        /// Clearing the list and sending the notification happen under one lock, so no reader can
        /// see a half-reset state in between.
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                m_TypedProperties.EnergyHistories.Clear();
                m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }

        public int CurrentTariffId { get; private set; }

        public double CurrentTariffCost
        {
            get { return m_CurrentTariffCost; }
            private set { m_CurrentTariffCost = value; }
        }

        /// <summary>
        /// The id and cost are stored first, so new deltas are priced with them even when no tariff
        /// list is set. When the id matches a business tariff, the meter's Tariff byte is set to
        /// that tariff's device tariff id. Convert.ToByte throws for values above 255.
        /// </summary>
        public void UpdateTariff(int tariffId, double tariffCost)
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;
            if (this.TariffsBO == null) return;
            var tariff = this.TariffsBO.FirstOrDefault(t => t.ID == tariffId);
            if (tariff != null)
            {
                this.Tariff = Convert.ToByte(tariff.DeviceTariffId);
            }
        }

        /// <summary>
        /// Type de l'IElectricalDevice
        /// </summary>
        public MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }

        /// <summary>
        /// Rewrites the "Data" element of the device configuration. Each bucket becomes a Parameter
        /// element with the date in its id attribute, the cost in its cost attribute and the energy
        /// in a Value child, all in invariant format so ReadData can parse them back. Failures are
        /// logged at Info level and swallowed.
        /// </summary>
        public void SaveData()
        {
            try
            {
                var deviceBO = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                var dataElement = deviceBO.ConfigurationElement["Data"];
                if (dataElement == null)
                {
                    dataElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    deviceBO.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    // The old children are removed first, so every save replaces the stored
                    // history instead of adding to it.
                    dataElement.RemoveAll();
                }

                lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    m_TypedProperties.EnergyHistories.ForEach(history =>
                    {
                        XmlElement elem = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                        
                        XmlAttribute xmlAttribute = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                        xmlAttribute.Value = (history.Date).ToString(DateTimeFormatInfo.InvariantInfo);

                        XmlAttribute xmlAttributeCost = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                        xmlAttributeCost.Value = (history.Cost).ToString(NumberFormatInfo.InvariantInfo);

                        XmlElement valueElem = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Value");
                        valueElem.InnerText = history.Energy.ToString(NumberFormatInfo.InvariantInfo);

                        elem.Attributes.Append(xmlAttribute);
                        elem.Attributes.Append(xmlAttributeCost);
                        elem.AppendChild(valueElem);

                        dataElement.AppendChild(elem);
                    });
                }


                DALAccessor.Instance.DataLayer.SetDeviceMetadata(deviceBO, false);
            }
            catch (Exception exc)
            {
                logger.Info("AElectricalDevice SaveData", exc);
            }
        }

        /// <summary>
        /// Rebuilds the history from the "Data" element written by SaveData. It clears the list
        /// first, then keeps only well-formed entries younger than 24 hours. A parse error jumps to
        /// the catch and leaves whatever entries were added before it.
        /// </summary>
        public void ReadData()
        {
            try
            {
                var deviceBO = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                var dataElement = deviceBO.ConfigurationElement["Data"];
                if (dataElement != null)
                {

                    XmlNodeList oXmlNodeList = dataElement.GetElementsByTagName("Parameter");
                    lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        m_TypedProperties.EnergyHistories.Clear();
                        foreach (XmlNode node in oXmlNodeList)
                        {
                            var nodeElem = (XmlElement)node;

                            // The value is taken from the first child, so an element whose first
                            // child is not "Value" is skipped.
                            if (nodeElem.Attributes["id"] != null
                                && nodeElem.Attributes["cost"] != null
                                && nodeElem.FirstChild != null
                                && nodeElem.FirstChild.Name == "Value")
                            {
                                var date = DateTime.Parse(nodeElem.Attributes["id"].Value, DateTimeFormatInfo.InvariantInfo);
                                // For example, an entry saved 30 hours ago is dropped, while one
                                // saved 3 hours ago is kept.
                                if (DateTime.Now - date < TimeSpan.FromHours(24))
                                {
                                    var cost = Double.Parse(nodeElem.Attributes["cost"].Value,
                                        NumberFormatInfo.InvariantInfo);
                                    var value = Double.Parse(nodeElem.FirstChild.InnerText,
                                        NumberFormatInfo.InvariantInfo);
                                    var elem = new EnergyHistoryData();
                                    elem.Date = date;
                                    elem.Cost = cost;
                                    elem.Energy = value;
                                    m_TypedProperties.EnergyHistories.Add(elem);
                                }
                            }
                        }
                        m_TypedProperties.FireEnergyHistoriesPropertyChanged();
                        var electricalEnergy = GetElectricalEnergy();
                        // m_TypedProperties is the same object as m_Properties, so this updates
                        // the same ElectricalEnergy property that the other methods change.
                        m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", electricalEnergy.ElectricalEnergy);
                    }
                }
            }
            catch (Exception exc)
            {
                logger.Error("AElectricalDevice ReadData", exc);
            }
        }

        /// <summary>
        /// Only the published value is zeroed; the history is left untouched, so the next update
        /// that recomputes from the history brings the value back.
        /// </summary>
        public void Reset24EnergyField()
        {
            m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", 0d);
        }

        private List<Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO> m_TariffsBO = new List<Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO>();
        public List<TariffBO> TariffsBO
        {
            get { return m_TariffsBO; }
            set
            {
                // Assigning a list remaps TariffEnergyList immediately. Assigning null is stored,
                // skips the remap and makes UpdateTariff stop after recording the id and cost.
                m_TariffsBO = value;
                UpdateEnergyWithTariff(value);
            }
        }

        /// <summary>
        /// Links each meter tariff entry to the business tariff whose DeviceTariffId equals the
        /// entry's TariffId. Unmatched entries are reset to flag false and id 0, so a mapping from
        /// an earlier list is not left behind.
        /// </summary>
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            if (tariffs != null)
            {
                lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(
                        energyWithTariff =>
                        {
                            var tariff =
                                tariffs.Find(tariff2 => tariff2.DeviceTariffId == energyWithTariff.TariffId);
                            if (tariff != null)
                            {
                                energyWithTariff.IsDomoveaTariff = true;
                                energyWithTariff.DomoveaTariffId = tariff.ID;
                            }
                            else
                            {
                                energyWithTariff.IsDomoveaTariff = false;
                                energyWithTariff.DomoveaTariffId = 0;
                            }
                        });
                    m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Occurs when [Tariffs List Changed].
        /// </summary>
        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged;

        /// <summary>
        /// Sends the live TariffEnergyList together with the ENERGY property name. With no
        /// subscribers, nothing happens.
        /// </summary>
        public void FireTariffsListEvent()
        {
            if (TariffsListChanged != null)
            {
                TariffsListChanged(this, ENERGY, m_TypedProperties.TariffEnergyList);
            }
        }

        #endregion Methods

        #region Properties implementation IElectrical Device

        #region Utils

        /// <summary>
        /// Creates the property bag with ElectricalEnergy and ENERGY set to 0 and Tariff set to its
        /// current value. The history list starts with a capacity of 24, one slot per hourly
        /// bucket, and m_TypedProperties is then set to alias the bag.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            m_Properties = new ElectricalEnergyProperties(m_Urn, Braroren.Open.Common.Enumerations.BasicType.PulseElectricMeter,
                        new Dictionary<String, Object>() { 
                    { "ElectricalEnergy", 0d }, { ENERGY, 0d }, { "Tariff", Tariff}},
                        new Dictionary<String, String>(), new List<EnergyHistoryData>(24), new List<ElectricalDeviceTariff>());
            m_TypedProperties = (ElectricalEnergyProperties)m_Properties;
        }
        #endregion
        #endregion
    }
}
