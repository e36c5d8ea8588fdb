namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using log4net;
    using Open.Common.Enumerations;
    using Open.Server.Devices.AbstractDevices.ADataContract;
    using Open.Server.Devices.AbstractDevices.ADevices;
    using Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using ADevicesAttributes = Open.Server.Devices.AbstractDevices.ADevices.Attributes;

    /// <summary>
    /// Abstract class for devices having weather station indications
    /// </summary>
    /// <remarks>Arguably, these behaviors could be defined in an interface, but for native device implementation consistency
    /// and ease of use, they are implemented directly here.</remarks>
    /// <seealso cref="ABasicDevice" />
    public abstract class AWeatherComfortIndication : ABasicDevice, IWeatherComfortIndicationService, IWindAlarmIndicationService, IFrostAlarmIndicationService
    {
        /// <summary>
        /// Default sun tracking State
        /// </summary>
        public const string DEFAULT_SUNTRACKING_STATE = "XXXX";

        /// <summary>
        /// Logger field (singleton)
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Contains the Weather Comfort
        /// </summary>
        protected bool m_WeatherComfort;

        /// <summary>
        /// Contains the Weather Comfort Running Status
        /// </summary>
        protected bool m_WeatherComfortRunning;

        /// <summary>
        /// Contains the Wind Alarm status.
        /// </summary>
        protected bool m_IsWindAlarm;

        /// <summary>
        /// Contains the Frost alarm status.
        /// </summary>
        protected bool m_IsFrostAlarm;

        /// <summary>
        /// The m sun tracking state
        /// </summary>
        protected string m_SunTrackingState = DEFAULT_SUNTRACKING_STATE;    // Unknown

        /// <summary>
        /// Initializes a new instance of the <see cref="AWeatherComfortIndication" /> class.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected AWeatherComfortIndication(int deviceId, string urn, string friendlyName)
            : base(deviceId, urn, friendlyName)
        {           
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AWeatherComfortIndication" /> class.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected AWeatherComfortIndication(int deviceId, string friendlyName)
            : base(deviceId, friendlyName)
        {            
        }

        #region IWindAlarmIndicationService

        /// <summary>
        /// <see cref="IWindAlarmIndicationService.IsWindAlarm"/>
        /// </summary>
        public virtual bool IsWindAlarm
        {
            get
            {
                return m_IsWindAlarm;
            }

            set
            {
                // Only a real change writes the property and logs; SetWindAlarmStatus still fires
                // its event on every call.
                if (this.m_IsWindAlarm != value)
                {
                    this.m_IsWindAlarm = value;

                    m_Properties.ModifyPropertyValue(WINDALARM, this.m_IsWindAlarm);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AWeatherComfortIndication IsWindAlarm  : " + this.m_IsWindAlarm + " urn : " + this.Urn);
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="IWindAlarmIndicationService.SetWindAlarmStatus"/>
        /// </summary>
        public virtual void SetWindAlarmStatus(bool isWind)
        {
            this.IsWindAlarm = isWind;
            // The event fires even when the value did not change, so every received wind status is
            // forwarded, not only changes.
            FirePropertyChangedEvent(WINDALARM, this.m_IsWindAlarm, FieldBusMessageType.Status);
        }

        /// <summary>
        /// <see cref="IWindAlarmIndicationService.GetWindAlarmStatus"/>
        /// </summary>
        public bool GetWindAlarmStatus()
        {
            return this.m_IsWindAlarm;
        }
        #endregion

        #region IFrostAlarmIndicationService

        /// <summary>
        /// <see cref="IFrostAlarmIndicationService.IsFrostAlarm"/>.
        /// </summary>
        public virtual bool IsFrostAlarm
        {
            get
            {
                return m_IsFrostAlarm;
            }

            set
            {
                // Same change guard as IsWindAlarm; SetFrostAlarmStatus forwards every status
                // regardless.
                if (this.m_IsFrostAlarm != value)
                {
                    this.m_IsFrostAlarm = value;

                   m_Properties.ModifyPropertyValue(FROSTALARM, this.m_IsFrostAlarm);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####Event AWeatherComfortIndication IsFrostAlarm  : " + this.m_IsFrostAlarm + " urn : " + this.Urn);
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="IFrostAlarmIndicationService.SetFrostAlarmStatus"/>.
        /// </summary>
        public virtual void SetFrostAlarmStatus(bool isFrost)
        {
           this.IsFrostAlarm = isFrost;
            // Like SetWindAlarmStatus, this fires on every call, repeated values included.
            FirePropertyChangedEvent(FROSTALARM, this.m_IsFrostAlarm,  FieldBusMessageType.Status);
        }

        /// <summary>
        /// <see cref="IFrostAlarmIndicationService.GetFrostAlarmStatus"/>.
        /// </summary>
        public bool GetFrostAlarmStatus()
        {
            return this.m_IsFrostAlarm;
        }
        #endregion

        #region Weather Comfort

        /// <summary>
        /// <see cref="IWeatherComfortIndicationService.WeatherComfort"/>.
        /// </summary>
        public virtual bool WeatherComfort
        {
            get
            {
                return m_WeatherComfort;
            }

            set
            {
                // Unlike the alarm properties, the change event is raised inside the setter, so an
                // unchanged value produces no event at all.
                if (m_WeatherComfort == value)
                {
                    return;
                }

                this.m_WeatherComfort = value;

                m_Properties.ModifyPropertyValue(WEATHERCOMFORT, m_WeatherComfort);

                FirePropertyChangedEvent(WEATHERCOMFORT, m_WeatherComfort, FieldBusMessageType.Status); // Satus Indication
            }
        }

        /// <summary>
        /// <see cref="IWeatherComfortIndicationService.WeatherComfortTarget"/>.
        /// </summary>
        public virtual bool WeatherComfortTarget
        {
            get
            {
                return m_WeatherComfort;
            }

            set
            {
                // The target setter only stores the value; no property write or event, so the
                // change is invisible to observers until WeatherComfort is set.
                this.m_WeatherComfort = value;
            }
        }

        /// <summary>
        /// <see cref="IWeatherComfortIndicationService.WeatherComfortRunning"/>.
        /// </summary>
        public virtual bool WeatherComfortRunning
        {
            get
            {
                return m_WeatherComfortRunning;
            }

            set
            {
                if (m_WeatherComfortRunning == value)
                {
                    return;
                }

                this.m_WeatherComfortRunning = value;

                m_Properties.ModifyPropertyValue(WEATHERCOMFORTRUNNING, m_WeatherComfortRunning);

                FirePropertyChangedEvent(WEATHERCOMFORTRUNNING, m_WeatherComfortRunning, FieldBusMessageType.Status); // Satus Indication
            }
        }

        /// <summary>
        /// Gets or sets the sun tracking state.
        /// </summary>
        public virtual string SunTrackingState
        {
            get 
            {
                // Reads through the virtual GetSunTrackingState, so an override of the getter
                // method also changes what this property returns.
                return GetSunTrackingState();
            }

            set
            {
                // String equality is by value, so assigning an equal string raises no event. The
                // field starts at DEFAULT_SUNTRACKING_STATE until the first real state arrives.
                if (this.m_SunTrackingState == value)
                {
                    return;
                }

                this.m_SunTrackingState = value;

                m_Properties.ModifyPropertyValue(SUNTRACKINGSTATE, this.m_SunTrackingState);

                FirePropertyChangedEvent(SUNTRACKINGSTATE, this.m_SunTrackingState, FieldBusMessageType.Status); // Satus Indication
            }
        }

        /// <summary>
        /// Sets the weather comfort.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        [ADevicesAttributes.DeviceAction("SetWeatherComfort")]
        public virtual void SetWeatherComfort(bool value)
        {
            // Goes through WeatherComfort rather than WeatherComfortTarget, so the property is
            // written and the event fired on a change.
            this.WeatherComfort = value;
        }

        /// <summary>
        /// Updates the weather comfort.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void UpdateWeatherComfortRunning(bool value)
        {
            this.WeatherComfortRunning = value;
        }

        /// <summary>
        /// Gets the weather comfort.
        /// </summary>
        /// <returns>Retruns weather comfort value</returns>
        public bool GetWeatherComfort()
        {
            return m_WeatherComfort;
        }

        /// <summary>
        /// Gets the weather comfort running value.
        /// </summary>
        /// <returns>Returns the actual runing status of the Weathercomfort</returns>
        public bool GetWeatherComfortRunning()
        {
            return m_WeatherComfortRunning;
        }

        #endregion

        /// <summary>
        /// Gets the sun tracking state.
        /// </summary>
        /// <returns>Return The sun tracking state.</returns>
        public virtual string GetSunTrackingState()
        {
            return m_SunTrackingState;
        }

        /// <summary>
        /// Sets the sun tracking state.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void SetSunTrackingState(string value)
        {
            this.SunTrackingState = value;
        }
    }
}
