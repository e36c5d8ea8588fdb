/*
 * Models a KNX production electricity meter. Bus telegrams on the configured energy and power
 * group addresses become readings, and a boost telegram can be sent. KNXFieldBusMessage stores
 * energy per key in m_EnergyValues, and the per-tariff totals go into the typed TariffEnergyList.
 * The Energy getter re-sums those entries on every read. This meter has no tariff address, so the
 * tariff level comes only from CurrentTariffId for 4-byte telegrams, or from the phase key for
 * 6-byte telegrams. Outgoing telegrams leave only through the KnxMessage event, and UpdateDevice
 * clears all readings before reconfiguring.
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
    /// Implements IKnxDevice: the bus side pushes telegrams into KNXFieldBusMessage and subscribes
    /// to KnxMessage to receive telegrams to send.
    /// </summary>
    public class KnxProductionElectricMeter : AProductionElectricMeter, IKnxDevice
    {
        /// <summary>
        /// Raised once per telegram to send. FireKnxMessage drops the telegram silently when no
        /// handler is attached.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        private const int m_TimerStep = 60000;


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
        /// Backing field for DeviceReadingIndication, filled from configuration through its
        /// attribute.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Compared by string equality with each incoming group address to select the energy
        /// branch.
        /// </summary>
        protected string m_ElectricalEnergyAddress;

        /// <summary>
        /// DynamicBoost sends nothing while this is null or empty.
        /// </summary>
        protected string m_DynamicBoostAddress;

        /// <summary>
        /// Checked independently of the energy address, so an address equal to both is processed by
        /// both branches.
        /// </summary>
        protected string m_ElectricalPowerAddress;

        #endregion
        #region Constructors

        //Copy from WattStopperLCM100MMElectricMeter
        public KnxProductionElectricMeter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Keyed by byte: key 0 for 4-byte telegrams, or byte 4 of a 6-byte telegram. Every
            // access locks on its SyncRoot, so it is created before configuration is read.
            m_EnergyValues = new Dictionary<byte, double>();
            // Must precede ReadConfiguration so ListOfAddressToRegister is non-null before
            // UpdateDevice locks on it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        //Copy from WattStopperLCM100MMElectricMeter
        public KnxProductionElectricMeter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Sends one true value to the boost address with the configured post-send delay. Without
        /// an address nothing is sent or logged.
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
                    logger.Debug(DateTime.Now + " ProductionElectricMeter " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + state);
                }
            }
        }

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }
        /// <summary>
        /// Clears readings, tariff totals and registration addresses first, so Energy reads 0 until
        /// telegrams arrive again. The name, configuration, metadata values and threshold state are
        /// then refreshed in that order.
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
                // Listeners see the emptied tariff list before reconfiguration.
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
            // Locks on the list object itself; the other collections lock on SyncRoot.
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
        /// Creates the empty address list that the constructors need before ReadConfiguration.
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
                // Sums every stored entry on each read into m_Energy before delegating to
                // base.Energy. For example, entries {0: 1200} give 1200, and entries {1: 30, 2:
                // 45} give 75.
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
            // Writes are discarded; the total changes only through m_EnergyValues.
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
        /// Dispatches one incoming telegram by group address. Only ArgumentException from
        /// conversion is caught and logged; other exceptions reach the caller.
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
                        // value under key 0, so -800 is stored as 800. Change and history updates
                        // fire on every such telegram, and the total is booked under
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
                        // Runs for any non-null energy payload, even a length that neither branch
                        // matched, so property values and the from-midnight history are
                        // republished without a stored change.
                        ElectricalEnergyData electricalData = this.GetElectricalEnergy();
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> {{ "Energy", this.Energy }, { "ElectricalEnergy", electricalData.ElectricalEnergy }});
                        FireEnergyHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight));
                    }
                }

                //**** Electrical Power
                if (knxMessage.GroupAddress == this.m_ElectricalPowerAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Decoded as a KNX datapoint type 14 (4-byte float). Instant cost and
                        // threshold state are recomputed before the Power change event.
                        this.Power = (double)KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                        ComputeInstantCost();
                        CheckThresholdSate();
                        FirePropertyChangedEvent("Power", m_Power, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException agEx)
            {
                // The exception is swallowed whether or not info logging is enabled.
                if (logger.IsInfoEnabled)
                {
                    string messageFormated = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        // BitConverter.ToString formats the payload as dash-separated hex pairs,
                        // for example "00-00-12-F4".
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
            // Non-Command telegrams and zero values are ignored entirely. The first value for a
            // key sets m_LastEnergyValue and fires a reset-counter event rather than an Energy
            // change.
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

                // The phase key doubles as the tariff id, unlike the 4-byte path, which uses
                // CurrentTariffId. The tariff entry is rewritten even for an unchanged value.
                UpdateEnergyWithTariff(id, value);

                // Example: key 2 holds 500. A repeat of 500 fires nothing; 520 fires an Energy
                // change with the new summed total and records a history entry.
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
            // Updates the entry with a matching TariffId, or adds one. A new entry is linked to
            // the TariffsBO item with the same DeviceTariffId, or flagged false with ID 0 when
            // none exists. The list-changed notification fires on every call.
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
        /// Filled from configuration like the address properties; stored and returned unchanged.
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
