/*
 * Triggers KNX scenes. Launch sends the configured scene number as a one-byte telegram to the
 * scene group address. Learn sends the same number with bit 7 set. Both go out through the
 * KnxMessage event. Scene numbers are one-based in configuration and zero-based on the bus. The
 * device reports DeviceReadingIndication as Never, ignores writes to it and ignores all incoming
 * telegrams, so it holds no state read back from the bus.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Braroren.Framework.Types;
using log4net;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;

namespace Braroren.Open.Server.Devices.KnxDevices
{
    /// <summary>
    /// KNX binding for AScene. It maps the scene number and scene address onto KNX scene control
    /// telegrams.
    /// </summary>
    public class KnxScene : AScene, IKnxDevice
    {
        /// <summary>
        /// consumer log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
        #region Fields

        /// <summary>
        /// list of Address to register
        /// </summary>
        private List<string> m_ListOfAddressToRegister;

        /// <summary>
        /// Group address that receives both launch and learn telegrams. If it is empty, neither is
        /// sent.
        /// </summary>
        private string m_SceneAddress;

        /// <summary>
        /// One-based scene number from configuration; Launch and Learn subtract 1 before sending.
        /// </summary>
        private int m_SceneID;

        /// <summary>
        /// Delay handed to every outgoing telegram, 0 unless configured.
        /// </summary>
        protected int m_DelayAfterSend;

        /// <summary>
        /// Flag filled from the AllowLearning configuration entry.
        /// </summary>
        protected bool m_AllowLearning;

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [knx message].
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;
        #endregion

        #region Properties Device Instance
        #endregion

        #region Generic Device methods


        #endregion

        #region IKNXDevice Members

        /// <summary>
        /// Gets or sets the list of address to register.
        /// </summary>
        /// <value>The list of address to register.</value>
        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// treatment of incoming knx message
        /// </summary>
        /// <param name="knxMessage">incomming message</param>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
        }
        #endregion

        #region Device Configuration Atributes
        /// <summary>
        /// Gets or sets a value indicating whether [allow learning].
        /// </summary>
        /// <value><c>true</c> if [allow learning]; otherwise, <c>false</c>.</value>
        [DeviceConfigurationAttribute("AllowLearning",
        AttributeTypeEnum.Boolean)]
        public bool AllowLearning
        {
            get { return m_AllowLearning; }
            set { m_AllowLearning = value; }
        }

        /// <summary>
        /// Gets or sets the address for the scene.
        /// </summary>
        /// <value>The scene address.</value>
        [DeviceConfigurationAttribute("SceneAddress",
        AttributeTypeEnum.KnxAddress)]
        public string SceneAddress
        {
            get { return m_SceneAddress; }
            set { m_SceneAddress = value; }
        }

        /// <summary>
        /// Gets or sets the scene ID.
        /// </summary>
        [DeviceConfigurationAttribute("SceneID",
        AttributeTypeEnum.Integer)]
        public int SceneID
        {
            get { return m_SceneID; }
            set { m_SceneID = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend",
        AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The address list is created before configuration is read, because UpdateDevice later
        /// locks and clears it.
        /// </summary>
        public KnxScene(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxScene(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        #endregion
        
        #region Configuration

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        /// <summary>
        /// Gets or sets the device reading indication.
        /// </summary>
        [DeviceConfigurationAttribute("DeviceReadingIndication",
        AttributeTypeEnum.DeviceReadingIndication)]
        public override Braroren.Open.Common.Enumerations.DeviceReadingIndication DeviceReadingIndication
        {
            // Always returns Never, and the setter discards the value, so configuration cannot
            // change it.
            get { return Braroren.Open.Common.Enumerations.DeviceReadingIndication.Never; }
            set { }
        }

        /// <summary>
        /// Clears the address list under a lock on the list itself, takes the new name, then
        /// reapplies the configuration.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }
            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        public override void Launch()
        {

            // The conversion happens before the address check. A SceneID of 0 (giving -1) or above
            // 256 makes Convert.ToByte throw OverflowException even when no address is set.
            // SceneID 1 sends 0.
            byte datasend = System.Convert.ToByte(this.m_SceneID - 1);

            if (!System.String.IsNullOrEmpty(this.m_SceneAddress))
            {
                // The byte is sent with the flag false, unlike the dimming bytes of the dimmable
                // light, which pass true.
                KnxMessage knxmessage = new KnxMessage(this.m_SceneAddress, datasend, false, this.m_DelayAfterSend);
                FireKnxMessage(knxmessage);

                // log a debug message
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + 
                                 " KNXScene " + FriendlyName +
                                 " URN :  " + Urn + 
                                 " Launch Order : " + datasend);
                }
            }
        }

        public override void Learn()
        {
            byte datasend = System.Convert.ToByte(this.m_SceneID - 1);
            // Bit 7 (value 128) marks a learn request in the KNX scene control byte. SceneID 5
            // gives 4 | 128 = 132.
            datasend |= 128;

            if (!string.IsNullOrEmpty(this.m_SceneAddress))
            {
                // Same address, flag and delay as Launch; only the payload differs.
                KnxMessage knxmessage = new KnxMessage(this.m_SceneAddress, datasend, false, this.m_DelayAfterSend);
                FireKnxMessage(knxmessage);

                // log a debug message
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + 
                                 " KNXScene " + FriendlyName +
                                 " URN :  " + Urn + 
                                 " Learn Order : " + datasend);
                }
            }
        }

        /// <summary>
        /// Metadata is populated first, then KnxConfigurationReader applies the KNX settings.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);
            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Fire KNX message event
        /// </summary>
        /// <param name="knxMessage">KNX message</param>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // if event subscribers exist
            if (KnxMessage != null)
            {
                // Subscribers run synchronously, so their exceptions surface in Launch or Learn
                // before the debug line is written.
                KnxMessage(knxMessage);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only creates the empty address list. Both constructors call it before reading
        /// configuration.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }

        #endregion

    }

}
