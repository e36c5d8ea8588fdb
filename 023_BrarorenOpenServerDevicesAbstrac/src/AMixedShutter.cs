using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using log4net;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using MessageProps = Braroren.Open.Server.Devices.AbstractDevices.ADevices.ABasicDevice;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstraction of an mixed shutter device.
    /// Mixed devices are those devices that contain 2 different kind of services
    /// O 1. ITwoWayMotionService with a boolean Position
    /// O 2. IFrostAlarmIndication
    /// O 3. IWindAlarmIndication
    /// </summary>
    public abstract class AMixedShutter : AWeatherComfortIndication, IMixedShutter, ITwoWayMotionService
    {
        /// <summary>
        /// Sets position step delta value
        /// </summary>
        protected int m_PositionStepDelta = 20;

        /// <summary>
        /// Stores group aggregation flag
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        /// <summary>
        /// Starts as Undefined so the first real state reported through CurrentStateUpdate always
        /// differs and is published.
        /// </summary>
        protected Braroren.Open.Common.Enumerations.ShutterState m_CurrentState = ShutterState.Unknown;

        /// <summary>
        /// Stores if position function is enabled
        /// </summary>
        protected bool m_PositionEnabled;

        /// <summary>
        /// Stores window shutter open state
        /// </summary>
        protected bool m_OpenState;

        /// <summary>
        /// Stores window shutter close state
        /// </summary>
        protected bool m_CloseState;

        /// <summary>
        /// Holds both target and current position; -1 means no position known yet, and it is what
        /// the property container starts with.
        /// </summary>
        protected int m_PositionTarget = -1;

        /// <summary>
        /// Stores ShutterAutomation Activation current state.
        /// </summary>
        protected bool m_ShutterAutomationActivation = false;

        /// <summary>
        /// Sequential is also the fallback whenever the configuration has no parameters or fails to
        /// parse.
        /// </summary>
        protected ShutterStateMode m_ShutterStateMode = ShutterStateMode.Sequential;

        /// <summary>
        /// ILog object for log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        // Event handlers declarations
        public event Action<ShutterState> TwoWayMotionStatusChange;

        /// <summary>
        /// Raised only from CurrentPositionUpdate, never from PositionTarget, SetPositionTarget or
        /// the step actions.
        /// </summary>
        public event Action<Int32> TwoWayMotionPositionChange;

        #region ABinaryShutter implementation

        /// <summary>
        /// Opens the shutter
        /// </summary>
        [DeviceAction("Open")]
        public abstract void Open();

        /// <summary>
        /// Closes the shutter
        /// </summary>
        [DeviceAction("Close")]
        public abstract void Close();

        /// <summary>
        /// Stops the shutter
        /// </summary>
        [DeviceAction("Stop")]
        public abstract void Stop();

        #endregion ABinaryShutter

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">The device id</param>
        /// <param name="urn">Reserved field for future use</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected AMixedShutter(Int32 deviceID,
                                string urn,
                                string friendlyName,
                                XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Runs after the base constructor, so any base-class code that reads the step delta or
            // state mode sees their initial values, not the configured ones.
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Constructor with no urn parameter
        /// </summary>
        /// <param name="deviceID">The device id</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected AMixedShutter(Int32 deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Test device functionality.
        /// </summary>
        public override void TestDevice()
        {
            // The test runs on a pool thread so the caller does not wait through the five-second
            // pause.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
        }

        /// <summary>
        /// Reads Meta Data Values defined in SXP Xml Document
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing Meta data values to be read</param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Matches Parameter elements anywhere in the document. A node with an id but no
                // Value child throws a NullReferenceException, which lands in the catch below.
                XmlNodeList metaDataValues = xmlDoc.GetElementsByTagName("Parameter");
                if (null != metaDataValues && 0 < metaDataValues.Count)
                {
                    foreach (XmlNode node in metaDataValues)
                    {
                        // Parameters are applied in document order, so a repeated id leaves the
                        // last parsed value. A value read here skips the 0..100 check in
                        // PositionStepDelta.
                        if (null != node.Attributes["id"] && "DeltaStep" == node.Attributes["id"].Value &&
                            !string.IsNullOrEmpty(node["Value"].InnerText))
                            m_PositionStepDelta = int.Parse(node["Value"].InnerText);
                        else if (null != node.Attributes["id"] && "ShutterStateMode" == node.Attributes["id"].Value &&
                                 !string.IsNullOrEmpty(node["Value"].InnerText))
                            m_ShutterStateMode = (ShutterStateMode)Enum.Parse(typeof(ShutterStateMode), node["Value"].InnerText);
                        else if (null != node.Attributes["id"] && "PositionEnabled" == node.Attributes["id"].Value &&
                                 !string.IsNullOrEmpty(node["Value"].InnerText))
                            m_PositionEnabled = bool.Parse(node["Value"].InnerText);
                    }
                }
                else
                {
                    // With no Parameter elements the delta is set to 20; a document with
                    // parameters but no DeltaStep keeps the initial delta of 20.
                    m_ShutterStateMode = ShutterStateMode.Sequential;
                    m_PositionStepDelta = 20;
                }
            }
            catch (Exception ex)
            {
                // Values parsed before the failing node stay set; the delta and mode are reset to
                // defaults, while PositionEnabled keeps whatever was already read.
                logger.Error("AMixedShutter ReadStepDeltaValue", ex);
                m_PositionStepDelta = 20;
                m_ShutterStateMode = ShutterStateMode.Sequential;
            }
        }

        /// <summary>
        /// Device Test functionality thread
        /// </summary>
        /// <param name="param">callback parameter</param>
        private void TestDeviceThread(object param)
        {
            // Open and Close are implemented by subclasses and run on this pool thread, not the
            // caller's.
            Open();
            Thread.Sleep(5000);
            Close();
        }

        public ShutterState CurrentStateUpdate
        {
            get { return m_CurrentState; }
            set
            {
                // Publishes only real changes: updates the property container first, then raises
                // the event, so handlers read the new property value.
                if (m_CurrentState != value)
                {
                    m_CurrentState = value;
                    m_Properties.ModifyPropertyValue("CurrentState", m_CurrentState);
                    FireTwoWayMotionStatusChangeEvent(m_CurrentState);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter State Event : " + m_CurrentState.ToString());
                }
            }
        }


        /// <summary>
        /// Setter used for position readings from the device; unlike PositionTarget it writes the
        /// property and raises the position event.
        /// </summary>
        public int CurrentPositionUpdate
        {
            get { return m_PositionTarget; }
            set
            {
                if (m_PositionTarget != value)
                {
                    m_PositionTarget = value;
                    m_Properties.ModifyPropertyValue(MessageProps.CURRENTPOSITION, m_PositionTarget);
                    FireTwoWayMotionPositionChangeEvent(m_PositionTarget);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter Position Event : " + m_PositionTarget.ToString());
                }
            }
        }

        #region Implementing ITwoWayMotion Service

        /// <summary>
        /// Gets shutter Position current status
        /// </summary>
        /// <returns>Shutter current state</returns>
        public virtual ShutterState GetStatus()
        {
            return m_CurrentState;
        }

        public ShutterStateMode GetShutterStateMode()
        {
            return m_ShutterStateMode;
        }

        public bool GetPositionEnabled()
        {
            return m_PositionEnabled;
        }


        #endregion Implementing ITwoWayMotion Service

        /// <summary>
        /// Fires TwoWayMotionStatusChange event with the specified window shutter state
        /// </summary>
        /// <param name="newStatus">The new state</param>
        public virtual void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (null != TwoWayMotionStatusChange)
                TwoWayMotionStatusChange(newStatus);
        }

        public virtual void FireTwoWayMotionPositionChangeEvent(Int32 newPosition)
        {
            if (null != TwoWayMotionPositionChange)
                TwoWayMotionPositionChange(newPosition);
        }


        #region Implementing IShutterPosition Service

        /// <summary>
        /// Gets shutter Position target
        /// </summary>
        /// <returns>Shutter Position</returns>
        public virtual int GetPositionTarget()
        {
            // Target and current position share one field, so this returns the last reported
            // position as much as the last requested one.
            return PositionTarget;
        }

        /// <summary>
        /// Adjust Position to 0-100
        /// </summary>
        /// <param name="newPosition">The Position</param>
        [DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(Int32 newPosition)
        {
            PositionTarget = newPosition;
        }

        /// <summary>
        /// Gets shutter Position current status
        /// </summary>
        /// <returns>Shutter current state</returns>
        public int GetPositionStatus()
        {
            return CurrentPosition;
        }

        /// <summary>
        /// Steps Position up
        /// </summary>
        [DeviceAction("PositionStepUp")]
        public void PositionStepUp()
        {
            // Moving up decreases the value. Example: target 60, delta 20 gives 40. The result is
            // not clamped; from -1 it becomes -21.
            PositionTarget -= PositionStepDelta;
        }

        /// <summary>
        /// Steps Position down
        /// </summary>
        [DeviceAction("PositionStepDown")]
        public void PositionStepDown()
        {
            // Example: target 60, delta 20 gives 80. The result is not clamped to 100.
            PositionTarget += PositionStepDelta;
        }

        /// <summary>
        /// Sets Position Step delta value
        /// </summary>
        /// <param name="positionStepDelta"> The Position Step delta value</param>
        [DeviceAction("SetPositionStepDelta")]
        public virtual void SetPositionStepDelta(Int32 positionStepDelta)
        {
            PositionStepDelta = positionStepDelta;
        }
        #endregion Implementing ITwoWayMotion Service

        /// <summary>
        /// Gets and Sets Current Position of shutter
        /// </summary>
        public virtual int CurrentPosition
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }
        }

        /// <summary>
        /// Gets and Sets Position delta step
        /// </summary>
        public virtual int PositionStepDelta
        {
            get { return m_PositionStepDelta; }
            set
            {
                // Values outside 0..100 are dropped silently, so the delta stays unchanged.
                if (0 <= value && 100 >= value)
                    m_PositionStepDelta = value;
            }
        }

        /// <summary>
        /// Gets and Sets new Position
        /// </summary>
        public virtual int PositionTarget
        {
            get { return m_PositionTarget; }
            set
            {
                if (m_PositionTarget != value)
                {
                    // Only the field changes: no property update and no event, unlike
                    // CurrentPositionUpdate.
                    m_PositionTarget = value;
                }
            }
        }

        #region Implementing IShutterAutomationService

        /// <summary>
        /// Sets Shutter Automation Activation current status
        /// </summary>
        /// <param name="value">The new sStatus</param>
        [DeviceAction("SetShutterAutomationActivation")]
        public void SetShutterAutomationActivation(bool value)
        {
            // Goes through the Target property, which stores the value through the publishing
            // ShutterAutomationActivation setter.
            ShutterAutomationActivationTarget = value;
        }

        /// <summary>
        /// Gets Shutter Automation Activation current status
        /// </summary>
        /// <returns>Shutter Automation Activation current status</returns>
        public bool GetShutterAutomationActivation()
        {
            return m_ShutterAutomationActivation;
        }

        #endregion Implementing IShutterAutomationService

        /// <summary>
        /// Gets and Sets ShutterAutomationActivation for current status reading
        /// </summary>
        public virtual bool ShutterAutomationActivation
        {
            get { return m_ShutterAutomationActivation; }
            set
            {
                // Only a changed value is written to the property container.
                if (m_ShutterAutomationActivation == value)
                    return;
                m_ShutterAutomationActivation = value;
                m_Properties.ModifyPropertyValue(MessageProps.SHUTTER_AUTOMATION_ACTIVATION, m_ShutterAutomationActivation);
            }
        }

        /// <summary>
        /// Gets and Sets ShutterAutomationActivation for target value
        /// </summary>
        public virtual bool ShutterAutomationActivationTarget
        {
            get { return m_ShutterAutomationActivation; }
            set { ShutterAutomationActivation = value; }
        }

        #region ADevice Class Implementation

        /// <summary>
        /// Initializes the device property container
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Adding Default Properties
            m_Properties = new DeviceProperties(m_Urn, BasicType.MixedShutter,
                                                new Dictionary<string, object>
                                                    {
                                                        {MessageProps.CURRENTPOSITION, m_PositionTarget},
                                                        { "CurrentState", m_CurrentState },
                                                        {MessageProps.SHUTTER_AUTOMATION_ACTIVATION, m_ShutterAutomationActivation},
                                                        {MessageProps.WINDALARM, this.GetWindAlarmStatus()},
                                                        {MessageProps.FROSTALARM, this.GetFrostAlarmStatus()},
                                                        {MessageProps.SUNTRACKINGSTATE, this.m_SunTrackingState},
                                                        {MessageProps.WEATHERCOMFORT, this.m_WeatherComfort},
                                                        {MessageProps.WEATHERCOMFORTRUNNING, this.m_WeatherComfortRunning},
                                                    },
                                                new Dictionary<string, string>());
        }


        #endregion ADevice Class Implementation
    }
}
