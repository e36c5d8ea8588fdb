/*
 * Shows a humidity reading with its formatted text and a five-level band for display.
 * ApplyProperties reads the value from the property bag and derives the band from it in the same
 * step.
 */
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Humidity
{
    public class HumidityIndicatorViewModel : Base.DeviceIndicatorViewModelBase
    {
        double m_Humidity;
        HumidityThresholdState m_HumidityState;

        public HumidityIndicatorViewModel(string urn)
            : this(urn, Models.IndicatorType.Humidity)
        {

        }
        protected HumidityIndicatorViewModel(string urn, Models.IndicatorType type)
            : base(urn, type)
        {
        }

        public HumidityThresholdState HumidityState
        {
            get
            {
                return m_HumidityState;
            }
            set
            {
                if (m_HumidityState == value)
                {
                    return;
                }
                m_HumidityState = value;
                RaisePropertyChanged(() => HumidityState);
            }
        }

        public double Humidity
        {
            get
            {
                return m_Humidity;
            }
            set
            {
                if (m_Humidity == value)
                {
                    return;
                }
                m_Humidity = value;
                RaisePropertyChanged(() => Humidity);
                // The formatted string is computed from Humidity on each read, so its change is
                // raised together with the value.
                RaisePropertyChanged(() => FormatedHumidityString);
            }
        }
        public string FormatedHumidityString
        {
            get
            {
                return Helpers.HumidityHelper.GetCompleteFormatedValue(Humidity);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // The band is recomputed only when a Humidity value arrives. Without the key, both the
            // value and the band keep their previous values.
            if (properties.Properties.ContainsKey("Humidity"))
            {
                Humidity = Serializer.Deserialize<double>(properties.Properties["Humidity"]);
                HumidityThresholdState state;
                // The band is chosen from the stored value after the setter runs. 0 or NaN gives
                // HSL1, below 34 gives HSL2, 34 up to below 67 gives HSL3, 67 up to below 100
                // gives HSL4, and 100 or above gives HSL5. Example: 50 falls in the third branch
                // and gives HSL3.
                if (m_Humidity == 0 || double.IsNaN(m_Humidity))
                {
                    state = HumidityThresholdState.HSL1;
                }
                else if (m_Humidity > 0 && m_Humidity < 34)
                {
                    state = HumidityThresholdState.HSL2;
                }
                else if (m_Humidity >= 34 && m_Humidity < 67)
                {
                    state = HumidityThresholdState.HSL3;
                }
                else if (m_Humidity >= 67 && m_Humidity < 100)
                {
                    state = HumidityThresholdState.HSL4;
                }
                else
                {
                    state = HumidityThresholdState.HSL5;
                }
                HumidityState = state;
            }
        }
    }
}
