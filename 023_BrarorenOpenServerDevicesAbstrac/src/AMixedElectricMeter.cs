/*
 * Models an electric meter that can either consume or produce. It keeps power, energy, tariff and
 * cost values and publishes each change through the shared property bag. Counter readings enter
 * through UpdateNewHistoryEntries, which turns successive readings into deltas in hourly buckets
 * covering the last 24 hours, prunes old buckets and refreshes the since-midnight total published
 * as ElectricalEnergy. UpdateTariff recomputes the instant cost and the threshold status, and
 * RefreshCostsForLast24 reprices the buckets from stored tariff histories. SaveData and ReadData
 * persist the buckets in the device's configuration XML, and every history access locks the list's
 * SyncRoot after InitializeDeviceProperties has created it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System.Xml;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AMixedElectricMeter : ABasicDevice, IMixedElectricMeter
    {
        #region Constant
        /// <summary>
        /// One static logger shared by every meter instance. All debug traces below are guarded by
        /// IsDebugEnabled, so their strings are only built when debug logging is on.
        /// </summary>
        protected static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Metadata id for the cost threshold, read both from the constructor XML and from
        /// SetMetadata, so the two paths stay in step.
        /// </summary>
        private const string THRESHOLD_METADATA = "MaximumDevisePerDayValue";
        #endregion

        #region Fields

        /// <summary>
        /// Multiplier applied to raw counter values; 1 means a direct reading, and any other value
        /// makes IsPulseMeter true.
        /// </summary>
        protected double m_WeightStep = 1;
        /// <summary>
        /// NaN until the first power value is set, so the first assignment of any number always
        /// counts as a change.
        /// </summary>
        protected double m_Power = double.NaN;
        protected double m_Energy = double.NaN;

        /// <summary>
        /// The same object as m_Properties, cast once in InitializeDeviceProperties to reach the
        /// energy history and tariff lists.
        /// </summary>
        protected ElectricalEnergyProperties m_TypedProperties;

        private List<TariffBO> m_TariffsBO = new List<TariffBO>();

        /// <summary>
        ///     ResetCounterEvent
        /// </summary>
        public event ResetCounterEventHandler ResetCounterEvent;

        /// <summary>
        /// Threshold compared against InstantCost by CheckThresholdSate; it comes from metadata and
        /// defaults to 0 when none is given.
        /// </summary>
        protected double m_CostThreshold;

        /// <summary>
        /// Cost of the active tariff, divided by 1000 wherever it is multiplied by power or energy.
        /// </summary>
        protected double m_CurrentTariffCost;

        private bool m_IsUsageTotal = true;

        private ElectricMeterDisplay m_ElectricMeterDisplay;

        protected byte m_Tariff;
        protected Dictionary<byte, double> m_EnergyValues;

        protected HistoryMode m_Mode;
        protected EnergyHistoriesData m_EnergyHistoriesData;

        protected ReadingMode m_ReadingMode;

        /// <summary>
        /// Baseline reading used to compute deltas; NaN until the first non-zero reading arrives.
        /// </summary>
        protected double m_LastEnergyValue = double.NaN;

        private bool m_ThresoldStatus;

        private double m_InstantCost;

        private bool m_IsProduction;

        #endregion

        private SubscriptionBOV2 m_Subscription;
        #region Properties
        public virtual ElectricMeterDisplay ElectricMeterDisplay
        {
            get => m_ElectricMeterDisplay;
            set
            {
                // Only a real change updates the property bag, so assigning the same value twice
                // raises no notification.
                if(m_ElectricMeterDisplay != value)
                {
                    m_ElectricMeterDisplay = value;
                    m_Properties.ModifyPropertyValue("ElectricMeterDisplay", m_ElectricMeterDisplay);
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricMeter m_ElectricMeterDisplay change : " + m_ElectricMeterDisplay + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// property for tariffStatus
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
            // Tariff and TariffStatus both read the same byte, so they always agree.
            get => m_Tariff;
            set
            {
                if(m_Tariff != value)
                {

                    m_Tariff = value;
                    m_Properties.ModifyPropertyValue("Tariff", m_Tariff);
                    
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricMeter Tariff change : " + m_Tariff + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// Property weightStep
        /// </summary>
        public double WeightStep
        {
            get => m_WeightStep;
            set
            {
                if(m_WeightStep != value)
                {
                    m_WeightStep = value;
                    // Only IsPulseMeter is republished, because it is derived from WeightStep; the
                    // step itself is not stored in the property bag.
                    m_Properties.ModifyPropertyValue("IsPulseMeter", IsPulseMeter);
                }
            }
        }
        /// <summary>
        /// property for power
        /// </summary>
        public virtual double Power
        {
            get => m_Power;
            set
            {
                // Rounding happens before the comparison, so 1.234 and 1.231 both become 1.23 and
                // the second one raises no change.
                var valueRounded = Math.Round( value, 2 );
                if(m_Power != valueRounded)
                {

                    m_Power = valueRounded;

                    
                    m_Properties.ModifyPropertyValue(POWER, m_Power);
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricalMeter Power change : " + m_Power + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// set the value for the energyValues collection
        /// </summary>
        public virtual double EnergyValues
        {
            // Reads and writes slot 0 of the dictionary, so slot 0 must exist before the getter is
            // used.
            get => m_EnergyValues[0];
            // Scales raw counts by WeightStep and keeps two decimals, for example 151 pulses at a
            // step of 0.5 are stored as 75.5.
            set => m_EnergyValues[0] = Math.Round(value * WeightStep, 2);
        }
        /// <summary>
        /// property for energy
        /// </summary>
        public virtual double Energy
        {
            get => m_Energy;
            set
            {
                // Stores the absolute value without rounding, so a negative reading of -12.5 is
                // kept as 12.5.
                var diffRounded = Math.Abs( value );
                if(m_Energy != diffRounded)
                {

                    m_Energy = diffRounded;

                    // The since-midnight total is recomputed from the history and published
                    // together with Energy in one call.
                    var electricalEnergy = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues( new Dictionary<string, object> {
                        { ENERGY, m_Energy },
                        { "ElectricalEnergy", electricalEnergy.ElectricalEnergy }
                    } );
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricMeter Energy change : " + m_Energy + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// property for readingmode
        /// </summary>
        public virtual ReadingMode ReadingMode
        {
            get => m_ReadingMode;
            set
            {
                if(m_ReadingMode != value)
                {
                    m_ReadingMode = value;
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricMeter ReadingMode change : " + m_ReadingMode + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// property for thresholdstatus
        /// </summary>
        public virtual bool ThresoldStatus
        {
            get => m_ThresoldStatus;
            set
            {
                if(m_ThresoldStatus != value)
                {
                    m_ThresoldStatus = value;

                    // The value is stored in the bag under FLOWTHRESHOLDSTATUS, while the event
                    // below goes out under POWERTHRESHOLDSTATUS as a Command message.
                    m_Properties.ModifyPropertyValue( FLOWTHRESHOLDSTATUS, m_ThresoldStatus );

                    FirePropertyChangedEvent( POWERTHRESHOLDSTATUS, m_ThresoldStatus, FieldBusMessageType.Command );
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricalPower ThresoldStatus change : " +
                                      m_ThresoldStatus + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// intanCost
        /// </summary>
        public double InstantCost
        {
            get => m_InstantCost;
            set
            {
                // Rounds first and then drops the sign, so -3.456 becomes 3.46, which is the value
                // compared against the threshold.
                var costRounded = Math.Abs( Math.Round( value, 2 ) );
                if(m_InstantCost != costRounded)
                {

                    m_InstantCost = costRounded;

                    
                    m_Properties.ModifyPropertyValue( "InstantCost", m_InstantCost );
                    if(Logger.IsDebugEnabled)
                    {
                        Logger.Debug( DateTime.Now + " ####Event AMixedElectricMeter InstantCost change : " + m_InstantCost + " urn : " + Urn );
                    }
                }
            }
        }
        /// <summary>
        /// Any step other than exactly 1 counts as a pulse meter, including values such as 0.001.
        /// </summary>
        public bool IsPulseMeter => WeightStep != 1;
        #endregion

        public int SubscriptionId { get; set; }

        #region Constructor

        protected AMixedElectricMeter( int deviceId, string urn, string friendlyName, XmlDocument xmlDoc )
            : base( deviceId, urn, friendlyName )
        {
            // -1 marks that no subscription id has been assigned yet; metadata is read after the
            // base constructor has run.
            SubscriptionId = -1;
            ReadMetadataValues( xmlDoc );
        }

        protected AMixedElectricMeter( int deviceId, string friendlyName, XmlDocument xmlDoc )
            : base( deviceId, friendlyName )
        {
            SubscriptionId = -1;
            ReadMetadataValues( xmlDoc );
        }

        #endregion

        #region Methods

        public override void TestDevice()
        {
            // The device test only runs the subclass's DynamicBoost action.
            DynamicBoost();
        }

        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {

            // The lock stays held for the whole repricing, including the data-layer calls for each
            // entry.
            lock(((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach(var eHd in m_TypedProperties.EnergyHistories)
                {
                    if(eHd == null) continue;

                    // The tariff change history is unzipped and parsed again for each history
                    // entry.
                    var zippedTariffHistory = subscription.TariffChangesHistory;

                    
                    var historyTariffId = SubscriptionParseHelper.Parse( AElectricMeter.UnzipData( zippedTariffHistory ) );

                    int pt = -1;
                    var nrjClone = eHd;
                    // Keeps the value of the last pair whose date is not after the entry's date,
                    // in the order the parsed history yields them; this picks the tariff that was
                    // active at that hour.
                    foreach ( var tc in historyTariffId.Where(tc => tc.Key <= nrjClone.Date ) )
                    {
                        pt = tc.Value;
                    }

                    // When no tariff was active yet at that hour, the entry keeps the cost it
                    // already had.
                    if(pt < 0)
                    {
                        continue;
                    }

                    //Get tariff cost by id the cost from this tariff

                    byte[] zippedTariffsCost = DALAccessor.Instance.DataLayer.GetTariffCostHistory( pt );

                    var tariffsCostHistory = TariffParseHelper.Parse( AElectricMeter.UnzipData( zippedTariffsCost ) );

                    double cost = -1;
                    var newNrj = eHd;
                    // The same rule picks the price in force at the entry's date from the tariff's
                    // own price history.
                    foreach( var cc in tariffsCostHistory.Where( cc => cc.Key <= newNrj.Date ) )
                    {
                        cost = cc.Value;
                    }

                    // When no price is dated on or before the entry, the last price in the history
                    // is used instead.
                    if(cost < 0)
                    {
                        cost = tariffsCostHistory.LastOrDefault(c => true).Value;
                    }

                    // The price is divided by 1000 and multiplied by the energy, for example a
                    // price of 200 and 3 units of energy give a cost of 0.6.
                    eHd.Cost = ( cost / 1000 ) * eHd.Energy;
                }
            }

            // Runs after the lock is released; GetElectricalEnergy takes the same lock itself.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", GetElectricalEnergy().ElectricalEnergy);
                    
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Each Parameter element carries an id attribute and a Value child, and only four
                // ids are recognised here; any other id is ignored.
                XmlNodeList list = xmlDoc.GetElementsByTagName("Parameter");

                if (list.Count > 0)
                {
                    foreach (XmlNode node in list)
                    {
                        if (node.Attributes != null && node.Attributes["id"] != null
                            && node.Attributes["id"].Value == "ReadingMode")
                        {
                            var parameterValueNode = node["Value"];
                            if (parameterValueNode != null)
                            {
                                // Goes through the ReadingMode property, while the branches below
                                // write fields directly, so they skip the setters' property-bag
                                // updates.
                                ReadingMode = (ReadingMode)Enum.Parse(typeof(ReadingMode), parameterValueNode.InnerText);
                            }
                        }
                        else if (node.Attributes != null && node.Attributes["id"] != null
                            && node.Attributes["id"].Value == THRESHOLD_METADATA)
                        {
                            var parameterValueNode = node["Value"];
                            if (parameterValueNode != null)
                            {
                                // Invariant culture means a decimal point is always expected, as
                                // in "2.5", whatever the server's culture is.
                                m_CostThreshold = double.Parse(parameterValueNode.InnerText, NumberFormatInfo.InvariantInfo);
                            }
                        }
                        else if (node.Attributes != null && node.Attributes["id"] != null
                            && node.Attributes["id"].Value == "WeightStep")
                        {
                            var parameterValueNode = node["Value"];
                            if (parameterValueNode != null)
                            {
                                m_WeightStep = double.Parse(parameterValueNode.InnerText, NumberFormatInfo.InvariantInfo);
                            }
                        }
                        else if(node.Attributes != null && node.Attributes["id"] != null
                            && node.Attributes["id"].Value == "ElectricMeterDisplay")
                        {
                            var parameterValueNode = node["Value"];
                            if (parameterValueNode != null)
                            {
                                m_ElectricMeterDisplay = (ElectricMeterDisplay)Enum.Parse(typeof(ElectricMeterDisplay), parameterValueNode.InnerText);
                            }
                        }
                    }
                }
                else
                {
                    // An XML without any Parameter element falls back to duration reading, a zero
                    // threshold and a step of 1.
                    m_ReadingMode = ReadingMode.OperatingDuration;
                    m_CostThreshold = 0;
                    m_WeightStep = 1;
                }
            }
            catch (Exception ex)
            {
                // On any parse failure these three values revert to their defaults, even if they
                // were parsed earlier in the loop, but ElectricMeterDisplay keeps whatever value
                // was already read.
                Logger.Error("AMixedElectricMeter ReadMetadataValues", ex);
                m_ReadingMode = ReadingMode.OperatingDuration;
                m_CostThreshold = 0;
                m_WeightStep = 1;
            }
        }

        /// <summary>
        /// Check thresholds status
        /// </summary>
        protected void CheckThresholdSate()
        {
            // For production the status is raised when the cost falls below the threshold, and for
            // consumption when it rises above it; with a threshold of 5 and a cost of 6, only a
            // consumption meter is raised.
            if(ElectricalType == MeasureDataType.Production)
            {
                ThresoldStatus = (InstantCost < m_CostThreshold);
            }
            else
            {
                ThresoldStatus = (InstantCost > m_CostThreshold);
            }
        }

        protected void ComputeInstantCost()
        {
            // Projects the current power over a day, for example a price of 150 and a power of
            // 2000 give 0.15 × 2000 × 24 = 7200.
            InstantCost = ( m_CurrentTariffCost / 1000 ) * m_Power * 24;
        }

        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData data = new EnergyHistoriesData();

            switch (mode)
            {
                case HistoryMode.FromMidnight:
                        // FromMidnight copies today's entries into a new list while holding the
                        // lock.
                        lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                        {
                            var midnightToday = DateTime.Now.Date;
                            data.EnergyHistory = m_TypedProperties.EnergyHistories.FindAll( eHD => eHD.Date.Date == midnightToday );
                        }
                    break;
                case HistoryMode.Last24Hours:
                    // Other modes hand out the live list itself without a copy or a lock, so
                    // callers see later changes and must lock SyncRoot themselves while iterating.
                    data.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
                default:
                    data.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }

            return data;
        }

        protected override void InitializeDeviceProperties()
        {
            // Seeds the bag with zero energy totals and the current field values, so every key
            // exists before the setters call ModifyPropertyValue.
            m_Properties = new ElectricalEnergyProperties(
                 m_Urn,
                 BasicType.MixedElectricMeter,
                 new Dictionary<string, object>
                 {
                     { "ElectricalEnergy", 0d },
                     { ENERGY, 0d },
                     { "InstantCost", InstantCost },
                     { POWER, Power },
                     { FLOWTHRESHOLDSTATUS, ThresoldStatus },
                     { "Tariff", Tariff },
                     { "ElectricMeterDisplay", ElectricMeterDisplay },
                     { "IsPulseMeter", IsPulseMeter }
                 },
                 new Dictionary<string, string>(),
                 new List<EnergyHistoryData>(24),
                 new List<ElectricalDeviceTariff>());

            // Every history and tariff member depends on this cast, so this method must run before
            // any of them is used.
            m_TypedProperties = (ElectricalEnergyProperties)m_Properties;
        }

        #region TariffList

        private Action<IBasicDevice, string, List<ElectricalDeviceTariff>> m_TariffsListChangedEvent;

        /// <summary>
        /// event raised with the tariff list
        /// </summary>
        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged
        {
            add => m_TariffsListChangedEvent += value;
            remove => m_TariffsListChangedEvent -= value;
        }
        public List<TariffBO> TariffsBO
        {
            get => m_TariffsBO;
            set
            {
                m_TariffsBO = value;
                // Assigning the list immediately remaps every tariff energy entry against it.
                UpdateEnergyWithTariff(value);
            }
        }
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            // A null list leaves the existing mapping in place and raises no event.
            if(tariffs != null)
            {
                lock(((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach( energyWithTariff =>
                    {
                        // An entry is matched when a TariffBO's DeviceTariffId equals its
                        // device-side TariffId; the first match wins.
                        var domoveaTariff = tariffs.Find( tariff => tariff.DeviceTariffId == energyWithTariff.TariffId );
                        if(domoveaTariff != null)
                        {
                            energyWithTariff.IsDomoveaTariff = true;
                            energyWithTariff.DomoveaTariffId = domoveaTariff.ID;
                        }
                        else
                        {
                            // Unmatched entries are reset, so a tariff removed from the list loses
                            // its previous mapping.
                            energyWithTariff.IsDomoveaTariff = false;
                            energyWithTariff.DomoveaTariffId = 0;
                        }
                    } );

                    // Fired once after all entries are updated, still inside the lock.
                    m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }
        #endregion

        public MeasureDataType ElectricalType
        {
            get
            {
                // Production is reported only when a subscription is set and marks production; the
                // IsProduction property below has no effect on this value.
                if(m_Subscription == null) return MeasureDataType.ElectricalConsomation;

                if(!m_Subscription.IsProduction) return MeasureDataType.ElectricalConsomation;
                
                return MeasureDataType.Production;
            }
        }

        public int CurrentTariffId { get; private set; }

        public double CurrentTariffCost
        {
            get => m_CurrentTariffCost;
            private set => m_CurrentTariffCost = value;
        }

        public void UpdateTariff(int tariffId, double tariffCost)
        {
            CurrentTariffId = tariffId;
            CurrentTariffCost = tariffCost;

            // The order matters: the cost is stored first, then the instant cost is recomputed
            // with the current power, and only then is the threshold checked against that fresh
            // cost.
            ComputeInstantCost();

            CheckThresholdSate();

            // The device-side tariff byte only changes when a matching TariffBO exists; otherwise
            // Tariff keeps its old value.
            if(TariffsBO == null) return;
            
            var bo = TariffsBO.FirstOrDefault( t => t.ID == tariffId);
            if(bo != null) Tariff = Convert.ToByte(bo.DeviceTariffId);
        }

        public void SaveData()
        {
            try
            {
                var deviceBO = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                // The Data child is created when missing, or emptied when present, so each save
                // fully replaces the stored history.
                var dataElement = deviceBO.ConfigurationElement["Data"];
                if(dataElement == null)
                {
                    if(deviceBO.ConfigurationElement.OwnerDocument != null)
                    {
                        dataElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    }
                    if(dataElement != null)
                    {
                        deviceBO.ConfigurationElement.AppendChild(dataElement);
                    }
                }
                else
                {
                    // RemoveAll drops the Data element's attributes as well as its children.
                    dataElement.RemoveAll();
                }

                lock(((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    m_TypedProperties.EnergyHistories.ForEach(history =>
                    {
                        // Each entry is written as a Parameter element with the date in id, the
                        // cost in a cost attribute and the energy in a Value child, all in
                        // invariant culture so that ReadData can parse them back.
                        if( deviceBO.ConfigurationElement.OwnerDocument != null)
                        {
                            var historyElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement("Parameter");

                            var historyDateAttribute = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute( "id" );
                            historyDateAttribute.Value = history.Date.ToString( CultureInfo.InvariantCulture );

                            var historyCostAttribute = deviceBO.ConfigurationElement.OwnerDocument.CreateAttribute( "cost" );
                            historyCostAttribute.Value = history.Cost.ToString( CultureInfo.InvariantCulture );

                            var historyValueElement = deviceBO.ConfigurationElement.OwnerDocument.CreateElement( "Value" );
                            historyValueElement.InnerText = history.Energy.ToString( CultureInfo.InvariantCulture );

                            historyElement.Attributes.Append( historyDateAttribute );
                            historyElement.Attributes.Append( historyCostAttribute );
                            historyElement.AppendChild( historyValueElement );

                           
                            dataElement?.AppendChild(historyElement);
                        }
                    });
                }
               
                // Persists the changed configuration; any failure is logged at Info level and the
                // in-memory history is left as it was.
                DALAccessor.Instance.DataLayer.SetDeviceMetadata(deviceBO, false);
            }
            catch (Exception ex)
            {
                Logger.Info("AMixedElectricMeter SaveData", ex);
            }
        }

        public void ReadData()
        {
            try
            {
                var deviceBo = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                var elem = deviceBo.ConfigurationElement["Data"];
                // Without a Data element the current history is kept untouched.
                if(elem != null)
                {
                    var list = elem.GetElementsByTagName( "Parameter" );

                    lock(((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // The list is cleared and refilled in place, so the SyncRoot that every
                        // caller locks stays the same object.
                        m_TypedProperties.EnergyHistories.Clear();

                        foreach(XmlNode node in list)
                        {
                            var historyElement = (XmlElement)node;
                            // Entries without id, without cost, or whose first child is not Value
                            // are skipped silently.
                            if(historyElement.Attributes["id"] != null && historyElement.Attributes["cost"] != null && historyElement.FirstChild != null && historyElement.FirstChild.Name == "Value")
                            {
                                var date = DateTime.Parse( historyElement.Attributes["id"].Value, CultureInfo.InvariantCulture );
                                // Only entries less than 24 hours old are restored; older ones are
                                // dropped on load.
                                if((DateTime.Now - date) < TimeSpan.FromHours( 24 ))
                                {
                                    var cost = double.Parse( historyElement.Attributes["cost"].Value, CultureInfo.InvariantCulture );
                                    var energy = double.Parse( historyElement.FirstChild.InnerText, CultureInfo.InvariantCulture );

                                    var historyData = new EnergyHistoryData
                                    {
                                        Date = date,
                                        Cost = cost,
                                        Energy = energy
                                    };

                                    m_TypedProperties.EnergyHistories.Add( historyData );
                                }
                            }
                        }
                        
                        // Reached only when every entry parsed; a parse exception leaves the
                        // entries added so far and skips both notifications.
                        m_TypedProperties.FireEnergyHistoriesPropertyChanged();

                        var electricalEnergyData = GetElectricalEnergy();
                        // Nested calls to GetElectricalEnergy relock the same monitor on the same
                        // thread, which is allowed because Monitor locks are reentrant.
                        m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", electricalEnergyData.ElectricalEnergy);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("AMixedElectricMeter ReadData", ex);
            }
        }

        public void Reset24EnergyField()
        {
            // Only the published total is zeroed; the history is kept, and the next recomputation
            // publishes the real sum again.
            m_TypedProperties.ModifyPropertyValue("ElectricalEnergy", 0d);
        }

        public void FireTariffsListEvent()
        {
            // Passes the live tariff energy list, not a copy, and uses ENERGY as the property
            // name.
            m_TariffsListChangedEvent?.Invoke(this, ENERGY, m_TypedProperties.TariffEnergyList);
        }

        #region EnergyHistoriesData

        private Action<EnergyHistoriesData, MeasureDataType> m_EnergyHistoriesDataChangeEvent;

        public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange
        {
            add => m_EnergyHistoriesDataChangeEvent += value;
            remove => m_EnergyHistoriesDataChangeEvent -= value;
        }

        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            // Every subscriber receives the data together with the current consumption or
            // production type.
            m_EnergyHistoriesDataChangeEvent?.Invoke(newEnergyHistoriesData, ElectricalType);
        }

        #endregion

        #region IElectricalEnergyIndicationService Members

        public ElectricalEnergyData GetElectricalEnergy()
        {
            ElectricalEnergyData electricalEnergyData = new ElectricalEnergyData(double.NaN);

            // Retrieve 24H data (independant of m_Mode)
            var unlimitedHistory = GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight);

            // Sums today's buckets only; with no entries the sum is 0 rather than NaN. For example
            // 1.5 and 2.0 today plus 4.0 from yesterday give 3.5.
            electricalEnergyData.ElectricalEnergy = unlimitedHistory.EnergyHistory.Sum(eHd => eHd.Energy);
            return electricalEnergyData;
        }

        /// <summary>
        /// Cumulative hourly balance
        /// </summary>
        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            EnergyHistoriesData energyHistoryData = GetEnergyHistoryWithoutTotal(mode);

            // Attaches the live tariff list by reference.
            energyHistoryData.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;

            return energyHistoryData;
        }

        public bool IsUsageTotal
        {
            get => m_IsUsageTotal;
            set
            {
                if(m_IsUsageTotal != value)
                {
                    m_IsUsageTotal = value;
                    // A change pushes today's history to EnergyHistoriesDataChange subscribers.
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        public bool IsProduction
        {
            get => m_IsProduction;
            set
            {
                if(m_IsProduction != value)
                {
                    m_IsProduction = value;
                    FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
            }
        }

        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            var consumptionByTariffs = new Dictionary<int, double>();

            foreach ( var energyWithTariff in m_TypedProperties.TariffEnergyList )
            {
                // Mapped tariffs are keyed by their TariffBO id, unmapped ones by the device
                // tariff id, and keys must be unique because Dictionary.Add throws
                // ArgumentException on a duplicate.
                consumptionByTariffs.Add( energyWithTariff.IsDomoveaTariff ? energyWithTariff.DomoveaTariffId : energyWithTariff.TariffId,
                                          energyWithTariff.Energy );
            }

            return consumptionByTariffs;
        }

        #endregion

        #region IElectricalPowerIndicationService Members

        public double GetElectricalPower()
        {
            return m_Power;
        }

        public bool GetThresholdStatus()
        {
            return m_ThresoldStatus;
        }

        public double GetInstantCost()
        {
            return m_InstantCost;
        }

        #endregion

        #region IElectricalTariffIndicationService Members

        public byte GetElectricalTariff()
        {
            return m_Tariff;
        }

        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff( byte electricalTariff ) { }


        #endregion

        #region IElectricalEnergyIndicationService Members


        public void FireResetCounterEvent( string deviceUrn, string propertyName, object newCounterValue )
        {
            // Only relays the arguments to subscribers; no counter is reset here.
            ResetCounterEvent?.Invoke(deviceUrn, propertyName, newCounterValue);
        }

        #endregion

        #region IMixedElectricMeter Members

        [DeviceAction("DynamicBoost")]
        public abstract void DynamicBoost();

        #endregion

        /// <summary>
        /// History of energy per hour for the last 24 hours
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories => m_TypedProperties.EnergyHistories;

        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            var now = DateTime.Now;

            // Only a real change accumulates. The first reading after start (m_LastEnergyValue is
            // NaN) just seeds the baseline, and a reading of 0 is ignored and leaves the baseline
            // in place.
            if(!double.IsNaN( m_LastEnergyValue ) && lastEnergyValue != 0 && m_LastEnergyValue != lastEnergyValue)
            {
                lock(((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // Buckets are matched by day of month and hour only; the 24-hour pruning keeps
                    // that pair unique within the window.
                    var energyData = m_TypedProperties.EnergyHistories.Find(eHd =>
                    {
                        var d = eHd.Date;
                        return d.Day == now.Day && eHd.Date.Hour == now.Hour;
                    });

                    if(energyData == null)
                    {
                        // Saving before the new bucket is added persists the history as it was up
                        // to the previous hour.
                        SaveData();
                        energyData = new EnergyHistoryData { Date = new DateTime( now.Year, now.Month, now.Day, now.Hour, 0, 0 ) };
                        m_TypedProperties.EnergyHistories.Add(energyData);
                    }

                    // accumulated energy since the last energy value memorized
                    var newEnergy = lastEnergyValue - m_LastEnergyValue;

                    // For example, a baseline of 100.0 and a reading of 100.8 add 0.8, and at a
                    // price of 150 the cost grows by 0.15 × 0.8 = 0.12.
                    energyData.Energy += newEnergy;
                    energyData.Cost += ( m_CurrentTariffCost / 1000 ) * newEnergy;

                    ElectricalEnergyData electricalEnergyData = GetElectricalEnergy();

                    m_Properties.ModifyPropertyValue("ElectricalEnergy", electricalEnergyData.ElectricalEnergy);
                }
            }

            lock(((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                // Pruning runs on every call, even when nothing was accumulated. The second pass
                // drops entries dated in the future, such as after the clock moves back.
                m_TypedProperties.EnergyHistories.RemoveAll(eHd => now - eHd.Date > TimeSpan.FromHours(24));
                m_TypedProperties.EnergyHistories.RemoveAll( eHd => now < eHd.Date );
            }

            // Fired after the lock is released and on every call, whether or not anything changed.
            m_TypedProperties.FireEnergyHistoriesPropertyChanged();

            // Updated last and only for non-zero readings, so the next call measures its delta
            // from the last real reading.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        protected void ResetHistoryEntries()
        {
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                // The event is raised while the lock is still held, so handlers run before any
                // other thread can change the list.
                m_TypedProperties.EnergyHistories.Clear();
                m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }

        #endregion

        #region Override
        public override void SetMetadata(string metadataId, string metadataValue)
        {
            // The base handling runs first, and then the threshold is updated.
            base.SetMetadata(metadataId, metadataValue);

            if(metadataId == THRESHOLD_METADATA)
            {
                // Invalid text throws FormatException here, and nothing in this method catches it.
                m_CostThreshold = double.Parse(metadataValue, NumberFormatInfo.InvariantInfo);

                // Rechecks the threshold right away against the current InstantCost.
                CheckThresholdSate();
            }
        }

        #endregion

        public void SetSubscription( SubscriptionBOV2 subscription )
        {
            // Changes ElectricalType for later calls but does not recheck the threshold status.
            m_Subscription = subscription;
        }
    }
}
