/*
 * Shows a CO2 sensor's readings: a concentration value, a separate value in ppm with a formatted
 * display string, and a threshold state. ApplyProperties reads the three values from their own
 * keys in the property bag. Each key is optional, and a missing key leaves its previous value.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Co2
{
    public class Co2IndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private double m_Concentration;

        private double m_ConcentrationInPpm;

        private CO2ThresholdState m_State;

        public Co2IndicatorViewModel(string urn)
            : this(urn, IndicatorType.Co2)
        {
        }

        protected Co2IndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        public double Concentration
        {
            get { return m_Concentration; }
            set
            {
                if (m_Concentration == value)
                {
                    return;
                }

                m_Concentration = value;
                RaisePropertyChanged(() => Concentration);
            }
        }

        public double ConcentrationInPpm
        {
            get { return m_ConcentrationInPpm; }
            set
            {
                if (m_ConcentrationInPpm == value)
                {
                    return;
                }

                m_ConcentrationInPpm = value;
                RaisePropertyChanged(() => ConcentrationInPpm);
                // The formatted string is derived from the ppm value, so it is re-announced with
                // it.
                RaisePropertyChanged(() => FormatedContrationInPpmString);
            }
        }

        public string FormatedContrationInPpmString
        {
            // Computed by Co2Helper on each read; nothing is cached.
            get { return Co2Helper.GetCompleteFormatedValue(ConcentrationInPpm); }
        }

        public CO2ThresholdState State
        {
            get { return m_State; }
            set
            {
                if (m_State == value)
                {
                    return;
                }

                m_State = value;
                RaisePropertyChanged(() => State);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Properties.ContainsKey("CO2Concentration"))
            {
                // Concentration and ConcentrationInPpm come from different keys and are not
                // converted into each other here.
                Concentration = Serializer.Deserialize<double>(properties.Properties["CO2Concentration"]);
            }

            if (properties.Properties.ContainsKey("CO2ConcentrationPPM"))
            {
                ConcentrationInPpm = Serializer.Deserialize<double>(properties.Properties["CO2ConcentrationPPM"]);
            }

            int result;

            // This check is the last step, so returning early skips only the threshold state.
            if (!properties.Properties.ContainsKey("CO2ConcentrationThresholdState"))
            {
                return;
            }

            // The state arrives as an integer string and is cast to CO2ThresholdState. Text that
            // does not parse leaves the previous state, while any parsed number is cast even if it
            // names no member.
            if (int.TryParse(properties.Properties["CO2ConcentrationThresholdState"], out result))
            {
                State = (CO2ThresholdState)result;
            }
        }
    }
}
