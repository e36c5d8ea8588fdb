/*
 * Holds the display state of a shutter indicator and turns device property snapshots into bindable
 * values. ApplyProperties is the entry point: it reads the Properties and Metadata dictionaries in
 * a fixed order and pushes each value through a property setter. Those setters raise change
 * notifications for the values derived from them, such as PositionString, Alarm and the
 * sun-tracking and weather-comfort visibility flags. PositionString merges state, position,
 * grouped mode and state mode into one localized label. A sun-tracking state string is split per
 * character into four front flags and a front count, and the EMPTY_SUNTRACKING_STATE sentinel
 * turns automation and weather-comfort display off.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Linq.Expressions;

    using Open.Common.CommunicationLayer.Clients.Enumerations;
    using Open.Common.CommunicationLayer.ContractsV2;

    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Domovea.Localization;
    using Braroren.Evtarix.Localization;

    /// <summary>
    /// Viewmodel corresponding to the indicator of a shutter.
    /// </summary>
    public class ShutterIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Sentinel sun-tracking state: while SunTrackingState equals it, IsAutomationEnabled and
        /// ShowWeatherComfortFunctions read false, and UpdateNumberOfFront counts no fronts, so
        /// NumberOfFronts keeps its old value.
        /// </summary>
        private const string EMPTY_SUNTRACKING_STATE = "XXXX";

        #region Fields

        private ShutterState m_CurrentShutterState = ShutterState.Closed;
        private int m_CurrentPosition = 0;
        private bool m_HasStateMode = false;
        private bool m_IsExtendedMode = false;
        private bool m_IsPositionEnabled;
        /// <summary>
        /// Fixed at construction; a grouped indicator uses group wording in PositionString instead
        /// of per-shutter wording.
        /// </summary>
        private readonly bool m_IsGroupedMode;

        /// <summary>
        /// Raw automation flag from the device; the IsAutomationEnabled getter also checks the
        /// sun-tracking sentinel before exposing it.
        /// </summary>
        private bool m_IsAutomationEnabled;
        private bool m_FrostAlarm;
        private bool m_WindAlarm;
        private bool m_FrostAlarmProperty;
        private bool m_WindAlarmProperty;

        /// <summary>
        /// Null until first set; one character per front, where 'T' and 'F' set or clear a front
        /// flag and 'X' ends the front count.
        /// </summary>
        private string m_SunTrackingState;
        private int m_NumberOfFronts;
        private bool m_STFront1;
        private bool m_STFront2;
        private bool m_STFront3;
        private bool m_STFront4;
        private Front m_SunTrackingUsage;
        private bool m_SunTrackingVisible;

        private bool m_WeatherComfort;
        private bool m_WeatherComfortRunning;
        private bool m_WeatherComfortVisible;
        private bool m_WeatherComfortUsage;
        #endregion Fields

        #region Constructors

        public ShutterIndicatorViewModel(string urn, bool isExtendedMode, bool isGroupedMode)
            : base(urn, IndicatorType.Shutter)
        {
            m_IsExtendedMode = isExtendedMode;
            m_IsGroupedMode = isGroupedMode;
            // Grouped indicators start without state mode, so IsGroupIndicatorVisible is true and
            // PositionString shows the group category label until ShutterStateMode metadata
            // changes it.
            m_HasStateMode = !IsGroupedMode;
        }

        #endregion Constructors

        #region Properties

        #region Public Properties

        public bool IsGroupedMode
        {
            get { return m_IsGroupedMode; }
        }

        public bool IsGroupIndicatorVisible
        {
            get { return m_IsGroupedMode && !m_HasStateMode; }
        }

        public bool IsPositionStringVisible
        {
            get { return m_HasStateMode; }
        }

        public ShutterState CurrentState
        {
            get { return m_CurrentShutterState; }
            set
            {
                if (m_CurrentShutterState != value)
                {
                    m_CurrentShutterState = value;
                    RaisePropertyChanged(() => CurrentState);
                    // PositionString is computed from the state, so it is announced whenever the
                    // state changes.
                    RaisePropertyChanged(() => PositionString);
                }
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="bool"/> value indicating whether the corresponding shutter has a state mode or not.
        /// </summary>
        public bool HasStateMode
        {
            get { return m_HasStateMode; }
            set
            {
                if (m_HasStateMode != value)
                {
                    m_HasStateMode = value;
                    RaisePropertyChanged(() => HasStateMode);
                    // PositionString, IsPositionStringVisible and IsGroupIndicatorVisible all read
                    // m_HasStateMode, so each one is announced again.
                    RaisePropertyChanged(() => PositionString);
                    RaisePropertyChanged(() => IsPositionStringVisible);
                    RaisePropertyChanged(() => IsGroupIndicatorVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="bool"/> value indicating whether the view is used in extended mode or not.
        /// </summary>
        public bool IsExtendedMode
        {
            get { return m_IsExtendedMode; }
            set
            {
                if (m_IsExtendedMode != value)
                {
                    m_IsExtendedMode = value;
                    RaisePropertyChanged(() => IsExtendedMode);
                }
            }
        }

        /// <summary>
        /// Builds the label from CurrentState: the two position states show a percentage or the
        /// open label, Closed and Error show fixed labels, and any other state yields an empty
        /// string.
        /// </summary>
        public string PositionString
        {
            get
            {
                string t_position = string.Empty;

                switch (CurrentState)
                {
                    case ShutterState.PositionOnly:
                    case ShutterState.PositionAndInclination:
                        if (IsPositionEnabled)
                        {
                            // Examples: Position 42 gives "42%"; 0 and 100 both give the open
                            // label, with the shutters-up wording when grouped; -1 gives the
                            // default position value followed by "%".
                            switch (Position)
                            {
                                case 0:
                                case 100:
                                    t_position = IsGroupedMode ? DevicesResources.GlobalCommandShuttersUp : DevicesResources.StateShutterOpen;
                                    break;
                                case -1:
                                    t_position = $"{DevicesResources.DefaultShutterPositionValue}%";
                                    break;
                                default:
                                    t_position = $"{Position}%";
                                    break;
                            }
                        }
                        else
                        {
                            t_position = IsGroupedMode ? DevicesResources.GlobalCommandShuttersUp : DevicesResources.StateShutterOpen;
                        }
                        break;
                    case ShutterState.Closed:
                        t_position = IsGroupedMode ? DevicesResources.GlobalCommandShuttersDown : DevicesResources.StateShutterClosed;
                        break;
                    case ShutterState.Error:
                        t_position = DevicesResources.DefaultShutterPositionValue;
                        break;
                    default:
                        break;
                }

                // Applied last, so for a grouped indicator without state mode the group category
                // label replaces whatever the switch chose.
                if (!HasStateMode && IsGroupedMode)
                {
                    t_position = DevicesResources.CategoryGroupShutter;
                }

                return t_position;
            }
        }

        public int Position
        {
            get { return m_CurrentPosition; }
            set
            {
                if (m_CurrentPosition != value)
                {
                    m_CurrentPosition = value;
                    RaisePropertyChanged(() => Position);
                    RaisePropertyChanged(() => PositionString);
                }
            }
        }

        public bool IsPositionEnabled
        {
            get { return m_IsPositionEnabled; }
            // Private: only ApplyProperties sets it, from the device type or from metadata.
            private set
            {
                if (m_IsPositionEnabled != value)
                {
                    m_IsPositionEnabled = value;

                    RaisePropertyChanged(() => IsPositionEnabled);
                }
            }
        }

        public bool IsAutomationEnabled
        {
            // True only when the raw flag is set and the sun-tracking state is not the sentinel; a
            // null state does not count as the sentinel.
            get { return m_IsAutomationEnabled && m_SunTrackingState != EMPTY_SUNTRACKING_STATE; }
            private set
            {
                // The change check compares the raw field, but the visibility flags below use the
                // combined getter, so a sentinel state keeps both hidden even after the flag turns
                // on.
                if (m_IsAutomationEnabled != value)
                {
                    m_IsAutomationEnabled = value;

                    RaisePropertyChanged(() => IsAutomationEnabled);

                    SunTrackingVisible = this.IsAutomationEnabled && m_SunTrackingUsage != Front.None;
                    WeatherComfortVisible = this.IsAutomationEnabled && WeatherComfortUsage;
                }
            }
        }

        public bool ShowWeatherComfortFunctions
        {
            // True when the state is not the sentinel and either sun tracking (any Front other
            // than None) or weather comfort is in use; it does not depend on the automation flag.
            get { return this.m_SunTrackingState != EMPTY_SUNTRACKING_STATE && (m_SunTrackingUsage != Front.None || WeatherComfortUsage); }
        }

        public bool FrostAlarm
        {
            get { return m_FrostAlarm; }
            set
            {
                if (m_FrostAlarm != value)
                {
                    m_FrostAlarm = value;

                    RaisePropertyChanged(() => FrostAlarm);
                    // Alarm is the OR of both alarms, so a change to either one announces it
                    // again.
                    RaisePropertyChanged(() => Alarm);
                }
            }
        }

        public bool WindAlarm
        {
            get { return m_WindAlarm; }
            set
            {
                if (m_WindAlarm != value)
                {
                    m_WindAlarm = value;

                    RaisePropertyChanged(() => WindAlarm);
                    RaisePropertyChanged(() => Alarm);
                }
            }
        }

        public bool Alarm
        {
            get { return m_WindAlarm || m_FrostAlarm; }
        }

        public string SunTrackingState
        {
            get { return m_SunTrackingState; }
            set
            {
                if (m_SunTrackingState != value)
                {
                    m_SunTrackingState = value;
                    // Runs before the notifications so the front flags and NumberOfFronts already
                    // match when listeners see the new state. A new value must be non-null and at
                    // least four characters long, because UpdateSunTrackingState calls ToCharArray
                    // and reads indexes 0 to 3.
                    UpdateSunTrackingState();
                    RaisePropertyChanged(() => SunTrackingState);
                    RaisePropertyChanged(() => IsAutomationEnabled);
                    RaisePropertyChanged(() => ShowWeatherComfortFunctions);
                    // Recomputed here because the sentinel check inside IsAutomationEnabled may
                    // have flipped with the new state.
                    SunTrackingVisible = this.IsAutomationEnabled && m_SunTrackingUsage != Front.None;
                    WeatherComfortVisible = this.IsAutomationEnabled && WeatherComfortUsage;
                }
            }
        }

        public int NumberOfFronts
        {
            get { return m_NumberOfFronts; }
            set
            {
                if (m_NumberOfFronts != value)
                {
                    m_NumberOfFronts = value;
                    RaisePropertyChanged(() => NumberOfFronts);
                }
            }
        }

        /// <summary>
        /// Per-front sun-tracking flags, written only from characters of SunTrackingState; a
        /// character other than 'T' or 'F' leaves the flag as it is.
        /// </summary>
        public bool STFront1
        {
            get { return m_STFront1; }
            set
            {
                if (m_STFront1 != value)
                {
                    m_STFront1 = value;
                    RaisePropertyChanged(() => STFront1);
                }
            }
        }

        public bool STFront2
        {
            get { return m_STFront2; }
            set
            {
                if (m_STFront2 != value)
                {
                    m_STFront2 = value;
                    RaisePropertyChanged(() => STFront2);
                }
            }
        }

        public bool STFront3
        {
            get { return m_STFront3; }
            set
            {
                if (m_STFront3 != value)
                {
                    m_STFront3 = value;
                    RaisePropertyChanged(() => STFront3);
                }
            }
        }

        public bool STFront4
        {
            get { return m_STFront4; }
            set
            {
                if (m_STFront4 != value)
                {
                    m_STFront4 = value;
                    RaisePropertyChanged(() => STFront4);
                }
            }
        }

        public Front SunTrackingUsage
        {
            get { return m_SunTrackingUsage; }
            // No equality check: every assignment recomputes SunTrackingVisible and raises
            // SunTrackingUsage, even when the value is the same.
            private set
            {
                m_SunTrackingUsage = value;
                SunTrackingVisible = this.IsAutomationEnabled && m_SunTrackingUsage != Front.None;

                RaisePropertyChanged(() => SunTrackingUsage);
            }
        }

        public bool SunTrackingVisible
        {
            get { return m_SunTrackingVisible; }
            // Unguarded setter: each assignment raises SunTrackingVisible and
            // ShowWeatherComfortFunctions, whether or not the value changed.
            set
            {
                m_SunTrackingVisible = value;

                RaisePropertyChanged(() => SunTrackingVisible);
                RaisePropertyChanged(() => ShowWeatherComfortFunctions);
            }
        }

        public bool WeatherComfort
        {
            get { return m_WeatherComfort; }
            private set
            {
                if (m_WeatherComfort != value)
                {
                    m_WeatherComfort = value;
                    RaisePropertyChanged(() => WeatherComfort);
                }
            }
        }

        public bool WeatherComfortRunning
        {
            get { return m_WeatherComfortRunning; }
            private set
            {
                if (m_WeatherComfortRunning != value)
                {
                    m_WeatherComfortRunning = value;
                    RaisePropertyChanged(() => WeatherComfortRunning);
                }
            }
        }

        public bool WeatherComfortVisible
        {
            get { return m_WeatherComfortVisible; }
            // Like SunTrackingVisible, it notifies on every assignment; the setters for
            // automation, state and usage each recompute it as usage AND IsAutomationEnabled.
            private set
            {
                m_WeatherComfortVisible = value;
                RaisePropertyChanged(() => WeatherComfortVisible);
                RaisePropertyChanged(() => ShowWeatherComfortFunctions);
            }
        }

        public bool WeatherComfortUsage
        {
            get { return m_WeatherComfortUsage; }
            private set
            {
                m_WeatherComfortUsage = value;
                // Recomputed here so visibility follows the usage flag without waiting for an
                // automation change.
                WeatherComfortVisible = m_WeatherComfortUsage && this.IsAutomationEnabled;
                RaisePropertyChanged(() => WeatherComfortUsage);
            }
        }
        #endregion Public Properties
        #endregion Properties

        #region Functions

        #region Private Functions

        /// <summary>
        /// Maps the first four characters to the four front flags. For "TFXX", STFront1 becomes
        /// true, STFront2 becomes false, STFront3 and STFront4 keep their values, and
        /// NumberOfFronts becomes 2.
        /// </summary>
        private void UpdateSunTrackingState()
        {
            char[] state = m_SunTrackingState.ToCharArray();

            this.UpdateNumberOfFront(state);

            if (state[0] == 'T')
            {
                STFront1 = true;
            }
            else if (state[0] == 'F')
            {
                STFront1 = false;
            }
            if (state[1] == 'T')
            {
                STFront2 = true;
            }
            else if (state[1] == 'F')
            {
                STFront2 = false;
            }
            if (state[2] == 'T')
            {
                STFront3 = true;
            }
            else if (state[2] == 'F')
            {
                STFront3 = false;
            }
            if (state[3] == 'T')
            {
                STFront4 = true;
            }
            else if (state[3] == 'F')
            {
                STFront4 = false;
            }
        }

        /// <summary>
        /// Counts characters before the first 'X', whatever they are: "TTFX" gives 3 and "TTTT"
        /// gives 4. A count of zero, as for the sentinel, leaves NumberOfFronts unchanged instead
        /// of setting it to 0.
        /// </summary>
        private void UpdateNumberOfFront(char[] status)
        {
            int frontCount = 0;
            foreach (char c in status)
            {
                if (c == 'X')
                {
                    break;
                }

                ++frontCount;
            }
            if (0 != frontCount)
            {
                NumberOfFronts = frontCount;
            }
        }
        #endregion Private Functions

        #region IndicatorViewModelBase Members

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // PositionString reads localized resources, so a culture change announces it again and
            // the view picks up the new wording.
            RaisePropertyChanged(() => PositionString);
        }

        /// <summary>
        /// A key that is absent leaves its value untouched, so a partial snapshot changes only what
        /// it carries. Position settings are resolved before CurrentState and CurrentPosition
        /// because reading the position depends on the final IsPositionEnabled.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Properties.ContainsKey("ShutterAutomationActivation"))
            {
                IsAutomationEnabled = Serializer.Deserialize<bool>(properties.Properties["ShutterAutomationActivation"]);
            }
            if (properties.Properties.ContainsKey("IsFrostAlarm"))
            {
                FrostAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFrostAlarm"]);
            }
            if (properties.Properties.ContainsKey("IsWindAlarm"))
            {
                WindAlarm = Serializer.Deserialize<bool>(properties.Properties["IsWindAlarm"]);
            }
            if (properties.Properties.ContainsKey("SunTrackingState"))
            {
                SunTrackingState = Serializer.Deserialize<string>(properties.Properties["SunTrackingState"]);
            }
            Front frontType;
            // Usage is taken only when the metadata parses as a Front member; unparsable text
            // keeps the previous usage.
            if (properties.Metadata.ContainsKey("UseSunTracking") && Enum.TryParse(properties.Metadata["UseSunTracking"], out frontType))
            {
                SunTrackingUsage = frontType;
            }
            if (properties.Metadata.ContainsKey("UseWeatherComfort"))
            {
                // Boolean.Parse throws FormatException for text other than true or false, so this
                // key must hold a valid boolean.
                WeatherComfortUsage = Boolean.Parse(properties.Metadata["UseWeatherComfort"]);
            }

            if (properties.Properties.ContainsKey("WeatherComfort"))
            {
                WeatherComfort = Serializer.Deserialize<bool>(properties.Properties["WeatherComfort"]);
            }
            if (properties.Properties.ContainsKey("WeatherComfortRunning"))
            {
                WeatherComfortRunning = Serializer.Deserialize<bool>(properties.Properties["WeatherComfortRunning"]);
            }

            bool isPositionEnabled;
            // Position-capable roller shutter types turn positioning on; other types use the
            // PositionEnabled metadata, and unparsable text keeps the previous setting.
            if (properties.DeviceType == (int)Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RollerShutter_position || properties.DeviceType == (int)Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RollerShutterPosition2)
            {
                IsPositionEnabled = true;
            }
            else if (properties.Metadata.ContainsKey("PositionEnabled") && Boolean.TryParse(properties.Metadata["PositionEnabled"], out isPositionEnabled))
            {
                IsPositionEnabled = isPositionEnabled;
            }

            PositionInclinationMode mode;
            // Checked after the device type and overrides it: StateOrPosition disables positioning
            // and every other mode enables it. If the text does not parse, TryParse leaves mode at
            // the enum's default value, and that value decides.
            if (properties.Metadata.ContainsKey("PositionInclinationMode"))
            {
                Enum.TryParse(properties.Metadata["PositionInclinationMode"], out mode);
                IsPositionEnabled = mode == PositionInclinationMode.StateOrPosition ? false : true;
            }

            if (properties.Metadata.ContainsKey("ShutterStateMode"))
            {
                // State mode is on for any text except the name of ShutterStateMode.State.
                HasStateMode = properties.Metadata["ShutterStateMode"] != ShutterStateMode.State.ToString();
            }
            int currentState;
            if (properties.Properties.ContainsKey("CurrentState") && Int32.TryParse(properties.Properties["CurrentState"], out currentState))
            {
                // The integer is cast without a range check; a value outside the four states
                // PositionString handles gives an empty label, or the group label.
                CurrentState = (ShutterState)currentState;
            }

            int position;
            // Read only when positioning is enabled; the state is then derived from the position
            // and replaces the CurrentState applied just above.
            if (properties.Properties.ContainsKey("CurrentPosition") && IsPositionEnabled && Int32.TryParse(properties.Properties["CurrentPosition"], out position))
            {
                Position = position;

                // Mapping: 0 gives PositionAndInclination, 100 gives Closed, -1 gives Error, and
                // any other value, such as 35, gives PositionOnly, shown as "35%".
                switch (Position)
                {
                    case 0:
                        CurrentState = ShutterState.PositionAndInclination;
                        break;
                    case 100:
                        CurrentState = ShutterState.Closed;
                        break;
                    case -1:
                        CurrentState = ShutterState.Error;
                        break;
                    default:
                        CurrentState = ShutterState.PositionOnly;
                        break;
                }
            }
        }

        #endregion

        #endregion Functions
    }
}
