/*
 * Drives a KNX shutter blind with tiltable slats: open, close, stop, step, position and
 * inclination commands become KnxMessage objects raised through the KnxMessage event, and bus
 * telegrams passed to KNXFieldBusMessage are matched by group address to update state, position or
 * inclination and raise property-changed events. Group addresses and the send delay come from the
 * XML configuration through PopulateMetadatas and KnxConfigurationReader, which fill the
 * attribute-tagged properties. Constructors create the address list before reading configuration,
 * and UpdateDevice clears it under lock before reconfiguring. Targets are clamped to 0–100
 * percent, and inclination percent maps linearly onto 0–180 degrees.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using log4net;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Common.Converters.KnxConverters;




namespace Braroren.Open.Server.Devices.KnxDevices
{
    public class KnxExtendedShutterBlind : AExtendedShutterBlind, IKnxDevice
    {
        /// <summary>
        /// One logger is shared by every instance; debug output is built only when IsDebugEnabled
        /// is true, which skips the string concatenation otherwise.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

        /// <summary>
        /// Backing delegate for KnxMessage; the Synchronized add and remove accessors lock the
        /// instance, so concurrent subscriptions do not lose handlers.
        /// </summary>
        private KnxMessageEventHandler m_KnxMessageHandler;
        public event KnxMessageEventHandler KnxMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_KnxMessageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_KnxMessageHandler -= value; }
        }

        /// <summary>
        /// Created empty by InitializeDevice and emptied again by UpdateDevice, which locks on the
        /// list itself.
        /// </summary>
        List<string> m_ListOfAddressToRegister;

        protected string m_StopAddress;
        protected string m_UpDownAddress;
        protected string m_StateAddress;
        protected string m_PositionTargetAddress;
        protected string m_PositionStatusAddress;

        /// <summary>
        /// Passed unchanged into every outgoing KnxMessage built by this class.
        /// </summary>
        protected int m_DelayAfterSend;
        DeviceReadingIndication m_DeviceReadingIndication;

        #region Extended shuterBlind

        protected string m_StepStopAddress;
        protected string m_InclinationTargetAddress;
        protected string m_InclinationStatusAddress;

        #endregion




        public KnxExtendedShutterBlind(int deviceID, string friendlyName, XmlDocument configuration)
            : base(deviceID, friendlyName, configuration)
        {
            // Holds this state until the first telegram on the state address replaces it.
            m_CurrentState = ShutterState.ENGAGED_AGAINST_SOLICITATION;
            // Must run before configuration is read so the list exists; UpdateDevice locks on it,
            // and locking a null reference throws.
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        public KnxExtendedShutterBlind(int deviceID, string urn, string friendlyName, XmlDocument configuration)
            : base(deviceID, urn, friendlyName, configuration)
        {
            m_CurrentState = ShutterState.ENGAGED_AGAINST_SOLICITATION;
            InitializeDevice();
            ReadConfiguration(configuration);
        }

        /// <summary>
        /// intialize specific parameter.
        /// use this method only to initialize parameter of the device.
        /// </summary>
        public override void ReadConfiguration(XmlDocument config)
        {
            ConfigureDevice(config);
        }

        [DeviceConfigurationAttribute("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
        /// <summary>
        /// Indicate how a KNX device measure shall be read
        /// </summary>
        public override DeviceReadingIndication DeviceReadingIndication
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
        /// Clears the address list, renames the device, rebinds configuration, then also reads the
        /// step delta value from the new configuration.
        /// </summary>
        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            lock (ListOfAddressToRegister)
            {
                ListOfAddressToRegister.Clear();
            }

            this.FriendlyName = friendlyName;

            ConfigureDevice(config);

            ReadStepDeltaValue(config);
        }


        public override void Open()
        {
            // An unset or empty address makes the order a silent no-op, with no message and no
            // log.
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                // Open writes 0 to the up/down address; Close below writes 1 to the same address.
                KnxMessage newknxMessage = new KnxMessage(m_UpDownAddress, 0, true, m_DelayAfterSend);
                FireKnxMessage(newknxMessage);

                if(logger.IsDebugEnabled)
                { logger.Debug(System.DateTime.Now + " KNXExtendedShutterBlind " + FriendlyName + " URN :  " + Urn + " Open Order"); }
            }
        }

        public override void Close()
        {
            if (m_UpDownAddress != null && m_UpDownAddress != "")
            {
                KnxMessage newknxMessage = new KnxMessage(m_UpDownAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(newknxMessage);

                if (logger.IsDebugEnabled)
                { logger.Debug(System.DateTime.Now + " KNXExtendedShutterBlind " + FriendlyName + " URN :  " + Urn + " Close Order"); }
            }
        }

        public override void Stop()
        {
            if (m_StopAddress != null && m_StopAddress != "")
            {
                // Stop writes 1 to the stop address, the same address and value that StepDown
                // sends.
                KnxMessage newknxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(newknxMessage);

                if (logger.IsDebugEnabled)
                { logger.Debug(System.DateTime.Now + " KNXExtendedShutterBlind " + FriendlyName + " URN :  " + Urn + " Stop Order"); }
            }
        }



        /// <summary>
        /// Steps reuse the stop address: 0 steps up and 1 steps down, with no debug log.
        /// </summary>
        public override void StepUp()
        {
            if (m_StopAddress != null && m_StopAddress != "")
            {
                KnxMessage newknxMessage = new KnxMessage(m_StopAddress, 0, true, m_DelayAfterSend);
                FireKnxMessage(newknxMessage);
            }
        }
        public override void StepDown()
        {
            if (m_StopAddress != null && m_StopAddress != "")
            {
                KnxMessage newknxMessage = new KnxMessage(m_StopAddress, 1, true, m_DelayAfterSend);
                FireKnxMessage(newknxMessage);
            }
        }


        /// <summary>
        /// Converts percent to degrees, then to an EIS6 byte through AngleToEIS6; any exception is
        /// logged and swallowed, so callers never see a failed send.
        /// </summary>
        protected void SendInclination( int inclination)
        {
            try
            {
                if (m_InclinationTargetAddress != null && m_InclinationTargetAddress != "")
                {
                    KnxMessage newknxMessage = new KnxMessage(m_InclinationTargetAddress, KnxConverters.AngleToEIS6(ConvertPercentToAngle(inclination) ), false, m_DelayAfterSend);
                    FireKnxMessage(newknxMessage);

                    if (logger.IsDebugEnabled) { logger.Debug(DateTime.Now + " KNXExtendedShutterBlind " + FriendlyName + " URN :  " + Urn + " SendInclination " + inclination); }
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " KNXExtendedShutterBlind SendInclination " + ex.Message, ex);
            }
        }




        #region Overrided Closed Loop methods

        /// <summary>
        /// Linear scale with floating-point division; for example 25 percent gives 25 * 180 / 100 =
        /// 45.0 degrees.
        /// </summary>
        private double ConvertPercentToAngle(int inclination)
        {
            const double MAXANGLE = 180;
            const double MAXPERCENTAGE = 100;
            return (inclination * MAXANGLE) / MAXPERCENTAGE;
        }
        /// <summary>
        /// The cast applies to angle alone, so the angle is truncated first and the rest is integer
        /// division: 90.7 becomes 90, then 9000 / 180 = 50; 179.9 becomes 179, then 17900 / 180 =
        /// 99.
        /// </summary>
        private int ConvertAngleToPercent(double angle)
        {
            const int MAXANGLE = 180;
            const int MAXPERCENTAGE = 100;
            return (int) angle * MAXPERCENTAGE / MAXANGLE;
        }
        
        public override Int32 PositionTarget
        {
            get
            {
                return base.PositionTarget;
            }

            // The setter does not store the value; it only sends it, so the getter keeps returning
            // whatever the base class holds until a status telegram updates it.
            set
            {
                const int MAXPOSITION = 100;
                const int MINPOSITION = 0;

                // Clamping keeps the value in 0–100 before SendPosition uses it as a table index;
                // 120 becomes 100 and -5 becomes 0.
                if (value < MINPOSITION)
                {
                    value = MINPOSITION;
                }
                else if (value > MAXPOSITION)
                {
                    value = MAXPOSITION;
                }
                SendPosition(value);
            }
        }
        public override Int32 InclinationTarget
        {
            get
            {
                return base.InclinationTarget;
            }

            // Same clamp-and-send pattern as PositionTarget, but the value goes to SendInclination
            // and is never stored here.
            set
            {
                const int MAXPOSITION = 100;
                const int MINPOSITION = 0;

                if (value < MINPOSITION)
                {
                    value = MINPOSITION;
                }
                else if (value > MAXPOSITION)
                {
                    value = MAXPOSITION;
                }
                SendInclination(value);
            }
        }
        #endregion

        public List<string> ListOfAddressToRegister
        {
            get { return m_ListOfAddressToRegister; }
            set { m_ListOfAddressToRegister = value; }
        }

        /// <summary>
        /// Dispatches on group address in a fixed order: state, then position status, then
        /// inclination status. A telegram matching none of them is ignored.
        /// </summary>
        public void KNXFieldBusMessage(KnxMessage knxMessage)
        {
            if (knxMessage == null)
            { return; }

            try
            {
                if (knxMessage.GroupAddress == m_StateAddress)
                {
                     if (knxMessage.MessageObjects != null && knxMessage.MessageObjects.Length > 0)
                     {
                         // Only the low two bits of the first byte are kept, giving 0 to 3; values
                         // that match Opening, Closing or Intermediate are used, and any other
                         // value falls back to ENGAGED_AGAINST_SOLICITATION.
                         int state = (knxMessage.MessageObjects[0] & 0x03);

                         if (state == (int)ShutterState.Opening || state == (int)ShutterState.Closing || state == (int)ShutterState.Intermediate)
                         {
                             CurrentStateUpdate = (ShutterState)state;
                         }
                         else
                         {
                             CurrentStateUpdate = ShutterState.ENGAGED_AGAINST_SOLICITATION;
                         }
                         FirePropertyChangedEvent("CurrentStateUpdate", m_CurrentState, knxMessage.MessageType);
                     }
                }
                else if (knxMessage.GroupAddress == m_PositionStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // The raw first payload byte indexes the datapoint-to-percent table; only
                        // null is checked here, not the payload length.
                        CurrentPositionUpdate = KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[knxMessage.MessageObjects[0]];
                        FirePropertyChangedEvent("CurrentPosition", m_PositionTarget, knxMessage.MessageType);
                    }
                }
                else if (knxMessage.GroupAddress == m_InclinationStatusAddress)
                {
                    if (knxMessage.MessageObjects != null)
                    {
                        // Decodes the EIS6 byte to degrees, then converts to a truncated
                        // percentage through ConvertAngleToPercent.
                        CurrentInclinationUpdate = ConvertAngleToPercent(KnxConverters.EIS6ToAngle(knxMessage.MessageObjects[0]));
                        FirePropertyChangedEvent("CurrentInclination", m_CurrentInclination, knxMessage.MessageType);
                    }
                }
            }
            catch (ArgumentException argEx)
            {
                if (logger.IsInfoEnabled)
                {
                    string strMemMessageObjects = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        strMemMessageObjects = (" message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ");
                    }
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + strMemMessageObjects + argEx.Message, argEx);
                }
            }
        }

        /// <summary>
        /// The name in each DeviceConfigurationAttribute ties a configuration entry to the
        /// property, and the enum value gives its type.
        /// </summary>
        [DeviceConfigurationAttribute("StopAddress", AttributeTypeEnum.KnxAddress)]
        public string StopAddress
        {
            get { return m_StopAddress; }
            set { m_StopAddress = value; }
        }

        [DeviceConfigurationAttribute("UpDownAddress", AttributeTypeEnum.KnxAddress)]
        public string UpDownAddress
        {
            get { return m_UpDownAddress; }
            set { m_UpDownAddress = value; }
        }

        /// <summary>
        /// RegisterPropertyAttribute marks exactly the three status addresses that
        /// KNXFieldBusMessage listens on: state, position status and inclination status.
        /// </summary>
        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("StateAddress", AttributeTypeEnum.KnxAddress)]
        public string StateAddress
        {
            get { return m_StateAddress; }
            set { m_StateAddress = value; }
        }

        [DeviceConfigurationAttribute("PositionTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string PositionTargetAddress
        {
            get { return m_PositionTargetAddress; }
            set { m_PositionTargetAddress = value; }
        }

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("PositionStatusAddress", AttributeTypeEnum.KnxAddress)]
        public string PositionStatusAddress
        {
            get { return m_PositionStatusAddress; }
            set { m_PositionStatusAddress = value; }
        }

        /// <summary>
        /// Extended
        /// </summary>
        #region Extended shutterBlind properties

        [DeviceConfigurationAttribute("InclinationTargetAddress", AttributeTypeEnum.KnxAddress)]
        public string InclinationTargetAddress
        {
            get { return m_InclinationTargetAddress; }
            set { m_InclinationTargetAddress = value; }
        }

        [RegisterPropertyAttribute]
        [DeviceConfigurationAttribute("InclinationStatusAddress", AttributeTypeEnum.KnxAddress)]
        public string InclinationStatusAddress
        {
            get { return m_InclinationStatusAddress; }
            set { m_InclinationStatusAddress = value; }
        }
        #endregion

        [DeviceConfigurationAttribute("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            get { return m_DelayAfterSend; }
            set { m_DelayAfterSend = value; }
        }

        [DeviceConfigurationAttribute("GroupAggregationExclusion", AttributeTypeEnum.Boolean)]
        public bool GroupAggregationExclusion
        {
            get { return m_GroupAggregationExclusion; }
            set { m_GroupAggregationExclusion = value; }
        }

        /// <summary>
        /// Metadata is populated first, then KnxConfigurationReader fills this device's
        /// attribute-tagged properties from the same document.
        /// </summary>
        private void ConfigureDevice(XmlDocument config)
        {
            this.PopulateMetadatas(config);

            KnxConfigurationReader.ReadConfiguration(this, config);
        }

        /// <summary>
        /// With no subscribers, the message is dropped without any error.
        /// </summary>
        private void FireKnxMessage(KnxMessage knxMessage)
        {
            if (m_KnxMessageHandler != null)
            { m_KnxMessageHandler(knxMessage); }
        }

        #region ClosedLoopMethods

        /// <summary>
        /// Looks up the datapoint byte for a 0–100 percent value in a table; indexing or conversion
        /// failures are logged and swallowed like SendInclination.
        /// </summary>
        private void SendPosition(int position)
        {
            try
            {
                if (m_PositionTargetAddress != null && m_PositionTargetAddress != "")
                {
                    KnxMessage newknxMessage = new KnxMessage(m_PositionTargetAddress, (byte)(KnxConverters.CONVERTDIMVALPRODTODATAPOINT[position]),
                        false, m_DelayAfterSend);

                    FireKnxMessage(newknxMessage);

                    if (logger.IsDebugEnabled)
                    { logger.Debug(DateTime.Now + " KNXExtendedShutterBlind " + FriendlyName + " URN :  " + Urn + " SendPosition " + position); }
                }
            }
            catch (Exception ex)
            {
                logger.Error(DateTime.Now + " KNXExtendedShutterBlind SendPosition " + ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Called from both constructors, before configuration is read.
        /// </summary>
        private void InitializeDevice()
        {
            ListOfAddressToRegister = new List<string>();
        }
    }
}
