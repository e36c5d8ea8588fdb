/*
 * Holds the sun-tracking and weather-comfort state of a device with up to four building fronts,
 * each with its own sun-tracking flag. Every setter ignores a write of the current value;
 * otherwise it stores the value and pushes it into m_Properties, so InitializeDeviceProperties
 * must have built that store before any setter runs. Front writes arrive through the device
 * actions, the per-front Target properties or SetSunTracking, and all of them end in the STFrontN
 * setters. Those setters rebuild the state string with GetSunTrackingState and raise a SUNTRACKING
 * change when the overall flag flips. m_NumberOfFronts decides how many fronts the bulk commands
 * touch and which positions of the state string are real.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// AWeatherComfort abstract base class. To use this class please refer to
    /// ADeviceTemplate and implement relevant methods.
    /// </summary>
    public abstract class AWeatherComfort : AWeatherComfortIndication, Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IWeatherComfortService
    {
        #region Instance variables

        /// <summary>
        /// One sun-tracking flag per front. A flag only counts toward SunTracking when its front
        /// index is within m_NumberOfFronts, because GetSunTrackingState writes X for the other
        /// positions.
        /// </summary>
        protected bool m_STFront1;
        protected bool m_STFront2;
        protected bool m_STFront3;
        protected bool m_STFront4;

        /// <summary>
        /// Number of fronts in use, expected to be 1 to 4. Any other value makes SetSunTracking do
        /// nothing and leaves GetSunTrackingState at its default string.
        /// </summary>
        protected int m_NumberOfFronts; 

        /// <summary>
        /// Cached flag telling whether any used front tracks the sun. Only the STFrontN setters
        /// change it, and they flip it when the freshly built state string disagrees with it.
        /// </summary>
        protected bool m_SunTrackingActivated;

        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #region Public properties

        #region IWeatherComfortService Members

        /// <summary>
        /// Status value. The early return keeps m_Properties from being rewritten with an unchanged
        /// value; this setter only updates the property store and raises no change event.
        /// </summary>
        public override bool WeatherComfort
        {
            get
            {
                return m_WeatherComfort;
            }
            set
            {

                if(m_WeatherComfort == value)
                {
                    return;
                }
                m_WeatherComfort = value;
                m_Properties.ModifyPropertyValue(WEATHERCOMFORT, m_WeatherComfort);
            }
        }

        /// <summary>
        /// Write-only command path used by SetWeatherComfort; it writes the same field and the same
        /// property entry as the WeatherComfort setter.
        /// </summary>
        public override bool WeatherComfortTarget
        {
            set
            {

                if(m_WeatherComfort == value)
                {
                    return;
                }
                m_WeatherComfort = value;
                m_Properties.ModifyPropertyValue(WEATHERCOMFORT, m_WeatherComfort);
            }
        }

        /// <summary>
        /// Follows the same change-only rule as WeatherComfort and updates the
        /// WEATHERCOMFORTRUNNING entry.
        /// </summary>
        public override bool WeatherComfortRunning
        {
            get
            {
                return m_WeatherComfortRunning;
            }
            set
            {

                if(m_WeatherComfortRunning == value)
                {
                    return;
                }
                m_WeatherComfortRunning = value;
                m_Properties.ModifyPropertyValue(
                    WEATHERCOMFORTRUNNING,
                    m_WeatherComfortRunning);
            }
        }

        public virtual bool STFront1
        {
            get
            {
                return m_STFront1;
            }
            set
            {

                if(m_STFront1 == value)
                {
                    return;
                }
                m_STFront1 = value;

                m_Properties.ModifyPropertyValue(FRONT1, m_STFront1);

                // GetSunTrackingState returns one character per front, with T marking a tracking
                // front, so Contains("T") is true when at least one used front tracks. Example:
                // with two fronts, setting front 1 to false while front 2 is already false gives
                // FFXX, so a previously true m_SunTrackingActivated flips to false and the event
                // is raised. The call also refreshes SunTrackingState as a side effect.
                if(m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                {
                    // Toggling gives the new value here, because the condition above has already
                    // shown that the cached flag and the derived state differ.
                    m_SunTrackingActivated = !m_SunTrackingActivated;
                    FirePropertyChangedEvent(SUNTRACKING, m_SunTrackingActivated, FieldBusMessageType.Status);
                }
            }
        }

        public virtual bool STFront2
        {
            get
            {
                return m_STFront2;
            }
            set
            {

                if(m_STFront2 == value)
                {
                    return;
                }
                m_STFront2 = value;

                // Same sequence as for front 1: store the value, update the property entry, then
                // re-derive the overall sun-tracking flag.
                m_Properties.ModifyPropertyValue(FRONT2, m_STFront2);

                if(m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                {
                    m_SunTrackingActivated = !m_SunTrackingActivated;
                    FirePropertyChangedEvent(SUNTRACKING, m_SunTrackingActivated, FieldBusMessageType.Status);
                }
            }
        }

        public virtual bool STFront3
        {
            get
            {
                return m_STFront3;
            }
            set
            {

                if(m_STFront3 == value)
                {
                    return;
                }
                m_STFront3 = value;

                m_Properties.ModifyPropertyValue(FRONT3, m_STFront3);

                if(m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                {
                    m_SunTrackingActivated = !m_SunTrackingActivated;
                    FirePropertyChangedEvent(SUNTRACKING, m_SunTrackingActivated, FieldBusMessageType.Status);
                }
            }
        }

        public virtual bool STFront4
        {
            get
            {
                return m_STFront4;
            }
            set
            {

                if(m_STFront4 == value)
                {
                    return;
                }
                m_STFront4 = value;

                m_Properties.ModifyPropertyValue(FRONT4, m_STFront4);

                if(m_SunTrackingActivated != GetSunTrackingState().Contains("T"))
                {
                    m_SunTrackingActivated = !m_SunTrackingActivated;
                    FirePropertyChangedEvent(SUNTRACKING, m_SunTrackingActivated, FieldBusMessageType.Status);
                }
            }
        }

        /// <summary>
        /// Target setters share the field with the STFront setters and go through them, so the
        /// property and sun tracking are updated on a target write.
        /// </summary>
        public virtual bool STFront1Target
        {
            get
            {
                return m_STFront1;
            }
            set
            {

                if(m_STFront1 == value)
                {
                    return;
                }
                STFront1 = value;
            }
        }

        public virtual bool STFront2Target
        {
            get
            {
                return m_STFront2;
            }
            set
            {

                if(m_STFront2 == value)
                {
                    return;
                }
                STFront2 = value;
            }
        }

        public virtual bool STFront3Target
        {
            get
            {
                return m_STFront3;
            }
            set
            {

                if(m_STFront3 == value)
                {
                    return;
                }
                STFront3 = value;
            }
        }

        public virtual bool STFront4Target
        {
            get
            {
                return m_STFront4;
            }
            set
            {

                if(m_STFront4 == value)
                {
                    return;
                }
                STFront4 = value;
            }
        }

        public virtual bool SunTracking
        {
            get
            {
                // Returns the cached flag, which is refreshed only when a front setter actually
                // changes a value.
                return m_SunTrackingActivated;
            }
        }

        public virtual bool SunTrackingTarget
        {
            set
            {
                // Applies the same value to every used front; see SetSunTracking.
                SetSunTracking(value);
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs an instance of AWeatherComfort.
        /// </summary>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="urn">The URN of the device</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        /// <exception cref="KnxLibraryException"></exception>
        protected AWeatherComfort(int deviceId, string urn, string friendlyName)
            : base(deviceId, urn, friendlyName)
        {
        }

        /// <summary>
        /// Constructs an instance of AWeatherComfort.
        /// </summary>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        protected AWeatherComfort(int deviceId, string friendlyName)
            : base(deviceId, friendlyName)
        {
        }

        #endregion

        #region Device methods implementation

        /// <summary>
        /// Method defining the treatment to ba applied to device
        /// during the diagnostic device process.
        /// </summary>
        public override void TestDevice()
        {
            // The diagnostic work runs on a thread-pool thread, so TestDevice returns to the
            // caller without waiting.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        private void TestDeviceThread(object param)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true if a sun tracking on the specified front is activated, false otherwise.
        /// </summary>
        /// <param name="frontId">The id of the front.</param>
        /// <returns>true if a sun tracking on the specified front is activated, false otherwise</returns>
        public virtual bool GetSunTrackingOnSpecificFront(int frontId)
        {
            // Reads the raw flag without consulting m_NumberOfFronts, so a front beyond the used
            // count can still report true here.
            switch (frontId)
            {
                case 1:
                    return m_STFront1;
                case 2:
                    return m_STFront2;
                case 3:
                    return m_STFront3;
                case 4:
                    return m_STFront4;
                default:
                    // An unknown id is logged and reported as not tracking instead of throwing.
                    Logger.Error(string.Format("Wrong front identifier: {0} - Value must be 1, 2, 3,or 4", frontId));
                    return false;
            }
        }

        /// <summary>
        /// Activates/Deactivates the sun tracking for the specified front.
        /// </summary>
        /// <param name="frontId">The id of the front.</param>
        /// <param name="value">true to activate the sun traking on the specified front, false to deactivate it.</param>

        [Attributes.DeviceAction("SetSunTrackingOnSpecificFront")]
        public virtual void SetSunTrackingOnSpecificFront(int frontId, bool value)
        {
            // Routes through the Target properties, which forward to the STFrontN setters, so the
            // property entry and the overall sun-tracking flag stay in step. Unlike
            // SetSunTrackingAllFronts, this method does not check frontId against
            // m_NumberOfFronts.
            switch (frontId)
            {
                case 1:
                    STFront1Target = value;
                    break;
                case 2:
                    STFront2Target = value;
                    break;
                case 3:
                    STFront3Target = value;
                    break;
                case 4:
                    STFront4Target = value;
                    break;
                default:
                    Logger.Error(string.Format("Wrong front identifier: {0} - Value must be 1, 2, 3,or 4", frontId));
                    break;
            }
        }

        [Attributes.DeviceAction("SetSunTrackingAllFronts")]
        public virtual void SetSunTrackingAllFronts(string sunTrackingCommand)
        {
            String sunTrackingF1;
            String sunTrackingF2;
            String sunTrackingF3;
            String sunTrackingF4;

            // The command has one character per front, in order from front 1 to front 4. T turns
            // tracking on, F turns it off, and X leaves the front unchanged. Example: with
            // m_NumberOfFronts = 2 and the command TXFF, front 1 is switched on, front 2 is left
            // as it is, and the F for fronts 3 and 4 is ignored because those fronts are beyond
            // the used count.
            if (sunTrackingCommand.Length == 4)
            {
                sunTrackingF1 = sunTrackingCommand.Substring(0, 1);
                sunTrackingF2 = sunTrackingCommand.Substring(1, 1);
                sunTrackingF3 = sunTrackingCommand.Substring(2, 1);
                sunTrackingF4 = sunTrackingCommand.Substring(3, 1);

                // Every character is checked before any front is changed, so one bad character,
                // including a lowercase t or f, rejects the whole command and nothing is applied.
                if ((sunTrackingF1 != "X" && sunTrackingF1 != "T" && sunTrackingF1 != "F") 
                    || (sunTrackingF2 != "X" && sunTrackingF2 != "T" && sunTrackingF2 != "F") 
                    || (sunTrackingF3 != "X" && sunTrackingF3 != "T" && sunTrackingF3 != "F") 
                    || (sunTrackingF4 != "X" && sunTrackingF4 != "T" && sunTrackingF4 != "F"))
                {
                    logger.Error(String.Format("SetSunTrackingAllFronts the command is not valid : {0}", sunTrackingCommand));
                }
                else
                {
                    // Front 1 is applied without checking m_NumberOfFronts.
                    if (sunTrackingF1 == "T")
                    {
                        SetSunTrackingOnSpecificFront(1, true);
                    }
                    else if (sunTrackingF1 == "F")
                    {
                        SetSunTrackingOnSpecificFront(1, false);
                    }

                    // Higher fronts are touched only when the device has that many, which matches
                    // the X positions that GetSunTrackingState reports for unused fronts.
                    if (m_NumberOfFronts >= 2)
                    {
                        if (sunTrackingF2 == "T")
                        {
                            SetSunTrackingOnSpecificFront(2, true);
                        }
                        else if (sunTrackingF2 == "F")
                        {
                            SetSunTrackingOnSpecificFront(2, false);
                        }
                    }

                    if (m_NumberOfFronts >= 3)
                    {
                        if (sunTrackingF3 == "T")
                        {
                            SetSunTrackingOnSpecificFront(3, true);
                        }
                        else if (sunTrackingF3 == "F")
                        {
                            SetSunTrackingOnSpecificFront(3, false);
                        }
                    }

                    if (m_NumberOfFronts >= 4)
                    {
                        if (sunTrackingF4 == "T")
                        {
                            SetSunTrackingOnSpecificFront(4, true);
                        }
                        else if (sunTrackingF4 == "F")
                        {
                            SetSunTrackingOnSpecificFront(4, false);
                        }
                    }
                }
            }
            else
            {
                logger.Error(String.Format("SetSunTrackingAllFronts the command is not valid - must have 4 characters : {0}", sunTrackingCommand));
            }
        }


        [Attributes.DeviceAction("SetSunTracking")]
        public void SetSunTracking(bool value)
        {

            // Sets fronts 1 through m_NumberOfFronts to the same value, in order; with a count
            // outside 1 to 4 nothing is written. Each front write can raise its own SUNTRACKING
            // change. Example: with three tracking fronts switched off, the state reads FTT and
            // then FFT with no event, and the flip fires only when front 3 goes false.
            switch (m_NumberOfFronts)
            {
                case 1:
                    STFront1Target = value;
                    break;
                case 2:
                    STFront1Target = value;
                    STFront2Target = value;
                    break;
                case 3:
                    STFront1Target = value;
                    STFront2Target = value;
                    STFront3Target = value;
                    break;
                case 4:
                    STFront1Target = value;
                    STFront2Target = value;
                    STFront3Target = value;
                    STFront4Target = value;
                    break;
            }
        }

        public override void SetWeatherComfort(bool value)
        {
            // Goes through the write-only target path, which updates the same field as
            // WeatherComfort.
            WeatherComfortTarget = value;
        }


        [Attributes.DeviceAction("SetSunTrackingOnFront1")]
        public virtual void SetSunTrackingOnFront1(bool value)
        {
            // Writes the status setter directly. The outcome matches STFront1Target, because that
            // property only forwards here after its own unchanged-value check.
            STFront1 = value;
        }

        [Attributes.DeviceAction("SetSunTrackingOnFront2")]
        public virtual void SetSunTrackingOnFront2(bool value)
        {
            STFront2 = value;
        }

        [Attributes.DeviceAction("SetSunTrackingOnFront3")]
        public virtual void SetSunTrackingOnFront3(bool value)
        {
            STFront3 = value;
        }

        [Attributes.DeviceAction("SetSunTrackingOnFront4")]
        public virtual void SetSunTrackingOnFront4(bool value)
        {
            STFront4 = value;
        }

        public override string GetSunTrackingState()
        {
            // The default is kept when m_NumberOfFronts is outside 1 to 4.
            String sunTrackingState = DEFAULT_SUNTRACKING_STATE;

            // Each used front becomes T or F and each position past m_NumberOfFronts becomes X.
            // Example: three fronts with flags true, false, true give TFTX.
            String sunTrackingF1 = m_STFront1 ? "T" : "F";
            String sunTrackingF2 = m_STFront2 ? "T" : "F";
            String sunTrackingF3 = m_STFront3 ? "T" : "F";
            String sunTrackingF4 = m_STFront4 ? "T" : "F";

            try
            {
                switch (m_NumberOfFronts)
                {
                    case 1:
                        // all fronts are managed in the same way
                        sunTrackingState = String.Format("{0}XXX",
                            sunTrackingF1);
                        break;
                    case 2:
                        sunTrackingState = String.Format("{0}{1}XX",
                            sunTrackingF1, sunTrackingF2);
                        break;
                    case 3:
                        sunTrackingState = String.Format("{0}{1}{2}X",
                          sunTrackingF1, sunTrackingF2, sunTrackingF3);
                        break;
                    case 4:
                        // the 4 fronts are independent
                        sunTrackingState = String.Format("{0}{1}{2}{3}",
                            sunTrackingF1, sunTrackingF2, sunTrackingF3, sunTrackingF4);
                        break;
                }
            }
            catch(Exception ex)
            {
                logger.Error("GetSunTrackingState " + ex.Message);
            }

            // Publishes the computed string, so every call refreshes SunTrackingState, including
            // the calls made inside the front setters.
            SunTrackingState = sunTrackingState;

            return sunTrackingState;
        }

        #endregion

        #region Private Methods

        protected override void InitializeDeviceProperties()
        {
            // Replaces m_Properties with a store seeded from the current fields, under the same
            // keys that the setters later update. The alarm entries take the values
            // GetWindAlarmStatus and GetFrostAlarmStatus return at this moment.
            var properties = new Dictionary<string, object>
            {
                { WEATHERCOMFORT, m_WeatherComfort },
                { WEATHERCOMFORTRUNNING, m_WeatherComfortRunning },
                { WINDALARM, GetWindAlarmStatus() },
                { FROSTALARM, GetFrostAlarmStatus() },
                { NUMBEROFFRONTS, m_NumberOfFronts },
                { SUNTRACKINGSTATE, m_SunTrackingState },
                { FRONT1, m_STFront1 },
                { FRONT2, m_STFront2 },
                { FRONT3, m_STFront3 },
                { FRONT4, m_STFront4 },
            };

            m_Properties = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceProperties(
                                    m_Urn,
                                    BasicType.WeatherComfort,
                                    properties, new Dictionary<string, string>());
        }

        #endregion
    } // class AWeatherComfort
} // namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
