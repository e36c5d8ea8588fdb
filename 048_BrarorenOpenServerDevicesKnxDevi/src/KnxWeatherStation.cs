using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using log4net;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;



namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// This class represents a weather station for Open solution.
    /// </summary>
    public class KnxWeatherStation : AWeatherStation, IKnxDevice
    {
        /// <summary>
        /// Logger implementation.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// KNX message.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;

        /// <summary>
        /// Gets or sets the objects to register.
        /// </summary>
        /// <value>The objects to register.</value>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Luminosity indication address.
        /// </summary>
        protected string m_LuminosityAddress;

        /// <summary>
        /// Speed indication address.
        /// </summary>
        protected string m_SpeedAddress;

        /// <summary>
        /// Temperature indication address.
        /// </summary>
        protected string m_TemperatureAddress;

        /// <summary>
        /// Rain indication address.
        /// </summary>
        protected string m_RainIndicationAddress;

        /// <summary>
        /// Wind alarm indication address.
        /// </summary>
        protected string m_WindAlarmIndicationAddress;

        /// <summary>
        /// Frost alarm indication address.
        /// </summary>
        protected string m_FrostAlarmIndicationAddress;

        /// <summary>
        /// Day night indication address.
        /// </summary>
        protected string m_DayNightIndicationAddress;

        /// <summary>
        /// Represents the device reading indication.
        /// </summary>
        private DeviceReadingIndication m_DeviceReadingIndication;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Braroren.Open.Server.Devices.KnxDevices.KnxWeatherStation"/> class in case of centralized installation without deviceConfig.
        /// </summary>
        /// <param name="deviceID">the device identifier</param>
        /// <param name="friendlyName">the device friendly name</param>
        /// <param name="configuration">the device config</param>
        public KnxWeatherStation(int deviceID, string friendlyName, XmlDocument configuration) :
            base(deviceID, friendlyName, configuration)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Braroren.Open.Server.Devices.KnxDevices.KnxWeatherStation"/> class in case of distibuted installation of device containing deviceConfig.
        /// </summary>
        /// <param name="deviceID">the device identifier</param>
        /// <param name="urn">the device own identifier</param>
        /// <param name="friendlyName">the device friendly name</param>
        /// <param name="configuration">the device config</param>
        public KnxWeatherStation(int deviceID, string urn, string friendlyName, XmlDocument configuration) :
            base(deviceID, urn, friendlyName, configuration)
        {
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
                if (knxMessage.GroupAddress == this.m_LuminosityAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Luminosity is converted from the full payload, then the weather state is
                        // recomputed from it.
                        this.LuminosityUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("Luminosity", m_Luminosity, knxMessage.MessageType);
                        // The threshold is re-sent with every luminosity reading as a Write, even
                        // though the threshold has not changed.
                        FirePropertyChangedEvent("LuminosityThreshold", m_LuminosityThreshold, FieldBusMessageType.Command);
                        WeatherStationStateUpdate = GetWeatherStationState();
                        FirePropertyChangedEvent("WeatherStationState", WeatherStationState, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_RainIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Only the first byte is used. An empty array throws
                        // IndexOutOfRangeException, which the ArgumentException handler does not
                        // catch.
                        this.IsRaining = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                        FirePropertyChangedEvent("IsRaining", m_IsRaining, knxMessage.MessageType);
                        WeatherStationStateUpdate = GetWeatherStationState();
                        FirePropertyChangedEvent("WeatherStationState", WeatherStationState, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_TemperatureAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        this.TemperatureUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("Temperature", m_Temperature, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_SpeedAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        this.SpeedUpdate = KnxConverters.EIS5ToValue(knxMessage.MessageObjects);
                        FirePropertyChangedEvent("Speed", m_Speed, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == this.m_WindAlarmIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Raise event only for changes while enabled
                        if (WindAlarmMode && IsWindAlarm != KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]))
                        {
                            this.IsWindAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                            FirePropertyChangedEvent("IsWindAlarm", m_IsWindAlarm, knxMessage.MessageType);
                        }
                    }
                }
                else if (knxMessage.GroupAddress == this.m_FrostAlarmIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Raise event only for changes while enabled
                        if (FrostAlarmMode && IsFrostAlarm != KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]))
                        {
                            this.IsFrostAlarm = KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                            FirePropertyChangedEvent("IsFrostAlarm", m_IsFrostAlarm, knxMessage.MessageType);
                        }
                    }
                }
                else if (knxMessage.GroupAddress == this.m_DayNightIndicationAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Raise event only while enabled
                        if (DayNightMode)
                        {
                            // DayNight DPT1: 0 = true then astro is normal (meaning day is true)
                            this.IsDay = !KnxConverters.EIS1ToBoolean(knxMessage.MessageObjects[0]);
                            FirePropertyChangedEvent("IsDay", m_IsDay, knxMessage.MessageType);
                            WeatherStationStateUpdate = GetWeatherStationState();
                            FirePropertyChangedEvent("WeatherStationState", WeatherStationState, knxMessage.MessageType);
                        }
                    }
                }
            }

            catch (ArgumentException ex)
            {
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
        /// Gets or sets luminosity group address.///
        /// </summary>
        /// <value>
        ///The luminosity address.///
        /// </value>
        [DeviceConfiguration("LuminosityIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string LuminosityAddress
        {
            get
            {
                return m_LuminosityAddress;
            }
            set
            {
                m_LuminosityAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets speed group address.///
        /// </summary>
        /// <value>
        ///The wind speed address.///
        /// </value>
        [DeviceConfiguration("WindSpeedIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string SpeedAddress
        {
            get
            {
                return m_SpeedAddress;
            }
            set
            {
                m_SpeedAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets rain group address.///
        /// </summary>
        /// <value>
        ///The rain indication address.///
        /// </value>
        [DeviceConfiguration("BinarySensorAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string StatusAddress
        {
            get
            {
                return m_RainIndicationAddress;
            }
            set
            {
                m_RainIndicationAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets temperature group address.///
        /// </summary>
        /// <value>
        ///The temperature address.///
        /// </value>
        [DeviceConfiguration("TemperatureIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string TemperatureAddress
        {
            get
            {
                return m_TemperatureAddress;
            }
            set
            {
                m_TemperatureAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets wind alarm group address.///
        /// </summary>
        /// <value>
        ///The wind alarm indication address.///
        /// </value>
        [DeviceConfiguration("WindAlarmIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string WindAlarmIndicationAddress
        {
            get
            {
                return m_WindAlarmIndicationAddress;
            }
            set
            {
                m_WindAlarmIndicationAddress = value;
            }
        }
        
        /// <summary>
        /// Gets or sets frost alarm group address.///
        /// </summary>
        /// <value>
        ///The frost alarm indication address.///
        /// </value>
        [DeviceConfiguration("FrostAlarmIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string FrostAlarmIndicationAddress
        {
            get
            {
                return m_FrostAlarmIndicationAddress;
            }
            set
            {
                m_FrostAlarmIndicationAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets day and night group address group address.///
        /// </summary>
        /// <value>
        ///The day and night indication address.///
        /// </value>
        [DeviceConfiguration("DayNightIndicationAddress", AttributeTypeEnum.KnxAddress)]
        [RegisterProperty]
        public string DayNightIndicationAddress
        {
            get
            {
                return m_DayNightIndicationAddress;
            }
            set
            {
                m_DayNightIndicationAddress = value;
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
            // Only the address list is reset. Measured weather values are kept across
            // reconfiguration.
            lock (this.ListOfAddressToRegister)
            {
                this.ListOfAddressToRegister.Clear();
            }

            this.FriendlyName = friendlyName;
            ConfigureDevice(config);
            this.ReadMetadataValues(config);
        }

        /// <summary>
        /// Defaults for the optional alarm and day/night settings are added after the base
        /// metadata, so these features start disabled with no address. Their order relative to
        /// values read from the configuration depends on AddMetadata.
        /// </summary>
        public override void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            base.PopulateMetadatasOverride(parameters);
            AddMetadata("WindAlarmMode", "False");
            AddMetadata("FrostAlarmMode", "False");
            AddMetadata("DayNightMode", "False");
            AddMetadata("WindAlarmIndicationAddress", string.Empty);
            AddMetadata("FrostAlarmIndicationAddress", string.Empty);
            AddMetadata("DayNightIndicationAddress", string.Empty);
        }

        #region Private methods

        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="config">The config.</param>
        private void ConfigureDevice(XmlDocument config)
        {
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
            // Synchronized accessors lock on this instance, so adding and removing subscribers
            // cannot lose each other's updates to the delegate.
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

         
    }
}
