using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Threading;
using log4net;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract push button device
    /// </summary>
    public abstract class APushButton : ABasicDevice, IPushButton
    {
        private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #region Member variables

        /// <summary>
        /// Power state of the device
        /// </summary>
        protected bool m_Powerstate;

        /// <summary>
        /// Flag to exclude the device from group aggregation. When set to true, the device is excluded from 
        /// the "device on" indication generation for the group to which it belongs.
        /// Default is false.
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        #endregion Member variables

        #region protected Constructors

        /// <summary>
        /// Constructor of the APushButton 
        /// </summary>
        /// <param name="deviceID"><see cref="DeviceId"/></param>
        /// <param name="urn"><see cref="Urn"/></param>
        /// <param name="friendlyName"><see cref="FriendlyName"/></param>

        protected APushButton(int deviceID, string urn, string friendlyName)
            : base(deviceID,urn,friendlyName)
        {
        }

        /// <summary>
        /// Constructor of the APushButton 
        /// </summary>
        /// <param name="deviceID"><see cref="DeviceId"/></param>
        /// <param name="friendlyName"><see cref="FriendlyName"/></param>
	
        protected APushButton(int deviceID, string friendlyName)
            : base(deviceID, friendlyName) { }

        #endregion protected Constructors

        #region Interface implementation

        #region ISwitchPowerService

        /// <summary>
        /// Event to notify the push button is on or off
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        #endregion ISwitchPowerService

        /// <summary>
        /// Test the device
        /// <!-- Avoid Thread starvation by using an existing one
        /// IN:	-none-
        /// OUT:	-none-
        /// MODIFIED:	-none-
        /// -->
        /// </summary>
        public override void TestDevice()
        {
            // The test runs on a pool thread so the caller is never blocked by the five second
            // wait below.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// <!-- This is the thread method that defines the device test behaviour
        /// IN:	param : not used
        /// OUT:	-none-
        /// MODIFIED:	-none-
        /// -->
        /// </summary>
        private void TestDeviceThread(object param)
        {
            // Goes through SetTarget so a subclass override of the target path is exercised, not
            // just the field.
            SetTarget(true);

            // Keeps the button on for five seconds; this blocks the pool thread for that time.
            Thread.Sleep(TimeSpan.FromSeconds(5));

            SetTarget(false);
        }

        /// <summary>
        /// Get the target status of the push button
        /// </summary>
        /// <returns>true means on /false means off"</returns>
        public virtual bool GetTarget()
        {
            // The base class has no separate target state and always reports false; subclasses
            // that track a target override this.
            return false;
        }

        /// <summary>
        /// Set target state of the push button
        /// </summary>
        /// <param name="target">true means on /false means off"</param>
        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            this.PowerStateTarget = target;
        }
        /// <summary>
        /// Get the status of the push button
        /// </summary>
        /// <returns>true means on /false means off"</returns>
        public virtual bool GetStatus()
        {
            return this.m_Powerstate;
        }
        /// <summary>
        /// Invert the power state of the push button
        /// </summary>
        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            // Inverts the current stored state, not the last requested target, so two quick
            // toggles return to the starting state.
            this.PowerStateTarget = !this.m_Powerstate;
            
        }

        #endregion Interface implementation


        #region Metadata
        /// <summary>
        /// Method to initialize the metadata for the device
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The "PowerState" key must match the name used in PowerStateUpdate, otherwise
            // metadata updates go to a missing property.
            this.m_Properties = new DeviceProperties(
                this.m_Urn,
                BasicType.PushButton,
                new Dictionary<string, object>()
                {
                    {"PowerState",this.m_Powerstate},
                },
                new Dictionary<string, string>());
        }
        #endregion Metadata
        #region Event methods

        /// <summary>
        /// Raise the switch power status event
        /// </summary>
        /// <param name="status">New power status</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // Checks for subscribers first because raising an event with no handlers would throw a
            // NullReferenceException.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }


        #endregion Event methods

        #region default accessors
        /// <summary>
        /// Get/Set Powerstate
        /// </summary>
        public virtual bool Powerstate
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                m_Powerstate = value;
            }
        }

        /// <summary>
        /// Target and status share one field here, so setting a target changes the reported state
        /// at once, with metadata update and event.
        /// </summary>
        public virtual bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                PowerStateUpdate = value;
            }
        }
        /// <summary>
        /// Get/Set Powerstate
        /// </summary>
        public bool PowerStateUpdate
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // Only a real change updates metadata, raises the event and logs, so repeated
                // identical reports produce no duplicate notifications.
                if (m_Powerstate != value)
                {
                    m_Powerstate = value;
                    //modification of the metadata
                    m_Properties.ModifyPropertyValue("PowerState", m_Powerstate);

                    FireSwitchPowerStatusEvent(m_Powerstate);
                    // Checks the level first so the message string is not built when debug logging
                    // is off.
                    if(logger.IsDebugEnabled)                     
                    logger.Debug(DateTime.Now + " ####BinaryLight Event " + this.FriendlyName + " URN : " + this.Urn + " " + m_Powerstate);
                }
            }
        }
        #endregion default accessors
    }
}
