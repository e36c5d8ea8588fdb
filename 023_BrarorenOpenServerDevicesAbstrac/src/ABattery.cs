using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using MessageProperties = Braroren.Open.Server.Devices.AbstractDevices.ADevices.ABasicDevice;
using log4net;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstraction of a battery device.
    /// </summary>
    public abstract class ABattery : ABasicDevice,
                                     IBattery
    {
        /// <summary>
        /// The load of the battery
        /// </summary>
        protected double m_Load;

        /// <summary>
        /// The state of the battery
        /// </summary>
        protected BatteryState m_State;

        /// <summary>
        /// Raised only by LoadUpdate and StateUpdate, and only when the value actually changes.
        /// </summary>
        public event Action<Double> BatteryLoadChange;
        public event Action<BatteryState> BatteryStateChange;

        #region Public members

        /// <summary>
        /// The load of the battery
        /// </summary>
        public virtual double Load
        {
            get { return m_Load; }
            protected set { m_Load = value; }
        }

        /// <summary>
        /// Gets and Sets the state of the battery
        /// </summary>
        public virtual BatteryState State
        {
            get { return m_State; }
            protected set { m_State = value; }
        }

        public double LoadUpdate
        {
            get { return m_Load; }
            set
            {
                // Exact double comparison: any difference, however small, counts as a change and
                // is published.
                if (m_Load == value)
                {
                    return;
                }

                Dictionary<string, object> keyValuePair = new Dictionary<string, object>();
                m_Load = value;
                // Order is event, then property container, then property-changed notification;
                // handlers of BatteryLoadChange still see the old value in the properties.
                FireBatteryLoadEvent(m_Load);
                keyValuePair.Add(MessageProperties.LOAD, m_Load);

                m_Properties.ModifyPropertyValues(keyValuePair);
                FirePropertyChangedEvent(MessageProperties.LOAD, m_Load, FieldBusMessageType.Status);
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(DateTime.Now + " ####Battery Event " + this.FriendlyName + " URN : " +
                                 this.Urn + " " + m_Load);
                }
            }
        }

        public BatteryState StateUpdate
        {
            get { return m_State; }
            set
            {
                if (m_State == value)
                {
                    return;
                }

                Dictionary<string, object> keyValuePair = new Dictionary<string, object>();
                m_State = value;
                // Same order as for load: the state event fires before the property container
                // holds the new state.
                FireBatteryStateEvent(m_State);
                keyValuePair.Add("State", m_State);

                m_Properties.ModifyPropertyValues(keyValuePair);
                FirePropertyChangedEvent("State", m_State, FieldBusMessageType.Status);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(DateTime.Now + " ####Battery Event " + this.FriendlyName + " URN : " +
                                 this.Urn + " " + m_State);
                }
            }
        }

        #endregion Public members

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">The device id</param>
        /// <param name="urn">Reserved field for future use</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected ABattery(int deviceId, string urn, string friendlyName)
            : base(deviceId, urn, friendlyName)
        {
        }

        /// <summary>
        /// Constructor with no urn parameter
        /// </summary>
        /// <param name="deviceId">The device id</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected ABattery(int deviceId, string friendlyName)
            : base(deviceId, friendlyName)
        {
        }


        /// <summary>
        /// Initializes the device property container
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Adding Load into Properties

            m_Properties = new DeviceProperties(m_Urn, BasicType.Battery,
                                                new Dictionary<string, object>
                                                    {
                                                        {MessageProperties.LOAD, m_Load},
                                                        {"State", m_State}
                                                    },
                                                new Dictionary<string, string>());
        }

        /// <summary>
        /// Test device functionality. Can be overriden by the inheriting classes
        /// to implement specific device test functionality.
        /// </summary>
        public override void TestDevice()
        {
            // Queues an empty callback, so the device test has no effect on a battery.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
        }

        /// <summary>
        /// Device Test functionality thread
        /// </summary>
        /// <param name="param">callback parameter</param>
        private static void TestDeviceThread(object param)
        {
        }

        /// <summary>
        /// Gets the load of the battery.
        /// </summary>
        /// <returns>The load of the battery in scope [0,100].</returns>
        public virtual double GetLoad()
        {
            // Returns the stored value; the 0..100 range is not enforced by this class.
            return m_Load;
        }

        /// <summary>
        /// Gets the state of the battery.
        /// </summary>
        /// <returns>The state of the battery.</returns>
        public virtual BatteryState GetState()
        {
            return m_State;
        }

        #region IBattery Interface Implementation

        /// <summary>
        /// Method to fire state change event of battery state.
        /// </summary>
        /// <param name="state">The new state </param>
        public virtual void FireBatteryStateEvent(BatteryState state)
        {
            if (null != BatteryStateChange)
                BatteryStateChange(state);
        }

        /// <summary>
        /// Method to fire battery load change event.
        /// </summary>
        /// <param name="load">The load state</param>
        public virtual void FireBatteryLoadEvent(double load)
        {
            if (null != BatteryLoadChange)
                BatteryLoadChange(load);
        }

        #endregion

        /// <summary>
        /// The ILog object for log4net
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
