/*
 * Groups a weather station's rain, luminosity, temperature and wind readings under one device view
 * and adds the station state plus frost and wind alarms. The four child indicators share the
 * station's urn and are created lazily by their properties. ApplyProperties hands the same
 * property bag to each child and then reads the station-level keys itself. The metadata overload
 * hands the same metadata to each child. Cleanup and activity changes reach only the children that
 * already exist.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Rain;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather
{
    public class WeatherStationIndicatorViewModel : Base.DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Backing fields for the lazily created children; each stays null until its property is
        /// first read.
        /// </summary>
        LuminosityIndicatorViewModel m_LuminosityIndicator;
        RainingIndicatorViewModel m_RainIndicator;
        TemperatureIndicatorViewModel m_TemperatureIndicator;
        WindIndicatorViewModel m_WindIndicator;

        WeatherStationState m_WeatherState;
        bool m_FrostAlarm;
        bool m_WindAlarm;
        bool m_FrostAlarmProperty;
        bool m_WindAlarmProperty;

        public WeatherStationIndicatorViewModel(string urn)
            : this(urn, Models.IndicatorType.WeatherStation)
        {

        }
        protected WeatherStationIndicatorViewModel(string urn, Models.IndicatorType type)
            : base(urn, type)
        {
        }

        public RainingIndicatorViewModel RainIndicator
        {
            get
            {
                // The child is created on first read with the station's own urn, so it reads the
                // same device's properties. The other three child properties follow the same
                // pattern.
                return m_RainIndicator ?? (m_RainIndicator = new RainingIndicatorViewModel(Urn));
            }
        }

        public LuminosityIndicatorViewModel LuminosityIndicator
        {
            get
            {
                return m_LuminosityIndicator ?? (m_LuminosityIndicator = new LuminosityIndicatorViewModel(Urn));
            }
        }

        public WindIndicatorViewModel WindIndicator
        {
            get
            {
                return m_WindIndicator ?? (m_WindIndicator = new WindIndicatorViewModel(Urn));
            }
        }

        public TemperatureIndicatorViewModel TemperatureIndicator
        {
            get
            {
                return m_TemperatureIndicator ?? (m_TemperatureIndicator = new TemperatureIndicatorViewModel(Urn));
            }
        }

        public WeatherStationState WeatherState
        {
            get
            {
                return m_WeatherState;
            }
            set
            {
                if (m_WeatherState == value)
                {
                    return;
                }
                m_WeatherState = value;
                RaisePropertyChanged(() => WeatherState);
            }
        }

        public bool FrostAlarm
        {
            get
            {
                return m_FrostAlarm;
            }
            set
            {
                if (m_FrostAlarm == value)
                {
                    return;
                }
                m_FrostAlarm = value;
                RaisePropertyChanged(() => FrostAlarm);
                // Alarm is derived from both flags, so each flag's setter raises its change too.
                RaisePropertyChanged(() => Alarm);
            }
        }

        public bool WindAlarm
        {
            get
            {
                return m_WindAlarm;
            }
            set
            {
                if (m_WindAlarm == value)
                {
                    return;
                }
                m_WindAlarm = value;
                RaisePropertyChanged(() => WindAlarm);
                RaisePropertyChanged(() => Alarm);
            }
        }
        public bool Alarm
        {
            get
            {
                // True when either alarm is set. Example: frost false and wind true gives true.
                return m_WindAlarm || m_FrostAlarm;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // The fields are checked rather than the properties, so Cleanup does not create a
            // child just to clean it up.
            if (m_LuminosityIndicator != null)
            {
                m_LuminosityIndicator.Cleanup();
            }
            if (m_RainIndicator != null)
            {
                m_RainIndicator.Cleanup();
            }
            if (m_TemperatureIndicator != null)
            {
                m_TemperatureIndicator.Cleanup();
            }
            if (m_WindIndicator != null)
            {
                m_WindIndicator.Cleanup();
            }
        }
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // Reading the properties here creates any missing child, so all four exist after the
            // first call. Each child is given the whole bag.
            RainIndicator.ApplyProperties(properties);
            LuminosityIndicator.ApplyProperties(properties);
            TemperatureIndicator.ApplyProperties(properties);
            WindIndicator.ApplyProperties(properties);

            // Each station-level key is optional, and an absent key leaves the matching value as
            // it was.
            if (properties.Properties.ContainsKey("WeatherStationState"))
            {
                WeatherState = Serializer.Deserialize<WeatherStationState>(properties.Properties["WeatherStationState"]);
            }
            if (properties.Properties.ContainsKey("IsFrostAlarm"))
            {
                FrostAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFrostAlarm"]);
            }
            if (properties.Properties.ContainsKey("IsWindAlarm"))
            {
                WindAlarm = Serializer.Deserialize<bool>(properties.Properties["IsWindAlarm"]);
            }
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // The same metadata goes to every child, and any child that does not exist yet is
            // created here.
            RainIndicator.ApplyProperties(metadata);
            LuminosityIndicator.ApplyProperties(metadata);
            TemperatureIndicator.ApplyProperties(metadata);
            WindIndicator.ApplyProperties(metadata);
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            // Only children that already exist get the new IsActive. The fields are checked rather
            // than the properties, so no child is created here.
            base.OnIsActiveChanged(isActiveState);

            if (m_LuminosityIndicator != null)
            {
                m_LuminosityIndicator.IsActive=isActiveState;
            }
            if (m_RainIndicator != null)
            {
                m_RainIndicator.IsActive = isActiveState;
            }
            if (m_TemperatureIndicator != null)
            {
                m_TemperatureIndicator.IsActive = isActiveState;
            }
            if (m_WindIndicator != null)
            {
                m_WindIndicator.IsActive = isActiveState;
            }
        }
    }
}
