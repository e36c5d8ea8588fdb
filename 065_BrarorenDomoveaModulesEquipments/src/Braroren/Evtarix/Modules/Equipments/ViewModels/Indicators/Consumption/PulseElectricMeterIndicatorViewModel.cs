/*
 * Indicator for a pulse-counting electric meter. It inherits tariff handling from the energy
 * indicator and adds a WeightStep read from device metadata, shown as a whole number followed by
 * the localized Wh unit. Energy is always reported as enabled.
 */
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    public class PulseElectricMeterIndicatorViewModel : EnergyIndicatorViewModel, IEnergyIndicatorViewModel
    {
        private double m_WeightStep;

        public PulseElectricMeterIndicatorViewModel(string urn) : base(urn, IndicatorType.PulseElectricMeter)
        {}

        public bool EnergyEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the WeightStep.
        /// </summary>
        /// <value>The WeightStep.</value>
        public double WeightStep
        {
            get { return m_WeightStep; }
            set
            {
                // Equals is used rather than == because NaN equals NaN under Equals, so setting
                // NaN again raises no change.
                if (m_WeightStep.Equals(value))
                    return;
                m_WeightStep = value;
                RaisePropertyChanged(() => WeightStep);
            }
        }

        /// <summary>
        /// Gets the WeightStep string.
        /// </summary>
        /// <value>The WeightStep string.</value>
        public string WeightStepString
        {
            // NaN shows as 0, and "{0:0}" drops decimals by rounding, e.g. 2.6 shows as "3".
            get { return string.Format("{0:0} {1}", double.IsNaN(WeightStep) ? 0 : WeightStep, MeasuringResources.Wh); }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);
            // Tariff comes from Properties in the base, but WeightStep comes from Metadata. A
            // missing key keeps the previous value.
            if (properties.Metadata.ContainsKey("WeightStep"))
                WeightStep = Serializer.Deserialize<double>(properties.Metadata["WeightStep"]);
        }
    }
}
