using System;
using System.Collections.Generic;
using System.Xml;

using log4net;

using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices 
{
    /// <summary>
    /// Abstract template of an alarm control
    /// </summary>
    public abstract class AAlarmControl : ABasicDevice, IAlarmControl, IAlarmControlService 
    {    
        #region Logger
        /// <summary>
        /// Provide the class logger in order to collect execution logs
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        #endregion

        #region IAlarmControl Member

        /// <summary>
        /// Alarm Status : true if an alarm is set, false otherwise
        /// </summary>
        protected bool m_AlarmStatus;

        #region IAlarmControlService Members

        /// <summary>
        /// Alarm Status : true if an alarm is set, false otherwise
        /// </summary>       
        public virtual bool AlarmStatus
        {
            get
            {
                return m_AlarmStatus;
            }
            set
            {
                // Publishes and logs only on a real change. Assigning the current value again
                // updates nothing and logs nothing.
                if (m_AlarmStatus != value)
                {
                    m_AlarmStatus = value;
                    // Updates the field before publishing, so anything reading the property back
                    // during ModifyPropertyValue sees the new value.
                    m_Properties.ModifyPropertyValue(ALARMSTATUS, m_AlarmStatus);

                    // The guard avoids building the log string when debug logging is off.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AAlarmControl  : " + m_AlarmStatus + " urn : " + Urn);
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Default cause of the alarm
        /// </summary>        
        protected string m_DefaultCause = string.Empty;
        
        /// <summary>
        /// Default cause of the alarm
        /// </summary>
        public virtual string DefaultCause
        {
            get
            {
                return m_DefaultCause;
            }
            set
            {
                // The != on strings compares contents, so assigning an equal string is a no-op.
                // Going from empty to null still counts as a change and publishes null.
                if (m_DefaultCause != value)
                {
                    m_DefaultCause = value;
                    m_Properties.ModifyPropertyValue("DefaultCause", m_DefaultCause);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AAlarmControl  : " + m_DefaultCause + " urn : " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// State of the device targeted by the request
        /// </summary>
        protected bool m_AlarmTarget;

        /// <summary>
        /// State of the device targeted by the request
        /// </summary>
        public virtual bool AlarmTarget
        {
            get
            {
                return m_AlarmTarget;
            }
            set
            {
                if (m_AlarmTarget != value)
                {
                    // The target is only stored and logged. It is not part of the property set
                    // built in InitializeDeviceProperties, so nothing is published here.
                    m_AlarmTarget = value;

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AAlarmControl  : " + m_AlarmTarget + " urn : " + Urn);
                    }
                }
            }
        }

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">Id of the device.</param>
        /// <param name="urn">Urn of the device.</param>
        /// <param name="friendlyName">Friendly name of the device.</param>
        /// <param name="xmlDoc">XmlDocument corresponding to the suitable device description.</param>
        protected AAlarmControl(Int32 deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">Id of the device.</param>
        /// <param name="friendlyName">Friendly name of the device.</param>
        /// <param name="xmlDoc">XmlDocument corresponding to the suitable device description.</param>
        protected AAlarmControl(Int32 deviceID, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName) { }
        #endregion

        #region Initialize Members
        /// <summary>
        /// set the properties of device
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Builds the property set from the current field values. The keys ALARMSTATUS and
            // "DefaultCause" must match the keys the setters pass to ModifyPropertyValue. The
            // setters dereference m_Properties, so this must run before either setter is used.
            this.m_Properties = new DeviceProperties(this.m_Urn, BasicType.AlarmControl,
              new Dictionary<String, Object>() { 
                {ALARMSTATUS , m_AlarmStatus},
                {"DefaultCause" , m_DefaultCause} 
            },
              new Dictionary<String, String>() {


            }
              );
        }


        #endregion

        #region TestDevice Member

        /// <summary>
        /// No test is performed for this device type.
        /// </summary>
        public override void TestDevice()
        {
        }
        #endregion

        #region Getters/Setters

        /// <summary>
        /// Alarm status getter
        /// </summary>
        /// <returns>True if an alarm is running, false otherwise.</returns>
        public Boolean GetAlarmStatus()
        {
            // Reads the field directly, so an override of the AlarmStatus getter is not consulted.
            return this.m_AlarmStatus;
        }

        /// <summary>
        /// Default cause getter.
        /// </summary>
        /// <returns>Default cause of the device.</returns>
        public String GetDefaultCause()
        {
            return this.m_DefaultCause;
        }

        /// <summary>
        /// Alarm target getter.
        /// </summary>
        /// <returns>Expected alarm state.</returns>
        public Boolean GetAlarmTarget()
        {
            return this.m_AlarmTarget;
        }

        /// <summary>
        /// Alarm target setter.
        /// </summary>
        /// <param name="target">Expected alarm state.</param>
        public void SetAlarmTarget(Boolean target)
        {
            // Writes the field directly. This skips the change check, the debug log and any
            // override of the AlarmTarget setter.
            this.m_AlarmTarget = target;
        }
        #endregion

        #region Device Service Members
        /// <summary>
        /// Exposed as the device action "TurnOnOff". The base body does nothing, so a device that
        /// does not override it accepts the call without acting.
        /// </summary>
        [DeviceAction("TurnOnOff")]
        public virtual void TurnOnOff(bool newValue)
        {

        }


        #endregion

    }
}
