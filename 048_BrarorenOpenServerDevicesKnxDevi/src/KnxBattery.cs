using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Framework.NetUtils.HTTPUtils;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// Battery device that reads a charge level and state by polling an XML status page over HTTP
    /// rather than listening to bus frames.
    /// </summary>
    public class KnxBattery : ABattery, IKnxDevice
    {
        #region Constants
        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        #endregion

        private System.Threading.Timer m_LoadConfigTimer;
        protected string m_XmlUrl;
        protected int m_RefreshDelay;
        private DeviceReadingIndication m_DeviceReadingIndication = DeviceReadingIndication.Never;
        /// <summary>
        /// The list of knx address to register
        /// </summary>
        public List<string> ListOfAddressToRegister { get; set; }
        #region Events
        /// <summary>
        /// Event command for KNX messages
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion

        #region Properties
        /// <summary>
        /// Specify the Url of the config xml file for the battery device used like  "http://192.168.1.35/!config.xml"
        /// </summary>
        [DeviceConfiguration("XmlUrl", AttributeTypeEnum.String)]
        public string XmlUrl
        {
            get
            {
                return m_XmlUrl;
            }
            set
            {
                m_XmlUrl = value;
            }
        }
        /// <summary>
        /// Specify the refresh delay for refreshing state in minutes
        /// </summary>
        [DeviceConfiguration("RefreshDelay", AttributeTypeEnum.Integer)]
        public int RefreshDelay
        {
            get { return m_RefreshDelay; }
            set { m_RefreshDelay = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// KnxBattery constructor
        /// </summary>
        /// <param name="deviceId">Its unique identifier</param>
        /// <param name="urn">The universal identifier</param>
        /// <param name="friendlyName">The device name</param>
        /// <param name="configuration">The device configuration file loaded in a XMLDocument object</param>
        public KnxBattery(int deviceId, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceId, urn, friendlyName)
        {
            ReadConfiguration(configuration);
        }
        /// <summary>
        /// KnxBattery constructor
        /// </summary>
        /// <param name="deviceId">Its unique identifier</param>
        /// <param name="friendlyName">The device name</param>
        /// <param name="configuration">The device configuration file loaded in a XMLDocument object</param>
        public KnxBattery(int deviceId, string friendlyName, XmlDocument configuration)
            : base(deviceId, friendlyName)
        {
            ReadConfiguration(configuration);
        }
        /// <summary>
        /// ReadConfiguration implementation for the KnxBattery
        /// </summary>
        /// <param name="config"></param>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Incoming bus frames are ignored. The state comes only from the timed HTTP poll.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            //Nothing to do
        }

        #region ADevice abstract overrides
        /// <summary>
        /// When activated, the device raises event after each reading
        /// even if the value has not changed
        /// </summary>
        [DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override Common.Enumerations.DeviceReadingIndication DeviceReadingIndication
        {
            get
            {
                return m_DeviceReadingIndication;
            }
            set
            {
                m_DeviceReadingIndication = value;
            }
        }
        /// <summary>
        /// Used to update the device during runtime
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="config"></param>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Device configuration
        /// </summary>
        /// <param name="config">The device configuration which will be used to instanciate the device</param>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
            InitializeDevice();
        }

        private void InitializeDevice()
        {
            // On the first configuration a timer is created only if RefreshDelay is positive; a
            // zero or negative delay means no polling at all.
            if (m_LoadConfigTimer == null)
            {
                if (RefreshDelay > 0)
                {
                    // RefreshDelay is in minutes, so 5 gives 300000 ms. Int32 arithmetic overflows
                    // for delays above about 35791 minutes.
                    var interval = RefreshDelay * 60000;
                    m_LoadConfigTimer = new System.Threading.Timer(GetData, null, 0, interval);
                }
            }
            else
            {
                m_LoadConfigTimer.Dispose();
                // On reconfiguration the old timer is disposed and a new one starts at once (due
                // time 0), so every update triggers an immediate read.
                m_LoadConfigTimer = RefreshDelay <= 0 ? null : new System.Threading.Timer(GetData, null, 0, RefreshDelay * 60000);
            }
        }

        /// <summary>
        /// Get data from the battery device
        /// </summary>
        /// <param name="param"></param>
        private void GetData(object param)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Setting the resolver to null stops the downloaded XML from loading external
            // resources while it is parsed.
            readerSettings.XmlResolver = null;
            XmlReader xmlReader;
            Stream xmlStream;
            try
            {
                var fileDownloader = new FileDownloader();
                // The last argument is passed as 10000, which bounds how long one poll waits for
                // the page.
                xmlStream = fileDownloader.DownloadFile(XmlUrl, String.Empty, String.Empty, 10000);
                xmlReader = XmlReader.Create(xmlStream, readerSettings);
            }
            catch (System.Exception exception)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format("Cannot get data from {0}.", XmlUrl), exception);
                }
                // When the download fails, the charge becomes NaN and the state UNDEFINED, so
                // stale values are never kept after the page cannot be reached.
                this.LoadUpdate = Double.NaN;
                this.StateUpdate = BatteryState.None;
                return;
            }

            var responseDocument = new XmlDocument();
            try
            {
                responseDocument.Load(xmlReader);
            }
            catch (System.Exception exception)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format("Cannot load data from {0}.", XmlUrl), exception);
                }
                this.LoadUpdate = Double.NaN;
                this.StateUpdate = BatteryState.None;
                return;
            }
            Parse(responseDocument);
        }
        private void Parse(XmlDocument doc)
        {
            var loadUpdate = ParseDouble(doc, "//soc");
            var updateState = ParseInt(doc, "//status-flag-charge");
                
            this.LoadUpdate = loadUpdate;
            // A missing or unparsable status flag gives -1, which is cast to BatteryState as it
            // is, even if no member has that value.
            this.StateUpdate = (BatteryState)updateState;
        }


        private static Double ParseDouble(XmlDocument root, string xpath)
        {
            var tmpValue = Double.NaN;
            XmlNode xn = root.SelectSingleNode(xpath);
            if (xn != null)
            {
                // An element with a "nil" attribute, whatever its value, counts as having no value
                // and keeps the default.
                if (xn.Attributes["nil"] == null)
                {
                    try
                    {
                        // AllowDecimalPoint accepts no sign or spaces, so "-5" or " 80" fail and
                        // the result stays NaN.
                        tmpValue = Double.Parse(xn.InnerText, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    }
                    catch (System.Exception exception)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug(string.Format("Cannot parse double from {0}.", xn.InnerText), exception);
                        }
                    }
                }
            }
            return tmpValue;
        }

        /// <summary>
        /// Get an integer value from a XmlDocument at specified xpath. If it doesn't exist, -1 is returned
        /// </summary>
        /// <param name="root"></param>
        /// <param name="xpath"></param>
        /// <returns>The integer value</returns>
        private static int ParseInt(XmlDocument root, string xpath)
        {
            int tmpValue = -1;
            XmlNode xn = root.SelectSingleNode(xpath);
            if (xn != null)
            {
                if (xn.Attributes["nil"] == null)
                {
                    try
                    {
                        // AllowDecimalPoint lets "3.0" parse as 3, but "3.5" throws because of its
                        // fractional part and the result stays -1.
                        tmpValue = Int32.Parse((xn.InnerText), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                    }
                    catch (System.Exception exception)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug(string.Format("Cannot parse int from {0}.", xn.InnerText), exception);
                        }
                    }
                }
            }
            return tmpValue;
        }

        /// <summary>
        /// Get an date value from a XmlDocument at specified xpath. If it doesn't exist, DateTime.Now is returned
        /// </summary>
        /// <param name="root"></param>
        /// <param name="xpath"></param>
        /// <returns>The date value</returns>
        private static DateTime ParseDate(XmlDocument root, string xpath)
        {
            // Missing, nil or unparsable dates give the current local time, so callers cannot tell
            // a real value from a fallback.
            DateTime tmpValue = DateTime.Now;
            XmlNode xn = root.SelectSingleNode(xpath);
            if (xn != null)
            {
                if (xn.Attributes["nil"] == null)
                {
                    try
                    {
                        tmpValue = DateTime.Parse(xn.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    catch (System.Exception exception)
                    {
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.Debug(string.Format("Cannot parse date from {0}.", xn.InnerText), exception);
                        }
                    }
                }
            }
            return tmpValue;
        }

        #endregion
        #endregion
    }
}
