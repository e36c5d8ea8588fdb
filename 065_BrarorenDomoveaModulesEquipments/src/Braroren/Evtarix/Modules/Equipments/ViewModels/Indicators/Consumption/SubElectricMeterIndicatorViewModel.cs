using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Indicator view model base for electric meters
    /// </summary>
    public class SubElectricMeterIndicatorViewModel : DeviceIndicatorViewModelBase, IPowerIndicatorViewModel, IEnergyIndicatorViewModel
    {
        private readonly PowerIndicatorViewModel m_PowerIndicator;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubElectricMeterIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        public SubElectricMeterIndicatorViewModel(string urn)
            : this(urn, IndicatorType.SubElectricMeter)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="SubElectricMeterIndicatorViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        /// <param name="type">The type.</param>
        protected SubElectricMeterIndicatorViewModel(string urn, IndicatorType type) 
            : base(urn, type)
        {
            // Only a production meter gets the full energy view model, which also reads the
            // tariff; the other meter types get the base energy view model.
            EnergyIndicator = type == IndicatorType.ProductionElectricMeter ? new EnergyIndicatorViewModel(urn) : new BaseEnergyIndicatorViewModel(urn);
            // The flag passed here is true only for a production meter.
            m_PowerIndicator = new PowerIndicatorViewModel(urn, type == IndicatorType.ProductionElectricMeter);
        }

        /// <summary>
        /// Both flags are constant for every meter type built from this class.
        /// </summary>
        public bool EnergyEnabled
        {
            get { return true; }
        }

        public bool PowerEnabled
        {
            get { return true; }
        }

        public BaseEnergyIndicatorViewModel EnergyIndicator { get; private set; }

        public PowerIndicatorViewModel PowerIndicator
        {
            get { return m_PowerIndicator; }
        }

        /// <summary>
        /// Clean up method for unregistering view models 
        /// if the manager of the view model is not able to determine if the view model is unused
        /// </summary>
        public override void Cleanup()
        {
            // The base is cleaned first, then the two child indicators, which this class creates
            // and therefore cleans up.
            base.Cleanup();

            if (m_PowerIndicator != null)
                m_PowerIndicator.Cleanup();

            if (EnergyIndicator != null)
                EnergyIndicator.Cleanup();
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base reads the shared device properties before each child reads its own.
            base.ApplyProperties(properties);
            EnergyIndicator.ApplyProperties(properties);
            PowerIndicator.ApplyProperties(properties);
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // Null metadata is ignored, and in this overload the base class is never called.
            if (metadata == null)
                return;

            EnergyIndicator.ApplyProperties(metadata);
            PowerIndicator.ApplyProperties(metadata);
        }
    }

    public class ProductionElectricMeterIndicatorViewModel : SubElectricMeterIndicatorViewModel
    {
        public ProductionElectricMeterIndicatorViewModel(string urn) : base(urn, IndicatorType.ProductionElectricMeter)
        {
        }
    }
}
