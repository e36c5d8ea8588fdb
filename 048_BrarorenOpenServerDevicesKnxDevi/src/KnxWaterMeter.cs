using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// This class represents a water meter for Open solution.
    /// </summary>
    public class KnxWaterMeter : AVolumeMeter, IKnxDevice
    {
        /// <summary>
        /// Timer pas.
        /// </summary>
        const int m_TimerStep = 60000;

        /// <summary>
        /// Logger implementation.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// KNX message.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;

        /// <summary>
        /// Last energy value received
        /// </summary>
        private double m_LastEnergyValueReceived;

        /// <summary>
        /// One class own locker.
        /// </summary>
        private object m_Locker = new object();

        /// <summary>
        /// Last knx input activation time beyond pulse window delay.
        /// </summary>
        private int m_LastNullFlowValue = Environment.TickCount;

        /// <summary>
        /// Last knx input deactivation time.
        /// </summary>
        private int m_LastNotNullFlowValue = int.MinValue;

        /// <summary>
        /// Gets or sets the objects to register.
        /// </summary>
        /// <value>The objects to register.</value>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Delay after send group write in ms.
        /// </summary> 
        protected int m_DelayAfterSend;

        /// <summary>
        /// Represents the device reading indication.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;

        /// <summary>
        /// Flow value address.
        /// </summary>
        protected string m_FlowValueAddress;

        /// <summary>
        /// Count value address.
        /// </summary>
        protected string m_CountValueAddress;

        #region Constructors
  
        /// <summary>
        /// Initializes a new instance of the <see cref="Braroren.Open.Server.Devices.KnxDevices.KnxWaterMeter"/> class in case of centralized installation without deviceConfig.
        /// </summary>
        /// <param name="deviceID">the device identifier</param>
        /// <param name="friendlyName">the device friendly name</param>
        /// <param name="configuration">the device config</param>
        public KnxWaterMeter(int deviceID, string friendlyName, XmlDocument configuration) :
            base(deviceID, friendlyName, configuration)
        {
            // The dictionary has to exist before configuration runs, because the Energy getter and
            // UpdateDevice lock on its SyncRoot.
            m_EnergyValues = new Dictionary<byte, double>();
            // The address list is created before ReadConfiguration, so the configuration reader
            // finds a list to fill.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Braroren.Open.Server.Devices.KnxDevices.KnxWaterMeter"/> class in case of distibuted installation of device containing deviceConfig.
        /// </summary>
        /// <param name="deviceID">the device identifier</param>
        /// <param name="urn">the device own identifier</param>
        /// <param name="friendlyName">the device friendly name</param>
        /// <param name="configuration">the device config</param>
        public KnxWaterMeter(int deviceID, string urn, string friendlyName, XmlDocument configuration) :
            base(deviceID, urn, friendlyName, configuration)
        {
            m_EnergyValues = new Dictionary<byte, double>();
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the objects to register.
        /// </summary>
        /// <value>The objects to register.</value> 
        public List<string> ListOfAddressToRegister
        {
            get
            {
                return this.m_ListOfAddressToRegister;
            }

            set
            {
                this.m_ListOfAddressToRegister = value;
            }
        }

        #endregion

        #region IKnxDevice
        /// <summary>
        /// Called when [KNX field bus message].
        /// </summary>
        /// <param name="knxMessage">The KNX message.</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null) return;
            try
            {
                // Addresses are matched by exact string equality, so a group address must be
                // configured in the same text form the bus reports.
                if (knxMessage.GroupAddress == this.m_FlowValueAddress)
                {
                    // Flow is accepted only as a four-byte payload. Any other length is dropped
                    // silently and leaves the last flow value in place.
                    if ((knxMessage.MessageObjects != null) && (knxMessage.MessageObjects.Length == 4))
                    {
                        this.Flow = KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                        // The leak check runs after Flow is stored, because it reads m_Flow rather
                        // than the incoming bytes.
                        this.CheckThresholdSate();
                        this.FirePropertyChangedEvent("Flow", Flow, knxMessage.MessageType);
                    }

                }
                else if (knxMessage.GroupAddress == this.m_CountValueAddress && knxMessage.MessageObjects != null)
                {
                    // In pulse mode the payload is a raw counter. Otherwise it is a four-byte
                    // value that is scaled.
                    if (this.IsPulseMeter)
                    {
                        // Counter payloads of 1, 2 or 4 bytes are accepted. Any other length is
                        // ignored, and only the shared Count/VolumeCount update below still runs.
                        if (knxMessage.MessageObjects.Length == 4 || knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                        {
                            lock (((ICollection)m_EnergyValues).SyncRoot)
                            {
                                byte[] val32 = new byte[4];
                                // Short counters are reversed from bus byte order, then placed in
                                // the low bytes of a zeroed four-byte buffer, so they read as
                                // unsigned. For example, bytes 01 02 become 02 01 00 00, which
                                // gives 258 on a little-endian host.
                                if (knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                                {
                                    var val16 = new byte[knxMessage.MessageObjects.Length];
                                    Array.Copy(knxMessage.MessageObjects, val16, knxMessage.MessageObjects.Length);
                                    
                                    Array.Reverse(val16);
                                    Array.Copy(val16, val32, knxMessage.MessageObjects.Length);
                                    this.EnergyValues = BitConverter.ToUInt32(val32, 0);
                                }
                                else
                                {
                                    // Four-byte counters are reversed as a whole and read as
                                    // signed, so values from 0x80000000 upward come out negative.
                                    Array.Copy(knxMessage.MessageObjects, val32, knxMessage.MessageObjects.Length);
                                    Array.Reverse(val32);
                                    this.EnergyValues = BitConverter.ToInt32(val32, 0);
                                }
                            }

                            // A NaN total would poison every later addition, so it restarts from
                            // zero.
                            if (Double.IsNaN(this.m_Energy))
                            {
                                this.m_Energy = 0;
                            }
                            // A counter that moves forward adds only its delta. A counter that
                            // drops is treated as a wraparound or reset, and its new reading is
                            // added in full.
                            if (this.EnergyValues >= m_LastEnergyValueReceived)
                                this.m_Energy += (this.EnergyValues - m_LastEnergyValueReceived);
                            else
                                this.m_Energy += this.EnergyValues;
                            this.FirePropertyChangedEvent("Count", Energy, knxMessage.MessageType);
                            this.UpdateNewHistoryEntries(Energy);
                            // The last reading must be stored after the delta is applied, or the
                            // next message would be measured against itself.
                            m_LastEnergyValueReceived = this.EnergyValues;
                            UpdateEnergyWithTariff(CurrentTariffId, Energy);
                            m_Properties.ModifyPropertyValue("Count", this.EnergyValues);
                        }

                    }
                    else if (knxMessage.MessageObjects.Length == 4)
                    {
                        lock (((ICollection)m_EnergyValues).SyncRoot)
                        {
                            // Only key 0 is written in value mode, so the Energy getter's sum is
                            // this single reading scaled by 1000.
                            m_EnergyValues[0] = KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects) * 1000f;
                        }
                        this.FirePropertyChangedEvent("Count", Energy, knxMessage.MessageType);
                        this.UpdateNewHistoryEntries(Energy);
                        UpdateEnergyWithTariff(CurrentTariffId, Energy);

                    }
                    // Count and VolumeCount are refreshed after either branch, including when a
                    // pulse payload had an unsupported length.
                    ElectricalEnergyData elecEnergyData = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>() { { "Count", this.Energy }, { "VolumeCount", elecEnergyData.ElectricalEnergy } });
                    FireVolumeHistoriesDataChangeEvent(this.GetEnergyHistory(HistoryMode.FromMidnight), MeasureDataType.Water);

                }

            }

            catch (ArgumentException ex)
            {
                // Conversion errors are logged only at Info level. At any other level the message
                // is dropped silently.
                if (logger.IsInfoEnabled)
                {
                    string messageValueFields = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        messageValueFields = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + messageValueFields + ex.Message, ex);
                }
            }
        }
        #endregion IKnxDevice

        #region DeviceConfig

        /// <summary>
        /// Gets or sets flow value group address.///
        /// </summary>
        /// <value>
        ///The flow value address.///
        /// </value>
        [DeviceConfiguration("FlowValueAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string FlowValueAddress
        {
            get
            {
                return m_FlowValueAddress;
            }
            set
            {
                m_FlowValueAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets count group address.///
        /// </summary>
        /// <value>
        ///The count value address.///
        /// </value>
        [DeviceConfiguration("CountValueAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string CountValueAddress
        {
            get
            {
                return m_CountValueAddress;
            }
            set
            {
                m_CountValueAddress = value;
            }
        }


        /// <summary>
        /// Gets or sets the delay after send.
        /// </summary>
        /// <value>
        /// The delay after send.
        /// </value>
        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get
            {
                return this.m_DelayAfterSend;
            }
            set
            {
                this.m_DelayAfterSend = value;
            }
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="config">The config.</param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }
        #endregion

        /// <summary>
        /// Represents the device reading indication.
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return this.m_DeviceReadingIndication; }
            set { this.m_DeviceReadingIndication = value; }
        }
        /// <summary>
        /// Updates the device.
        /// </summary>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="config">The config.</param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Counters, tariff totals and addresses are cleared before reconfiguring, so values
            // and addresses from the old configuration do not carry over.
            lock (((ICollection)m_EnergyValues).SyncRoot)
            {
                m_EnergyValues.Clear();
            }

            lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                m_TypedProperties.TariffEnergyList.Clear();
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
            
            // This locks the list instance itself, so any code that replaces
            // ListOfAddressToRegister while another thread holds the lock will not be excluded.
            lock (this.ListOfAddressToRegister)
            {
                this.ListOfAddressToRegister.Clear();
            }
            
            this.FriendlyName = friendlyName;
            ConfigureDevice(config);
            this.ReadMetadataValues(config);
            // The leak state is re-evaluated because the reloaded metadata may change
            // AlertThresholdLeakage.
            this.CheckThresholdSate();

        }

        /// <summary>
        /// Initialize properties set with default values.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The initial history list has capacity 24.
            m_Properties = new ElectricalEnergyProperties(m_Urn, BasicType.WaterMeter, new Dictionary<string, object>() { 
                                        { "VolumeCount", 0d},
                                        { "Count", 0d}, 
                                        { "ThresholdStatus", ThresholdStatus },
                                        { "Tariff", Tariff },
                                        { "Flow", Flow }, 
                                        { "VolumeMeterDisplay", VolumeMeterDisplay} ,
                                        { "IsPulseMeter", IsPulseMeter}
                                                                },
                                                                new Dictionary<string, string>(), new List<EnergyHistoryData>(24),
                                                                new List<ElectricalDeviceTariff>());
            // m_TypedProperties is the same object as m_Properties, seen through its concrete type
            // for the tariff list.
            m_TypedProperties = (ElectricalEnergyProperties)m_Properties;

        }



        /// <summary>
        /// Checks the state of the threshold.
        /// </summary>
        protected override void CheckThresholdSate()
        {
            // Is feature disabled?
            if (AlertThresholdLeakage == AlertThresholdLeakage.AlertNotUsed)
            {
                // When the feature is off, the status is forced to false on every call, whatever
                // the flow.
                this.ThresholdStatus = false;
                return;
            }

            // If null flow, reset state and last crossing time => no leakage
            if (this.m_Flow == 0)
            {
                // Zero flow restarts the quiet reference time. Any later non-zero flow then counts
                // as the start of a new episode.
                this.m_LastNullFlowValue = Environment.TickCount;
                this.ThresholdStatus = false;
                return;
            }

            // If inactive state already signaled, then init it to delay the next one
            if (this.m_LastNotNullFlowValue <= this.m_LastNullFlowValue)
            {
                // Outside, so start timeout counter => intercept leakage state
                this.m_LastNotNullFlowValue = Environment.TickCount;

                // The first non-zero sample after a quiet period only starts the timer, so it can
                // never raise the alarm by itself.
                return;
            }

            // Is the leakage timeout expired
            this.ThresholdStatus = Environment.TickCount - this.m_LastNotNullFlowValue >= ((int)this.m_AlertThresholdLeakage * 60000.0);
        }

        /// <summary>
        /// Flow value used to set the state of the threshold status.
        /// </summary>
        /// <value>
        /// The alert threshold leakage.
        /// </value>
        public override AlertThresholdLeakage AlertThresholdLeakage
        {
            get
            {
                return this.m_AlertThresholdLeakage;
            }
            set
            {
                if (value != AlertThresholdLeakage.AlertNotUsed)
                {
                    // Update treshold only while enable
                    if (this.m_AlertThresholdLeakage == AlertThresholdLeakage.AlertNotUsed)
                    {
                        // Re-enabling resets the quiet reference time, so a flow episode that
                        // began while the feature was off is timed afresh.
                        this.m_LastNullFlowValue = Environment.TickCount;
                    }
                }
                else
                {
                    // With the feature off, the quiet time is pushed to the maximum, so that if
                    // the feature is re-enabled the first flow sample starts the timer.
                    this.m_LastNullFlowValue = Int32.MaxValue;
                }
                this.m_AlertThresholdLeakage = value;
            }
        }
        #region Private methods

        /// <summary>
        /// Updates the energy with tariff.
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        /// <param name="value">The value.</param>
        private void UpdateEnergyWithTariff(int tariffId, double value)
        {
            lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
            {
                // A tariff entry is created the first time a tariff id is seen, and is overwritten
                // with the running total after that.
                ElectricalDeviceTariff edt = m_TypedProperties.TariffEnergyList.Find(nrj => nrj.TariffId == tariffId);
                if (edt != null)
                {
                    edt.Energy = value;
                }
                else
                {
                    TariffBO tarif = this.TariffsBO.Find(tariff => tariff.DeviceTariffId == tariffId);
                    if(tarif != null)
                    {
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(true, tarif.ID, tariffId, value));
                    }
                    else
                    {
                        // A tariff id with no matching business object is still recorded, flagged
                        // false with id 0.
                        m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(false, 0, tariffId, value));
                    }
                        
                }
                m_TypedProperties.FireTariffEnergyListPropertyChanged();
            }
        }


        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">The config.</param>
        private void ConfigureDevice(XmlDocument config)
        {
            // Metadata is populated before the reader applies the configuration attributes.
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);

        }

        /// <summary>
        /// Notifies the subscribers.
        /// </summary>
        /// <param name="knxMessage">The KNX message.</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (this.m_KnxMessageHandler != null)
            {
                this.m_KnxMessageHandler(knxMessage);
            }
        }

        /// <summary>
        /// Initializes the device.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();

        }



        #endregion

        
        /// <summary>
        /// KNX message event.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.m_KnxMessageHandler = this.m_KnxMessageHandler + value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_KnxMessageHandler = this.m_KnxMessageHandler - value;
            }
        }

        /// <summary>
        /// Override the parent property to add history
        /// </summary>
        /// <value></value>
        public override MeasureDataType ElectricalType
        {
            get
            {
                return MeasureDataType.Water;
            }
        }

        /// <summary>
        /// Represents the flow on the device.
        /// </summary>
        public override double Flow
        {
            get
            {
                return base.m_Flow;
            }
            set
            {
                // Incoming flow is multiplied by 1000 and kept to 2 decimals. For example,
                // 0.0012345 is stored as 1.23. Equal rounded values do not update the properties.
                double flowRounded = Math.Round(value * 1000, 2);
                if (m_Flow != flowRounded)
                {

                    m_Flow = flowRounded;
                    m_Properties.ModifyPropertyValue("Flow", m_Flow);

                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ####Event AVolumeMeter Flow change : " + m_Flow + " urn : " + Urn);
                }
            }
        }
        
        /// <summary>
        /// Represents the measured water.
        /// </summary>
        public double Water
        {
            get
            {
                return Energy;
            }
            set
            {
                Energy = value;
            }
        }
        /// <summary>
        /// Gets or sets the energy.///
        /// </summary>
        /// <value>
        ///The energy.///
        /// </value>
        public override double Energy
        {
            get
            {
                // In value mode, Energy is recomputed from the dictionary on every read. In pulse
                // mode it returns the accumulated m_Energy.
                if (!IsPulseMeter)
                {
                    double energy = 0;
                    lock (((ICollection)m_EnergyValues).SyncRoot)
                    {
                        foreach (double storedEnergy in m_EnergyValues.Values)
                        {
                            energy += storedEnergy;
                        }
                    }
                    
                    this.m_Energy = energy;
                }
                return base.Energy;
            }
            set
            {
                if (IsPulseMeter)
                {
                    // Only pulse meters accept a written total, and its sign is dropped. In value
                    // mode, writes are ignored.
                    m_Energy = Math.Abs(value);
                    ElectricalEnergyData elecEnergyData = GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>() { { "Energy", m_Energy}, { "ElectricalEnergy", elecEnergyData.ElectricalEnergy } });
                    if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " ####Event PulseElectricMeter Energy change : " + m_Energy + " urn : " + Urn);
                }
            }
        }
    }
}
