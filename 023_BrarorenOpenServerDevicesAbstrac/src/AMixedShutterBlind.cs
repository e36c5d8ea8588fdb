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
    /// Mixed devices are those devices that contain 3 different kind of services
    /// O 1. ITwoWayMotionService with a Position between 0-100 int value
    /// O 2. SlatMotionService with a between 0-100 int value
    /// O 3. IFrostAlarmIndication
    /// O 4. IWindAlarmIndication
    /// </summary>
    public abstract class AMixedShutterBlind : AWeatherComfortIndication,
                                               IMixedShutterBlind
    {
        /// <summary>
        /// Status event is raised only from CurrentStateUpdate; position event only from
        /// CurrentPositionUpdate.
        /// </summary>
        public event Action<ShutterState> TwoWayMotionStatusChange;
        public event Action<Int32> TwoWayMotionPositionChange;
        /// <summary>
        /// Stores group aggregation flag
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        /// <summary>
        /// Undefined start means the first reported state always counts as a change and is
        /// published.
        /// </summary>
        protected Braroren.Open.Common.Enumerations.ShutterState m_CurrentState = ShutterState.Unknown;
        /// <summary>
        /// Stores if position function is enabled
        /// </summary>
        protected bool m_PositionEnabled = true;
        /// <summary>
        /// Stores window shutter open state
        /// </summary>
        protected bool m_OpenState;

        /// <summary>
        /// Stores window shutter close state
        /// </summary>
        protected bool m_CloseState;

        /// <summary>
        /// -1 marks the slat angle as unknown until the device reports one. Target and current
        /// inclination share this field.
        /// </summary>
        protected int m_CurrentInclination = -1;

        /// <summary>
        /// Shared by target and current position; -1 until a position is set or reported.
        /// </summary>
        protected int m_PositionTarget = -1;

        /// <summary>
        /// Sets position step delta value
        /// </summary>
        protected int m_PositionStepDelta = 20;

        /// <summary>
        /// Stores ShutterAutomation Activation current state.
        /// </summary>
        protected bool m_ShutterAutomationActivation = false;

        /// <summary>
        /// Stores Position inclination mode
        /// </summary>
        protected PositionInclinationMode m_PositionInclinationMode = PositionInclinationMode.IndependentBlockable;
        /// <summary>
        /// Also the fallback when the configuration has no parameters or parsing fails.
        /// </summary>
        protected ShutterStateMode m_ShutterStateMode = ShutterStateMode.Sequential;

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

        /// <summary>
        /// Steps the shutter up
        /// </summary>
        [DeviceAction("StepUp")]
        public abstract void StepUp();
        /// <summary>
        /// Steps the shutter down
        /// </summary>
        [DeviceAction("StepDown")]
        public abstract void StepDown();

        #endregion ABinaryShutter

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">The device id</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected AMixedShutterBlind(Int32 deviceID,
                                     string friendlyName,
                                     XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            // Runs after the base constructor, so the base sees the field initializers (delta 20,
            // IndependentBlockable) rather than configured values.
            ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">The device id</param>
        /// <param name="urn">Reserved field for future use</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        protected AMixedShutterBlind(Int32 deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadMetadataValues(xmlDoc);
        }

        #region Implementing ITwoWayMotion Service

        /// <summary>
        /// Gets shutter Position current status
        /// </summary>
        /// <returns>Shutter current state</returns>
        public ShutterState GetStatus()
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

        /// <summary>
        /// Fires TwoWayMotionStatusChange event with the specified window shutter state
        /// </summary>
        /// <param name="newStatus">The new state</param>
        public void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (null != TwoWayMotionStatusChange)
                TwoWayMotionStatusChange(newStatus);
        }

        public virtual void FireTwoWayMotionPositionChangeEvent(Int32 newPosition)
        {
            if (null != TwoWayMotionPositionChange)
                TwoWayMotionPositionChange(newPosition);
        }

        #endregion Implementing ITwoWayMotion Service

        #region Implementing IShutterPosition Service

        /// <summary>
        /// Gets shutter Position target
        /// </summary>
        /// <returns>Shutter Position</returns>
        public virtual int GetPositionTarget()
        {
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
        public virtual int GetPositionStatus()
        {
            return CurrentPosition;
        }

        /// <summary>
        /// Steps Position up
        /// </summary>
        [DeviceAction("PositionStepUp")]
        public void PositionStepUp()
        {
            // Up decreases the value: 60 with delta 20 gives 40. No clamping to 0..100.
            PositionTarget -= PositionStepDelta;
        }

        /// <summary>
        /// Steps Position down
        /// </summary>
        [DeviceAction("PositionStepDown")]
        public void PositionStepDown()
        {
            // Down increases the value: 60 with delta 20 gives 80. No clamping to 0..100.
            PositionTarget += PositionStepDelta;
        }

        /// <summary>
        /// Sets Position Step delta value
        /// </summary>
        /// <param name="positionStepDelta">The Position Step delta value</param>
        [DeviceAction("SetPositionStepDelta")]
        public virtual void SetPositionStepDelta(Int32 positionStepDelta)
        {
            PositionStepDelta = positionStepDelta;
        }

        #endregion Implementing ITwoWayMotion Service

        #region Implementing ISlatMotionService
        /// <summary>
        /// Gets Inclination target value
        /// </summary>
        /// <returns>Inclination target value</returns>
        public virtual int GetInclinationTarget()
        {
            // Returns the shared inclination field, so target and reported angle cannot be told
            // apart.
            return m_CurrentInclination;
        }

        /// <summary>
        /// Adjust Inclination to 0-100
        /// </summary>
        /// <param name="Inclination">The Inclination</param>
        [DeviceAction("SetInclinationTarget")]
        public virtual void SetInclinationTarget(Int32 Inclination)
        {
            // Only stores the value; no property update or event is produced here.
            InclinationTarget = Inclination;
        }

        /// <summary>
        /// Gets shutter Inclination current status
        /// </summary>
        /// <returns>Shutter current state</returns>
        public virtual int GetInclinationStatus()
        {
            return m_CurrentInclination;
        }

        #endregion Implementing ISlatMotionService

        #region Implementing IShutterAutomationService

        /// <summary>
        /// Sets Shutter Automation Activation current status
        /// </summary>
        /// <param name="value">The new sStatus</param>
        [DeviceAction("SetShutterAutomationActivation")]
        public void SetShutterAutomationActivation(bool value)
        {
            // Sets the field only; the device property is not updated along this path.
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
        /// Gets and Sets Inclination target. After calling the accessor the current state of the shutter
        /// may not be equal to what was set because the shutter has just started to turn to the given angle
        /// until it gets there. It will show the "target" angle in dynamic state and in static state the current angle will
        /// be equal to the target inclination.
        /// </summary>
        public virtual int InclinationTarget
        {
            get { return m_CurrentInclination; }
            set { m_CurrentInclination = value; }
        }

        /// <summary>
        /// Gets and Sets Current Position of shutter
        /// </summary>
        public virtual int CurrentInclination
        {
            get { return m_CurrentInclination; }
            set { m_CurrentInclination = value; }
        }

        /// <summary>
        /// Gets and Sets Position target of Blind
        /// </summary>
        public virtual int PositionTarget
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }
        }

        /// <summary>
        /// Gets and Sets Current Position of Blind
        /// </summary>
        public virtual int CurrentPosition
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }
        }

        public int CurrentPositionUpdate
        {
            get { return m_PositionTarget; }
            set
            {
                if (m_PositionTarget != value)
                {
                    m_PositionTarget = value;
                    m_Properties.ModifyPropertyValue(MessageProps.CURRENTPOSITION, m_PositionTarget);
                    // Property container is updated before the event, so handlers see the new
                    // position in the properties.
                    FireTwoWayMotionPositionChangeEvent(m_PositionTarget);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter Position Event : " + m_PositionTarget.ToString());
                }
            }
        }

        public ShutterState CurrentStateUpdate
        {
            get { return m_CurrentState; }
            set
            {
                if (m_CurrentState != value)
                {
                    m_CurrentState = value;
                    // Here the state is logged before the event, while the position setter raises
                    // its event before logging.
                    m_Properties.ModifyPropertyValue("CurrentState", m_CurrentState);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " Shutter State Event : " + m_CurrentState.ToString());
                    FireTwoWayMotionStatusChangeEvent(m_CurrentState);
                }
            }
        }

        /// <summary>
        /// Gets Current Inclination of Blind 
        /// </summary>
        public int CurrentInclinationUpdate
        {
            get { return m_CurrentInclination; }
            set
            {
                // Only the property is updated; no inclination change event exists on this class.
                if (m_CurrentInclination != value)
                {
                    m_CurrentInclination = value;
                    m_Properties.ModifyPropertyValue(MessageProps.CURRENTINCLINATION, m_CurrentInclination);

                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ###Shutter inclination Event : " + m_CurrentInclination + " urn " + this.Urn);
                }
            }
        }

        /// <summary>
        /// Gets and Sets Position delta step
        /// </summary>
        public virtual int PositionStepDelta
        {
            get { return m_PositionStepDelta; }
            set
            {
                // Out-of-range values are silently ignored.
                if (0 <= value && 100 >= value)
                    m_PositionStepDelta = value;
            }
        }

        /// <summary>
        /// Gets and sets Position inclination mode
        /// </summary>
        public virtual PositionInclinationMode PositionInclinationMode
        {
            get { return m_PositionInclinationMode; }
            set { m_PositionInclinationMode = value; }
        }

        /// <summary>
        /// Gets and Sets ShutterAutomationActivation for current status reading
        /// </summary>
        public virtual bool ShutterAutomationActivation
        {
            get { return m_ShutterAutomationActivation; }
            set
            {
                // Avoids writing an unchanged value to the property container.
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
            set { m_ShutterAutomationActivation = value; }
        }

        /// <summary>
        /// Test device functionality.
        /// </summary>
        public override void TestDevice()
        {
            // Queued so the caller does not block through the five-second pause between Open and
            // Close.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TestDeviceThread));
        }

        /// <summary>
        /// Device Test functionality thread
        /// </summary>
        /// <param name="param">callback parameter</param>
        private void TestDeviceThread(object param)
        {
            Open();
            Thread.Sleep(5000);
            Close();
        }

        /// <summary>
        /// Reads Meta Data Values defined in SXP Xml Document
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing Meta data values to be read</param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Nodes with an id but no Value child throw, and the catch then stops reading the
                // remaining parameters.
                XmlNodeList metaDataValues = xmlDoc.GetElementsByTagName("Parameter");
                if (null != metaDataValues && 0 < metaDataValues.Count)
                {
                    foreach (XmlNode node in metaDataValues)
                    {
                        // With no DeltaStep parameter the field keeps its initializer of 20. A
                        // parsed value is not checked against 0..100.
                        if (null != node.Attributes["id"] &&
                            node.Attributes["id"].Value == "DeltaStep" &&
                            !string.IsNullOrEmpty(node["Value"].InnerText))
                            m_PositionStepDelta = int.Parse(node["Value"].InnerText);
                        else if (null != node.Attributes["id"] &&
                                 node.Attributes["id"].Value == "PositionInclinationMode")
                        {
                            // Unlike the other parameters, an empty Value is not skipped;
                            // Enum.Parse then throws and the catch takes over.
                            m_PositionInclinationMode = (PositionInclinationMode)Enum.Parse(typeof(PositionInclinationMode), node["Value"].InnerText);
                            // Position control is disabled only in DependentAtStop mode; with no
                            // PositionInclinationMode parameter PositionEnabled keeps its default of true.
                            m_PositionEnabled = m_PositionInclinationMode != PositionInclinationMode.DependentAtStop;
                        }
                        else if (null != node.Attributes["id"] &&
                                 node.Attributes["id"].Value == "ShutterStateMode" &&
                                 !string.IsNullOrEmpty(node["Value"].InnerText))
                            m_ShutterStateMode = (ShutterStateMode)Enum.Parse(typeof(ShutterStateMode), node["Value"].InnerText);
                    }
                }
                else
                    m_ShutterStateMode = ShutterStateMode.Sequential;
            }
            catch (Exception ex)
            {
                // Parameters already parsed before the failure stay in effect; only the state mode
                // is reset.
                logger.Error("AExtendedShutter ReadMetadataValues", ex);
                m_ShutterStateMode = ShutterStateMode.Sequential;
            }
        }

        /// <summary>
        /// The ILog object for log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #region ADevice Class Implementation

        /// <summary>
        /// Initializes the device property container
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Adding Default Properties
            m_Properties = new DeviceProperties(m_Urn, BasicType.MixedShutterBlind,
                                                new Dictionary<string, object>
                                                    {
                                                        {MessageProps.CURRENTPOSITION, m_PositionTarget},
                                                        {"CurrentState", m_CurrentState},
                                                        {MessageProps.CURRENTINCLINATION, m_CurrentInclination},
                                                        {MessageProps.SHUTTER_AUTOMATION_ACTIVATION, m_ShutterAutomationActivation},
                                                        {MessageProps.WINDALARM, this.GetWindAlarmStatus()},
                                                        {MessageProps.FROSTALARM, this.GetFrostAlarmStatus()},
                                                        {MessageProps.SUNTRACKINGSTATE, this.m_SunTrackingState},
                                                        { MessageProps.WEATHERCOMFORT, this.m_WeatherComfort },
                                                        { MessageProps.WEATHERCOMFORTRUNNING, this.m_WeatherComfortRunning },
                                                    },
                                                new Dictionary<string, string>());
        }

        #endregion ADevice Class Implementation
    }
}
