/*
 * Holds a shutter's weather-comfort indicator state for binding: the weather-comfort flags, the
 * STFront1 to STFront4 flags, the frost and wind alarms, and a count of fronts. ApplyProperties is
 * the entry point: it reads each known key from a DeviceProperties snapshot, deserializes it and
 * assigns it through the matching property setter. Each setter raises a change notification only
 * when the value really differs. Alarm has no storage of its own and is derived from the wind and
 * frost flags, so those two setters also notify Alarm.
 */
using System.Globalization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter
{
    public class WeatherComfortIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        public WeatherComfortIndicatorViewModel(string urn)
            : base(urn, IndicatorType.WeatherComfort)
        {
        }

        #region Private members

        /// <summary>
        /// Unlike the flags below, this value is read from the Metadata dictionary rather than
        /// Properties; it stays 0 until metadata supplies the key.
        /// </summary>
        private int m_NumberOfFronts = 0;
        private bool m_WeatherComfort = false;
        private bool m_WeatherComfortRunning = false;
        private bool m_STFront1 = false;
        private bool m_STFront2 = false;
        private bool m_STFront3 = false;
        private bool m_STFront4 = false;
        private bool m_FrostAlarm = false;
        private bool m_WindAlarm = false;
        private bool m_FrostAlarmProperty = false;
        private bool m_WindAlarmProperty = false;
        #endregion

        #region Public Properties

        #region NumberOfFronts
        public int NumberOfFronts
        {
            get { return m_NumberOfFronts; }
            set
            {
                // The equality guard means re-applying an unchanged snapshot raises no
                // PropertyChanged, so bindings are not refreshed on every update.
                if (m_NumberOfFronts != value)
                {
                    m_NumberOfFronts = value;
                    RaisePropertyChanged(() => NumberOfFronts);
                }
            }
        }
        #endregion

        #region WeatherComfort
        public bool WeatherComfort
        {
            get { return m_WeatherComfort; }
            set
            {
                if (m_WeatherComfort != value)
                {
                    m_WeatherComfort = value;
                    // Every setter in this class uses the same pattern: the field is assigned
                    // before notifying, so handlers reading the property see the new value.
                    RaisePropertyChanged(() => WeatherComfort);
                }
            }
        }
        #endregion

        #region WeatherComfortRunning
        public bool WeatherComfortRunning
        {
            get { return m_WeatherComfortRunning; }
            set
            {
                if (m_WeatherComfortRunning != value)
                {
                    m_WeatherComfortRunning = value;
                    RaisePropertyChanged(() => WeatherComfortRunning);
                }
            }
        }
        #endregion

        #region STFront1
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
        #endregion

        #region STFront2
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
        #endregion

        #region STFront3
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
        #endregion

        #region STFront4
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
        #endregion

        #region FrostAlarm
        public bool FrostAlarm
        {
            get { return m_FrostAlarm; }
            set
            {
                if (m_FrostAlarm != value)
                {
                    m_FrostAlarm = value;
                    RaisePropertyChanged(() => FrostAlarm);
                    // Alarm has no setter, so raising it here is how bindings learn it may have
                    // changed. For example, with WindAlarm already true and FrostAlarm going from
                    // false to true, Alarm stays true but is still notified.
                    RaisePropertyChanged(() => Alarm);
                }
            }
        }
        #endregion

        #region WindAlarm
        public bool WindAlarm
        {
            get { return m_WindAlarm; }
            set
            {
                if (m_WindAlarm != value)
                {
                    m_WindAlarm = value;
                    RaisePropertyChanged(() => WindAlarm);
                    // Same reason as in FrostAlarm: a wind change can flip the combined Alarm
                    // value.
                    RaisePropertyChanged(() => Alarm);
                }
            }
        }
        #endregion

        #region Alarm
        /// <summary>
        /// True when either alarm is set. For example, frost false and wind true gives true, and
        /// both false gives false.
        /// </summary>
        public bool Alarm
        {
            get
            {
                return m_WindAlarm || m_FrostAlarm;
            }
        }
        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// A null snapshot returns with nothing changed. Every key is optional, and a missing key
        /// leaves the previous value in place, so partial updates accumulate over calls.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null) return;

            if (properties.Properties.ContainsKey("WeatherComfort"))
                WeatherComfort = Serializer.Deserialize<bool>(properties.Properties["WeatherComfort"]);

            if (properties.Properties.ContainsKey("WeatherComfortRunning"))
                WeatherComfortRunning = Serializer.Deserialize<bool>(properties.Properties["WeatherComfortRunning"]);

            if (properties.Properties.ContainsKey("STFront1"))
                STFront1 = Serializer.Deserialize<bool>(properties.Properties["STFront1"]);
            if (properties.Properties.ContainsKey("STFront2"))
                STFront2 = Serializer.Deserialize<bool>(properties.Properties["STFront2"]);
            if (properties.Properties.ContainsKey("STFront3"))
                STFront3 = Serializer.Deserialize<bool>(properties.Properties["STFront3"]);
            if (properties.Properties.ContainsKey("STFront4"))
                STFront4 = Serializer.Deserialize<bool>(properties.Properties["STFront4"]);

            if (properties.Metadata.ContainsKey("NumberOfFronts"))
                NumberOfFronts = Serializer.Deserialize<int>(properties.Metadata["NumberOfFronts"]);

            // The incoming key names differ from the property names here: IsFrostAlarm feeds
            // FrostAlarm and IsWindAlarm feeds WindAlarm.
            if (properties.Properties.ContainsKey("IsFrostAlarm"))
                FrostAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFrostAlarm"]);

            if (properties.Properties.ContainsKey("IsWindAlarm"))
                WindAlarm = Serializer.Deserialize<bool>(properties.Properties["IsWindAlarm"]);
        }

        /// <summary>
        /// Only delegates to the base; this indicator has no culture-dependent text of its own.
        /// </summary>
        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
        }

        #endregion

        /// <summary>
        /// Both visibility flags are constant true, whatever the device state.
        /// </summary>
        public bool SunTrackingVisible
        {
            get { return true; }
        }
        public bool WeatherComfortVisible
        {
            get { return true; }
        }
    }
}
