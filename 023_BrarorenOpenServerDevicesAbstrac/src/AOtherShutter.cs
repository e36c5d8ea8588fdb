namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using log4net;
    using Open.Common.Enumerations;
    using Open.Server.Devices.AbstractDevices.ADataContract;
    using Open.Server.Devices.AbstractDevices.ADevices;
    using Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using ADevicesAttributes = Open.Server.Devices.AbstractDevices.ADevices.Attributes;

    /// <summary>
    /// Base class for all other shutter
    /// </summary>
    public abstract class AOtherShutter : AWeatherComfortIndication, IOtherShutter, ITwoWayMotionService
    {
        /// <summary>
        /// Logger field (singleton)
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// The current position
        /// </summary>
        protected int m_CurrentPosition;

        /// <summary>
        /// The current state
        /// </summary>
        protected ShutterState m_CurrentState = ShutterState.Intermediate;

        /// <summary>
        /// The position target
        /// </summary>
        protected int m_PositionTarget = -1;

        /// <summary>
        /// The exclude from group
        /// </summary>
        protected bool m_GroupAggregationExclusion;

        /// <summary>
        /// The open state
        /// </summary>
        protected bool m_OpenState;

        /// <summary>
        /// The close state
        /// </summary>
        protected bool m_CloseState;

        /// <summary>
        /// Contains the Shutter Automation Activation
        /// </summary>
        protected bool m_ShutterAutomationActivation;

        /// <summary>
        /// The m shutter state mode
        /// </summary>
        protected ShutterStateMode m_ShutterStateMode = ShutterStateMode.TIME;

        /// <summary>
        /// Initializes a new instance of the <see cref="AOtherShutter"/> class.
        /// </summary>
        /// <param name="deviceID">The device identifier.</param>
        /// <param name="urn">The URN.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AOtherShutter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // Runs after the base constructors, so m_ShutterStateMode holds its TIME default until
            // the metadata overrides it.
            this.ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AOtherShutter"/> class.
        /// </summary>
        /// <param name="deviceID">The device identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AOtherShutter(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            this.ReadMetadataValues(xmlDoc);
        }

        /// <summary>
        /// Opens the shutter.
        /// </summary>
        [ADevicesAttributes.DeviceAction("Open")]
        public abstract void Open();

        /// <summary>
        /// Closes the shutter.
        /// </summary>
        [ADevicesAttributes.DeviceAction("Close")]
        public abstract void Close();

        /// <summary>
        /// Stops the shutter.
        /// </summary>
        [ADevicesAttributes.DeviceAction("Stop")]
        public abstract void Stop();

        /// <summary>
        /// Gets or sets the state of the current.
        /// </summary>
        /// <value>The state of the current.</value>
        public virtual int CurrentPosition
        {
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
        /// Gets or sets the state of the current update.
        /// </summary>
        /// <value>The state of the current update.</value>
        public int CurrentPositionUpdate
        {
            get
            {
                return m_CurrentPosition;
            }

            set
            {
                if (this.m_CurrentPosition != value)
                {
                    m_CurrentPosition = value;

                    this.m_Properties.ModifyPropertyValue(CURRENTPOSITION, this.m_CurrentPosition);

                    // Properties are written before the event, so handlers querying the device see
                    // the new position.
                    this.FireTwoWayMotionPositionChangeEvent(this.m_CurrentPosition);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " OtherShutter Position Event : " + this.m_CurrentPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the current update.
        /// </summary>
        /// <value>The state of the current update.</value>
        public ShutterState CurrentStateUpdate
        {
            get
            {
                return this.m_CurrentState;
            }

            set
            {
                if (this.m_CurrentState != value)
                {
                    this.m_CurrentState = value;

                    this.m_Properties.ModifyPropertyValue("CurrentState", this.m_CurrentState);

                    // As with position, the stored state is updated before listeners are notified.
                    this.FireTwoWayMotionStatusChangeEvent(this.m_CurrentState);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " OtherShutter State Event : " + this.m_CurrentState);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the position target.
        /// </summary>
        /// <value>The position target.</value>
        public virtual int PositionTarget
        {
            get
            {
                return m_PositionTarget;
            }

            set
            {
                // Only stored; no property write or event. Overrides that move the shutter are
                // expected to act on it. A value of -1 is the initial value before any target is
                // set.
                if (m_PositionTarget != value)
                {
                    this.m_PositionTarget = value;
                }
            }
        }

       /// <summary>
       /// Gets or sets the shutter automation activation.
       /// </summary>
       /// <value>
       /// The shutter automation activation.
       /// </value>
        public virtual bool ShutterAutomationActivation
        {
            get
            {
                return m_ShutterAutomationActivation;
            }

            set
            {
                if (this.m_ShutterAutomationActivation == value)
                {
                    return;
                }

                this.m_ShutterAutomationActivation = value;
                // The property is written only on a real change and no event is fired, unlike the
                // weather comfort setters.
                m_Properties.ModifyPropertyValue(SHUTTER_AUTOMATION_ACTIVATION, this.m_ShutterAutomationActivation);
            }
        }

        /// <summary>
        /// Gets or sets the shutter automation activation target.
        /// </summary>
        /// <value>
        /// The shutter automation activation target.
        /// </value>
        public virtual bool ShutterAutomationActivationTarget
        {
            get
            {
                return m_ShutterAutomationActivation;
            }

            set
            {
                // Target setter stores the value through the publishing setter;
                // SetShutterAutomationActivation uses this path.
                this.ShutterAutomationActivation = value;
            }
        }

        #region ITwoWayMotionService

        /// <summary>
        /// Occurs when [two way motion status change].
        /// </summary>
        public event Action<ShutterState> TwoWayMotionStatusChange;

        /// <summary>
        /// Occurs when [two way motion position change].
        /// </summary>
        public event Action<int> TwoWayMotionPositionChange;

        /// <summary>
        /// Tests the device: opens it, then closes it after five seconds.
        /// </summary>
        public override void TestDevice()
        {
            // Queued on the thread pool so the five-second pause between Open and Close does not
            // block the caller.
            System.Threading.ThreadPool.QueueUserWorkItem(this.TestDeviceThread);
        }

        /// <summary>
        /// Tests the device thread.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <validated>N</validated>
        private void TestDeviceThread(object param)
        {
            this.Open();
            System.Threading.Thread.Sleep(5000);
            this.Close();
        }

        /// <summary>
        /// Reads the metadata values.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <validated>N</validated>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Every element named "Parameter" anywhere in the document is scanned, not just
                // direct children.
                XmlNodeList metadataParams = xmlDoc.GetElementsByTagName("Parameter");
                if (metadataParams != null && metadataParams.Count > 0)
                {
                    foreach (XmlNode param in metadataParams)
                    {
                        if (param.Attributes["id"] != null && param.Attributes["id"].Value == "ShutterStateMode")
                        {
                            // param["Value"] is null when the parameter has no Value child; the
                            // resulting exception is caught below and logged, leaving the mode at
                            // TIME.
                            if (!string.IsNullOrEmpty(param["Value"].InnerText))
                            {
                                // Enum.Parse is case-sensitive here and throws on an unknown name;
                                // that also ends up in the catch, so a bad value keeps the current
                                // mode. If several matching parameters exist, the last valid one
                                // wins.
                                this.m_ShutterStateMode = (ShutterStateMode)Enum.Parse(typeof(ShutterStateMode), param["Value"].InnerText);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // All errors, including a null xmlDoc, are swallowed and logged so device
                // construction always completes.
                logger.Error("AExtendedShutter ReadMetadataValues", ex);
            }            
        }

        /// <summary>
        /// Get the current status of the device
        /// </summary>
        /// <returns>Return the status.</returns>
        public virtual ShutterState GetStatus()
        {
            return this.m_CurrentState;
        }

        /// <summary>
        /// Gets the state of the shutter state.
        /// </summary>
        /// <returns>Returns The state of the shutter state.</returns>
        public ShutterStateMode GetShutterStateMode()
        {
            return this.m_ShutterStateMode;
        }

        /// <summary>
        /// Gets the position enabled.
        /// </summary>
        /// <returns>Returns status of position enable.</returns>
        public bool GetPositionEnabled()
        {
            // Always false: this base shutter reports that positioning is not supported, even
            // though position values are stored.
            return false;
        }

        /// <summary>
        /// Fires TwoWayMotionStatusChangeEvent
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        public virtual void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (this.TwoWayMotionStatusChange != null)
            {
                this.TwoWayMotionStatusChange(newStatus);
            }
        }

        /// <summary>
        /// Fires TwoWayMotionPositionChangeEvent
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        public virtual void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            if (TwoWayMotionPositionChange != null)
            {
                TwoWayMotionPositionChange(newPosition);
            }
        }

        /// <summary>
        /// Gets the position target.
        /// </summary>
        /// <returns>The PositionTarget</returns>
        public virtual int GetPositionTarget()
        {
            return this.PositionTarget;
        }

        /// <summary>
        /// Sets the position target.
        /// </summary>
        /// <param name="newPosition">The new position.</param>
        [ADevicesAttributes.DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(int newPosition)
        {
            this.PositionTarget = newPosition;
        }

        /// <summary>
        /// Gets the position status.
        /// </summary>
        /// <returns>Return the position status.</returns>
        public int GetPositionStatus()
        {
            return this.CurrentPosition;
        }

        /// <summary>
        /// Positions the step up.
        /// </summary>
        /// <validated>N</validated>
        public void PositionStepUp()
        {
        }

        /// <summary>
        /// Positions the step down.
        /// </summary>
        /// <validated>N</validated>
        public void PositionStepDown()
        {
        }
        #endregion

        #region IShutterAutomationService

        /// <summary>
        /// Sets the shutter automation activation.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <validated>N</validated>
        [ADevicesAttributes.DeviceAction("SetShutterAutomationActivation")]
        public virtual void SetShutterAutomationActivation(bool value)
        {
            this.ShutterAutomationActivationTarget = value;
        }

        /// <summary>
        /// Gets the shutter automation activation.
        /// </summary>
        /// <returns>Return the shutter automation activation.</returns>
        public bool GetShutterAutomationActivation()
        {
            return m_ShutterAutomationActivation;
        }
        #endregion

        /// <summary>
        /// <see cref="ABasicDevice.InitializeDeviceProperties" />.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Keys must match those used by later ModifyPropertyValue calls, including the literal
            // "CurrentState", or updates will not find their entries.
            Dictionary<string, object> givenProperties = new Dictionary<string, object>()
            {
                {CURRENTPOSITION,this.m_CurrentPosition},
                {"CurrentState",this.m_CurrentState},
                {SHUTTER_AUTOMATION_ACTIVATION,this.m_ShutterAutomationActivation},
                {WINDALARM, GetWindAlarmStatus()},             
                {FROSTALARM, GetFrostAlarmStatus()},
                {SUNTRACKINGSTATE,this.m_SunTrackingState},
                {WEATHERCOMFORT,this.m_WeatherComfort},
                {WEATHERCOMFORTRUNNING,this.m_WeatherComfortRunning},
            };

            this.m_Properties = new ADataContract.DeviceProperties(this.m_Urn, BasicType.OtherShutter, givenProperties, new Dictionary<string, string>());
        }
    }
}
