/*
 * Provides the common state for a two-way shutter: current position, target position and motion
 * state, with concrete classes supplying Open, Close and Stop. Hardware feedback should arrive
 * through CurrentPositionUpdate and CurrentStateUpdate. These write the field, push the value into
 * m_Properties and raise a TwoWayMotion event, but only when the value actually changes. The plain
 * CurrentPosition and PositionTarget accessors change only the field and raise nothing. A device
 * test runs on a pool thread that opens the shutter, waits five seconds and closes it.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using System.Threading;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AShutter : ABasicDevice, IShutter, ITwoWayMotionService
    {
        /// <summary>
        /// Logs under the device engine's logger name, so shutter debug output appears with other
        /// engine messages.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region fields
        /// <summary>
        /// shutter status on 2 way communication
        /// </summary>
        protected ShutterState m_CurrentState = ShutterState.Unknown;

        /// <summary>
        /// Actual commad position of the shutter 
        /// </summary>
        protected int m_CurrentPosition = -1;

        /// <summary>
        /// The requested position, kept apart from m_CurrentPosition, which holds the reported one;
        /// -1 marks it as not yet set.
        /// </summary>
        protected int m_PositionTarget = -1;

        protected bool m_GroupAggregationExclusion;
        #endregion

        #region constructors
        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        protected AShutter(int deviceID, string urn, string friendlyName)
            : base(deviceID, urn, friendlyName)
        {
        }
        protected AShutter(int deviceID, string friendlyName)
            : base(deviceID, friendlyName)
        {
        }
        #endregion

        #region abstract
        [DeviceAction("Open")]
        public abstract void Open();
        [DeviceAction("Close")]
        public abstract void Close();
        [DeviceAction("Stop")]
        public abstract void Stop();
        #endregion

        #region IShutter Members

        /// <summary>
        /// Get/set the current persentage to open the shutter
        /// </summary>
        public virtual int CurrentPosition
        {
            // Unlike CurrentPositionUpdate, this setter neither updates m_Properties nor raises
            // TwoWayMotionPositionChange, so position feedback should go through
            // CurrentPositionUpdate.
            get
            {
                return m_CurrentPosition;
            }
            set
            {
                m_CurrentPosition = value;
            }
        }

        /// <summary>
        /// Returns the current Position value for the device
        /// </summary>
        public int CurrentPositionUpdate
        {
            get
            {
                return m_CurrentPosition;
            }

            // Assigning the same value twice is a no-op: for example, setting 40 while already at
            // 40 changes nothing, fires no event and writes no log entry.
            set
            {
                // only fire the event if the current position has changed
                if (m_CurrentPosition != value)
                {
                    // set the current position and fire an event
                    m_CurrentPosition = value;
                    // The property store is updated before the event is raised, so a handler that
                    // reads the device properties already sees the new position.
                    m_Properties.ModifyPropertyValue(CURRENTPOSITION, m_CurrentPosition);
                    FireTwoWayMotionPositionChangeEvent(m_CurrentPosition);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter Position Event : " + m_CurrentPosition);
                }
            }
        }

        /// <summary>
        /// get/set the state of the blind
        /// </summary>
        public ShutterState CurrentStateUpdate
        {
            get
            {
                return m_CurrentState;
            }
            // Uses the same change-only rule as CurrentPositionUpdate: the stored "CurrentState"
            // property and TwoWayMotionStatusChange fire only on a real transition.
            set
            {
                // only fire the event if the state has changed
                if (m_CurrentState != value)
                {
                    // set the state and fire an event
                    m_CurrentState = value;
                    m_Properties.ModifyPropertyValue("CurrentState", m_CurrentState);
                    FireTwoWayMotionStatusChangeEvent(m_CurrentState);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter State Event : " + m_CurrentState);
                }
            }
        }

        /// <summary>
        /// get/set the target position of the shutter
        /// </summary>
        public virtual int PositionTarget
        {
            get
            {
                return m_PositionTarget;
            }
            set
            {
                // This comparison only decides whether the field is written, so it raises no event
                // and leaves m_Properties unchanged.
                if (m_PositionTarget != value)
                {
                    m_PositionTarget = value;
                }                
            }
        }
        /// <summary>
        /// Raised from CurrentStateUpdate through FireTwoWayMotionStatusChangeEvent with the new
        /// state.
        /// </summary>
        public event Action<ShutterState> TwoWayMotionStatusChange;
        /// <summary>
        /// Raised from CurrentPositionUpdate with the new position value.
        /// </summary>
        public event Action<int> TwoWayMotionPositionChange;
        #endregion

        #region ITwoWayMotionService
        public virtual ShutterState GetStatus()
        {
            return m_CurrentState;
        }

        /// <summary>
        /// Always reports two-way motion, whatever the derived device is.
        /// </summary>
        public ShutterStateMode GetShutterStateMode()
        {
            return ShutterStateMode.TwoWayMotion;
        }
                
        /// <summary>
        /// Always returns false here; derived classes cannot override it because it is not virtual.
        /// </summary>
        public bool GetPositionEnabled()
        {
            return false;
        }        

        public virtual void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            // The null check skips the call when nobody has subscribed. Invoking a null delegate
            // would throw.
            if (TwoWayMotionStatusChange != null)
            {
                TwoWayMotionStatusChange(newStatus);
            }
        }

        public virtual void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            if (TwoWayMotionPositionChange != null)
            {
                TwoWayMotionPositionChange(newPosition);
            }
        }

        /// <summary>
        /// Reads through the virtual PositionTarget property, so an override of that property in a
        /// derived class is honoured.
        /// </summary>
        public virtual int GetPositionTarget() 
        {
            return this.PositionTarget;
        }
        /// <summary>
        /// Exposed as a device action, but it only records the target through PositionTarget; it
        /// does not move the shutter itself.
        /// </summary>
        [DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(int newPosition)
        {
            this.PositionTarget = newPosition;
        }

        /// <summary>
        /// Returns the last reported position via the virtual CurrentPosition, which is -1 until
        /// feedback arrives.
        /// </summary>
        public int GetPositionStatus()
        {
            return CurrentPosition;
        }

        public void PositionStepUp()
        {
        }

        public void PositionStepDown()
        {
        }
        #endregion

        #region IBasicDevice Members
        /// <summary>
        /// Simulate a basic device test for this device type
        /// </summary>
        public override void TestDevice()
        {
            // Queues the test and returns at once, so the caller does not block for the
            // five-second cycle.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
            return;
        }

        /// <summary>
        /// Open, wait five seconds, Close: the pause lets the open movement run before the close
        /// command is sent.
        /// </summary>
        private void TestDeviceThread(object param)
        {
            Open();
            Thread.Sleep(5000);
            Close();                        
        }
        
        /// <summary>
        /// Initialize the device properties to their default state
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The stored position property is seeded from m_PositionTarget, which is -1 at
            // construction unless a derived class has set it earlier.
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.Shutter, new Dictionary<string, object>()
                {
                    { CURRENTPOSITION, m_PositionTarget},
                    {"CurrentState", m_CurrentState}
                }
                , new Dictionary<string, string>());
        }
        #endregion
        
    }
}
