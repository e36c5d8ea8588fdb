/*
 * Models an electric meter device that tracks power, tariff, instant cost and a cost-threshold
 * flag, and keeps a rolling 24-hour list of hourly energy entries with their costs. Counter
 * readings enter through UpdateNewHistoryEntries, which turns the difference from the previous
 * reading into energy and cost for the current hour, prunes old entries and republishes today's
 * total under ENERGY. UpdateTariff stores the current tariff cost, recomputes the instant cost and
 * threshold flag, and maps the tariff to a device tariff byte. The cost threshold and reading mode
 * come from configuration XML at construction or from SetMetadata, and SaveData and ReadData
 * persist the history in the device configuration. The history and tariff members use
 * m_TypedProperties, which only InitializeDeviceProperties assigns, and every change to the
 * history list locks that list's SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using System.IO.Compression;
using Braroren.Framework.IO.Compression;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// This abstract class represent a generic electric counter 
    /// </summary>
    public abstract class AElectricMeter : ABasicDevice, IElectricMeter
    {
        #region Constant Fields

        /// <summary>
        /// The threshold metadata key
        /// </summary>
        private static readonly string THRESHOLD_METADATA = "MaximumDevisePerDayValue";
        
        /// <summary>
        /// One static logger is shared by all meters, and each debug message is built only after
        /// checking IsDebugEnabled.
        /// </summary>
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #region events

        /// <summary>
        /// Backing delegate for ResetCounterEvent; its add and remove accessors are Synchronized,
        /// so subscription changes lock on the instance, and only FireResetCounterEvent raises it.
        /// </summary>
        private ResetCounterEventHandler m_ResetCounterEvent;
        public event ResetCounterEventHandler ResetCounterEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_ResetCounterEvent += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_ResetCounterEvent -= value; }
        }

        #endregion

        private const byte NOTARIFFAVALABLE = 0;

        #region Implementation of IElectricalTariffIndicationService

        #region Properties

        /// <summary>
        /// Typed view of the same object as m_Properties, cast in InitializeDeviceProperties; it
        /// owns EnergyHistories and TariffEnergyList, whose SyncRoot objects serve as this class's
        /// locks.
        /// </summary>
        protected Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ElectricalEnergyProperties m_TypedProperties;

        /// <summary>
        /// Device tariff index, published as the "Tariff" property through the Tariff setter;
        /// TariffStatus and GetElectricalTariff return the same value.
        /// </summary>
        protected byte m_Tariff;

        protected Dictionary<byte, double> m_EnergyValues;

        /// <summary>
        /// Gets  The Electrical tariff value
        /// </summary>
        public virtual byte TariffStatus
        {
            get
            {
                return m_Tariff;
            }
        }

        public virtual byte Tariff
        {
            get
            {
                return m_Tariff;
            }
            set
            {
                // Only a real change writes to the property store and logs, so setting the same
                // tariff again publishes nothing.
                if (m_Tariff != value)
                {
                    m_Tariff = value;

	                m_Properties.ModifyPropertyValue("Tariff", m_Tariff);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalTariff Tariff change : " + m_Tariff + " urn : " + this.Urn);
                    }
                }
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Backing field for IsProduction; a change re-raises the history event, but ElectricalType
        /// does not depend on it.
        /// </summary>
        private bool m_isProduction;

        #endregion

        #endregion

        /// <summary>
        /// Both constructors read the reading mode and cost threshold from the configuration XML
        /// right after the base constructor runs; parse errors are logged and defaulted inside
        /// ReadMetadataValues, so they do not escape the constructor.
        /// </summary>
        protected AElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            this.ReadMetadataValues(xmlDoc);
        }

        protected AElectricMeter(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            this.ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// A device test only triggers the subclass's DynamicBoost action.
        /// </summary>
        public override void TestDevice()
        {
            this.DynamicBoost();
        }

        /// <summary>
        /// Exposed as a device action named "DynamicBoost"; each concrete meter supplies the
        /// behavior.
        /// </summary>
        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();

        #region Implementation of IElectricalPowerIndicationService

        #region Properties

        /// <summary>
        /// Starts as NaN, and NaN compares unequal to every value, so the first assigned power is
        /// always published.
        /// </summary>
        protected double m_Power = Double.NaN;

        /// <summary>
        /// Gets the Electrical power value
        /// </summary>
        public virtual double Power
        {
            get
            {
                return m_Power;

            }
            set
            {
                //Due to the electricMeters provides Power accurate to the 1/100th (precision)
                double correctedValue = Math.Round(value, 2);

                // The stored value is compared after rounding, so a change from 1.234 to 1.231
                // rounds to 1.23 both times and publishes nothing.
                if (m_Power != correctedValue)
                {
                    m_Power = correctedValue;
                    m_Properties.ModifyPropertyValue(AElectricMeter.POWER, m_Power);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower Power change : " + m_Power + " urn : " + this.Urn);
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Recomputes the cost of every hourly entry: it finds the subscription tariff in effect at
        /// the entry's date, loads that tariff's cost history, picks the cost in effect at the same
        /// date, and sets cost = tariffCost / 1000 * energy. For example, a cost of 150 and an
        /// energy of 2 give 0.3.
        /// </summary>
        public void RefreshCostsForLast24( SubscriptionBOV2 subscription )
        {
            // The history lock is held for the whole loop, including the data-layer calls and the
            // decompression done for each entry.
            lock( ((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot )
            {
                foreach( var history in m_TypedProperties.EnergyHistories )
                {
                    if( history == null )
                        continue;

                    // The subscription's tariff history is decompressed and parsed again for each
                    // entry, not once per call.
                    var tariffHistoryZippedData = subscription.TariffChangesHistory;

                    var tariffHistoryUnzippedData = UnzipData( tariffHistoryZippedData );

                    var tariffHistory = SubscriptionParseHelper.Parse( tariffHistoryUnzippedData );

                    int tariffId = -1;
                    // The last key not later than the entry date wins, so with keys in ascending
                    // order, changes at 08:00 to id 3 and at 14:00 to id 5 give id 3 for a 10:00
                    // entry.
                    foreach( var tariff in tariffHistory )
                        if( tariff.Key <= history.Date )
                            tariffId = tariff.Value;

                    // An entry dated before any tariff change keeps its existing cost.
                    if( tariffId < 0 )
                        continue;

                    var tariffCostHistoryZippedData = DALAccessor.Instance.DataLayer.GetTariffCostHistory( tariffId );

                    var tariffCostHistoryUnzippedData = UnzipData( tariffCostHistoryZippedData );

                    var tariffCostHistory = TariffParseHelper.Parse( tariffCostHistoryUnzippedData );

                    double tariffCost = -1;
                    foreach( var tariffCostAssociation in tariffCostHistory )
                        if( tariffCostAssociation.Key <= history.Date )
                            tariffCost = tariffCostAssociation.Value;

                    // When no cost is yet in effect at the entry date, the last entry of the cost
                    // history is used.
                    if( tariffCost < 0 )
                        tariffCost = tariffCostHistory.LastOrDefault( c => true ).Value;

                    history.Cost = tariffCost / 1000 * history.Energy;
                }
            }

            // Refresh values
            this.m_Properties.ModifyPropertyValue( ENERGY, GetElectricalEnergy().ElectricalEnergy );
            // After the lock is released, today's total is republished and history listeners are
            // notified, even if no cost changed.
            this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        /// <summary>
        /// A null input throws, and an empty array returns an empty string without decompressing;
        /// any other input is decompressed and decoded as UTF-8.
        /// </summary>
        public static string UnzipData( byte[] data )
        {
            if( data == null )
                throw new ArgumentNullException( "data" );

            if( data.Length == 0 )
                return string.Empty;

            var buffer = DataZipper.UnzipData( data );
            return System.Text.Encoding.UTF8.GetString( buffer, 0, buffer.Length );
        }

        /// <summary>
        /// Scans every "Parameter" element, so a later element with the same id overrides an
        /// earlier one. If there are no Parameter elements, the reading mode becomes Autonomous and
        /// the threshold keeps its current value. If Parameter elements exist but none has id
        /// "ReadingMode", the mode keeps its prior value.
        /// </summary>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList metadataList = xmlDoc.GetElementsByTagName("Parameter");

                if (metadataList != null && metadataList.Count > 0)
                {
                    foreach (XmlNode metadataNode in metadataList)
                    {
                        if (metadataNode.Attributes["id"] != null && metadataNode.Attributes["id"].Value.Equals("ReadingMode"))
                        {
                            // Enum.Parse accepts an enum name or a numeric string and throws on an
                            // unknown name; the catch below handles that.
                            ReadingMode readingMode = (ReadingMode)Enum.Parse(typeof(ReadingMode), metadataNode["Value"].InnerText);
                            m_ReadingMode = readingMode;
                        }
                        else if (metadataNode.Attributes["id"] != null && metadataNode.Attributes["id"].Value.Equals(
                            THRESHOLD_METADATA ))
                        {
                            // Parsed with the invariant culture, so "12.5" means 12.5 whatever the
                            // server locale is.
                            this.m_CostThreshold = Double.Parse(metadataNode["Value"].InnerText, NumberFormatInfo.InvariantInfo);
                        }
                    }
                }
                else
                {
                    m_ReadingMode = ReadingMode.Autonomous;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null document, a missing Value child or a bad number,
                // resets both the mode and the threshold, which overwrites values already parsed
                // in this call.
                logger.Error("AElectricMeter ReadReadingMode", ex);
                m_ReadingMode = ReadingMode.Autonomous;
                m_CostThreshold = 0;
            }
        }

        #region Public Methods

        /// <summary>
        /// Returns the same rounded value as the Power getter.
        /// </summary>
        public double GetElectricalPower()
        {
            return m_Power;
        }

        #region events

        #region Fields

        /// <summary>
        /// Stays -1 until SubscriptionId is assigned; the property does no validation.
        /// </summary>
        protected int m_SubscriptionId = -1;

        /// <summary>
        /// Defaults to true; changing IsUsageTotal re-raises the history event.
        /// </summary>
        private bool m_isUsageTotal = true;

        /// <summary>
        /// Counter baseline used to compute energy deltas; NaN means no baseline yet, so the first
        /// reading only sets the baseline.
        /// </summary>
        protected double m_LastEnergyValue = Double.NaN;

        #endregion

        #region Energy

        public virtual double Energy
        {
            get
            {
                return m_Energy;
            }
            set
            {
                // Negative readings are stored as positive, so -5 becomes 5.
                var abs_value = Math.Abs(value);
                if (m_Energy != abs_value)
                {
                    m_Energy = abs_value;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricMeter Energy change : " + m_Energy + " urn : " + this.Urn);
                    }
                    // The published daily value is the sum of today's hourly history entries, not
                    // m_Energy itself.
                    var newValue = GetElectricalEnergy();

                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                    {
                        { ENERGY, m_Energy },
                        { ENERGY, newValue.ElectricalEnergy }
                    });
                }
            }
        }

        /// <summary>
        /// Starts empty; the TariffsBO setter replaces it and remaps the tariff energy list.
        /// </summary>
        private List<TariffBO> m_TariffsBO = new List<TariffBO>();

        protected double m_Energy = Double.NaN;

        #endregion

        #region ReadingMode

        /// <summary>
        /// Set from the configuration XML; the setter only logs and does not publish a device
        /// property.
        /// </summary>
        protected ReadingMode m_ReadingMode;

        /// <summary>
        /// Gets or set the reading mode (autonomous, production, consumption)
        /// </summary>
        public virtual ReadingMode ReadingMode
        {
            get
            {
                return m_ReadingMode;
            }
            set
            {
                if (m_ReadingMode != value)
                {
                    m_ReadingMode = value;

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricMeter ReadingMode change : " + m_ReadingMode + " urn : " + this.Urn);
                    }
                }
            }
        }
        #endregion

        #region ThresoldStatus

        /// <summary>
        /// Compared against InstantCost. Until a threshold is read, it stays 0, so any positive
        /// instant cost sets the threshold flag.
        /// </summary>
        protected double m_CostThreshold;

        /// <summary>
        /// Tariff cost from UpdateTariff, divided by 1000 in both the instant cost and the hourly
        /// history cost.
        /// </summary>
        protected double m_CurrentTariffCost;


        private bool m_ThresoldStatus;


        /// <summary>
        /// Get et set threshold status 
        /// <c>true</c>  if the threshold is overflow </c> otherwise false </c>.
        /// </summary>
        public virtual bool ThresoldStatus
        {
            get
            {
                return m_ThresoldStatus;
            }
            set
            {
                // On a change, the flag is stored under FLOWTHRESHOLDSTATUS and is also raised as
                // a Command message under POWERTHRESHOLDSTATUS.
                if (m_ThresoldStatus != value)
                {
                    m_ThresoldStatus = value;

                    this.m_Properties.ModifyPropertyValue(AElectricMeter.FLOWTHRESHOLDSTATUS, m_ThresoldStatus);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower ThresoldStatus change : " + m_ThresoldStatus.ToString() + " urn : " + this.Urn);
                    }

                    FirePropertyChangedEvent(AElectricMeter.POWERTHRESHOLDSTATUS, m_ThresoldStatus, FieldBusMessageType.Command);
                }
            }
        }

        public bool GetThresholdStatus()
        {
            return m_ThresoldStatus;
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
                // The value is rounded to 2 decimals before taking the absolute value, so -1.237
                // becomes 1.24.
                var absValue = Math.Abs(Math.Round(value, 2));
                if (m_InstantCost != absValue)
                {
                    m_InstantCost = absValue;
                    this.m_Properties.ModifyPropertyValue("InstantCost", m_InstantCost); 

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AElectricalPower InstantCost change : " + m_InstantCost + " urn : " + this.Urn);
                    }
                }
            }
        }

        public double GetInstantCost()
        {
            return m_InstantCost;
        }


        /// <summary>
        /// Projects the current power over a full day: a cost of 150 and a power of 2 give 150 /
        /// 1000 * 2 * 24 = 7.2. A NaN power yields NaN.
        /// </summary>
        protected void ComputeInstantCost()
        {
            InstantCost = m_CurrentTariffCost / 1000 * m_Power * 24;
        }

        /// <summary>
        /// The comparison is strict, so a cost equal to the threshold leaves the flag false. It
        /// must run after ComputeInstantCost so that it sees the new cost.
        /// </summary>
        protected void CheckThresholdSate()
        {
            this.ThresoldStatus = (this.InstantCost > m_CostThreshold);
        }

        #endregion

        #region Implementation of IElectricalEnergyIndicationService

        /// <summary>
        /// Subscribers receive a history snapshot together with ElectricalType, which is always
        /// ElectricalConsomation.
        /// </summary>
        public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange;

        /// <summary>
        /// Gets  The Electrical Energy values
        /// </summary>
        public ElectricalEnergyData ElectricalEnergy
        {
            get
            {
                return this.GetElectricalEnergy();
            }
        }

        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            if (EnergyHistoriesDataChange != null)
            {
                EnergyHistoriesDataChange(newEnergyHistoriesData, ElectricalType);
            }
        }

        /// <summary>
        /// The total starts from 0 rather than NaN, so an empty day yields 0. Only entries dated
        /// today are summed, for example hours at 01:00 and 02:00 holding 1.5 and 2 give 3.5.
        /// </summary>
        public ElectricalEnergyData GetElectricalEnergy()
        {
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(Double.NaN);

            EnergyHistoriesData energyHistoryWithoutTotal = this.GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);

            ElectricalEnergy.ElectricalEnergy = 0;
            energyHistoryWithoutTotal.EnergyHistory.ForEach(delegate(EnergyHistoryData eHD)
            {
                ElectricalEnergy.ElectricalEnergy += eHD.Energy;
            });

            return ElectricalEnergy;
        }

        public bool IsUsageTotal
        {
            get { return m_isUsageTotal; }
            // On a change, pushes today's history with tariff totals to subscribers; an unchanged
            // value does nothing.
            set
            {
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    this.FireEnergyHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        public bool IsProduction
        {
            get { return m_isProduction; }
            set
            {
                if (m_isProduction != value)
                {
                    m_isProduction = value;
                    this.FireEnergyHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }


        /// <summary>
        /// Each tariff energy is keyed by its mapped tariff ID when the flag is set, or by the
        /// device tariff id otherwise. Dictionary.Add throws if two entries resolve to the same
        /// key.
        /// </summary>
        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> consumptionByTariff = new Dictionary<int, double>();
            foreach (ElectricalDeviceTariff tariffEnergy in m_TypedProperties.TariffEnergyList)
            {
                consumptionByTariff.Add(tariffEnergy.IsDomoveaTariff ? tariffEnergy.DomoveaTariffId : tariffEnergy.TariffId, tariffEnergy.Energy);
            }

            return consumptionByTariff;
        }

        #endregion

        #region Implementation of IElectricMeter

        public byte GetElectricalTariff()
        {
            return this.m_Tariff;
        }
        
        /// <summary>
        /// Empty virtual device action; concrete meters override it to change the tariff on the
        /// device.
        /// </summary>
        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff(Byte electricalTariff)
        {
        }

        /// <summary>
        /// Implementation of IElectricMeter, fire an event for resetting a value
        /// </summary>
        /// <param name="deviceUrn">device who the reset property belongs to</param>
        /// <param name="propertyName">name of the reset property</param>
        /// <param name="newCounterValue">he new value</param>
        public void FireResetCounterEvent(string deviceUrn, string propertyName, Object newCounterValue)
        {
            // Raised only when at least one handler is subscribed.
            if (m_ResetCounterEvent != null)
            {
                m_ResetCounterEvent(deviceUrn, propertyName, newCounterValue);
            }
        }

        #endregion

        #region Tariff

        public int CurrentTariffId
        {
            get;
            private set;
        }

        public double CurrentTariffCost
        {
            get { return m_CurrentTariffCost; }
            private set { m_CurrentTariffCost = value; }
        }

        /// <summary>
        /// Stores the id and cost, recomputes the instant cost, then the threshold flag, then looks
        /// up the tariff by ID in TariffsBO and publishes its DeviceTariffId as Tariff. An unknown
        /// id leaves Tariff unchanged, and Convert.ToByte throws OverflowException for values
        /// outside 0 to 255.
        /// </summary>
        public void UpdateTariff( int tariffId, double tariffCost )
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;
            ComputeInstantCost();
            CheckThresholdSate();

            if (this.TariffsBO == null)
            {
                return;
            }
            var tariff = this.TariffsBO.FirstOrDefault(t => t.ID == tariffId);
            if (tariff != null)
            {
                this.Tariff = System.Convert.ToByte( tariff.DeviceTariffId );
            }
        }
        #endregion

        #region Subscription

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

        #endregion

        /// <summary>
        /// Always consumption, regardless of IsProduction.
        /// </summary>
        public Braroren.Open.Common.Enumerations.MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }

        /// <summary>
        /// Loads the device record, reuses or creates its "Data" child and clears it, then writes
        /// one "Parameter" per history entry: the date goes in "id", the cost in "cost", and the
        /// energy in a "Value" child, all in invariant format. It then stores the record. Errors
        /// are logged at Info level and swallowed.
        /// </summary>
        public void SaveData()
        {
            try
            {
                var deviceBO = DALAccessor.Instance.DataLayer.GetDeviceByID(this.m_DeviceID);
                XmlElement dataElement = deviceBO.ConfigurationElement["Data"];
                if (dataElement == null)
                {
                    dataElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    deviceBO.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    // RemoveAll removes the existing child entries and also any attributes on the
                    // Data element.
                    dataElement.RemoveAll();
                }

                lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    this.m_TypedProperties.EnergyHistories.ForEach(delegate(EnergyHistoryData history)
                    {
                        XmlElement parameterElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Parameter");

                        XmlAttribute dateAttribute = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                        // The invariant-culture date string is parsed back by ReadData with the
                        // same provider.
                        dateAttribute.Value = history.Date.ToString(DateTimeFormatInfo.InvariantInfo);

                        XmlAttribute costAttribute = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                        costAttribute.Value = history.Cost.ToString(NumberFormatInfo.InvariantInfo);

                        XmlElement valueElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Value");
                        valueElement.InnerText = history.Energy.ToString(NumberFormatInfo.InvariantInfo);

                        parameterElement.Attributes.Append(dateAttribute);
                        parameterElement.Attributes.Append(costAttribute);
                        parameterElement.AppendChild(valueElement);

                        dataElement.AppendChild(parameterElement);
                    });
                }

                DALAccessor.Instance.DataLayer.SetDeviceMetadata(deviceBO, false);
            }
            catch (Exception ex)
            {
                logger.Info("AElectricalDevice SaveData", ex);
            }
        }

        /// <summary>
        /// Replaces the in-memory history with the persisted entries that are less than 24 hours
        /// old. An entry is skipped unless it has both "id" and "cost" attributes and its first
        /// child is "Value". Errors are logged, and any entries already added stay in the list.
        /// </summary>
        public void ReadData()
        {
            try
            {
                DeviceBO deviceBO = DALAccessor.Instance.DataLayer.GetDeviceByID(this.m_DeviceID);
                XmlElement dataElement = deviceBO.ConfigurationElement["Data"];

                if (dataElement != null)
                {
                    XmlNodeList parameterList = dataElement.GetElementsByTagName("Parameter");

                    lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        this.m_TypedProperties.EnergyHistories.Clear();

                        foreach (XmlNode parameter in parameterList)
                        {
                            XmlElement parameterElement = ((XmlElement)parameter);
                            if (parameterElement.Attributes["id"] != null
                                && parameterElement.Attributes["cost"] != null
                                && parameterElement.FirstChild != null
                                && parameterElement.FirstChild.Name == "Value")
                            {
                                DateTime date = DateTime.Parse(parameterElement.Attributes["id"].Value, DateTimeFormatInfo.InvariantInfo);

                                //Permits Only valid Data
                                if (DateTime.Now - date < TimeSpan.FromHours(24))
                                {
                                    double costElement = Double.Parse(parameterElement.Attributes["cost"].Value, NumberFormatInfo.InvariantInfo);
                                    double energyElement = Double.Parse(parameterElement.FirstChild.InnerText, NumberFormatInfo.InvariantInfo);

                                    EnergyHistoryData energyHistory = new EnergyHistoryData();

                                    energyHistory.Date = date;
                                    energyHistory.Cost = costElement;
                                    energyHistory.Energy = energyElement;

                                    m_TypedProperties.EnergyHistories.Add(energyHistory);
                                }
                            }
                        }

                        // The notification and today's republished total are issued while the
                        // history lock is still held.
                        this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();

                        var newValue = this.GetElectricalEnergy();
                        this.m_Properties.ModifyPropertyValue(ENERGY, newValue.ElectricalEnergy);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("AElectricalDevice ReadData", ex);
            }
        }

        /// <summary>
        /// Only zeroes the published ENERGY value; the history is kept, so the next recomputation
        /// publishes today's sum again.
        /// </summary>
        public void Reset24EnergyField()
        {
            this.m_Properties.ModifyPropertyValue(ENERGY, 0d);
        }

        /// <summary>
        /// Returns the live list, not a copy; this class locks the list's SyncRoot around every
        /// change it makes.
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories
        {
            get
            {
                return m_TypedProperties.EnergyHistories;
            }
        }

        /// <summary>
        /// Same as GetEnergyHistoryWithoutTotal, with the per-tariff totals attached as the live
        /// TariffEnergyList.
        /// </summary>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            EnergyHistoriesData energyHistory = this.GetEnergyHistoryWithoutTotal(mode);
            energyHistory.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;

            return energyHistory;
        }

        /// <summary>
        /// FromMidnight returns a new list of today's entries, built under the lock. Any other mode
        /// returns the live history list itself, without locking.
        /// </summary>
        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData energyHistory = new EnergyHistoriesData();

            switch (mode)
            {
                case HistoryMode.FromMidnight:
                    lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        energyHistory.EnergyHistory = m_TypedProperties.EnergyHistories.FindAll(delegate(EnergyHistoryData eHD)
                        {
                            // Compares the calendar date and reads DateTime.Now again for each
                            // entry.
                            return (eHD.Date.Day == DateTime.Now.Day && eHD.Date.Month == DateTime.Now.Month && eHD.Date.Year == DateTime.Now.Year);
                        });
                    }
                    break;

                default:
                    energyHistory.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }

            return energyHistory;
        }

        /// <summary>
        /// Adds the counter delta to the current hour's entry. For example, a baseline of 1000, a
        /// reading of 1003.5 and a cost of 150 add 3.5 to the energy and 150 / 1000 * 3.5 = 0.525
        /// to the cost.
        /// </summary>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            var now = DateTime.Now;
            // No entry is recorded when there is no baseline yet, when the reading is 0, or when
            // the reading equals the baseline.
            if (!Double.IsNaN(m_LastEnergyValue) && lastEnergyValue != 0 && m_LastEnergyValue != lastEnergyValue)
            {//we must not save the first value to the history so as the last internal counter value

                lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // The lookup matches the day-of-month and hour only, not the month or year.
                    EnergyHistoryData energyHD = m_TypedProperties.EnergyHistories.Find(eHD => 
                        eHD.Date.Day == now.Day 
                        && eHD.Date.Hour == now.Hour
                    );

                    if (energyHD == null)
                    {
                        // The current list is persisted before the new hour's entry is added, so
                        // the saved data holds only the earlier hours.
                        SaveData();
                        energyHD = new EnergyHistoryData();
                        //we store energy for each hour
                        energyHD.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                        // New entries are dated at the start of the hour and accumulate every
                        // delta received within that hour.
                        m_TypedProperties.EnergyHistories.Add(energyHD);
                    }

                    double lastEnergy = lastEnergyValue - m_LastEnergyValue;
                    energyHD.Energy += lastEnergy;
                    energyHD.Cost += m_CurrentTariffCost / 1000 * lastEnergy;
                
                    ElectricalEnergyData newValue = this.GetElectricalEnergy();
                    m_Properties.ModifyPropertyValue(ENERGY, newValue.ElectricalEnergy);
                }
            }

            //collect only electric power consumption for the last 24h 
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                // Drops entries older than 24 hours and any dated in the future, for example after
                // the clock moves back.
                m_TypedProperties.EnergyHistories.RemoveAll(eHd => now - eHd.Date > TimeSpan.FromHours(24));
                m_TypedProperties.EnergyHistories.RemoveAll(eHd => now < eHd.Date);
            }

            // Listeners are notified on every call, even when no delta was recorded.
            this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            // The baseline is updated only for non-zero readings, so a zero reading leaves the
            // previous baseline in place.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }
        /// <summary>
        /// Clears the history and notifies listeners inside the lock; the published ENERGY value is
        /// not changed here.
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((System.Collections.ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                m_TypedProperties.EnergyHistories.Clear();
                this.m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region Implementation of IMetaDataService

        /// <summary>
        /// The base class handles the metadata first. A threshold change is then parsed with the
        /// invariant culture, and the flag is rechecked at once; a malformed value makes
        /// Double.Parse throw to the caller.
        /// </summary>
        public override void SetMetadata(string metadataId, string metadataValue)
        {
            base.SetMetadata(metadataId, metadataValue);

            if (metadataId == THRESHOLD_METADATA)
            {
                this.m_CostThreshold = Double.Parse(metadataValue, NumberFormatInfo.InvariantInfo);

                CheckThresholdSate();
            }
        }
        #endregion


        #region Implementation of IElectricalEnergyService

        /// <summary>
        /// A null list is stored as given, but the remap is skipped; UpdateTariff returns early
        /// when the list is null.
        /// </summary>
        public List<TariffBO> TariffsBO
        {
            get
            {
                return m_TariffsBO;
            }
            set
            {
                m_TariffsBO = value;
                UpdateEnergyWithTariff(value);
            }
        }

        /// <summary>
        /// For each tariff energy entry, finds a TariffBO whose DeviceTariffId equals the entry's
        /// TariffId. A match sets the flag and records the TariffBO ID; no match clears the flag
        /// and sets the ID to 0. A change notification is then raised inside the lock.
        /// </summary>
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            if (tariffs != null)
            {
                lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(delegate(ElectricalDeviceTariff energyWithTariff)
                    {
                        TariffBO tariffFound = tariffs.Find(delegate(TariffBO tariff)
                        {
                            return tariff.DeviceTariffId == energyWithTariff.TariffId;
                        });

                        if (tariffFound != null)
                        {
                            energyWithTariff.IsDomoveaTariff = true;
                            energyWithTariff.DomoveaTariffId = tariffFound.ID;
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
        }

        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged;

        /// <summary>
        /// Sends the live tariff energy list under the ENERGY property name, only when there are
        /// subscribers.
        /// </summary>
        public void FireTariffsListEvent()
        {
            if (TariffsListChanged != null)
            {
                TariffsListChanged(this, AElectricMeter.ENERGY, m_TypedProperties.TariffEnergyList);
            }
        }

        #endregion


        /// <summary>
        /// The initial property values come from the current fields: Power is NaN, InstantCost is 0
        /// and ThresoldStatus is false unless set earlier, while both energy entries start at 0.
        /// The history list is created with room for 24 entries, one per hour.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            var dataObject = new Dictionary<string, object>
                {
                    { "ElectricalEnergy", 0d },
                    { AElectricMeter.ENERGY, 0d } ,
                    { "InstantCost", InstantCost},
                    { AElectricMeter.POWER, Power },
                    { AElectricMeter.FLOWTHRESHOLDSTATUS, ThresoldStatus },
                    { "Tariff", Tariff },
                };

            this.m_Properties = new ElectricalEnergyProperties(
                this.m_Urn,
                BasicType.ElectricMeter,
                dataObject,
                new Dictionary<string, string>(),
                new List<EnergyHistoryData>(24),
                new List<ElectricalDeviceTariff>());

            // Same object as m_Properties; the history and tariff members above use this typed
            // view.
            this.m_TypedProperties = (Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ElectricalEnergyProperties)m_Properties;
        }
    }
}
