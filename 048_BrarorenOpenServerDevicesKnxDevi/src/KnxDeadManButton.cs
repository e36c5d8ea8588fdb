/*
 * Drives a roller shutter over KNX with three commands: Open and Close write a
 * TargetRollerShutterState value to the up/down group address, and Stop writes 1 to a separate
 * stop group address. Each command builds a KnxMessage that carries DelayAfterSend and raises it
 * through the KnxMessage event, so what is actually sent depends on the event's subscribers. If
 * there is no subscriber, or the address is null or empty, the command sends nothing. The
 * addresses and the delay are properties tagged with configuration keys. They are filled whenever
 * the constructors or UpdateDevice run ConfigureDevice, which calls PopulateMetadatas and then
 * KnxConfigurationReader.ReadConfiguration.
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
    public class KnxDeadManButton : ADeadManButton, IKnxDevice
    {
        #region Constructors

        /// <summary>
        /// Subscribers receive every outgoing telegram; FireKnxMessage invokes them synchronously
        /// on the caller's thread.
        /// </summary>
        public event KnxMessageEventHandler KnxMessage;

        /// <summary>
        /// Created in InitializeDevice and locked on itself by UpdateDevice, so it must never be
        /// null, because lock on a null reference throws.
        /// </summary>
        private List<String> m_ListOfAddressToRegister;

        protected String m_StopAddress;

        protected String m_UpDownAddress;

        protected int m_DelayAfterSend;                // delay between two consecutive knx message

        private DeviceReadingIndication m_DeviceReadingIndication;

        public KnxDeadManButton(int deviceID, String friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName)
        {
            // InitializeDevice runs before ReadConfiguration so that the address list exists
            // before any configuration step or later UpdateDevice uses it.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxDeadManButton(int deviceID, String urn, String friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName)
        {
            InitializeDevice();
            ReadConfiguration(configuration);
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

        /// <summary>
        /// Left empty, so telegrams arriving from the bus have no effect on this device.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
        }

        #endregion

        #region properties

        [DeviceConfigurationAttribute("StopAddress", AttributeTypeEnum.KnxAddress)]
        public String StopAddress
        {
            get { return m_StopAddress; }
            set { m_StopAddress = value; }
        }

        [DeviceConfigurationAttribute("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public String UpDownAddress
        {
            get { return m_UpDownAddress; }
            set { m_UpDownAddress = value; }
        }

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        #endregion properties

        #region private methods

        #region IBrarorenDevice Members
        
        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        public override DeviceReadingIndication DeviceReadingIndication
        {
            get { return m_DeviceReadingIndication; }
            set { m_DeviceReadingIndication = value; }
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // Addresses collected for the previous configuration are dropped before the rename and
            // reconfiguration; the lock is on the list object itself, so other code using the list
            // has to lock the same object.
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            FriendlyName = friendlyName;
            ConfigureDevice(config);
        }

        #endregion

        public override void Open()
        {
            // A null or empty address makes the command a no-op that also writes no debug log.
            if ((m_UpDownAddress != null) && (m_UpDownAddress != ""))
            {
                // The enum value cast to a byte is the payload; Close uses the same address with
                // TargetRollerShutterState.Close.
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 
                    (Byte)TargetRollerShutterState.Open, true, m_DelayAfterSend);

                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " DeadManButton " + FriendlyName + " URN :  " + Urn + " Open Order");
                }
            }
        }

        public override void Close()
        {
            if ((m_UpDownAddress != null) && (m_UpDownAddress != ""))
            {
                KnxMessage knxMessage = new KnxMessage(m_UpDownAddress, 
                    (Byte)TargetRollerShutterState.Close, true, m_DelayAfterSend);

                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " DeadManButton " + FriendlyName + " URN :  " + Urn + " Close Order");
                }
            }
        }

        public override void Stop()
        {
            if ((m_StopAddress != null) && (m_StopAddress != ""))
            {
                // Stop has its own group address and always writes 1, whatever direction the
                // shutter was moving.
                KnxMessage knxMessage = new KnxMessage(m_StopAddress,
                    1, true, m_DelayAfterSend);
                
                FireKnxMessage(knxMessage);
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + " DeadManButton " + FriendlyName + " URN :  " + Urn + " Stop Order");
                }
            }
        }

        #region private methods

        private void ConfigureDevice(XmlDocument config)
        {
            PopulateMetadatas(config);

            #region 230V device
            
            // read device parameters
            KnxConfigurationReader.ReadConfiguration(this, config);

            #endregion
        }

        private void FireKnxMessage(KnxMessage knxMessage)
        {
            // Without subscribers the message is dropped.
            if (KnxMessage != null)
            {
                KnxMessage(knxMessage);
            }
        }

        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<String>();
        }

        #endregion private methods

        #endregion

        #region IEcoAtDevice Members

        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        #endregion

        /// <summary>
        /// The logger name is the same one the other KNX device classes here use, so their output
        /// shares one channel.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");
    }
}
