/*
 * Models a metering device that publishes its cumulative reading and its flow to a property store,
 * and keeps a rolling, hour-bucketed history of consumption and cost for about the last 24 hours.
 * The constructors read reading mode, weight step, leakage threshold and display mode from a
 * metadata XML document, and the property setters push changed values to m_Properties and log
 * them. A caller feeds cumulative readings into UpdateNewHistoryEntries. That method adds each
 * delta to the current hour's entry, prices it at the cost set by UpdateTariff, prunes stale
 * entries and persists the list through SaveData when a new hour bucket opens. ReadData restores
 * the list from the device configuration. The history list and the tariff energy list live in
 * m_TypedProperties and are mostly accessed under locks on their ICollection SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// One object serves several indication services. Count comes from Energy, power from Flow, the
    /// tariff from m_Tariff, and daily volume from the summed history entries.
    /// </summary>
    public abstract class AVolumeMeter : ABasicDevice, IVolumeMeter, IVolumeCountIndicationService, IVolumeFlowIndicationService, IElectricalTariffIndicationService, IMeasureService
    {
        #region constants
        /// <summary>
        /// Only key that EnergyValues reads or writes in m_EnergyValues.
        /// </summary>
        private const byte NOTARIFFAVALABLE = 0x00;
        #endregion

        #region properties definition

        /// <summary>
        /// Shared by all instances. Each debug message is guarded by IsDebugEnabled, so its
        /// concatenated text is built only when debug logging is on.
        /// </summary>
        protected static readonly ILog logger =
            LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Holds EnergyHistories and TariffEnergyList. The history, persistence and tariff methods
        /// dereference it without a null check, so it must be assigned before they run.
        /// </summary>
        protected ElectricalEnergyProperties m_TypedProperties;

        /// <summary>
        /// Starts as NaN. Because NaN compares unequal to every value, the first Energy assignment
        /// always counts as a change and publishes.
        /// </summary>
        protected double m_Energy = Double.NaN;
        /// <summary>
        /// The getter reads key 0, so it throws KeyNotFoundException until the setter has stored
        /// that key. The setter scales by WeightStep and rounds to two decimals with banker's
        /// rounding: 123 at a step of 0.5 stores 61.5, and a product of 0.125 stores 0.12. A later
        /// WeightStep change does not rescale the stored value.
        /// </summary>
        public virtual double EnergyValues
        {
            get { return m_EnergyValues[NOTARIFFAVALABLE]; }
            set
            {
                m_EnergyValues[NOTARIFFAVALABLE] = Math.Round(value * WeightStep, 2, MidpointRounding.ToEven);
            }
        }

        /// <summary>
        /// Per-unit cost applied to each new delta in UpdateNewHistoryEntries. Changing it through
        /// UpdateTariff does not reprice entries already accumulated; only RefreshCostsForLast24
        /// recomputes them.
        /// </summary>
        protected double m_CurrentTariffCost = 0;

        protected Dictionary<byte, double> m_EnergyValues;
        

        protected ReadingMode m_ReadingMode;
        /// <summary>
        /// Unlike Tariff or Flow, a change here is only logged and nothing goes to the property
        /// store. ReadMetadataValues also bypasses this setter by writing the field directly.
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
                        logger.Debug(DateTime.Now + " ####Event AVolumeMeter ReadingMode change : " + m_ReadingMode + " urn : " + Urn);
                }
            }
        }
        public virtual double Count
        {  
            get { return Energy; }
        }

        public virtual double Energy
        {
            get { return m_Energy; }
            // The magnitude is stored, so -5 and 5 both become 5, and switching between them is
            // not a change. On a change, the raw reading under ENERGY and today's summed history
            // under "ElectricalEnergy" are published together in one call.
            set
            {
                 double newEnergyValue = Math.Abs(value);

                if (m_Energy != newEnergyValue)
                {
                    m_Energy = newEnergyValue;
                    ElectricalEnergyData electricalEnergy = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, Object>
                        { { ENERGY, m_Energy },
                            { "ElectricalEnergy", electricalEnergy.ElectricalEnergy }
                        });
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AVolumeMeter Energy change : " + m_Energy + " urn : " + Urn);
                }
            }
        }

        protected double m_Flow  = Double.NaN;
        public virtual double Flow
        {
            get { return m_Flow; }
            set
            {
                // Rounding happens before the comparison, so 10.004 after 10.0 is treated as no
                // change and publishes nothing.
                double newFlowValue = Math.Round(value, 2, MidpointRounding.ToEven);
                if (m_Flow != newFlowValue)
                {
                    m_Flow = newFlowValue;
                    m_Properties.ModifyPropertyValue(FLOW, m_Flow);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AVolumeMeter Flow change : " + m_Flow + " urn : " + Urn);
                }
            }
        }
        /// <summary>
        /// AlertNotUsed (-1) serves as the state before the metadata sets a value.
        /// </summary>
        protected AlertThresholdLeakage m_AlertThresholdLeakage = AlertThresholdLeakage.AlertNotUsed;
        /// <summary>
        /// Plain field access with no publishing. ReadMetadataValues goes through this virtual
        /// setter, so an override runs during base construction.
        /// </summary>
        public virtual AlertThresholdLeakage AlertThresholdLeakage
        {
            get { return m_AlertThresholdLeakage; }
            set { m_AlertThresholdLeakage = value; }
        }

        /// <summary>
        /// Same byte as Tariff, exposed without a setter.
        /// </summary>
        public virtual byte TariffStatus
        {
            get { return m_Tariff; }
        }

        protected byte m_Tariff;
        /// <summary>
        /// Publishes "Tariff" only on a real change. UpdateTariff is the caller in this class.
        /// </summary>
        public virtual byte Tariff
        {
            get { return m_Tariff; }
            set
            {
                if (m_Tariff != value)
                {
                    m_Tariff = value;
                    m_Properties.ModifyPropertyValue("Tariff", m_Tariff);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AVolumeMeter Tariff change : " + m_Tariff + " urn : " + Urn);
                }
            }
        }

        protected double m_WeightStep = 1;
        /// <summary>
        /// A change republishes only the derived "IsPulseMeter" flag. Metadata writes the field
        /// directly, so the initial value is not published this way.
        /// </summary>
        public double WeightStep
        {
            get { return m_WeightStep; }
            set
            {
                if (m_WeightStep != value)
                {   
                    m_WeightStep = value;
                    m_Properties.ModifyPropertyValue("IsPulseMeter", IsPulseMeter);
                    
                }
            }
        }

        private bool m_ThresholdStatus = false;
        /// <summary>
        /// A change is written to the store and also raised as a Command-type property change
        /// event.
        /// </summary>
        public virtual bool ThresholdStatus
        {
            get { return m_ThresholdStatus; }
            set
            {
                if (m_ThresholdStatus != value)
                {
                    m_ThresholdStatus = value;
                    m_Properties.ModifyPropertyValue(FLOWTHRESHOLDSTATUS, m_ThresholdStatus);
                    FirePropertyChangedEvent(FLOWTHRESHOLDSTATUS, m_ThresholdStatus, FieldBusMessageType.Command);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AMixedElectricalPower ThresholdStatus change : " + m_ThresholdStatus.ToString() + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Starts at -1. Nothing in this class reads it.
        /// </summary>
        protected int m_SubscriptionId = -1;
        public int SubscriptionId 
        {
            get { return m_SubscriptionId; }
            set { m_SubscriptionId = value; }
        }

        /// <summary>
        /// Starts as an empty list. The TariffsBO setter may replace it with null, which
        /// UpdateTariff checks for.
        /// </summary>
        private List<TariffBO> m_TariffsBO = new List<TariffBO>();

        /// <summary>
        /// Set only by UpdateTariff and not read elsewhere in this class.
        /// </summary>
        public int CurrentTariffId { get; private set; }

        public double CurrentTariffCost
        {
            get { return m_CurrentTariffCost; }
            private set { m_CurrentTariffCost = value; }
        }

        /// <summary>
        /// Exact comparison with 1. A step of 1.0 is a plain meter; a step of 0.5 or 10 makes this
        /// true.
        /// </summary>
        public bool IsPulseMeter
        {
            get { return WeightStep != 1; }
        }

        public virtual VolumeMeterDisplay VolumeMeterDisplay
        {
            get { return m_VolumeMeterDisplay; }
            set
            {
                if (m_VolumeMeterDisplay != value)
                {
                    m_VolumeMeterDisplay = value;
                    m_Properties.ModifyPropertyValue("VolumeMeterDisplay", m_VolumeMeterDisplay);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AMixedElectricMeter m_VolumeMeterDisplay change : " + m_VolumeMeterDisplay + " urn : " + Urn);
                }
            }
        }
        /// <summary>
        /// Filled from metadata without publishing. Later changes go through the setter above,
        /// which does publish.
        /// </summary>
        private VolumeMeterDisplay m_VolumeMeterDisplay;
        #endregion

        #region events


        /// <summary>
        /// Raised by FireTariffsListEvent with COUNT and the tariff energy list.
        /// </summary>
        public event Action<IBasicDevice, String, List<ElectricalDeviceTariff>> TariffsListChanged;

        #endregion

        #region constructor
        /// <summary>
        /// Metadata is read after the base constructor. A failing or empty document still leaves
        /// WeightStep at 1.
        /// </summary>
        protected AVolumeMeter(int deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        protected AVolumeMeter(int deviceID, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }
        #endregion

        #region ABasicDevice Overriden methods

        /// <summary>
        /// Empty body, so testing does nothing at this level.
        /// </summary>
        public override void TestDevice()
        {
        }

        protected override void InitializeDeviceProperties()
        {
        }
        #endregion

        #region IVolumeMeter Implementation
        /// <summary>
        /// Recomputes Cost for each stored hour entry from the subscription's tariff change history
        /// and each tariff's cost history. Entries for which no tariff change applies keep their
        /// previous cost. The history lock is held for the whole pass, including one DAL call per
        /// entry.
        /// </summary>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                foreach (EnergyHistoryData energyResultHistoryEntry in m_TypedProperties.EnergyHistories)
                {
                    if (energyResultHistoryEntry != null)
                    {
                        byte[] tariffHistoryBlob = subscription.TariffChangesHistory;

                        // The subscription blob is unzipped and parsed again for every entry,
                        // giving a map from change time to tariff id.
                        Dictionary<DateTime,int> tariffId = ((SubscriptionParseHelper.Parse(AElectricMeter.UnzipData(tariffHistoryBlob))));

                        int tariffIdToConsider = -1;
                        // Keeps the value of the last pair, in enumeration order, whose time is
                        // not after the entry date. With changes at 06:00 to tariff 3 and 12:00 to
                        // tariff 5, a 09:00 entry gets 3. If every change is later, the value
                        // stays -1 and the entry is skipped.
                        foreach (KeyValuePair<DateTime, int> lTariffChangeConfigData in tariffId)
                        {
                            if (lTariffChangeConfigData.Key <= energyResultHistoryEntry.Date)
                            {
                                tariffIdToConsider = lTariffChangeConfigData.Value;
                            }
                        }

                        if (tariffIdToConsider >= 0)
                        {
                            // This call is not inside a try, so a DAL or unzip failure leaves the
                            // method with the lock released and no events fired.
                            byte[] historyBlob = DALAccessor.Instance.DataLayer.GetTariffCostHistory(tariffIdToConsider);

                            Dictionary<DateTime, Double> lDefaultTariffCostHistory = TariffParseHelper.Parse(AElectricMeter.UnzipData(historyBlob));
                            Double costToUse = -1;
                            foreach (KeyValuePair<DateTime, Double> lTariffChangeConfigData in lDefaultTariffCostHistory)
                            {
                                if (lTariffChangeConfigData.Key <= energyResultHistoryEntry.Date)
                                {
                                    costToUse = lTariffChangeConfigData.Value;
                                }
                            }
                            // If every cost change is later than the entry, the last pair in
                            // enumeration order is used. An empty cost history yields the default
                            // pair, so the cost becomes 0.
                            if (costToUse < 0)
                            {
                                costToUse = lDefaultTariffCostHistory.LastOrDefault(c => true).Value;
                            }

                            // Replaces the cost rather than adding to it. Example: a unit cost of
                            // 0.2 on energy 4 gives 0.8.
                            energyResultHistoryEntry.Cost = costToUse * energyResultHistoryEntry.Energy;
                        }
                    }
                }
            }

            // The energy total does not change here, but it is republished alongside the history
            // change event.
            m_Properties.ModifyPropertyValue("ElectricalEnergy", GetElectricalEnergy().ElectricalEnergy);

            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
        }

        public void UpdateTariff(int tariffId, Double tariffCost)
        {
            this.CurrentTariffId = tariffId;
            this.CurrentTariffCost = tariffCost;

            // The hook runs before the null check, so it still runs when no tariff list is set.
            this.CheckThresholdSate();

            if (TariffsBO == null) return;

            TariffBO tariff = this.TariffsBO.FirstOrDefault(t => t.ID == tariffId);

            if (tariff != null)
            {
                // Convert.ToByte throws OverflowException when DeviceTariffId is outside 0 to 255,
                // after CurrentTariffId and CurrentTariffCost are already updated. An id with no
                // match leaves Tariff unchanged.
                this.Tariff = Convert.ToByte(tariff.DeviceTariffId);
            }
        }
        
        /// <summary>
        /// Empty virtual hook called from UpdateTariff after the current tariff values change.
        /// </summary>
        protected virtual void CheckThresholdSate()
        {
        }
        #endregion

        #region localMethods

        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // GetElementsByTagName searches the whole document at any depth. A later Parameter
                // with the same id overwrites an earlier one.
                XmlNodeList parameterNodes = xmlDoc.GetElementsByTagName("Parameter");
                if (parameterNodes != null && parameterNodes.Count > 0)
                {
                    foreach (XmlNode node in parameterNodes)
                    {
                        if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == "ReadingMode"))
                        {
                            // Enum.Parse is case-sensitive here and also accepts numeric strings.
                            m_ReadingMode = (ReadingMode)Enum.Parse(typeof(ReadingMode), node["Value"].InnerText, false);
                        }
                        else if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == "WeightStep"))
                        {
                            // Invariant culture, so "0.5" parses as one half regardless of the
                            // system locale.
                            m_WeightStep = Double.Parse(node["Value"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        else if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == "AlertThresholdLeakage"))
                        {
                            AlertThresholdLeakage = (AlertThresholdLeakage)Enum.Parse(typeof(AlertThresholdLeakage), node["Value"].InnerText, false);
                        }
                        else if ((node.Attributes["id"] != null) && (node.Attributes["id"].Value == "VolumeMeterDisplay"))
                        {
                            m_VolumeMeterDisplay = (VolumeMeterDisplay)Enum.Parse(typeof(VolumeMeterDisplay), node["Value"].InnerText, false);
                        }
                    }
                }
                else
                {
                    // With no Parameter elements, only WeightStep is reset. The other fields keep
                    // their defaults.
                    m_WeightStep = 1;
                }

            }
            catch (Exception e)
            {
                // Any exception lands here, such as a missing Value child, an unknown enum name or
                // a malformed number. Values assigned before the failure stay, but WeightStep is
                // forced back to 1 even if it was parsed.
                logger.Error("AVolumeMeter ReadMetadataValues", e);
                m_WeightStep = 1;
            }
        }

        #endregion
                
        #region DataStorage

        /// <summary>
        /// Writes each history entry into the device configuration's Data element as a Parameter.
        /// The date goes in the id attribute, the cost in the cost attribute, and the energy in a
        /// Value child. ReadData expects exactly this layout.
        /// </summary>
        public void SaveData()
        {
            try
            {
                // The device record is fetched fresh from the DAL on every save.
                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                XmlElement dataElement = device.ConfigurationElement["Data"];

                if (dataElement == null)
                {
                    dataElement = device.ConfigurationElement.OwnerDocument.CreateElement("Data");
                    device.ConfigurationElement.AppendChild(dataElement);
                }
                else
                {
                    // RemoveAll drops the old children and attributes, so Data ends up holding
                    // only the current list.
                    dataElement.RemoveAll();
                }

                // UpdateNewHistoryEntries calls SaveData while already holding this lock. Monitor
                // locks are reentrant, so the same thread does not block on itself.
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    m_TypedProperties.EnergyHistories.ForEach(history =>
                       {
                           XmlElement parameterElement = device.ConfigurationElement.OwnerDocument.CreateElement("Parameter");
                           XmlAttribute idAttribute = device.ConfigurationElement.OwnerDocument.CreateAttribute("id");
                           // Invariant formatting keeps the date to whole seconds, and ReadData
                           // parses it back with the same culture. Hour buckets lose nothing in
                           // this round trip.
                           idAttribute.Value = history.Date.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo);

                           XmlAttribute costAttribute = device.ConfigurationElement.OwnerDocument.CreateAttribute("cost");
                           costAttribute.Value = history.Cost.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);


                           XmlElement valueElement = device.ConfigurationElement.OwnerDocument.CreateElement("Value");
                           valueElement.InnerText = history.Energy.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                           parameterElement.Attributes.Append(idAttribute);
                           parameterElement.Attributes.Append(costAttribute);
                           parameterElement.AppendChild(valueElement);
                           dataElement.AppendChild(parameterElement);
                       });
                }
                DALAccessor.Instance.DataLayer.SetDeviceMetadata(device, false);
            }

            catch (Exception e)
            {
                // Failures are logged at Info level and swallowed, and the stored copy stays as it
                // was.
                logger.Info("AVolumeMeter SaveData", e);
            }
        }

        public void ReadData()
        {
            try
            {
                DeviceBO device = DALAccessor.Instance.DataLayer.GetDeviceByID(m_DeviceID);

                XmlElement rootXml = device.ConfigurationElement["Data"];

                // Without a Data element, the in-memory history is left untouched.
                if (rootXml != null)
                {
                    XmlNodeList parameterNodes = rootXml.GetElementsByTagName("Parameter");

                    lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                    {
                        // The list is cleared before parsing. If a parse throws, the list keeps
                        // only the entries added so far and no change event fires.
                        m_TypedProperties.EnergyHistories.Clear();
                        foreach (XmlNode parameterNode in parameterNodes)
                        {
                            XmlElement parameterElement = ((XmlElement)parameterNode);
                            // An element needs both attributes and a first child named Value. Any
                            // other element is skipped silently.
                            if (parameterElement.Attributes["id"] != null
                                && parameterElement.Attributes["cost"] != null
                                && parameterElement.FirstChild != null
                                && parameterElement.FirstChild.Name == "Value")
                            {
                                String dateText = parameterElement.Attributes["id"].Value;
                                String costText = parameterElement.Attributes["cost"].Value;
                                String energyText = parameterElement.FirstChild.InnerText;
                                DateTime date = DateTime.Parse(dateText, System.Globalization.DateTimeFormatInfo.InvariantInfo);
                                // Keeps entries younger than 24 hours by wall clock: one written
                                // 23 hours ago is kept, one from 25 hours ago is dropped.
                                // Future-dated entries pass this check and are removed by the next
                                // UpdateNewHistoryEntries.
                                if (DateTime.Now - date < TimeSpan.FromHours(24))
                                {
                                    Double cost = Double.Parse(costText, System.Globalization.NumberFormatInfo.InvariantInfo);
                                    Double energy = Double.Parse(energyText, System.Globalization.NumberFormatInfo.InvariantInfo);
                                    EnergyHistoryData electricalEnergyHistory = new EnergyHistoryData();
                                    electricalEnergyHistory.Date = date;
                                    electricalEnergyHistory.Cost = cost;
                                    electricalEnergyHistory.Energy = energy;
                                    m_TypedProperties.EnergyHistories.Add(electricalEnergyHistory);
                                }
                            }
                        }

                        m_TypedProperties.FireEnergyHistoriesPropertyChanged();
                        // GetElectricalEnergy takes the same lock again through
                        // GetEnergyHistoryWithoutTotal, which is allowed because the lock is
                        // reentrant.
                        ElectricalEnergyData electricalenergy = GetElectricalEnergy();
                        m_TypedProperties.ModifyPropertyValue("VolumeCount", electricalenergy.ElectricalEnergy); 
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("AVolumeMeter ReadData", e);
            }
        }

        public void Reset24EnergyField()
        {
            // Zeros only the published "VolumeCount". History entries remain, so the next delta
            // republishes the full day's total.
            m_TypedProperties.ModifyPropertyValue("VolumeCount", 0d);           
        }

        public void FireTariffsListEvent()
        {
            if (TariffsListChanged != null)
            {
                // Does nothing when no handler is attached.
                TariffsListChanged(this, COUNT, m_TypedProperties.TariffEnergyList);
            }
        }


        #endregion

        /// <summary>
        /// Takes a cumulative reading and turns the change since the previous nonzero reading into
        /// energy and cost for the current hour bucket.
        /// </summary>
        protected void UpdateNewHistoryEntries(double lastEnergyValue)
        {
            DateTime now = DateTime.Now;

            // The first call finds a NaN baseline and only seeds it; for example, readings of 1000
            // and then 1003.5 add 3.5 on the second call. Zero readings and unchanged readings add
            // nothing.
            if ((!Double.IsNaN(m_LastEnergyValue)) && (lastEnergyValue != 0) && (m_LastEnergyValue != lastEnergyValue))
            {
                lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                {
                    // Matches on day of month and hour only. Entries older than 24 hours are
                    // pruned below, so this identifies the current hour's bucket.
                    EnergyHistoryData currentEnergyHistory = m_TypedProperties.EnergyHistories.Find(eHD => ((eHD.Date.Day == now.Day) && (eHD.Date.Hour == now.Hour)));

                    if (currentEnergyHistory == null)
                    {
                        // Saves before the new bucket is added, so the persisted copy reflects the
                        // list as it stood at the end of the previous hour.
                        SaveData(); //Save data
                        currentEnergyHistory = new EnergyHistoryData();
                        // Truncated to the hour, so a reading at 14:37 goes into the 14:00 bucket.
                        currentEnergyHistory.Date = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
                        m_TypedProperties.EnergyHistories.Add(currentEnergyHistory);
                    }
                    // Example: a baseline of 1000, a reading of 1003.5 and a unit cost of 0.2 add
                    // 3.5 to energy and 0.7 to cost. A reading below the baseline gives a negative
                    // delta, which is subtracted.
                    Double energyDiff = lastEnergyValue - m_LastEnergyValue;
                    currentEnergyHistory.Energy += energyDiff;
                    currentEnergyHistory.Cost += m_CurrentTariffCost * energyDiff;
                    ElectricalEnergyData electricalenergy = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValue("VolumeCount", electricalenergy.ElectricalEnergy);

                    
                }
            }

            // Pruning runs on every call, even when no delta was added.
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
            /*The following instructions remove all entries for which the date is before : now() - 24 hours OR after now().*/
            m_TypedProperties.EnergyHistories.RemoveAll (eHD => now - eHD.Date > TimeSpan.FromHours(24));
            // Removes entries dated after now, such as those left behind after the clock moves
            // back.
            m_TypedProperties.EnergyHistories.RemoveAll(eHd => now < eHd.Date);
            }

            m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            // The baseline moves to the new reading unless it was 0, so a zero reading leaves the
            // previous baseline in place.
            if (lastEnergyValue != 0)
                m_LastEnergyValue = lastEnergyValue;
        }

        /// <summary>
        /// The baseline m_LastEnergyValue and the persisted copy are not touched, so the next delta
        /// is still measured from the previous reading.
        /// </summary>
        protected void ResetHistoryEntries()
        {
            lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
            {
                m_TypedProperties.EnergyHistories.Clear();
                m_TypedProperties.FireEnergyHistoriesPropertyChanged();
            }
        }

        #region new volumeMeters methods

        /// <summary>
        /// Methods in this class that modify this list or its entries take a lock on its
        /// ICollection SyncRoot.
        /// </summary>
        public List<EnergyHistoryData> EnergyHistories
        {
            get{ return m_TypedProperties.EnergyHistories; }
        }

        /// <summary>
        /// Last nonzero cumulative reading. It stays NaN until the first one arrives.
        /// </summary>
        protected double m_LastEnergyValue = Double.NaN;       
        #endregion


        /// <summary>
        /// Changes to these flags only trigger VolumeHistoriesDataChange. No computation in this
        /// class reads them.
        /// </summary>
        private bool m_isProduction = false;
        private bool m_isUsageTotal = true;

        public EnergyHistoriesData GetEnergyHistoryWithoutTotal(HistoryMode mode)
        {
            EnergyHistoriesData returnValue = new EnergyHistoriesData();
            switch (mode)
            {                
                case HistoryMode.FromMidnight:
                    {
                        lock (((ICollection)m_TypedProperties.EnergyHistories).SyncRoot)
                        {
                            // FindAll builds a new list of entries on today's calendar date,
                            // reading DateTime.Now once per entry.
                            returnValue.EnergyHistory = m_TypedProperties.EnergyHistories.FindAll(eHD => (((eHD.Date.Day == DateTime.Now.Day) && (eHD.Date.Month == DateTime.Now.Month) && (eHD.Date.Year == DateTime.Now.Year))));
                        }
                    }
                    break;
                case HistoryMode.Last24Hours:
                    // Passes on the collection as kept, with no lock. Its 24-hour span comes from
                    // the pruning in UpdateNewHistoryEntries and the age filter in ReadData.
                    returnValue.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
                default:
                    //shouldn't happen
                    returnValue.EnergyHistory = m_TypedProperties.EnergyHistories;
                    break;
            }
            return returnValue;
        }

        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            // Same entries as the version without totals, plus the per-tariff totals from
            // TariffEnergyList.
            EnergyHistoriesData returnValue = GetEnergyHistoryWithoutTotal(mode);

            returnValue.TariffsTotalEnergy = m_TypedProperties.TariffEnergyList;

            return returnValue;
        }

        public event Action<EnergyHistoriesData, MeasureDataType> VolumeHistoriesDataChange;

        public virtual void FireVolumeHistoriesDataChangeEvent(EnergyHistoriesData newVolumeHistoriesData, MeasureDataType type)
        {
            if (VolumeHistoriesDataChange != null)
            {
                // Does nothing when no handler is attached.
                VolumeHistoriesDataChange(newVolumeHistoriesData, type);
            }
        }

        /// <summary>
        /// Virtual, so the measure type passed with history change events can be replaced.
        /// </summary>
        public virtual MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }


        /// <summary>
        /// Sums Energy over today's entries. The initial NaN is replaced by 0, so no entries gives
        /// 0, and entries of 1.5 and 2.0 give 3.5. Costs are not included.
        /// </summary>
        public ElectricalEnergyData GetElectricalEnergy()
        {
            ElectricalEnergyData ElectricalEnergy = new ElectricalEnergyData(System.Double.NaN); ;
            EnergyHistoriesData lEnergyHistoriesData = GetEnergyHistoryWithoutTotal(HistoryMode.FromMidnight); 
            ElectricalEnergy.ElectricalEnergy = 0;
            lEnergyHistoriesData.EnergyHistory.ForEach(eHD => { ElectricalEnergy.ElectricalEnergy += eHD.Energy; });
            return ElectricalEnergy;
        }

        public bool IsUsageTotal 
        {
            get { return m_isUsageTotal; }
            set
            {
                if (m_isUsageTotal != value)
                {
                    m_isUsageTotal = value;
                    // Fires only on an actual change, sending today's entries together with the
                    // tariff totals.
                    FireVolumeHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight), ElectricalType);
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
                    FireVolumeHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight), ElectricalType);
                }
            }
        }
        public Dictionary<int, Double> GetConsumptionByTariffs()
        {
            Dictionary<int, double> returnValue = new Dictionary<int, double>();
            foreach (ElectricalDeviceTariff lElectricalDeviceTariff in m_TypedProperties.TariffEnergyList)
            {
                // Uses the mapped tariff ID set by UpdateEnergyWithTariff, otherwise the device
                // tariff id. Dictionary.Add throws ArgumentException when two entries land on the
                // same key, for example one mapped to 2 and another unmapped with device id 2.
                returnValue.Add(lElectricalDeviceTariff.IsDomoveaTariff ? lElectricalDeviceTariff.DomoveaTariffId : lElectricalDeviceTariff.TariffId, lElectricalDeviceTariff.Energy);
            }
            return returnValue;
        }

        public double GetElectricalPower()
        {
            // Returns the current flow, which stays NaN until Flow is first set.
            return m_Flow;
        }

        public bool GetThresholdStatus()
        {
            return m_ThresholdStatus;
        }

        public double GetInstantCost()
        {
            // Always 0.
            return 0;
        }

        public byte GetElectricalTariff()
        {
            return m_Tariff;
        }
        
        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff(byte electricalTariff)
        {

        }

        public List<TariffBO> TariffsBO
        {
            get { return m_TariffsBO; }
            // Assigning a list reconciles the tariff energy entries with it. Null is stored but
            // skips reconciliation, so earlier mapping flags stay as they were.
            set
            {
                m_TariffsBO = value;
                UpdateEnergyWithTariff(value);
            }
        }

        /// <summary>
        /// For each tariff energy entry, looks up the TariffBO whose DeviceTariffId equals the
        /// entry's TariffId. For example, an entry with TariffId 2 and a tariff with ID 17 and
        /// DeviceTariffId 2 gives an entry mapped to 17. Entries with no match are reset to
        /// unmapped with id 0, so a stale mapping does not linger.
        /// </summary>
        private void UpdateEnergyWithTariff(List<TariffBO> tariffs)
        {
            if (tariffs != null)
            {
                lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
                {
                    m_TypedProperties.TariffEnergyList.ForEach(energyWithTariff =>
                    {
                        TariffBO tariff = tariffs.Find(item => item.DeviceTariffId == energyWithTariff.TariffId);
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
                    // Raised while the lock is still held, so handlers run under it.
                    m_TypedProperties.FireTariffEnergyListPropertyChanged();
                }
            }
        }

        #region ResetCounter

        public event ResetCounterEventHandler ResetCounterEvent;

        public void FireResetCounterEvent(String deviceUrn, String propertyName, Object newCounterValue)
        {
            // The local copy means an unsubscribe on another thread between the null check and the
            // call cannot leave a null handler to invoke.
            ResetCounterEventHandler handler = ResetCounterEvent;
            if (handler != null)
            {
                handler(deviceUrn, propertyName, newCounterValue);
            }
        }

       

        #endregion
    }
}
