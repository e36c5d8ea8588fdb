/*
 * Shows a wind speed with its unit, its formatted text and a wind band from no wind up to four
 * levels. ApplyProperties reads the unit first and the speed second, converting km/h to m/s before
 * it picks the band. Because of that order, a bag carrying both values uses the new unit for the
 * band.
 */
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed
{
    public class WindIndicatorViewModel : Base.DeviceIndicatorViewModelBase
    {
        double m_Speed;
        SpeedUnits m_SpeedUnit;
        WindThresholdState m_WindState;

        public WindIndicatorViewModel(string urn)
            : this(urn, Models.IndicatorType.Wind)
        {

        }
        protected WindIndicatorViewModel(string urn, Models.IndicatorType type)
            : base(urn, type)
        {
        }

        public double Speed
        {
            get
            {
                return m_Speed;
            }
            set
            {
                if (m_Speed == value)
                {
                    return;
                }
                m_Speed = value;
                RaisePropertyChanged(() => Speed);
                RaisePropertyChanged(() => FormatedSpeedString);
                // The WindState change is raised here as well. Its value only changes when
                // ApplyProperties sets it after computing the band.
                RaisePropertyChanged(() => WindState);
            }
        }
        public string FormatedSpeedString
        {
            get
            {
                return Helpers.SpeedHelper.GetCompleteFormatedValue(Speed, SpeedUnit);
            }
        }
        public SpeedUnits SpeedUnit
        {
            get
            {
                return m_SpeedUnit;
            }
            set
            {
                if (m_SpeedUnit == value)
                {
                    return;
                }
                m_SpeedUnit = value;
                RaisePropertyChanged(() => SpeedUnit);
                // The formatted text depends on both the speed and the unit, so either setter
                // raises its change.
                RaisePropertyChanged(() => FormatedSpeedString);
            }
        }

        public WindThresholdState WindState
        {
            get
            {
                return m_WindState;
            }
            set
            {
                if (m_WindState == value)
                {
                    return;
                }
                m_WindState = value;
                RaisePropertyChanged(() => WindState);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            int speedUnit;

            // The unit is applied before the speed so the conversion below sees the unit from the
            // same bag. A missing or non-numeric value keeps the previous unit.
            if (properties.Properties.ContainsKey("SpeedUnit") && int.TryParse(properties.Properties["SpeedUnit"],out speedUnit))
            {
                SpeedUnit = (SpeedUnits)speedUnit;
            }

            // The band is recomputed only when a Speed value arrives. A unit change alone leaves
            // WindState as it was.
            if (properties.Properties.ContainsKey("Speed"))
            {
                Speed = Serializer.Deserialize<double>(properties.Properties["Speed"]);
                WindThresholdState state;

                var metricSpeed = m_Speed;
                // Only Kph is converted; any other unit is compared with the m/s limits as it
                // stands. Example: 36 Kph gives 10 m/s, which falls in the range from 8 to below
                // 12 and yields WindLevel03.
                if (SpeedUnit == SpeedUnits.Kph)
                {
                    metricSpeed = m_Speed / 3.6;
                }

                if (metricSpeed == 0 || double.IsNaN(metricSpeed))
                {
                    state = WindThresholdState.NoWind;
                }
                else if (metricSpeed > 0 && metricSpeed < 4)// 0 to 3.9m/s
                {
                    state = WindThresholdState.WindLevel01;
                }
                else if (metricSpeed >= 4 && metricSpeed < 8)// 4 to 7.9m/s
                {
                    state = WindThresholdState.WindLevel02;
                }
                else if (metricSpeed >= 8 && metricSpeed < 12)// 8 to 11.9m/s
                {
                    state = WindThresholdState.WindLevel03;
                }
                else //above 12m/s
                {
                    state = WindThresholdState.WindLevel04;
                }
                WindState = state;
            }
        }
    }
}
