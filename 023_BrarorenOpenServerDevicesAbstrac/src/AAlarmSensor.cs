using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using System.Xml;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Specifies a alarm device with isAlarm indication
    /// </summary>
    public abstract class AAlarmSensor : ABasicDevice, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IAlarmSensor
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AAlarmSensors class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="urn">Device URN.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AAlarmSensor(int deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base( deviceID, urn, friendlyName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AAlarmSensors class.
        /// </summary>
        /// <param name="deviceID">Internal device identifier.</param>
        /// <param name="friendlyName">Human readable name.</param>
        protected AAlarmSensor(int deviceID, String friendlyName,XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {

        }

        #endregion

        #region Protected members

        #region Sensor service members

        #region Alarm status

        /// <summary>
        /// The alarm status for this device.
        /// </summary>
        protected Boolean m_AlarmStatus;

        #endregion
        #endregion

        #endregion
        #region Alarm services

        public virtual Boolean AlarmStatus
        {
            get
            {
                return m_AlarmStatus;
            }
            set
            {
                // Only actual transitions are published and logged, so setting the same status
                // twice produces one property change.
                if (this.m_AlarmStatus != value)
                {
                    this.m_AlarmStatus = value;

                    m_Properties.ModifyPropertyValue(ALARMSTATUS, m_AlarmStatus);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event AAlarmSensor  : " + this.m_AlarmStatus + " urn : " + Urn);
                }
            }
        }

        #endregion

        #region Class Members

        #region Protected Methods

        /// <summary>
        /// Initialize device properties 
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            Dictionary<string, Object> deviceDefinedProperties = new Dictionary<string, Object>();

            // Select device value to publish                    
            deviceDefinedProperties.Add(ALARMSTATUS, m_AlarmStatus);

            // Publishes the current status, false until a reading arrives, and replaces any
            // earlier property set.
            this.m_Properties = new DeviceProperties(base.m_Urn, BasicType.AlarmSensor, deviceDefinedProperties, new Dictionary<String, String>());
        }

        #endregion

        #region IBasicDevice Members

        public override void TestDevice()
        {
        }

        #endregion

        #region Services

        public Boolean GetAlarmStatus()
        {
            return m_AlarmStatus;
        }
        #endregion

        #region Logger

        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #endregion
    }
}
