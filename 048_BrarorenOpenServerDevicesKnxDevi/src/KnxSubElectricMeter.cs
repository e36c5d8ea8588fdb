/*
 * Models an electricity sub-meter fed by KNX telegrams. Energy readings on ElectricalEnergyAddress
 * are stored by key in m_EnergyValues, and the Energy property is their sum. Power readings on
 * ElectricalPowerAddress update Power, the instant cost and the threshold state. Each energy
 * reading also updates the per-tariff list in m_TypedProperties and fires property, history or
 * reset-counter events, which read Energy again after the dictionary has been updated. After
 * construction, every read and write of the dictionary takes its SyncRoot lock, and the tariff
 * list takes its own. DynamicBoost is the only outgoing command, and UpdateDevice wipes stored
 * readings and tariffs before reconfiguring.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxSubElectricMeter : ASubElectricMeter, IKnxDevice
    {
        #region Constructors

        private const int m_TimerStep = 60000;

        public event KnxMessageEventHandler KnxMessage;

        private List<String> m_ListOfAddressToRegister;

        protected int m_DelayAfterSend;                // delay between two consecutive knx message

        private DeviceReadingIndication m_DeviceReadingIndication;

        public KnxSubElectricMeter(int deviceID, String friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Created before ReadConfiguration and before any telegram is handled; Energy,
            // KNXFieldBusMessage and UpdateDevice lock its SyncRoot, which needs a non-null
            // dictionary.
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxSubElectricMeter(int deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public override void DynamicBoost()
        {
            bool setValue = true;

            // Always writes true; a null or empty address sends nothing and logs nothing.
            if ((m_DynamicBoostAddress != null) && (m_DynamicBoostAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_DynamicBoostAddress, 
                    setValue, m_DelayAfterSend);

                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " SubElectricMeter " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + setValue);
                }
            }
        }

        public override double Energy
        {
            get
            {
                // Sums the values under every key. For example, readings {0: 1200, 2: 300} give
                // 1500, and with no readings yet the sum is 0.
                double energy = 0;

                lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                {
                    foreach (object storedEnergy in m_EnergyValues.Values)
                    {
                        energy = energy + (double)storedEnergy;
                    }
                }

                // The sum is stored in m_Energy before the base getter runs, so every read
                // recomputes it; the setter below is empty, so assigning Energy has no effect.
                m_Energy = energy;
                
                return base.Energy;
            }
            set
            {
            }
        }

        #endregion Constructors

        #region IEcoAtDevice Members

        #region properties

        public List<String> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        #endregion properties

        #endregion IEcoAtDevice Members

        #region IKnxDevice Members

        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // A null message is rejected before the try block, because the catch block reads
            // knxMessage.
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                //ReceiveElectricEnergy
                if (((knxMessage.GroupAddress == m_ElectricalEnergyAddress)
                         && (knxMessage.MessageObjects != null)))
                {
                    // A 4-byte payload is a single counter stored under key 0, replacing the
                    // previous value, and its absolute value is kept, so -500 is stored as 500.
                    // Unlike SetEnergyData, this path does not check the message type or a zero
                    // value.
                    if (knxMessage.MessageObjects.Length == 4)
                    {
                        lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                        {
                            m_EnergyValues[0] = Math.Abs(KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4));
                        }
                        // Energy here is the freshly summed total, and UpdateEnergyWithTariff
                        // assigns that whole total to CurrentTariffId.
                        FirePropertyChangedEvent("Energy", Energy,
                            knxMessage.MessageType);
                        UpdateNewHistoryEntries(Energy);
                        UpdateEnergyWithTariff(CurrentTariffId, Energy);
                    }
                    else if (knxMessage.MessageObjects.Length == 6 && knxMessage.MessageObjects[5] == 0)
                    {
                        // A 6-byte payload whose byte 5 is 0 gives the key in byte 4, so bytes
                        // [.., .., .., .., 2, 0] store the decoded value under key 2. Other
                        // lengths, or a nonzero byte 5, store nothing.
                        SetEnergyData(knxMessage.MessageObjects[4], KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4),
                            knxMessage.MessageType);
                    }

                    // Runs for any payload on the energy address, even one that stored nothing, so
                    // Energy, ElectricalEnergy and the from-midnight history are republished each
                    // time.
                    ElectricalEnergyData electricalEnergyData = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<String, Object>()
                    {
                        { "Energy", Energy },
                        { "ElectricalEnergy", electricalEnergyData.ElectricalEnergy }
                    });

                    this.FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));
                }
                if (((knxMessage.GroupAddress == m_ElectricalPowerAddress) && (knxMessage.MessageObjects != null)))
                {
                    // KNX datapoint type 14 is a 4-byte floating-point value. Power is set first
                    // because ComputeInstantCost and CheckThresholdSate run before the change is
                    // announced.
                    this.Power = KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                    this.ComputeInstantCost();
                    this.CheckThresholdSate();
                    FirePropertyChangedEvent("Power", m_Power, knxMessage.MessageType);
                }
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException from the conversions is caught, and it is logged only
                // when Info is enabled, with the payload as hex such as 00-1F; other exceptions
                // leave the method.
                if (logger.IsInfoEnabled)
                {
                    String message = String.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        message = " message: " + BitConverter.ToString(knxMessage.MessageObjects) +
                            " ";
                    }

                    logger.Info("Error while converting Knx message " + "GroupAddress: " + knxMessage.GroupAddress + message +
                        ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Updates energy properties
        /// </summary>
        /// <param name="id">tariff id</param>
        /// <param name="value">energy value</param>
        private void SetEnergyData(Byte id, double value, FieldBusMessageType messageType)
        {
            // Only Command messages with a nonzero value are stored; anything else leaves the
            // readings and the tariff list untouched.
            if ((messageType == FieldBusMessageType.Command) && (value != 0))
            {
                bool firstValueReceived = false;
                double previousEnergyValue = 0;
                value = Math.Abs(value);
                lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
                {
                    // The previous value of a known key is kept for change detection; a key seen
                    // for the first time is added and flagged instead.
                    if (m_EnergyValues.ContainsKey(id))
                    {
                        previousEnergyValue = m_EnergyValues[id];
                        m_EnergyValues[id] = value;
                    }
                    else
                    {
                        firstValueReceived = true;
                        m_EnergyValues.Add(id, value);
                    }
                }

                // The tariff entry is updated for every accepted value, including unchanged ones.
                UpdateEnergyWithTariff(id, value);

                // A changed value for a known key fires Energy and adds history. For example, key
                // 1 going from 500 to 520 fires both, while receiving 500 again only updates the
                // tariff entry.
                if (!firstValueReceived && (previousEnergyValue != value))
                {
                    FirePropertyChangedEvent("Energy", Energy, messageType);
                    UpdateNewHistoryEntries(Energy);
                    return;
                }

                // A key's first value records the new total in m_LastEnergyValue and fires a
                // reset-counter event instead of a change event.
                if (firstValueReceived)
                {
                    m_LastEnergyValue = Energy;
                    FireResetCounterEvent(Urn, "Energy", Energy);
                }
            }
        }

        /// <summary>
        /// Update the electrical energy array reachable through Tariff property group.
        /// Triggers the property changed event associated to property Tariff.
        /// </summary>
        /// <param name="tariffId"></param>
        /// <param name="value"></param>
        private void UpdateEnergyWithTariff(int tariffId, double value)
        {
            // Locks the list's SyncRoot, the same object UpdateDevice locks when it clears the
            // list.
            lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                // Entries are matched by device tariff id, and an existing entry simply takes the
                // new value.
                ElectricalDeviceTariff tariffInfo = m_TypedProperties.TariffEnergyList.Find(nrj => nrj.TariffId == tariffId);
                if (tariffInfo != null)
                {
                    tariffInfo.Energy = value;
                }
                else
                {
                    // A new entry is linked to the TariffBO whose DeviceTariffId matches, built
                    // with true and that tariff's ID; without a match it is built with false and
                    // 0.
                    Common.BusinessLayer.BusinessObjects.TariffBO corrTariff = TariffsBO.Find(tariff => tariff.DeviceTariffId == tariffId);

                    if (corrTariff != null)
                    {
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(true, corrTariff.ID, tariffId, value));
                    }
                    else
                    {
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(false, 0, tariffId, value));
                    }
                }
                // Fired inside the lock on every call, whether an entry was updated or added.
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
        }

        #endregion

        #region properties
 
        /// <summary>
        /// The energy and power addresses carry RegisterPropertyAttribute, while
        /// DynamicBoostAddress, used only for sending, does not.
        /// </summary>
        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("ElectricalEnergyAddress", AttributeTypeEnum.KnxAddress)]
        public String ElectricalEnergyAddress
        {
            get { return m_ElectricalEnergyAddress; }
            set { m_ElectricalEnergyAddress = value; }
        }

        [DeviceConfigurationAttribute("DynamicBoostAddress", AttributeTypeEnum.KnxAddress)]
        public String DynamicBoostAddress
        {
            get { return m_DynamicBoostAddress; }
            set { m_DynamicBoostAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion properties

        #region private fields

        #region configuration entries

        protected String m_ElectricalEnergyAddress;

        protected String m_DynamicBoostAddress;

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("ElectricalPowerAddress", AttributeTypeEnum.KnxAddress)]
        public String ElectricalPowerAddress
        {
            get { return m_ElectricalPowerAddress; }
            set { m_ElectricalPowerAddress = value; }
        }

        protected String m_ElectricalPowerAddress;

        #endregion configuration entries

        #endregion private fields

        #region private methods

        #region IBrarorenDevice Members
        
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }
        private Object m_Locker = new Object();

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // With the readings wiped, the next reading for each key counts as a first value in
            // SetEnergyData and fires a reset-counter event rather than a change.
            lock (((System.Collections.ICollection)m_EnergyValues).SyncRoot)
            {
                m_EnergyValues.Clear();
            }

            lock (((System.Collections.ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                // Subscribers are told the tariff list is empty before later readings rebuild it.
                m_TypedProperties.TariffEnergyList.Clear();
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }

            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            // After reconfiguration, ReadMetadataValues and CheckThresholdSate run against the new
            // configuration, so the threshold state is re-evaluated without waiting for a power
            // reading.
            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);
            CheckThresholdSate();
        }

        #endregion

        #region private methods

        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before the KNX configuration reader runs on the same document.
            PopulateMetadatas(config);

            #region 230V device

            // read device parameters

            KnxConfigurationReader.ReadConfiguration(this, config);

            #endregion
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // With no subscribers, a DynamicBoost order is dropped.
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            // Runs in both constructors right after the dictionary is created and before
            // configuration is read.
            ListOfAddressToRegister = new List<String>();
        }

        #endregion private methods

        #region inner classes

        #endregion inner classes

        #endregion

        #region IEcoAtDevice Members

        public override void ReadConfiguration(XmlDocument config)
        {
            // Unlike UpdateDevice, this path does not run ReadMetadataValues or
            // CheckThresholdSate.
            ConfigureDevice(config);
        }

        #endregion
    }
}
