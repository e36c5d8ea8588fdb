/*
 * Provides the shared state for a shutter with tiltable slats: it tracks position, target
 * position, motion state and slat inclination. Concrete subclasses supply the movement commands
 * (Open, Close, Stop, StepUp, StepDown) and SetInclinationTarget. Incoming feedback goes through
 * the *Update properties. Each one compares the new value with the stored field and, on a change,
 * writes it into m_Properties. The position and state properties also raise a TwoWayMotion event,
 * while the inclination one does not. A device test opens the blind on a pool thread, waits five
 * seconds and closes it.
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
    public abstract class AShutterBlind :  ABasicDevice, IShutterBlind
    {
        /// <summary>
        /// Uses the device engine logger name, so its debug entries sit alongside other engine
        /// output.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region fields
        /// <summary>
        /// window status on 2 way communication
        /// </summary>
        protected ShutterState m_CurrentState = ShutterState.Unknown;

        
        /// <summary>
        /// Actual value of the slat's inclination
        /// </summary>
        protected int m_CurrentInclination;

        /// <summary>
        /// Actual command position of the shutter 
        /// </summary>
        protected int m_CurrentPosition = -1;

        /// <summary>
        /// The requested position, kept apart from the reported m_CurrentPosition; -1 means no
        /// target has been set yet.
        /// </summary>
        protected int m_PositionTarget=-1;

        protected bool m_GroupAggregationExclusion;
        #endregion

        #region constructors
        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        protected AShutterBlind(int deviceID, string urn, string friendlyName)
            : base(deviceID, urn, friendlyName)
        {
        }
        protected AShutterBlind(int deviceID, string friendlyName)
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
        [DeviceAction("StepUp")]
        public abstract void StepUp();
        [DeviceAction("StepDown")]
        public abstract void StepDown();
        /// <summary>
        /// Unlike the other abstract commands, this one carries no DeviceAction attribute.
        /// </summary>
        public abstract void SetInclinationTarget(int Inclination);
        #endregion

        #region IShutterBlind Members

        /// <summary>
        /// Reported slat angle. A change updates the CURRENTINCLINATION property and logs it, but
        /// no event is raised, so listeners see inclination only through the property store.
        /// </summary>
        public int CurrentInclinationUpdate
        {
            get
            {
                return m_CurrentInclination;
            }

            set
            {
                // Repeating the current value is a no-op: with inclination at 30, assigning 30
                // again writes nothing and logs nothing.
                if (m_CurrentInclination != value)
                {
                    m_CurrentInclination = value;
                    m_Properties.ModifyPropertyValue(CURRENTINCLINATION, m_CurrentInclination);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Shutter inclination Event : " + m_CurrentInclination + " urn " + Urn);
                }
            }
        }

        /// <summary>
        /// Get/set the current persentage to open the shutter
        /// </summary>
        public virtual int CurrentPosition
        {
            get
            {
                return m_CurrentPosition;
            }
            // A plain field write: nothing is pushed to m_Properties and no event is raised; use
            // CurrentPositionUpdate for feedback.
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

            set
            {
                // only fire the event if the current position has changed
                if (m_CurrentPosition != value)
                {
                    // set the current position and fire an event
                    m_CurrentPosition = value;
                    // The property is written before the event fires, so handlers already read the
                    // new position from the device properties.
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
            // State changes are recorded under the "CurrentState" key and announced through
            // TwoWayMotionStatusChange, but only when the state differs from the stored one.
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
            // Unlike AShutter, this setter assigns unconditionally, with no change check, and
            // raises nothing.
            set
            {
                    m_PositionTarget = value;                
            }
        }
        public event Action<ShutterState> TwoWayMotionStatusChange;
        public event Action<int> TwoWayMotionPositionChange;
        #endregion

        #region ITwoWayMotionService
        /// <summary>
        /// Not virtual here, so derived blinds cannot change how status is reported.
        /// </summary>
        public ShutterState GetStatus()
        {
            return m_CurrentState;
        }

        public ShutterStateMode GetShutterStateMode()
        {
            return ShutterStateMode.TwoWayMotion;
        }
                

        /// <summary>
        /// Always false for this class.
        /// </summary>
        public bool GetPositionEnabled()
        {
            return false;
        }

        /// <summary>
        /// Not virtual, unlike the position counterpart below. The null check avoids invoking an
        /// event that has no subscribers.
        /// </summary>
        public void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (TwoWayMotionStatusChange != null)
            {
                TwoWayMotionStatusChange(newStatus);
            }
        }

        /// <summary>
        /// Skips the call when there are no subscribers; otherwise it passes the position through
        /// to each handler.
        /// </summary>
        public virtual void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            if (TwoWayMotionPositionChange != null)
            {
                TwoWayMotionPositionChange(newPosition);
            }
        }

        public virtual int GetPositionTarget() 
        {
            return this.PositionTarget;
        }
        /// <summary>
        /// Only records the target through PositionTarget; any movement toward it is left to
        /// derived code.
        /// </summary>
        [DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(int newPosition)
        {
            this.PositionTarget = newPosition;
        }

        public virtual int GetPositionStatus()
        {
            return CurrentPosition;
        }

        /// <summary>
        /// Listed as a device action but has an empty body here.
        /// </summary>
        [DeviceAction("PositionStepUp")]
        public void PositionStepUp()
        {
        }

        [DeviceAction("PositionStepDown")]
        public void PositionStepDown()
        {
        }

        /// <summary>
        /// Returns the reported inclination, not a separately stored target, so target and status
        /// always give the same value.
        /// </summary>
        public virtual int GetInclinationTarget() 
        {
            return this.m_CurrentInclination;
        }
        public virtual int GetInclinationStatus()
        {
            return m_CurrentInclination;
        }        
                #endregion

        #region IBasicDevice Members
        /// <summary>
        /// Simulate a basic device test for this device type
        /// </summary>
        public override void TestDevice()
        {
            // Returns immediately; the open/close cycle runs on a thread-pool thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
            return;

        }

        /// <summary>
        /// The five-second pause sits between Open and Close so the blind has time to move before
        /// it reverses.
        /// </summary>
        private void TestDeviceThread(object param)
        {
            Open();
            Thread.Sleep(5000);
            Close();
        }
        #endregion

        #region BasicDevice Members
        /// <summary>
        /// Initialize the device properties to their default state
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The position property starts from the current position.
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.ShutterBlind, new Dictionary<string, object>()
                {{ CURRENTPOSITION, m_CurrentPosition}, 
                { "CurrentState", m_CurrentState}, 
                { CURRENTINCLINATION, m_CurrentInclination}
                }
                , new Dictionary<string, string>());
        }
        #endregion
    }
}
