/*
 * Models a KNX electricity meter that turns incoming bus telegrams into energy, tariff and power
 * readings, and can send a boost telegram. Inbound data enters through KNXFieldBusMessage, which
 * matches the telegram's group address against the configured addresses. Energy is stored per key
 * in m_EnergyValues, and the per-tariff totals go into the typed TariffEnergyList. The Energy
 * getter re-sums m_EnergyValues into m_Energy on every read, so the reported total always follows
 * the stored entries. Outbound telegrams leave only through the KnxMessage event, and UpdateDevice
 * clears all stored readings before it applies the new configuration.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Implements IKnxDevice, so the bus side both pushes telegrams into KNXFieldBusMessage and
    /// subscribes to KnxMessage to receive telegrams to send.
    /// </summary>
    public class KnxElectricMeter : AElectricMeter, IKnxDevice
    {

        /// <summary>
        /// Raised once per telegram this meter wants to send. FireKnxMessage drops the telegram
        /// silently when no handler is attached.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

       #region Members

        //Object sync
        private Object m_Locker = new Object();

        #region KNX Specific
        /// <summary>
        /// Address to use to register to KNX bus system
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Delay after send in ms
        /// </summary>
        protected int m_DelayAfterSend;
        #endregion

        /// <summary>
        /// Backing field for DeviceReadingIndication, which is filled from configuration through
        /// its DeviceConfiguration attribute.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Compared by string equality with each incoming group address. A match sends the payload
        /// into the energy branch of KNXFieldBusMessage.
        /// </summary>
        protected string m_ElectricalEnergyAddress;

        /// <summary>
        /// DynamicBoost sends nothing while this is null or empty.
        /// </summary>
        protected string m_DynamicBoostAddress;

        /// <summary>
        /// Only checked when the energy address did not match, because the tariff branch is an
        /// else-if of the energy branch.
        /// </summary>
        protected string m_ElectricalTariffAddress;

        /// <summary>
        /// Checked independently of the energy and tariff addresses. A telegram whose address
        /// equals both the energy and the power address is therefore processed twice.
        /// </summary>
        protected string m_ElectricalPowerAddress;

        #endregion

        #region Constructors

        //Copy from WattStopperLCM100MMElectricMeter
        public KnxElectricMeter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Keyed by byte: key 0 for 4-byte energy telegrams, or byte 4 of a 6-byte telegram.
            // Every later access locks on this dictionary's SyncRoot, so it must exist before
            // configuration is read or any telegram arrives.
            m_EnergyValues = new Dictionary<byte, double>();
            // Must run before ReadConfiguration and any UpdateDevice call, because UpdateDevice
            // locks on ListOfAddressToRegister and would fail on null.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        //Copy from WattStopperLCM100MMElectricMeter
        public KnxElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)            
        {
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends a single true value to the boost address, using the configured post-send delay.
        /// Without an address nothing is sent and nothing is logged.
        /// </summary>
        public override void DynamicBoost()
        {
            bool state = true;
            if (m_DynamicBoostAddress != null && m_DynamicBoostAddress != "")
            {               
                KnxMessage knxMessage = new KnxMessage(m_DynamicBoostAddress, state, m_DelayAfterSend);
                FireKnxMessage(knxMessage);
                
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " ElectricalEnergy " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + state);
                }
            }
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }
        /// <summary>
        /// Clears energy readings, tariff totals and registration addresses before reconfiguring,
        /// so Energy reads 0 until new telegrams arrive. The name, configuration, metadata values
        /// and threshold state are then refreshed in that order.
        /// </summary>
        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
            {
                m_EnergyValues.Clear();
            }
            lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                m_TypedProperties.TariffEnergyList.Clear();
                // Listeners see the emptied tariff list before the new configuration is applied.
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
            // Locks on the list object itself, whereas the other collections lock on their
            // SyncRoot.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            base.FriendlyName = friendlyName;
            ConfigureDevice(config);
            base.ReadMetadataValues(config);
            base.CheckThresholdSate();
        }

        /// <summary>
        /// Extract data from configuration and populate member variables
        /// </summary>
        /// <param name="config">Device configuration in xml format</param>
        private void ConfigureDevice(XmlDocument config)
        {
            //Read configuration
            base.PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// Event aggregator for Knx message to send
        /// </summary>
        /// <param name="knxMessage">Knx message to process</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        /// <summary>
        /// Creates an empty address list. The constructors call this before ReadConfiguration.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sensor energy consumption
        /// </summary>
        public override double Energy
        {
            get
            {
                // Sums every stored entry on each read and writes the result to m_Energy before
                // delegating to base.Energy. For example, entries {1: 100, 2: 250, 3: 50} give
                // 400.
                double devicesEnergy = 0.0;
                double energyValue;
                lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                {
                    foreach (double energyBranchI in m_EnergyValues.Values)
                    {
                        energyValue = (double)energyBranchI;
                        devicesEnergy += energyValue;
                    }
                }

                m_Energy = devicesEnergy;
                
                return base.Energy;
            }
            // Writes are discarded, so the total can change only through m_EnergyValues.
            set
            {
                //Ignore
            }
        }
  
        #region Knx Specific

        /// <summary>
        /// List of address to use for registering with Knx bus
        /// </summary>
        public List<string> ListOfAddressToRegister
        {

            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }
        #endregion
        #endregion

        #region IKnxDevice

        /// <summary>
        /// Dispatches one incoming telegram by group address. Only ArgumentException from payload
        /// conversion is caught and logged; any other exception propagates to the caller.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {

            if (knxMessage == null)
            {
                return;
            }

            try
            {
                //**** Energy
                if (knxMessage.GroupAddress == this.m_ElectricalEnergyAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // A 4-byte payload is read as a signed integer and stored as its absolute
                        // value under key 0; for example, -1500 is stored as 1500. Unlike
                        // SetEnergyData, this path fires the change and history updates on every
                        // telegram, even when the value is unchanged, and books the total under
                        // CurrentTariffId.
                        if (knxMessage.MessageObjects.Length == 4)
                        {
                            //New message format 4 bytes Integer
                            lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                            {
                                m_EnergyValues[0] = Math.Abs(KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4));
                            }

                            FirePropertyChangedEvent("Energy", this.Energy, knxMessage.MessageType);
                            UpdateNewHistoryEntries(this.Energy);
                            UpdateEnergyWithTariff(CurrentTariffId, Energy);                            
                        }
                        else if (knxMessage.MessageObjects.Length == 6 && knxMessage.MessageObjects[5] == 0)
                        {
                            //Phases: 0 = All phases | 1 = Phase 1 |  2 = Phase 2 | 3 = Phase 3
                            SetEnergyData(knxMessage.MessageObjects[4], KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4), knxMessage.MessageType);
                        }
                        // Runs for any non-null energy payload, including lengths that neither
                        // branch matched. Property values and the from-midnight history are
                        // therefore republished even when nothing was stored.
                        ElectricalEnergyData electricalData = this.GetElectricalEnergy();
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> {{ "Energy", this.Energy }, { "ElectricalEnergy", electricalData.ElectricalEnergy }});
                        FireEnergyHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight));
                    }
                }
                //**** Electrical tariff
                else if (knxMessage.GroupAddress == this.m_ElectricalTariffAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the first payload byte is taken as the tariff value.
                        this.Tariff = knxMessage.MessageObjects[0];
                        FirePropertyChangedEvent("TariffStatus", m_Tariff, knxMessage.MessageType);
                    }
                }

                //**** Electrical Power
                if (knxMessage.GroupAddress == this.m_ElectricalPowerAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The payload is decoded as a KNX datapoint type 14 value, a 4-byte float.
                        // Cost and threshold state are recomputed from the new power before the
                        // change event fires.
                        this.Power = (double)KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                        ComputeInstantCost();
                        CheckThresholdSate();
                        FirePropertyChangedEvent("Power", m_Power, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException agEx)
            {
                // The exception is swallowed even when info logging is off; the log level only
                // decides whether it is recorded.
                if (logger.IsInfoEnabled)
                {
                    string messageFormated = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString renders the bytes as dash-separated hex pairs, for
                        // example "0A-1F-00-3C".
                        messageFormated = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageFormated + agEx.Message, agEx);
                }
            }
        }

        /// <summary>
        /// Set device real data
        /// </summary>
        /// <param name="id">Phase id</param>
        /// <param name="value">Energy value</param>
        /// <param name="messageType">Type of the received message</param>
        private void SetEnergyData(byte id, double value, FieldBusMessageType messageType)
        {
            // Only Command telegrams with a non-zero value are applied; zero readings and other
            // message types leave all state untouched. On the first reading for a key,
            // m_LastEnergyValue is set and a reset-counter event fires instead of a change event.
            if (messageType == FieldBusMessageType.Command && value != 0d)
            {
                bool isnew = false;
                double previeousValue = 0;

                value = Math.Abs(value);

                lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                {

                    if (m_EnergyValues.ContainsKey(id))
                    {
                        previeousValue = m_EnergyValues[id];
                        m_EnergyValues[id] = value;
                    }
                    else
                    {
                        isnew = true;
                        m_EnergyValues.Add(id, value);
                    }
                }

                // The phase key is used as the tariff id here, whereas the 4-byte path uses
                // CurrentTariffId. The tariff entry is rewritten even when the value did not
                // change.
                UpdateEnergyWithTariff(id, value);

                // Example: key 1 holds 200. Receiving 200 again fires no event; receiving 210
                // fires an Energy change carrying the new summed total and adds a history entry.
                if (!isnew && (previeousValue != value))
                {
                    FirePropertyChangedEvent("Energy", this.Energy, messageType);
                    UpdateNewHistoryEntries(this.Energy);                    
                }
                else if (isnew)
                {
                    m_LastEnergyValue = Energy;
                    FireResetCounterEvent(Urn, "Energy", this.Energy);
                }
            }
        }

        /// <summary>
        /// Update the module energy for the corresponding tariff
        /// </summary>
        /// <param name="tariffId"> Tariff Id</param>
        /// <param name="value">Energy value</param>
        private void UpdateEnergyWithTariff(int tariffId, double value)
        {
            // Updates the entry whose TariffId matches. Otherwise it adds a new entry that is
            // linked to the TariffsBO item with the same DeviceTariffId (flag true and that item's
            // ID), or flagged false with ID 0 when no such item exists. The list-changed
            // notification fires on every call.
            lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                ElectricalDeviceTariff electricalDeviceTariff = m_TypedProperties.TariffEnergyList.Find(nrj => nrj.TariffId == tariffId);
                if (electricalDeviceTariff != null)
                {
                    electricalDeviceTariff.Energy = value;
                }
                else
                {
                    var tariff = this.TariffsBO.Find(t => t.DeviceTariffId == tariffId);

                    if (tariff != null)
                    {
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(true, tariff.ID, tariffId, value));
                    }
                    else
                    {
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(false, 0, tariffId, value));
                    }
                }
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
        }

        #region Knx Specific

        /// <summary>
        /// Address to use to get electrical total energy
        /// </summary>
        [RegisterProperty()]
        [DeviceConfiguration("ElectricalEnergyAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalEnergyAddress
        {
            get { return m_ElectricalEnergyAddress; }
            set { m_ElectricalEnergyAddress = value; }
        }

        /// <summary>
        /// Address to use to boost electrical energy
        /// </summary>
        [DeviceConfiguration("DynamicBoostAddress", AttributeTypeEnum.KnxAddress)]
        public string DynamicBoostAddress
        {
            get { return m_DynamicBoostAddress; }
            set { m_DynamicBoostAddress = value; }
        }

        /// <summary>
        /// Address to use to get electrical tariff status
        /// </summary>
        [RegisterProperty()]
        [DeviceConfiguration("ElectricalTariffAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalTariffAddress
        {
            get { return m_ElectricalTariffAddress; }
            set { m_ElectricalTariffAddress = value; }
        }

        /// <summary>
        /// Delay after send in ms
        /// </summary>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        /// <summary>
        /// Address to use to get electrical power 
        /// </summary>
        [RegisterProperty()]
        [DeviceConfiguration("ElectricalPowerAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalPowerAddress
        {
            get { return m_ElectricalPowerAddress; }
            set { m_ElectricalPowerAddress = value; }
        }
        #endregion
        
        #region KNX Calandar entry
        /// <summary>
        /// Filled from configuration like the address properties. It is only stored and returned
        /// here.
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }
        #endregion
        #endregion
    }
}
