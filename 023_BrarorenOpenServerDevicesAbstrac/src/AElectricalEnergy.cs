using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Xml;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Converters.KnxConverters;
using System.Linq;
using System.Globalization;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
	/// <remarks>
	/// A Device wrapper which need update : IBasicDevice, IMetaDataService, IMeasureService
	/// </remarks>
	public abstract class AElectricalEnergy : ABasicDevice, IElectricalEnergy, IElectricalDevice, IElectricalEnergyIndicationService, IElectricalTariffIndicationService, IBasicDevice, IMetaDataService, IMeasureService
	{
		// _energyField in Wh 
		protected double m_Energy = double.NaN;
		protected int m_SubscriptionId = -1;
		const byte NOTARIFFAVALABLE = 0; // "TariffEDF" not available 
		private bool m_isUsageTotal = true;
                
        protected ElectricalEnergyProperties m_TypedProperties;
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        protected byte m_Tariff;
        protected HistoryMode m_Mode;
        protected EnergyHistoriesData m_EnergyHistoriesData;
        protected ReadingMode m_ReadingMode;
        protected Dictionary<byte, double> m_EnergyValues;

        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();

        protected double m_LastEnergyValue = double.NaN;

        public event ResetCounterEventHandler ResetCounterEvent;


		/// <summary>
		/// Initializes a new instance of the AElectricalEnergy class.
		/// </summary>
		protected AElectricalEnergy(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
			: base(deviceID, urn, friendlyName)
		{
			ReadReadingMode(xmlDoc);
		}

		/// <summary>
		/// Initializes a new instance of the AElectricalEnergy class.
		/// </summary>
		protected AElectricalEnergy(int deviceID, string friendlyName, XmlDocument xmlDoc)
			: base(deviceID, friendlyName)
		{
			ReadReadingMode(xmlDoc);
		}

		#region IDevice Members

		/// <summary>
		/// Tests the device, sends a command to a device, device has to update its state then.
		/// </summary>
		public override void TestDevice()
		{
            // Testing the device means asking it for a fresh reading via DynamicBoost.
            DynamicBoost();
		}

		#endregion

        /// <summary>
        /// Current tariff of the device
        /// </summary>
        public virtual byte Tariff
        {
            get { return m_Tariff; }
            set
            {
                // Assigning an equal value neither updates the property nor logs anything.
                if (m_Tariff != value)
                {
                    m_Tariff = value;
                    m_Properties.ModifyPropertyValue("Tariff", value);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalTariff Tariff change : " + m_Tariff + " urn : " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Reading mode of the device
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
                        logger.Debug(DateTime.Now + " ####Event AElectricalEnergy ReadingMode change : " + m_ReadingMode + " urn : " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Refresh all values with the costs of last 24 hours
        /// </summary>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
            // The history list's SyncRoot is the lock shared by every reader and writer of
            // EnergyHistories in this class.
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach (EnergyHistoryData history in m_TypedProperties.EnergyHistories)
                {
                    if (history != null)
                    {
                        //recherche la valeur courante
                        byte[] tariffsHistoryCompressed = subscription.TariffChangesHistory;
                        // The subscription's tariff-change history is decompressed and parsed for
                        // every history entry. The last change dated at or before the entry's hour
                        // selects the tariff index; if no change is that early, the index stays -1
                        // and the entry's cost is not modified.
                        Dictionary<DateTime, int> tariffChangesHistory = SubscriptionParseHelper.Parse(AElectricMeter.UnzipData(tariffsHistoryCompressed));
                        int indexTarifToSearch = -1;
                        foreach (KeyValuePair<DateTime, int> tariffDate in tariffChangesHistory)
                        {
                            if (tariffDate.Key <= history.Date)
                            {
                                indexTarifToSearch = tariffDate.Value;
                            }
                        }

                        if (indexTarifToSearch >= 0)
                        {
                            var compressedTariffHistory = DALAccessor.Instance.DataLayer
                                .GetTariffCostHistory(indexTarifToSearch);
                            Dictionary<DateTime, double> tariffValueHistory =
                                TariffParseHelper.Parse(AElectricMeter.UnzipData(compressedTariffHistory));

                            var result = -1.0;
                            // This picks the last price dated at or before the hour; it relies on
                            // the dictionary enumerating in date order.
                            foreach (KeyValuePair<DateTime, double> tariffValue in tariffValueHistory)
                            {
                                if (tariffValue.Key <= history.Date)
                                {
                                    result = tariffValue.Value;
                                }
                            }
                            // If no price is dated early enough, the last price in the list is
                            // used instead. An empty list yields 0, and the cost becomes 0.
                            if (result < 0)
                            {
                                result = tariffValueHistory.LastOrDefault(c => true).Value;

                            }
                            // Price per kWh times energy in Wh, so the division by 1000 is needed.
                            // Example: 0.20 * 500 Wh / 1000 = 0.10.
                            history.Cost = result / 1000 * history.Energy;
                        }
                    }
                }
            }
            // The 24-hour total and the history change notification are published after the lock
            // is released.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", this.GetElectricalEnergy().ElectricalEnergy);
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        } //RefreshCostsForLast24

        protected override void InitializeDeviceProperties()
        {
            // The history list is created with room for 24 entries, one per hour.
            this.m_Properties = new ElectricalEnergyProperties(m_Urn, BasicType.ElectricalEnergy, new Dictionary<string, object>
            {
                {"ElectricalEnergy", 0.0},
                {ENERGY, 0.0},
                {"Tariff", Tariff}
            }, new Dictionary<string,string>(), new List<EnergyHistoryData>(24), new List<ElectricalDeviceTariff>());
            
            // The typed reference aliases m_Properties, so both fields see the same histories and
            // tariff lists.
            m_TypedProperties = (ElectricalEnergyProperties)this.m_Properties;
        }

        /// <summary>
        /// Read "ReadingMode" parameter in device xml configuration
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected void ReadReadingMode(XmlDocument xmlDoc)
        {
            try
            {
                var parametersNodes = xmlDoc.GetElementsByTagName("Parameter");
                if (parametersNodes != null && parametersNodes.Count > 0)
                {
                    foreach (XmlNode parameter in parametersNodes)
                    {
                        // If several ReadingMode parameters are present, the last one wins. If
                        // there are Parameter nodes but none is ReadingMode, the field keeps its
                        // default enum value instead of Total.
                        if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == "ReadingMode")
                        {
                            var readingMode =
                                (ReadingMode)
                                    Enum.Parse(typeof (ReadingMode), parameter["Value"].InnerText);
                            m_ReadingMode = readingMode;
                        }
                    }
                }
                else
                {
                    m_ReadingMode = ReadingMode.Total;
                }
            }
            catch (Exception e)
            {
                logger.Error("AElectricalEnergy ReadReadingMode", e);
                m_ReadingMode = ReadingMode.Total;
            }
        }//method

        /// <summary>
        /// This event is fired when internal list EnergyHistories has its instance that has been changed or
        /// InEnergyHistories Mode has been changed.
        /// </summary>
		public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange;

        /// <summary>
        /// Fires the EnergyHistoriesDataChange Event to DeviceEngine and ElectricalMeasureService
        /// This means the history has changed and new Data may be send to all registered applications
        /// </summary>
		public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
		{
            // Copying the handler to a local first would avoid a race with an unsubscribe between
            // the null check and the call.
            if (EnergyHistoriesDataChange != null)
			    EnergyHistoriesDataChange(newEnergyHistoriesData, ElectricalType);
		}

        /// <summary>
        /// Property address for device publication
        /// Compute the value by calling GetElectricalEnergy()
        /// </summary>
        public ElectricalEnergyData ElectricalEnergy
        {
            get
            {
                return GetElectricalEnergy();
            }
        }

        /// <summary>
        /// Return the ElectricalEnergyData for this device
        /// </summary>
        /// <returns></returns>
        public ElectricalEnergyData GetElectricalEnergy()
        {
            // The result starts as NaN but is reset to 0 just below, so an empty day yields 0
            // rather than NaN.
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(double.NaN);
            EnergyHistoriesData dayEnergyHistoriesData = this.GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);
            ElectricalEnergy.ElectricalEnergy = 0.0;
            // Only entries dated today are summed, not the whole rolling 24 hours, so the total
            // restarts at midnight.
            dayEnergyHistoriesData.EnergyHistory.ForEach(delegate(EnergyHistoryData eHD)
            {
                ElectricalEnergy.ElectricalEnergy += eHD.Energy;
            });
            return ElectricalEnergy;
        }

        /// <summary>
        /// Property to decide if the device usage or production have to be taken in account.
        /// true means account for usage
        /// false means account for production
        /// </summary>
        public bool IsUsageTotal
        {
            get { return m_isUsageTotal; }
            set
            {
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    // Listeners receive the daily history again, so they can recompute with the
                    // new usage or production choice.
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        private bool m_isProduction = false;

        /// <summary>
        /// Property to decide if the device usage or production have to be taken in account.
        /// true means account for production
        /// false means account for usage
        /// </summary>
        public bool IsProduction
        {
            get { return m_isProduction; }
            set
            {
                if (m_isProduction != value)
                {
                    m_isProduction = value;
                    FireEnergyHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        /// <summary>
        /// Return a dictionnary for energy consumption by tariffs
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> dictionnary = new Dictionary<int, double>();
            foreach (ElectricalDeviceTariff energyWithTariff in m_TypedProperties.TariffEnergyList)
            {
                // Keys come from either the Domovea tariff id or the device tariff id; if two
                // entries map to the same key, Add throws.
                dictionnary.Add((energyWithTariff.IsDomoveaTariff) ? energyWithTariff.DomoveaTariffId : energyWithTariff.TariffId, energyWithTariff.Energy);
            }
            return dictionnary;
        }

        public byte GetElectricalTariff()
        {
            return m_Tariff;
        }//method

        /// <summary>
        /// Electrical Energy. Energy is the time ad energy since counter were reset
        /// </summary>
        public virtual double Energy
        {
            get { return this.m_Energy; }
            set
            {
                // Negative readings are stored as their absolute value. The derived
                // ElectricalEnergy value is republished only when the stored value actually
                // changes.
                double positifValue = Math.Abs(value);
                if (m_Energy != positifValue)
                {
                    m_Energy = positifValue;

                    ElectricalEnergyData electricalEnergy = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                    {
                        {ENERGY, m_Energy},
                        {"ElectricalEnergy", electricalEnergy.ElectricalEnergy}
                    });
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalEnergy Energy change : " + m_Energy + " urn : " + Urn );
                    }
                }
            }
        }
  
        /// <summary>
        /// Set tariff of the device
        /// </summary>
        /// <param name="electricalTariff"></param>
        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff(byte electricalTariff)
        {
        }//method


        #region ResetCounterEvent implementation

        
        public void FireResetCounterEvent(string deviceUrn, string propertyName, object newCounterValue)
        {
            if (ResetCounterEvent != null)
            {
                ResetCounterEvent(deviceUrn, propertyName, newCounterValue);
            }
        }//method

        #endregion //ResetCounterEvent implementation

        // _subscriptionId
        public int SubscriptionId
        {
            get { return m_SubscriptionId;}
            set { m_SubscriptionId = value; }
        }

        /// <summary>
        /// Get the historisation of this device
        /// </summary>
        /// <returns></returns>
        public List<EnergyHistoryData> EnergyHistories
        {
            get { return m_TypedProperties.EnergyHistories; }
        }
        
        /// <summary>
        /// Get the historisation of energy for this device
        /// </summary>
        /// <param name="mode">the needed mode of energy history</param>
        /// <returns></returns>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            EnergyHistoriesData energyHistory = this.GetEnergyHistoryWithoutTotal(mode);
            energyHistory.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;
            return energyHistory;
        }

        /// <summary>
        /// Get the historisation of energy for this device without Total element
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData energyHistoriesData = new EnergyHistoriesData();

            switch (mode)
            {
                case HistoryMode.FromMidnight:
                    DateTime today = DateTime.Today;
                    lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
                        energyHistoriesData.EnergyHistory = this.m_TypedProperties.EnergyHistories.FindAll(
                            (EnergyHistoryData eHD) =>
                                eHD.Date.Day == today.Day && eHD.Date.Month == today.Month && (eHD.Date.Year == today.Year));
                    break;
                case HistoryMode.Last24Hours:
                    // The live list is returned, not a copy, so callers share it with this device
                    // and must lock on its SyncRoot.
                    energyHistoriesData.EnergyHistory = this.m_TypedProperties.EnergyHistories;
                    break;
                default:
                    energyHistoriesData.EnergyHistory= this.m_TypedProperties.EnergyHistories;
                    break;
            }
            return energyHistoriesData;
        }//method

        /// <summary>
        /// Update last 24 hours history of device
        /// </summary>
        /// <param name="lastEnergyValue">Energy read</param>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            DateTime now = DateTime.Now;

            // Only a real change of reading is recorded: the first reading after start only seeds
            // m_LastEnergyValue, and a zero reading or an unchanged value adds nothing to the
            // history.
            if (!Double.IsNaN(m_LastEnergyValue) && lastEnergyValue != 0 && m_LastEnergyValue != lastEnergyValue)
            {
                lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    //Find a history with same day and hour of now.
                    EnergyHistoryData history = this.m_TypedProperties.EnergyHistories.Find((EnergyHistoryData eHD) => eHD.Date.Day == now.Day && eHD.Date.Hour == now.Hour);

                    //If there is not such a history
                    if (ReferenceEquals(history, null))
                    {
                        //Save the last energy value. This set the counter to zero.
                        this.SaveData();

                        //create a new history.
                        history = new EnergyHistoryData();
                        //set the date of this history to the current date hour with an offset to 0 for seconds and minutes
                        history.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                        this.m_TypedProperties.EnergyHistories.Add(history);
                    }

                    //add energy to this history. 
                    //the energy added is = actual energy value - the last energy value.
                    //last energy value is initialised at device start and at history switch mode and after saving energy value.
                    double energyIncrement = lastEnergyValue - m_LastEnergyValue;
                    history.Energy += energyIncrement;
                    // The tariff cost is per kWh while energy is in Wh, hence the division by
                    // 1000. Example: 0.15 per kWh and 120 Wh gives 0.15 / 1000 * 120 = 0.018.
                    history.Cost += (m_CurrentTariffCost / 1000 * energyIncrement);

                    // 24 hours energy value for service computing is done here.
                    ElectricalEnergyData electricalEnergy = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValue("ElectricalEnergy", electricalEnergy.ElectricalEnergy);
                }
                lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // Some older than 24 hours energyHistories may need to be removed.
                    this.m_TypedProperties.EnergyHistories.RemoveAll((EnergyHistoryData eHD) => now - eHD.Date > System.TimeSpan.FromHours(24.0));
                    // Some newer than now energyHistories may need to be removed.
                    this.m_TypedProperties.EnergyHistories.RemoveAll((EnergyHistoryData eHd) => now < eHd.Date);
                }
            }

            // Listeners are notified on every call, including calls that added nothing to the
            // history. A zero reading leaves the previous baseline in place.
            this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        /// <summary>
        /// Clears the history by clearing the energyHistories property List.
        /// This function is called when "Reset Data" checkbox is checked. (Device Plug-In Part)
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
            {
                this.m_TypedProperties.EnergyHistories.Clear();
                this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }


        public int CurrentTariffId { get; private set; }
        protected double m_CurrentTariffCost = 0;
        public double CurrentTariffCost
        {
            get { return m_CurrentTariffCost; }
            private set { m_CurrentTariffCost = value; }
        }

        /// <summary>
        /// Method to update tariff information
        /// </summary>
        /// <param name="tariffId"></param>
        /// <param name="tariffCost"></param>
        public void UpdateTariff(int tariffId, Double tariffCost)
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;
            // Tariff changes only when the id matches a known tariff; the cost is stored either
            // way.
            if (TariffsBO != null)
            {
                TariffBO matchingTariff = TariffsBO.FirstOrDefault(t => (t.ID == tariffId));
                if (matchingTariff != null)
                {
                    // Convert.ToByte throws if DeviceTariffId is outside 0 to 255.
                    Tariff = Convert.ToByte(matchingTariff.DeviceTariffId);
                }
            }
        }//method


        #region IElectricalUsage Members

        /// <summary>
        /// Return the measure type dedicated to this device
        /// </summary>
        public MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }

        #endregion


        /// <summary>
        ///  Save last 24 hours in metadata
        /// </summary>
        public void SaveData()
        {
            try
            {
                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(this.m_DeviceID);
                XmlElement dataElement = device.ConfigurationElement["Data"];
                if (dataElement == null)
                {
                    // No Energy saved in the past.
                    dataElement = device.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    device.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    // remove all last day's energy saved once.
                    dataElement.RemoveAll();
                }
                
                lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
                    // foreach energyHistories save data in historisation.
                    this.m_TypedProperties.EnergyHistories.ForEach(delegate(EnergyHistoryData history)
                    {
                        XmlElement parameterNode = device.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                        //date attribute
                        XmlAttribute idAttribute = device.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                        // Invariant formats are used so that ReadData can parse these values back
                        // on any machine culture.
                        idAttribute.Value = history.Date.ToString(DateTimeFormatInfo.InvariantInfo);
                        //Cost attribute
                        XmlAttribute energyCost = device.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                        energyCost.Value = history.Cost.ToString(NumberFormatInfo.InvariantInfo);

                        XmlElement valueNode = device.ConfigurationElement.OwnerDocument.CreateElement("Value");
                        valueNode.InnerText = history.Energy.ToString(NumberFormatInfo.InvariantInfo);


                        parameterNode.Attributes.Append(idAttribute);
                        parameterNode.Attributes.Append(energyCost);
                        parameterNode.AppendChild(valueNode);

                        dataElement.AppendChild(parameterNode);
                    });

                DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, false);
            }
            catch (Exception ex)
            {
                // A failed save is only logged at Info level and never propagates to the caller.
                logger.Info("AElectricalDevice SaveData", ex);
            }
        }//method

        /// <summary>
        /// Load last 24 hours from metadata 
        /// </summary>
        public void ReadData()
        {
            try
            {
                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(this.m_DeviceID);
                XmlElement dataElement = device.ConfigurationElement["Data"];
                if (dataElement != null)
                {
                    //read energy data
                    XmlNodeList lastDayEnergyList = dataElement.GetElementsByTagName("Parameter");
                    lock (((System.Collections.ICollection)this.m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // The in-memory history is replaced only when a Data element exists;
                        // without one, the current list is left as it is.
                        m_TypedProperties.EnergyHistories.Clear();
                        foreach (XmlNode lastDayEnergy in lastDayEnergyList)
                        {
                            XmlElement lastDayEnergyElement = (XmlElement)lastDayEnergy;

                            // Entries missing an id, a cost or a leading Value element are skipped
                            // silently.
                            if (lastDayEnergyElement.Attributes["id"] != null
                                && lastDayEnergyElement.Attributes["cost"] != null 
                                && lastDayEnergyElement.FirstChild != null && lastDayEnergyElement.FirstChild.Name == "Value")
                            {
                                // Any parse failure jumps to the catch, leaving only the entries
                                // added before it in the list.
                                DateTime date = DateTime.Parse(lastDayEnergyElement.Attributes["id"].Value, DateTimeFormatInfo.InvariantInfo);
                                // Entries 24 hours old or older are dropped on load, matching the
                                // pruning in UpdateNewHistoryEntries.
                                if (DateTime.Now - date < TimeSpan.FromHours(24))
                                {
                                    Double energyCost = Double.Parse(lastDayEnergyElement.Attributes["cost"].Value, NumberFormatInfo.InvariantInfo);
                                    Double energy = Double.Parse(lastDayEnergyElement.FirstChild.InnerText, NumberFormatInfo.InvariantInfo);
                                    EnergyHistoryData eHD = new EnergyHistoryData();
                                    eHD.Date = date;
                                    eHD.Cost = energyCost;
                                    eHD.Energy = energy;
                                    m_TypedProperties.EnergyHistories.Add(eHD);
                                }
                            }
                        }
                        this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
                        ElectricalEnergyData electricalEnergy = GetElectricalEnergy();
                        m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", electricalEnergy.ElectricalEnergy);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("AElectricalDevice ReadData", ex);
            }

        } //method

        public void Reset24EnergyField()
        {
            m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", 0.0);
        }//method

        /// <summary>
        /// List of Domovea's tariffs: which will contains, for each, their device's tariffs
        /// </summary>
        private List<TariffBO> m_TariffsBO = new List<TariffBO>();
        /// <summary>
        /// List of Domovea's tariffs: which will contains, for each, their device's tariffs
        /// </summary>
        public List<TariffBO> TariffsBO
        {
            get { return m_TariffsBO; }
            set
            {
                m_TariffsBO = value;
                // Assigning the list re-links every tariff energy entry to the new tariffs. A null
                // list is stored, but the entries keep their old links.
                UpdateEnergyWithTariff(value);
            }
        }

        /// <summary>
        /// Change all havingDeviceTariffs by looking at all his matching tariffsBO
        /// Then fire event to those whom subscribe so that they update those values too
        /// </summary>
        /// <param name="tariffs"></param>
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            if(tariffs != null)
            {
                lock(((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(energyWithTariff =>
                        {
                            // The device tariff id is the join key; if several tariffs share it,
                            // the first match is used.
                            var matchingTariff = tariffs.Find(tariff => tariff.DeviceTariffId == energyWithTariff.TariffId);
                            if(matchingTariff != null)
                            {
                                // Entries without a match are reset, so a tariff removed from the
                                // list no longer maps to a Domovea id.
                                energyWithTariff.IsDomoveaTariff = true;
                                energyWithTariff.DomoveaTariffId = matchingTariff.ID;
                            }
                            else
                            {
                                energyWithTariff.IsDomoveaTariff = false;
                                energyWithTariff.DomoveaTariffId = 0;
                            }
                        });
                    this.m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }//method

        /// <summary>
        /// Fired when the tariffs list of the device has changed
        /// </summary>
        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged;

        /// <summary>
        /// Call this function to fire TariffsListChanged event.
        /// </summary>
        public void FireTariffsListEvent()
        {
            if (TariffsListChanged == null)
                return;
            TariffsListChanged(this, ENERGY, m_TypedProperties.TariffEnergyList);
        }

    } //class
} //namespace
