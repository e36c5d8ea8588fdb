/*
 * Shows a luminosity reading with its formatted lux text and a threshold level. Unlike the
 * humidity and wind views, the level is not derived from the reading but read as its own property,
 * so the two can change independently.
 */
using System;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity
{
    public class LuminosityIndicatorViewModel : Base.DeviceIndicatorViewModelBase
    {
        double m_Luminosity;
        LuminosityThresholdState m_LuminosityState;

        public LuminosityIndicatorViewModel(string urn)
            : this(urn, Models.IndicatorType.Luminosity)
        {

        }
        protected LuminosityIndicatorViewModel(string urn, Models.IndicatorType type)
            : base(urn, type)
        {
        }
        public double Luminosity
        {
            get
            {
                return m_Luminosity;
            }
            set
            {
                if (m_Luminosity == value)
                {
                    return;
                }
                m_Luminosity = value;
                RaisePropertyChanged(() => Luminosity);
                // LuminosityString is computed from Luminosity on every read, so its change is
                // raised together with the value.
                RaisePropertyChanged(() => LuminosityString);
            }
        }
        public string LuminosityString
        {
            get
            {
                return Helpers.LuxHelper.GetCompleteFormatedValue(Luminosity);
            }
        }

        public LuminosityThresholdState LuminosityState
        {
            get
            {
                return m_LuminosityState;
            }
            set
            {
                if (m_LuminosityState == value)
                {
                    return;
                }
                m_LuminosityState = value;
                RaisePropertyChanged(() => LuminosityState);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // The reading and the level come from separate keys, so a bag may carry either one
            // alone.
            if (properties.Properties.ContainsKey("Luminosity"))
            {
                Luminosity = Serializer.Deserialize<double>(properties.Properties["Luminosity"]);
            }

            // Enum.TryParse accepts a member name or a numeric string. A missing key or a value
            // that fails to parse leaves LuminosityState unchanged.
            if (properties.Properties.ContainsKey("LuminosityThreshold"))
            {
                LuminosityThresholdState luminosityState;
                if (Enum.TryParse(properties.Properties["LuminosityThreshold"], out luminosityState))
                {
                    LuminosityState = luminosityState;
                }
            }
        }
    }
}
