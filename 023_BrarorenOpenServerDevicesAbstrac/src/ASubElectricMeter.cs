/*
 * Models an abstract sub-meter device that turns successive cumulative energy readings into hourly
 * history entries over a rolling 24-hour window. It prices those entries with tariff costs and
 * publishes today's total, an instant cost and a cost-threshold flag through one shared property
 * store. Subclasses pass readings to UpdateNewHistoryEntries, which adds the difference from the
 * previous reading to the current hour's entry and then drops entries older than 24 hours or dated
 * in the future. UpdateTariff stores the current tariff cost, then recomputes InstantCost and the
 * threshold flag, in that order. SaveData and ReadData round-trip the history list through the
 * device's stored configuration XML, and code that walks or changes the list locks on its
 * SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class ASubElectricMeter : ABasicDevice, ISubElectricMeter
    {
        /// <summary>
        /// NaN until a reading arrives, so the first assignment through Power always differs and is
        /// always published.
        /// </summary>
        protected double m_Power = double.NaN;
        protected double m_Energy = double.NaN;
        /// <summary>
        /// Stays -1 until a value is assigned through SubscriptionId.
        /// </summary>
        protected int m_SubscriptionId = -1;
        /// <summary>
        /// Toggled through IsUsageTotal; a change re-publishes today's history.
        /// </summary>
        private bool m_isUsageTotal = true;

        protected Dictionary<byte, double> m_EnergyValues;

        public int SubscriptionId
        {
            set { m_SubscriptionId = value; }
            get { return m_SubscriptionId; }
        }

        /// <summary>
        /// Baseline for the difference added to the current hour's history entry. It stays NaN
        /// until the first non-zero reading, so that first reading only sets the baseline and adds
        /// no energy.
        /// </summary>
        protected double m_LastEnergyValue = double.NaN;

        /// <summary>
        /// The base constructor runs first, then the reading mode and cost threshold are loaded
        /// from the metadata XML.
        /// </summary>
        protected ASubElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        protected ASubElectricMeter(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        public override void TestDevice()
        {
            // DynamicBoost is abstract, so the test behaviour is whatever the concrete meter
            // defines.
            DynamicBoost();
        }

        /// <summary>
        /// Recompute the cost of each energy history entry from the tariff changes of the subscription
        /// </summary>
        /// <param name="subscription">subscription holding the tariff changes history</param>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
            // List<T> implements ICollection, so its SyncRoot serves as the shared lock object for
            // every reader and writer of the history list in this class.
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach (EnergyHistoryData history in m_TypedProperties.EnergyHistories)
                {
                    if (history == null)
                        continue;

                    // The tariff-change history is unzipped and parsed again for each entry. The
                    // loop below keeps the last change, in enumeration order, whose date is at or
                    // before the entry's date.
                    Dictionary<DateTime, int> tariffChanges = SubscriptionParseHelper.Parse(AElectricMeter.UnzipData(subscription.TariffChangesHistory));
                    int tariffId = -1;
                    foreach (KeyValuePair<DateTime, int> tariffChange in tariffChanges)
                    {
                        if (tariffChange.Key <= history.Date)
                            tariffId = tariffChange.Value;
                    }

                    // If no tariff change is dated at or before the entry, tariffId stays -1 and
                    // the entry's existing cost is kept.
                    if (tariffId >= 0)
                    {
                        byte[] costHistory = DALAccessor.Instance.DataLayer.GetTariffCostHistory(tariffId);
                        Dictionary<DateTime, double> costs = TariffParseHelper.Parse(AElectricMeter.UnzipData(costHistory));
                        double cost = -1;
                        // The same rule as for tariffs: the last cost change, in enumeration
                        // order, whose date is at or before the entry's date wins.
                        foreach (KeyValuePair<DateTime, double> costChange in costs)
                        {
                            if (costChange.Key <= history.Date)
                                cost = costChange.Value;
                        }

                        // With no cost change that early, the last cost in the dictionary is used.
                        // An empty dictionary gives LastOrDefault's default pair, so the cost
                        // becomes 0.
                        if (cost < 0)
                            cost = costs.LastOrDefault().Value;

                        // Example: a cost of 0.15 and an entry energy of 2000 gives (0.15 / 1000)
                        // * 2000 = 0.3.
                        history.Cost = (cost / 1000d) * history.Energy;
                    }
                }
            }

            // These run after the lock is released. Today's energy total is re-published alongside
            // the history change notification.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", GetElectricalEnergy().ElectricalEnergy);
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        /// <summary>
        /// Read the reading mode and the cost threshold from the device metadata
        /// </summary>
        /// <param name="xmlDoc">metadata of the device</param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Each Parameter element is matched by its id attribute, and its value is read
                // from a child element named Value.
                XmlNodeList parameters = xmlDoc.GetElementsByTagName("Parameter");
                if (parameters != null && parameters.Count > 0)
                {
                    foreach (XmlNode parameter in parameters)
                    {
                        if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == "ReadingMode")
                        {
                            // The enum name is matched case-sensitively, because ignoreCase is
                            // false. An unknown name throws and falls into the catch block below.
                            m_ReadingMode = (Common.Enumerations.ReadingMode)Enum.Parse(typeof(Common.Enumerations.ReadingMode), parameter["Value"].InnerText, false);
                        }
                        else if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == THRESHOLD_METADATA)
                        {
                            // Invariant culture is used, so a value such as "2.5" parses the same
                            // on any locale.
                            m_CostThreshold = double.Parse(parameter["Value"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                    }
                }
                else
                {
                    // With no Parameter elements the reading mode falls back to Energy, and the
                    // threshold keeps its field default of 0.
                    m_ReadingMode = Common.Enumerations.ReadingMode.Energy;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null document, a Parameter without a Value child or an
                // unparsable value, resets both settings. This also discards values already read
                // from earlier parameters.
                logger.Error("ASubElectricMeter ReadReadingMode", ex);
                m_ReadingMode = Common.Enumerations.ReadingMode.Energy;
                m_CostThreshold = 0;
            }
        }

        #region ISubElectricMeter Members

        /// <summary>
        /// Raised only through FireResetCounterEvent.
        /// </summary>
        public event ResetCounterEventHandler ResetCounterEvent;

        public virtual double Power
        {
            get
            {
                return m_Power;
            }
            set
            {
                // Values are rounded to two decimals before comparison. Example: 123.456 becomes
                // 123.46, and a later 123.4649 rounds to the same value and is not republished.
                double newPower = Math.Round(value, 2);
                if (m_Power != newPower)
                {
                    m_Power = newPower;
                    m_Properties.ModifyPropertyValue(POWER, m_Power);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event ASubElectricalPower Power change : " + m_Power + " urn : " + this.Urn);
                }
            }
        }

        public virtual double Energy
        {
            get
            {
                return m_Energy;
            }
            set
            {
                {
                    // The sign is dropped before storing, so -12.5 is stored as 12.5. ENERGY and
                    // today's total are then pushed together in one ModifyPropertyValues call.
                    double newEnergy = Math.Abs(value);
                    if (newEnergy != m_Energy)
                    {
                        m_Energy = newEnergy;
                        ElectricalEnergyData elecData = GetElectricalEnergy();
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { ENERGY, m_Energy }, { "ElectricalEnergy", elecData.ElectricalEnergy } });
                        if (logger.IsDebugEnabled)
                            logger.Debug(DateTime.Now + " ####Event ASubElectricMeter Energy change : " + m_Energy + " urn : " + this.Urn);
                    }
                }
            }
        }

        private bool m_isProduction = false;

        public bool IsUsageTotal
        {
            get
            {
                return m_isUsageTotal;
            }
            set
            {
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    // Listeners get today's history together with the tariff totals, through
                    // GetEnergyHistory.
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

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
        /// Tariff index reported by the device. UpdateTariff also sets it from the matching
        /// TariffBO.
        /// </summary>
        protected byte m_Tariff;

        public virtual byte Tariff
        {
            get
            {
                return this.m_Tariff;
            }
            set
            {
                // Only a changed value reaches the property store, so writing the same tariff
                // again fires nothing.
                if (this.m_Tariff != value)
                {
                    this.m_Tariff = value;
                    this.m_Properties.ModifyPropertyValue("Tariff", value);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event ASubElectricMeter Tariff change : " + m_Tariff + " urn : " + this.Urn);
                }
            }
        }

        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> energyForEachTariff = new Dictionary<int, double>();
            foreach (var tariff in m_TypedProperties.TariffEnergyList)
            {
                // if domovea tariff, take Domovea ID otherwise the device ID
                energyForEachTariff.Add(tariff.IsDomoveaTariff ? tariff.DomoveaTariffId : tariff.TariffId, tariff.Energy);
            }
            return energyForEachTariff;
        }

        /// <summary>
        /// The measure type of this device
        /// </summary>
        public MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }

        /// <summary>
        /// Store the current energy available into metadata store file
        /// </summary>
        public void SaveData()
        {
            try
            {
                IDALDevice deviceDAL = DALAccessor.Instance.DataLayer;
                DeviceBO dvcBO = deviceDAL.GetDeviceByID(m_DeviceID);
                // All history is kept in a single Data child of the device configuration. It is
                // created when missing and emptied otherwise, so each save replaces the previous
                // contents completely.
                XmlElement dataElement = dvcBO.ConfigurationElement["Data"];
                if (dataElement == null)
                {
                    dataElement = dvcBO.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    dvcBO.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    dataElement.RemoveAll();
                }
                
                // Each entry is written as a Parameter element whose id holds the date and whose
                // cost holds the cost, with the energy in a Value child. ReadData expects this
                // exact shape.
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    m_TypedProperties.EnergyHistories.ForEach(history =>
                    {
                        //History date
                        XmlElement eHDateElem = dvcBO.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                        XmlAttribute dateAttribute = dvcBO.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                        // Date and numbers use invariant formatting so that DateTime.Parse and
                        // double.Parse in ReadData read them back on any locale.
                        dateAttribute.Value = history.Date.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo);
                        XmlAttribute costAttribute = dvcBO.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                        costAttribute.Value = history.Cost.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);


                        //History energy
                        XmlElement eHEnergyElem = dvcBO.ConfigurationElement.OwnerDocument.CreateElement("Value");
                        eHEnergyElem.InnerText = history.Energy.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                        eHDateElem.Attributes.Append(dateAttribute);
                        eHDateElem.Attributes.Append(costAttribute);
                        eHDateElem.AppendChild(eHEnergyElem);


                        dataElement.AppendChild(eHDateElem);
                    });
                }

                // The updated configuration is handed back to the data layer for storage. Any
                // exception is logged at Info level and does not propagate.
                deviceDAL.SetDeviceMetadata(dvcBO, false);
            }
            catch (Exception ex)
            {
                logger.Info("AElectricalDevice SaveData", ex);
            }
        }

        /// <summary>
        /// Read data from the metadataStore file to fill the energyHistory list
        /// </summary>
        public void ReadData()
        {
            try
            {
                DeviceBO dvcBO = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);
                // Without a Data element nothing happens, and the in-memory history is left
                // untouched.
                XmlElement dataElement = dvcBO.ConfigurationElement["Data"];
                
                if (dataElement != null)
                {
                    XmlNodeList lst = dataElement.GetElementsByTagName("Parameter");

                    lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // The list is cleared before loading, so it ends up holding only the
                        // entries that pass the checks below.
                        m_TypedProperties.EnergyHistories.Clear();
                        foreach (var o in lst)
                        {
                            XmlElement currentElement = (XmlElement)o;
                            // Entries missing the id or cost attribute, or whose first child is
                            // not Value, are skipped silently.
                            if (currentElement.Attributes["id"] != null && currentElement.Attributes["cost"] != null && currentElement.FirstChild != null && currentElement.FirstChild.Name == "Value")
                            {
                                DateTime newDate = DateTime.Parse(currentElement.Attributes["id"].Value, System.Globalization.DateTimeFormatInfo.InvariantInfo);


                                // Only entries less than 24 hours old are restored, matching the
                                // window that UpdateNewHistoryEntries keeps.
                                if (DateTime.Now - newDate < TimeSpan.FromHours(24))
                                {
                                 
                                    // A parse failure throws into the catch block. Entries added
                                    // before it stay in the list, and the change notifications
                                    // below do not run.
                                    double newCost = double.Parse(currentElement.Attributes["cost"].Value, System.Globalization.NumberFormatInfo.InvariantInfo);
                                    double newValue = double.Parse(currentElement.FirstChild.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);

                                    EnergyHistoryData hData = new EnergyHistoryData();
                                    hData.Date = newDate;
                                    hData.Cost = newCost;
                                    hData.Energy = newValue;
                                    m_TypedProperties.EnergyHistories.Add(hData);
                                }

                            }
                        }

                        m_TypedProperties.FireEnergyHistoriesPropertyChanged();
                        
                        // Today's total is recomputed from the reloaded entries and published.
                        // This is a nested lock on the same SyncRoot, which C# monitors allow on
                        // the same thread.
                        var energy = GetElectricalEnergy();
                        m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", energy.ElectricalEnergy);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("AElectricalDevice ReadData", ex);
            }
        }    

        public void Reset24EnergyField()
        {
            // Only the published property is zeroed and the history entries are kept, so the next
            // recomputation from history overwrites this 0.
            m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", 0.0);
        }

        /// <summary>
        /// Shortcut for energy histories list
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories
        {
            get
            {
                // Returns the live list, not a copy. Callers that iterate it should lock on its
                // SyncRoot as this class does.
                return m_TypedProperties.EnergyHistories;
            }
        }

        /// <summary>
        /// Get energy history list depending on the given mode
        /// </summary>
        /// <param name="mode">mode to follow for the histories</param>
        /// <returns>the list in hour, day, month of electric histories available</returns>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            var data = GetEnergyHistoryWithoutTotal(mode);
            // TariffEnergyList is attached by reference, not copied.
            data.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;
            return data;
        }

        /// <summary>
        /// Get energy history list depending on the given mode
        /// </summary>
        /// <param name="mode">mode to follow for the histories</param>
        /// <returns>the list in hour, day, month of electric histories available</returns>
        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData resultData = new EnergyHistoriesData();
            switch (mode)
            {
                case HistoryMode.FromMidnight:
                    lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // FindAll builds a new list of entries whose calendar date equals today's.
                        // The other modes return the live history list itself, with no lock and no
                        // copy.
                        resultData.EnergyHistory = m_TypedProperties.EnergyHistories.FindAll(
                            eHD => eHD.Date.Day == System.DateTime.Now.Day 
                                && eHD.Date.Month == System.DateTime.Now.Month
                                && eHD.Date.Year == System.DateTime.Now.Year);
                    }
                    break;

                case HistoryMode.Last24Hours:
                    resultData.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
                default:
                    resultData.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }
            return resultData;
        }

        public ElectricalEnergyData ElectricalEnergy
        {
            get { return GetElectricalEnergy(); }
        }

        /// <summary>
        /// Calculate the aggregated energy of all the histories of energy during the current day
        /// </summary>
        /// <returns></returns>
        public ElectricalEnergyData GetElectricalEnergy()
        {
            // Constructed with NaN, then set to 0 before summing, so a day with no entries yields
            // 0 rather than NaN.
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(double.NaN);
            //Get all history of the current day
            EnergyHistoriesData allHistory = GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);
            ElectricalEnergy.ElectricalEnergy = 0;

            // Example: today's entries holding 120 and 80 give an ElectricalEnergy of 200.
            allHistory.EnergyHistory.ForEach(eHD =>
                                                 {
                                                     ElectricalEnergy.ElectricalEnergy += eHD.Energy;
                                                 } );
            return ElectricalEnergy;
        }

        /// <summary>
        /// event handler for tariffs thelist changes
        /// </summary>
        public event Action<
            IBasicDevice,
            string,
            List<ElectricalDeviceTariff>> TariffsListChanged;

        /// <summary>
        /// Fires event for tariffs changes
        /// </summary>
        public void FireTariffsListEvent()
        {
            if (TariffsListChanged != null)
            {
                // Subscribers receive the ENERGY property name together with the live tariff
                // energy list.
                TariffsListChanged(this, ENERGY, m_TypedProperties.TariffEnergyList);
            }
        }

        /// <summary>
        /// event handler for eneryHistories changes
        /// </summary>
        public event Action<
            EnergyHistoriesData,
            MeasureDataType> EnergyHistoriesDataChange;

        /// <summary>
        /// Fires event for energy histories changes
        /// </summary>
        /// <param name="newEnergyHistoriesData">new data which comes to replace the current list</param>
        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            if (EnergyHistoriesDataChange != null)
                EnergyHistoriesDataChange(newEnergyHistoriesData, ElectricalType);
        }

        public void FireResetCounterEvent(string deviceUrn, string propertyName, Object newCounterValue)
        {
            if (ResetCounterEvent != null)
                ResetCounterEvent(deviceUrn, propertyName, newCounterValue);
        }

        /// <summary>
        /// Update energy histories list with new values
        /// </summary>
        /// <param name="lastEnergyValue"></param>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            var now = DateTime.Now;
            // A difference is added only when a baseline exists, the new reading is non-zero and
            // the reading has changed. A zero reading is therefore treated as no reading at all.
            if (!double.IsNaN(m_LastEnergyValue) && lastEnergyValue != 0 &&
                m_LastEnergyValue != lastEnergyValue)
            {
                // if no energy history for such day and hour, Make sure we have one to store the next value
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // The current hour's entry is matched by day of month and hour.
                    EnergyHistoryData currentHourHistory =
                        m_TypedProperties.EnergyHistories.Find(
                            eHD =>
                            eHD.Date.Day == now.Day && eHD.Date.Hour == now.Hour);
                    if (currentHourHistory == null)
                    {// create a new data storage
                        // The history is persisted before a new hour's entry is added, so the
                        // saved data holds the previous hours. SaveData locks the same SyncRoot,
                        // and the re-entrant monitor lets this thread through.
                        SaveData();
                        currentHourHistory = new EnergyHistoryData();
                        // Minutes and seconds are zeroed, so each hour has one entry dated on the
                        // hour.
                        currentHourHistory.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);//store date with hours minutes and at 0
                        m_TypedProperties.EnergyHistories.Add(currentHourHistory);
                    }

                    // Example: a baseline of 1000 and a reading of 1250 add 250 to the hour. At a
                    // tariff cost of 0.15 this adds (0.15 / 1000) * 250 = 0.0375 to the cost. A
                    // lower reading gives a negative difference, which is subtracted.
                    double diff = lastEnergyValue - m_LastEnergyValue;
                    currentHourHistory.Energy += diff;
                    currentHourHistory.Cost += (m_CurrentTariffCost/1000d) * diff;
                    var energyUnitary = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValue("ElectricalEnergy", energyUnitary.ElectricalEnergy);
                }
            }

            // The window is kept within 24 hours back from now and never beyond now. This runs on
            // every call, even when no difference was added above.
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                //remove entries over 24h old
                m_TypedProperties.EnergyHistories.RemoveAll(eHD => now - eHD.Date > TimeSpan.FromHours(24));

                //remove entries dated in the future
                m_TypedProperties.EnergyHistories.RemoveAll(eHd => now < eHd.Date);
            }

            // These purges also run when no reading was added, so old hours expire even while
            // energy is unchanged.
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            // The baseline is updated only for non-zero readings, so a zero reading leaves the
            // previous baseline in place.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        /// <summary>
        /// Reset energy histories list
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                // Clearing and notifying happen under the same lock, so no other locked access
                // sees the empty list before the notification.
                m_TypedProperties.EnergyHistories.Clear();
                m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }

        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();

        #endregion

        /// <summary>
        /// Metadata id read by ReadMetadataValues and watched by SetMetadata to update the cost
        /// threshold.
        /// </summary>
        private static readonly string THRESHOLD_METADATA = "MaximumDevisePerDayValue";

        /// <summary>
        /// Set a metadata value and update the cost threshold when it is concerned
        /// </summary>
        /// <param name="metadataId">id of the metadata</param>
        /// <param name="metadataValue">new value of the metadata</param>
        public override void SetMetadata(string metadataId, string metadataValue)
        {
            // The base class handles the value first. double.Parse then throws for a non-numeric
            // threshold, and this exception is not caught here.
            base.SetMetadata(metadataId, metadataValue);
            if (metadataId == THRESHOLD_METADATA)
            {
                m_CostThreshold = double.Parse(metadataValue, System.Globalization.NumberFormatInfo.InvariantInfo);
                // The flag is re-evaluated against the current InstantCost, so a new threshold
                // takes effect without waiting for a tariff or power change.
                CheckThresholdSate();
            }
        }

        private List<Common.BusinessLayer.BusinessObjects.TariffBO> m_TariffsBO = new List<Common.BusinessLayer.BusinessObjects.TariffBO>();

        /// <summary>
        /// List of tariff registered for this device
        /// </summary>
        public List<Common.BusinessLayer.BusinessObjects.TariffBO> TariffsBO
        {
            get
            {
                return m_TariffsBO;
            }
            set
            {
                // Replacing the list immediately re-marks which entries of TariffEnergyList have a
                // matching TariffBO. A null list is stored but leaves the energy list unchanged.
                m_TariffsBO = value;
                UpdateEnergyWithTariff(value);
            }
        }

        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            // update name and is presence of a tariff
            if (tariffs != null)
            {
                lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(energyWithTariff =>
                    {
                        // Entries are matched when the tariff's DeviceTariffId equals the energy
                        // entry's TariffId. When no tariff matches, the flag is cleared and the id
                        // reset to 0, so stale links from an earlier list do not survive.
                        TariffBO correspondingDomoveaTariff = tariffs.Find(tariff => tariff.DeviceTariffId == energyWithTariff.TariffId);
                        if (correspondingDomoveaTariff != null)
                        {
                            // domovea tariff found, set properties
                            energyWithTariff.IsDomoveaTariff = true;
                            energyWithTariff.DomoveaTariffId = correspondingDomoveaTariff.ID;
                        }
                        else
                        {
                            // reset the properties
                            energyWithTariff.IsDomoveaTariff = false;
                            energyWithTariff.DomoveaTariffId = 0;
                        }
                    });
                    m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The last updated tariff id
        /// </summary>
        public int CurrentTariffId
        {
            get;
            private set;
        }

        /// <summary>
        /// Cost per 1000 energy units used in UpdateNewHistoryEntries and ComputeInstantCost. It is
        /// set only through UpdateTariff.
        /// </summary>
        protected double m_CurrentTariffCost;

        /// <summary>
        /// The last updated tariff cost
        /// </summary>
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
        /// Update the current tariff for instant computing
        /// </summary>
        /// <param name="tariffId">Last registered tariffID</param>
        /// <param name="tariffCost">Last fetched cost</param>
        public void UpdateTariff(int tariffId, double tariffCost)
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;

            // The order matters: InstantCost must be recomputed from the new cost before
            // CheckThresholdSate compares it with the threshold.
            ComputeInstantCost();
            
            CheckThresholdSate();
            if (TariffsBO != null)
            {
                TariffBO newTariff = TariffsBO.FirstOrDefault(t => t.ID == tariffId);
                if (newTariff != null)
                {
                    // Convert.ToByte throws if the tariff's DeviceTariffId does not fit in a byte.
                    // An id with no matching TariffBO leaves Tariff unchanged.
                    Tariff = Convert.ToByte(newTariff.DeviceTariffId);
                }
            }
        }

        /// <summary>
        /// Loaded from metadata or set through SetMetadata. It is 0 when neither supplied a value,
        /// so any positive InstantCost then sets the flag.
        /// </summary>
        protected double m_CostThreshold;
        private bool m_ThresholdStatus = false;

        public virtual bool ThresoldStatus
        {
            get
            {
                return m_ThresholdStatus;
            }
            set
            {
                if (m_ThresholdStatus != value)
                {
                    m_ThresholdStatus = value;
                    // The value is stored under FLOWTHRESHOLDSTATUS and also raised as a
                    // Command-type property change under POWERTHRESHOLDSTATUS.
                    this.m_Properties.ModifyPropertyValue(FLOWTHRESHOLDSTATUS, m_ThresholdStatus);
                    this.FirePropertyChangedEvent(POWERTHRESHOLDSTATUS, m_ThresholdStatus, FieldBusMessageType.Command);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower ThresholdStatus change : " + m_ThresholdStatus.ToString() + " urn : " + this.Urn);
                }
            }
        }

        private double m_InstantCost;

        public double InstantCost
        {
            get
            {
                return m_InstantCost;
            }
            set
            {
                // The value is rounded first and its sign dropped, so -1.234 becomes 1.23.
                var newValue = Math.Abs(Math.Round(value,2));

                if (m_InstantCost != newValue)
                {
                    m_InstantCost = newValue;
                    this.m_Properties.ModifyPropertyValue("InstantCost", m_InstantCost);
                    
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower InstantCost change : " + m_InstantCost + " urn : " + this.Urn);
                }
            }
        }

        public virtual Common.Enumerations.ReadingMode ReadingMode
        {
            get
            {
                return m_ReadingMode;
            }
            set
            {
                // Only the field changes here. Unlike the other setters, nothing is pushed to the
                // property store.
                if (m_ReadingMode != value)
                {
                    m_ReadingMode = value;
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event ASubElectricMeter ReadingMode change : " + m_ReadingMode + " urn : " + this.Urn);
                }
            }
        }

        protected Common.Enumerations.ReadingMode m_ReadingMode;

        /// <summary>
        /// Returns the electric power of the device
        /// </summary>
        /// <returns>the current power in Watt/h</returns>
        public double GetElectricalPower()
        {
            return m_Power;
        }

        /// <summary>
        /// Returns the boolean threshold mode value
        /// </summary>
        /// <returns>the current threshold mode</returns>
        public bool GetThresholdStatus()
        {
            return m_ThresholdStatus;
        }

        /// <summary>
        /// Returns the instant cost value
        /// </summary>
        /// <returns>the current instant cost value per day</returns>
        public double GetInstantCost()
        {
            return m_InstantCost;
        }

        #region protected functions

        /// <summary>
        /// Define sparse properties from kNX properties in generic object
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // One property object holds both the scalar values and the history and tariff lists.
            // The history list is given a capacity of 24, one per hour of the retained window, and
            // the initial values are read from the current fields.
            m_Properties = new ElectricalEnergyProperties(m_Urn, BasicType.SubElectricMeter, new Dictionary<string, object> { 
                { "ElectricalEnergy", 0.0 },
                { ENERGY, 0.0 }, 
                { "Tariff", Tariff }, { "InstantCost", InstantCost }, { POWER, Power }, { FLOWTHRESHOLDSTATUS, ThresoldStatus } }, new Dictionary<string, string> { }, new List<EnergyHistoryData>(24), new List<ElectricalDeviceTariff>());
            // m_TypedProperties points at the same object as m_Properties, so updates through
            // either reference reach one store.
            m_TypedProperties = (ElectricalEnergyProperties)m_Properties;
        }

        protected ElectricalEnergyProperties m_TypedProperties;

        /// <summary>
        /// Calculate instant cost with power and tariff costs
        /// </summary>
        protected void ComputeInstantCost()
        {
            // Projects the current power over a day. Example: a cost of 0.15 and a power of 500
            // give (0.15 / 1000) * 500 * 24 = 1.8. While power is still NaN the result is NaN,
            // which the InstantCost setter passes on unchanged.
            InstantCost = (m_CurrentTariffCost / 1000d) * m_Power * 24;
        }

        /// <summary>
        /// Update the threshold status by comparing instant cost with the cost threshold
        /// </summary>
        protected void CheckThresholdSate()
        {
            // The comparison is strict, so an InstantCost exactly equal to the threshold leaves
            // the flag false. A NaN InstantCost also gives false.
            ThresoldStatus = InstantCost > this.m_CostThreshold;
        }

        #endregion

        /// <summary>
        /// Static, so every instance of every subclass writes to the same named logger.
        /// </summary>
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
