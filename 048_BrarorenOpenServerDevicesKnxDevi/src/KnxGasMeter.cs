/*
 * Models a KNX gas meter that listens on two configured group addresses, one carrying flow and one
 * carrying the meter count. KNXFieldBusMessage is the entry point. Flow telegrams pass through the
 * Flow setter, which converts them to an hourly rate. Count telegrams are either added up as pulse
 * deltas into m_Energy or stored as an absolute reading in m_EnergyValues, which the Energy getter
 * sums. Each count update then feeds the history, the per-tariff energy list and the cached
 * property set built in InitializeDeviceProperties. UpdateDevice clears these collections before
 * reconfiguring.
 */
namespace Braroren.Open.Server.Devices.KnxDevices
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using Controllers.KnxTapkoDriver;
    using log4net;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Converters.KnxConverters;
    using Braroren.Open.Common.Enumerations;
    using Server.Devices.AbstractDevices.ADevices;
    using Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Volume and history handling come from AVolumeMeter; IKnxDevice adds the address list and the
    /// telegram handler.
    /// </summary>
    public class KnxGasMeter : AVolumeMeter, IKnxDevice
    {
        #region Properties

        private const int m_TimerStep = 60000;
        // Handle KNX Bus message received
        public event KnxMessageEventHandler KnxMessage
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_KnxMessage += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_KnxMessage -= value; }
        }
        /// <summary>
        /// Backing delegate for KnxMessage; it stays null until someone subscribes, which
        /// FireKnxMessage checks before invoking.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessage;
        private List<string> m_ListOfAddressToRegister;
        /// <summary>
        /// Last raw pulse count seen, starting at 0, so the first count telegram after start-up
        /// adds the whole reported count to m_Energy.
        /// </summary>
        private double m_LastEnergyValueReceived;

        #endregion Properties

        #region Methods
        /// <summary>
        /// The energy dictionary and the address list are created before ReadConfiguration, so
        /// later locks and message handling find non-null collections.
        /// </summary>
        public KnxGasMeter(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Configure energy input
            m_EnergyValues = new Dictionary<byte, double>();
            // Initialize KNX device
            InitializeDevice();
            // Read XML configuration
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Same sequence as the other constructor, with the urn passed on to the base.
        /// </summary>
        public KnxGasMeter(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            // Configure energy input
            m_EnergyValues = new Dictionary<byte, double>();
            // Initialize KNX device
            InitializeDevice();
            // Read XML configuration
            ReadConfiguration(configuration);
        }

        #region IKnxDevice Members
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// Routes a bus telegram by group address to the flow or count handling; telegrams for any
        /// other address are ignored.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            // return if we didn't received any message or if its null
            if (knxMessage == null)
            {
                return;
            }

            try
            {
                // Flow needs exactly four payload bytes for the DPT 14 float conversion; other
                // lengths are dropped without logging.
                if (knxMessage.GroupAddress == m_FlowValueAddress)
                {
                    if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length == 4)
                    {
                        // The setter rescales the value, so the event below reports the converted
                        // m_Flow rather than the raw float.
                        Flow = (double)KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                        this.CheckThresholdSate();
                        this.FirePropertyChangedEvent("Flow", m_Flow, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_CountValueAddress && knxMessage.MessageObjects != null)
                {
                    // In pulse mode the payload is an integer counter of 1, 2 or 4 bytes, and
                    // consumption is added up from the differences between readings.
                    if (IsPulseMeter)
                    {
                        if (knxMessage.MessageObjects.Length == 4 || knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                        {
                            lock (((ICollection)m_EnergyValues).SyncRoot)
                            {
                                byte[] energyBytes = new byte[4];
                                // Short counters are reversed and placed in the low bytes. For
                                // example, {0x01, 0x02} becomes {0x02, 0x01, 0, 0}, which reads as
                                // 258 unsigned on a little-endian host.
                                if (knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
                                {
                                    byte[] temp = new byte[knxMessage.MessageObjects.Length];
                                    Array.Copy(knxMessage.MessageObjects, temp, knxMessage.MessageObjects.Length);
                                    Array.Reverse(temp);
                                    Array.Copy(temp, energyBytes, knxMessage.MessageObjects.Length);
                                    this.EnergyValues = BitConverter.ToUInt32(energyBytes, 0);
                                }
                                else
                                {
                                    // A four-byte counter is reversed whole and read as a signed
                                    // Int32, so {0, 0, 0x01, 0x02} also yields 258.
                                    Array.Copy(knxMessage.MessageObjects, energyBytes, knxMessage.MessageObjects.Length);
                                    Array.Reverse(energyBytes);
                                    this.EnergyValues = BitConverter.ToInt32(energyBytes, 0);
                                }
                            }

                            // A NaN total would poison every later addition, so it is reset to
                            // zero before the delta is applied.
                            if (double.IsNaN(m_Energy))
                            {
                                m_Energy = 0;
                            }
                            // With a previous reading of 100 and a new one of 130, 30 is added. If
                            // a later reading of 20 is lower, the counter is taken to have
                            // restarted and all 20 are added.
                            if (EnergyValues >= m_LastEnergyValueReceived)
                            {
                                m_Energy += EnergyValues - m_LastEnergyValueReceived;
                            }
                            else // Meter could have been restarted and the count is on a new start
                            {
                                m_Energy += EnergyValues; // we add consumption from 0 to actual Value
                            }
                            this.FirePropertyChangedEvent("Count", this.Energy, knxMessage.MessageType);
                            this.UpdateNewHistoryEntries(Energy);

                            // Saved after the delta so the next telegram is measured against this
                            // reading.
                            m_LastEnergyValueReceived = EnergyValues;

                            this.UpdateEnergyWithTariff(this.CurrentTariffId, Energy);

                            // Serialize and cache the device property value
                            m_Properties.ModifyPropertyValue("Count",EnergyValues);
                        }
                    }
                    else
                    {
                        // Outside pulse mode the count is an absolute DPT 14 float, so it replaces
                        // the stored value instead of being accumulated.
                        if (knxMessage.MessageObjects.Length == 4)
                        {
                            lock (((ICollection)m_EnergyValues).SyncRoot)
                            {
                                // Key 0 holds the single absolute reading; the Energy getter sums
                                // every entry, so with only this key the total equals the latest
                                // count.
                                m_EnergyValues[0] = (double)KnxConverters.Datapoint14ToValue(knxMessage.MessageObjects);
                            }
                            this.FirePropertyChangedEvent("Count", this.Energy, knxMessage.MessageType);
                            this.UpdateNewHistoryEntries(Energy);
                            this.UpdateEnergyWithTariff(this.CurrentTariffId, Energy);
                        }
                    }

                    // Runs for every count telegram with a payload, even one whose length was
                    // rejected above. It republishes Count as the accumulated Energy together with
                    // VolumeCount and sends the history since midnight.
                    ElectricalEnergyData energyData = this.GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "Count", Energy }, { "VolumeCount", energyData.ElectricalEnergy }  });                        
                    this.FireVolumeHistoriesDataChangeEvent(base.GetEnergyHistory(HistoryMode.FromMidnight), MeasureDataType.Gas);

                }
            }
            catch (ArgumentException ae)
            {
                // Only ArgumentException from conversion is caught. It is logged with the payload
                // in hex when info logging is on, and the telegram is discarded; other exceptions
                // reach the caller.
                if (logger.IsInfoEnabled)
                {
                    string message = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        message = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }

                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + message + ae.Message, ae);
                }
            }
        }
        #endregion

        [RegisterProperty]
        [DeviceConfiguration("FlowValueAddress", AttributeTypeEnum.KnxAddress)]
        public string FlowValueAddress
        {
            get { return m_FlowValueAddress; }
            set { m_FlowValueAddress = value; }
        }
        protected string m_FlowValueAddress;

        [RegisterProperty]
        [DeviceConfiguration("CountValueAddress", AttributeTypeEnum.KnxAddress)]
        public string CountValueAddress
        {
            get { return m_CountValueAddress; }
            set { m_CountValueAddress = value; }
        }
        protected string m_CountValueAddress;

        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }
        protected int m_DelayAfterSend;

        #region IDevice Members
        /// <summary>
        /// Uses the same ConfigureDevice path as UpdateDevice, so initial and later configuration
        /// read identical settings.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            this.ConfigureDevice(config);
        }

        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

         private DeviceReadingIndication m_DeviceReadingIndication;

        #endregion IDevice Members

        public override MeasureDataType ElectricalType
        {
            get
            {
                return MeasureDataType.Gas;
            }
        }
        
        /// <summary>
        /// The getter returns the hourly value, while the setter expects the per-second rate from
        /// the bus, so assigning the getter's value back would scale it again.
        /// </summary>
        override public double Flow
        {
            get
            {
                return m_Flow;
            }
            set
            {
                // For example, an incoming 0.000123 gives 0.4428, which rounds to 0.44.
                double cubeHourFlow = value * 3600;
                cubeHourFlow = Math.Round(cubeHourFlow, 2);
                // The comparison runs after rounding, so changes under 0.005 in the hourly value
                // leave the property untouched.
                if (m_Flow != cubeHourFlow)
                {
                    m_Flow = cubeHourFlow;
                    m_Properties.ModifyPropertyValue("Flow", m_Flow);
                    if (logger.IsDebugEnabled)
                        logger.Debug(System.DateTime.Now + " ####Event AVolumeMeter Flow change : " + (m_Flow) + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Alias for Energy; its setter only takes effect in pulse mode.
        /// </summary>
        public double Gas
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

        private object m_Locker = new object();

        override public double Energy
        {
            get
            {
                // In absolute mode m_Energy is rebuilt on every read from the sum of the
                // dictionary values, under the same lock the telegram handler uses to write them.
                if (IsPulseMeter == false)
                {
                    double totalEnergy = 0;
                    double energyValue;
                        lock (((ICollection)m_EnergyValues).SyncRoot)
                        {
                            foreach (double item in m_EnergyValues.Values)
                            {
                                energyValue = (double)item;
                                totalEnergy += energyValue;
                            }
                        }
                    m_Energy = totalEnergy;
                }
                return base.Energy;
            }
            set
            {
                // Only pulse mode stores a value here, as its absolute amount. In absolute mode
                // the assignment is ignored, because the getter would overwrite it from the
                // dictionary anyway.
                if (IsPulseMeter == true)
                {
                    m_Energy = Math.Abs(value);
                    ElectricalEnergyData energyData = this.GetElectricalEnergy();
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { "Energy", m_Energy }, { "ElectricalEnergy", energyData.ElectricalEnergy }  });
                    if (logger.IsDebugEnabled)
                        logger.Debug(System.DateTime.Now + " ####Event PulseElectricMeter Energy change : " + (m_Energy) + " urn : " + Urn);
                }
            }
        }

        /// <summary>
        /// Leakage alerts are switched off for this meter: the getter always reports AlertNotUsed,
        /// and the setter stores AlertNotUsed whatever value is passed.
        /// </summary>
        public override AlertThresholdLeakage AlertThresholdLeakage
        {
            get
            {
                return AlertThresholdLeakage.AlertNotUsed;
            }
            set
            {
                m_AlertThresholdLeakage = AlertThresholdLeakage.AlertNotUsed;
            }
        }

        #endregion Methods

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

      #region Methods

      /// <summary>
        /// Update the device Object part depending on the configuration.
      /// </summary>
      /// <param name="friendlyName">Device friendlyname</param>
      public override void UpdateDevice(string friendlyName, XmlDocument config)
      {
          // The stored reading, the tariff totals (with a change notification) and the registered
          // addresses are cleared first, so the reconfiguration starts from empty collections.
          lock (((ICollection)m_EnergyValues).SyncRoot)
          {
              m_EnergyValues.Clear();
          }

          lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
          {
              m_TypedProperties.TariffEnergyList.Clear();
              m_TypedProperties.FireTariffEnergyListPropertyChanged();
          }
          
          // Locks on the list object itself; this relies on InitializeDevice having created it,
          // since a null list would throw here.
          lock (ListOfAddressToRegister)
          {
            ListOfAddressToRegister.Clear();
          }

          this.FriendlyName = friendlyName;
          this.ConfigureDevice(config);
          // Metadata values are read after ConfigureDevice has applied the new configuration, and
          // the threshold status is refreshed last.
          base.ReadMetadataValues(config);

          this.CheckThresholdSate();
      }
     
      protected override void InitializeDeviceProperties()
      {
        // Seeds the cached property set with zero counts and the current flow, tariff, threshold
        // and display values, plus an empty history list with room for 24 entries and an empty
        // tariff list.
        m_Properties = new ElectricalEnergyProperties(m_Urn, BasicType.GasMeter,
                                                  new Dictionary<string, object>() { { "VolumeCount", 0d }, 
                                                      { "Count", 0d }, 
                                                      { "ThresholdStatus", this.ThresholdStatus },
                                                      {"Tariff", this.Tariff}, 
                                                      { "Flow", this.Flow }, 
                                                      { "VolumeMeterDisplay", this.VolumeMeterDisplay},                                                   
                                                      { "IsPulseMeter", IsPulseMeter }
                                                  },
                                                  new Dictionary<string, String>(),
                                                  new List<EnergyHistoryData>(24),
                                                  new List<ElectricalDeviceTariff>());
        // Same object as m_Properties, typed so the tariff list and its change event can be
        // reached.
        m_TypedProperties = (ElectricalEnergyProperties)m_Properties;
    }

    protected override void CheckThresholdSate()
    {
     
        // This meter has no threshold check; the status is always reset to false.
        ThresholdStatus = false;
    }
   
    /// <summary>
    /// Updates the energy total of the tariff matching tariffId. If no entry exists yet, it creates
    /// one linked to the configured TariffBO whose DeviceTariffId matches, or an unlinked entry
    /// with ID 0 when none matches.
    /// </summary>
    private void UpdateEnergyWithTariff(int tariffId, double value)
    {
        lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
        {
        ElectricalDeviceTariff tariff = this.m_TypedProperties.TariffEnergyList.Find(delegate(ElectricalDeviceTariff nrj) { return nrj.TariffId == tariffId; });
        if (tariff != null)
        {
            tariff.Energy = value;
        }
        else
        {
            TariffBO tariffToCreate = this.TariffsBO.Find(delegate(TariffBO tariffBO) { return tariffBO.DeviceTariffId == tariffId; });
            if (tariffToCreate != null)
            {
                m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(true, tariffToCreate.ID, tariffId, value));
            }
            else
            {
                m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(false, 0,  tariffId, value));
            }
        }
        // Subscribers are notified while the lock is still held, after either the update or the
        // insertion.
        m_TypedProperties.FireTariffEnergyListPropertyChanged();
        }
    }

      /// <summary>
      /// Configure the device, using the configuration.
      /// </summary>
      /// <param name="config">Configuration object</param>
      private void ConfigureDevice(XmlDocument config)
      {
          // Metadata is populated before the KNX-specific settings are read from the same
          // document.
          base.PopulateMetadatas(config);
          KnxConfigurationReader.ReadConfiguration(this, config);
      }
     
      private void FireKnxMessage(KnxMessage knxMessage)
      {
          // Raises the event only when a handler is subscribed, because invoking a null delegate
          // would throw.
          if (m_KnxMessage != null)
          {
              m_KnxMessage(knxMessage);
          }
      }

      private void InitializeDevice()
      {
          // Created empty here; UpdateDevice clears this list again before each reconfiguration.
          ListOfAddressToRegister = new List<string>();
      }
 
      #endregion Methods
  }
}
