/*
 * Turns KNX group telegrams into electric meter readings and sends a boost command through the
 * KnxMessage event. KNXFieldBusMessage handles one telegram at a time under a lock on the
 * instance. It matches the telegram's group address against the configured energy, tariff and
 * power addresses, updates the energy totals, tariff list, power and cost, then raises property,
 * history and counter events. Non-pulse meters keep one counter per tariff in m_EnergyValues, and
 * Energy sums them on each read; pulse meters add the differences of a raw counter into m_Energy.
 * Both constructors read the XML configuration through ConfigureDevice, and UpdateDevice reads it
 * again after clearing stored readings, tariffs and registration addresses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxMixedElectricMeter : AMixedElectricMeter, IKnxDevice
    {
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        #region events

        /// <summary>
        /// Raised by DynamicBoost with the outgoing telegram; nothing is sent when no handler is
        /// attached.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        #endregion

        #region fields

        /// <summary>
        /// Raw pulse counter value from the previous energy telegram; it starts at 0, so the first
        /// reading is added to the total in full.
        /// </summary>
        private double m_LastEnergyValueReceived;

        /// <summary>
        /// Delay handed to each outgoing KnxMessage; it is filled from the DelayAfterSend
        /// configuration entry.
        /// </summary>
        protected int m_DelayAfterSend;

        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Group addresses are compared by string equality with each incoming telegram's
        /// GroupAddress.
        /// </summary>
        protected string m_ElectricalEnergyAddress;

        protected string m_DynamicBoostAddress;

        protected string m_ElectricalTariffAddress;

        protected string m_ElectricalPowerAddress;

        #endregion

        #region public method

        public override void DynamicBoost()
        {
            // An unconfigured boost address makes the call a no-op instead of sending to an empty
            // group.
            if (string.IsNullOrEmpty(m_DynamicBoostAddress)) return;
            var knxMessage = new KnxMessage(m_DynamicBoostAddress, true, m_DelayAfterSend);

            FireKnxMessage(knxMessage);
            if(LOGGER.IsDebugEnabled)
            LOGGER.Debug(DateTime.Now + " MixedElectricMeter " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + true);
        }

        #endregion

        #region properties

        public override double Energy
        {
            get
            {
                // Non-pulse meters recompute m_Energy on every read as the sum of the per-tariff
                // counters, e.g. tariff 1 at 1200 and tariff 2 at 300 give 1500; pulse meters keep
                // their accumulated m_Energy.
                if (!IsPulseMeter)
                {
                    lock (((ICollection)m_EnergyValues).SyncRoot)
                    {
                        m_Energy = m_EnergyValues.Values.Sum();
                    }
                }
                return base.Energy;
            }
            set
            {
                // Only pulse meters take an external value, because for other meters the getter
                // recomputes m_Energy from the counters.
                if (!IsPulseMeter) return;
                base.Energy = value;
            }
        }

        /// <summary>
        /// Created empty by InitializeDevice and emptied by UpdateDevice while holding a lock on
        /// the list itself.
        /// </summary>
        public List<string> ListOfAddressToRegister { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor for device discovery
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="friendlyName"></param>
        /// <param name="configuration"></param>
        public KnxMixedElectricMeter(int deviceId, string friendlyName, XmlDocument configuration)
            : base(deviceId, friendlyName, configuration)
        {
            // Created before the configuration is read, since Energy and UpdateDevice lock on this
            // dictionary.
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Constructor for device restoration
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        /// <param name="configuration"></param>
        public KnxMixedElectricMeter(int deviceId, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceId, urn, friendlyName, configuration)
        {
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion

        /// <summary>
        /// Read the XML configuration already validate by ADevices
        /// </summary>
        /// <param name="config"></param>
        public sealed override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        #region configuration Attribute

        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        #endregion

        #region Update Device Method

        /// <summary>
        /// Update the device
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="config"></param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Readings, tariff totals and registered addresses from the old configuration are
            // dropped before the new one is applied; the tariff list change is announced while its
            // lock is still held.
            lock (((ICollection)m_EnergyValues).SyncRoot)
            {
                m_EnergyValues.Clear();
            }

            lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                m_TypedProperties.TariffEnergyList.Clear();
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }

            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);
            ReadMetadataValues(config);

            // Runs last so that thresholds are checked against the newly read configuration and
            // metadata.
            CheckThresholdSate();
        }

        #endregion

        #region implements IKnxDevice

        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            
            // The whole handler runs under a lock on the instance, so telegrams are processed one
            // at a time and the read-modify-write of the counters does not interleave.
            lock(this)
            {
            if (knxMessage == null) return;

            try
            {
                // Energy and tariff addresses are exclusive, but the power address is checked
                // separately, so a telegram on an address configured for both energy and power is
                // handled twice.
                if (knxMessage.GroupAddress == m_ElectricalEnergyAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        #region Pulse Counter

                        if (IsPulseMeter)
                        {
                            // Pulse counters accept 1-, 2- or 4-byte payloads; other lengths leave
                            // the counter alone but still reach the property and history update
                            // below.
                            if (knxMessage.MessageObjects.Length == 4 || knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                            {

                                lock (((ICollection)m_EnergyValues).SyncRoot)
                                {
                                    var tempsTab = new byte[4];
                                    // Short payloads are read most-significant byte first:
                                    // reversing them into the start of a zeroed 4-byte buffer lets
                                    // BitConverter read them as unsigned on a little-endian host,
                                    // e.g. {0x01, 0x02} becomes {0x02, 0x01, 0, 0} and reads as
                                    // 258.
                                    if (knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                                    {
                                        byte[] reverseBytes = new byte[knxMessage.MessageObjects.Length];
                                        Array.Copy(knxMessage.MessageObjects, reverseBytes, knxMessage.MessageObjects.Length);
                                        Array.Reverse(reverseBytes);
                                        Array.Copy(reverseBytes, tempsTab, knxMessage.MessageObjects.Length);
                                        EnergyValues = BitConverter.ToUInt32(tempsTab, 0);
                                    }
                                    else
                                    {
                                        // Four-byte payloads are reversed whole and read as
                                        // signed, e.g. {0, 0, 0x01, 0} reads as 256 on a
                                        // little-endian host.
                                        Array.Copy(knxMessage.MessageObjects, tempsTab, knxMessage.MessageObjects.Length);
                                        Array.Reverse(tempsTab);
                                        EnergyValues = BitConverter.ToInt32(tempsTab, 0);
                                    }
                                }

                                // A NaN total is reset to 0 so that the difference can be added to
                                // it.
                                if (double.IsNaN(m_Energy)) m_Energy = 0;

                                // reset management when energy value received is lower than last energy value received
                                if (EnergyValues >= m_LastEnergyValueReceived)
                                {
                                    // Example: last reading 100 and new reading 130 adds 30; last
                                    // reading 130 and new reading 5 is taken as a counter restart
                                    // and adds 5.
                                    m_Energy += (EnergyValues - m_LastEnergyValueReceived);
                                }
                                else
                                {
                                    m_Energy += EnergyValues;
                                }
                                FirePropertyChangedEvent("Energy", Energy, knxMessage.MessageType);
                                UpdateNewHistoryEntries(Energy);

                                // memorize energy
                                m_LastEnergyValueReceived = EnergyValues;

                                // The accumulated pulse total, not the difference, is stored
                                // against the tariff that is currently active.
                                UpdateEnergyWithTariff(CurrentTariffId, Energy);

                                m_Properties.ModifyPropertyValue("Energy", Energy);

                            }
                        }
                        #endregion
                        #region not pulse meter

                        else
                            if (knxMessage.MessageObjects.Length == 4)
                            {
                                lock (((ICollection)m_EnergyValues).SyncRoot)
                                {
                                    // On a non-pulse meter, a 4-byte payload is a single total,
                                    // kept as an absolute value under key 0.
                                    m_EnergyValues[0] = Math.Abs(KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4));
                                }
                                FirePropertyChangedEvent("Energy", Energy, knxMessage.MessageType);
                                UpdateNewHistoryEntries(Energy);
                                UpdateEnergyWithTariff(CurrentTariffId, Energy);
                            }
                            else
                                if (knxMessage.MessageObjects.Length == 6 && knxMessage.MessageObjects[5] == 0)
                                {
                                    // A 6-byte payload whose last byte is 0 carries a tariff id in
                                    // byte 4 next to the counter value; SetEnergyData files the
                                    // value under that id.
                                    SetEnergyData(knxMessage.MessageObjects[4], KnxConverters.ConvertByteValueToSignedInteger(knxMessage.MessageObjects, 4), knxMessage.MessageType);
                                }

                        // Runs for every energy telegram that has a payload, whatever its length
                        // or meter type, and publishes the total, the electrical energy and the
                        // history since midnight.
                        var electricalEnergy = GetElectricalEnergy();
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object>(2)
                        {
                            {"Energy", Energy },
                            {"ElectricalEnergy", electricalEnergy.ElectricalEnergy }
                        });
                      
                        var energyHistory = GetEnergyHistory(HistoryMode.FromMidnight);
                        FireEnergyHistoriesDataChangeEvent(energyHistory); 

                        #endregion
                    }
                }
                else
                    if (knxMessage.GroupAddress == m_ElectricalTariffAddress)
                    {
                        if (knxMessage.MessageObjects != null)
                        {
                            // Only the first byte is used as the tariff; an empty payload throws
                            // and is logged by the catch below.
                            Tariff = knxMessage.MessageObjects[0];
                            FirePropertyChangedEvent("TariffStatus", m_Tariff, knxMessage.MessageType);
                        }
                    }
                if (knxMessage.GroupAddress == m_ElectricalPowerAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Decoded as a KNX datapoint type 14 value; cost and thresholds are
                        // recomputed before the Power change is announced.
                        Power = KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                        ComputeInstantCost();
                        CheckThresholdSate();
                        FirePropertyChangedEvent("Power", m_Power, knxMessage.MessageType);
                    }
                }
            }
            catch (Exception exception)
            {
                // Conversion errors are swallowed and logged only when Info is enabled, with the
                // payload shown in hex, e.g. "01-02-0A".
                if (LOGGER.IsInfoEnabled)
                {
                    string messageObjects = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        messageObjects = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    LOGGER.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageObjects + exception.Message, exception);
                }
            }
            }
        }

        #endregion

        #region configurations Properties

        [DeviceConfiguration("ElectricalEnergyAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ElectricalEnergyAddress
        {
            get
            {
                return m_ElectricalEnergyAddress;

            }
            set
            {
                m_ElectricalEnergyAddress = value;
            }
        }

        [DeviceConfiguration("DynamicBoostAddress", AttributeTypeEnum.KnxAddress)]
        public string DynamicBoostAddress
        {
            get
            {
                return m_DynamicBoostAddress;
            }
            set
            {
                m_DynamicBoostAddress = value;
            }
        }

        [DeviceConfiguration("ElectricalTariffAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string ElectricalTariffAddress
        {
            get
            {
                return m_ElectricalTariffAddress;
            }

            set
            {
                m_ElectricalTariffAddress = value;
            }

        }

        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }

            set {m_DelayAfterSend=value;}
        }

        [RegisterProperty]
        [DeviceConfiguration("ElectricalPowerAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalPowerAddress
        {

            get { return m_ElectricalPowerAddress; }

            set { m_ElectricalPowerAddress = value; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Stores a per-tariff counter taken from a 6-byte telegram. Only Status telegrams with a
        /// non-zero value are used, and the value is made positive. A changed counter for a known
        /// tariff raises an Energy change and a history entry. An unchanged counter only refreshes
        /// the tariff list. A first value for a tariff stores Energy in m_LastEnergyValue and
        /// raises a counter-reset event instead.
        /// </summary>
        private void SetEnergyData(byte id, double value, FieldBusMessageType messageType)
        {
            if (messageType == FieldBusMessageType.Status && value != 0)
            {
                bool isNewTariff = false;
                double oldTariffValue=0;
                value = Math.Abs(value);

                // get old TariffValue if this is an existing Tariff
                lock (((ICollection)m_EnergyValues).SyncRoot)
                {
                    if (m_EnergyValues.ContainsKey(id))
                    {
                        oldTariffValue = m_EnergyValues[id];
                        m_EnergyValues[id] = value;
                    }
                    else
                    {
                        isNewTariff = true;
                        m_EnergyValues.Add(id, value);
                    }
                }

                // Update Tariff Values
                UpdateEnergyWithTariff(id, value);

                if (!isNewTariff && oldTariffValue != value)
                {
                    FirePropertyChangedEvent("Energy", Energy, messageType);
                    UpdateNewHistoryEntries(Energy);
                }
                else
                    if (isNewTariff)
                    {
                        m_LastEnergyValue = Energy;
                        FireResetCounterEvent(Urn,"Energy",Energy);
                    }
            }
        }

        /// <summary>
        /// Sets the energy of the tariff entry whose TariffId matches, or adds a new entry. The new
        /// entry is linked to the TariffsBO record with the same DeviceTariffId when one exists;
        /// otherwise it is marked unlinked with id 0. The list change is fired in both cases.
        /// </summary>
        private void UpdateEnergyWithTariff(int tariffId, double value)
        {
            lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                var tariffEnergy =
                    m_TypedProperties.TariffEnergyList.Find(nrj => nrj.TariffId == tariffId);
                
                if (tariffEnergy != null)
                {
                    tariffEnergy.Energy = value;
                }
                else
                {
                    // it is usefull when restoring devices
                    var tariffBo = TariffsBO.Find(tariff => tariff.DeviceTariffId == tariffId);
                    // setup new tariffenergy
                    m_TypedProperties.TariffEnergyList.Add((tariffBo != null) 
                        ? new ElectricalDeviceTariff(true, tariffBo.ID, tariffId,value)
                        : new ElectricalDeviceTariff(false, 0, tariffId,value));
                }
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
        }

        /// <summary>
        /// Metadata is populated before the KNX reader applies the XML to this instance's
        /// configuration properties.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Invokes the KnxMessage event only when at least one handler is attached.
            if (KnxMessage != null) KnxMessage(knxMessage);
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
        #endregion
    }
}
