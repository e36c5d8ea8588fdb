using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents the view model for an electric meter indicator
    /// </summary>
    public class MixedElectricMeterIndicatorViewModel : DeviceIndicatorViewModelBase, IPowerIndicatorViewModel, IEnergyIndicatorViewModel
    {
        #region Fields
        private readonly PowerIndicatorViewModel m_PowerIndicator;
        private readonly BaseEnergyIndicatorViewModel m_EnergyIndicator;
        private readonly ElectricMeterDisplay m_ElectricMeterDisplay;
        #endregion

        #region Properties

        /// <summary>
        /// Indicate if the energy is readable. 
        /// </summary>
        public bool EnergyEnabled
        {
            get
            {
                // Energy is enabled for the Energy and both displays, matching how the constructor
                // builds the energy child.
                return m_ElectricMeterDisplay == ElectricMeterDisplay.Both || m_ElectricMeterDisplay == ElectricMeterDisplay.PowerAndEnergy || m_ElectricMeterDisplay == ElectricMeterDisplay.Energy;
            }
        }

        /// <summary>
        /// Indicate if the power is readable. 
        /// </summary>
        public bool PowerEnabled
        {
            get
            {
                // Power is enabled for the Power and both displays, matching how the constructor
                // builds the power child.
                return m_ElectricMeterDisplay == ElectricMeterDisplay.Both || m_ElectricMeterDisplay == ElectricMeterDisplay.PowerAndEnergy || m_ElectricMeterDisplay == ElectricMeterDisplay.Power;
            }
        }
        #endregion   

        #region Constructor /destructor
        public MixedElectricMeterIndicatorViewModel(String urn, ElectricMeterDisplay display, Boolean isProduction)  : this(urn, display, isProduction, IndicatorType.MixedElectricMeter)
        { }


        protected MixedElectricMeterIndicatorViewModel(String urn, ElectricMeterDisplay display, Boolean isProduction, IndicatorType type) : base(urn, type)
        {
            m_ElectricMeterDisplay = display;
            if (m_ElectricMeterDisplay == ElectricMeterDisplay.Energy || m_ElectricMeterDisplay == ElectricMeterDisplay.PowerAndEnergy || m_ElectricMeterDisplay == ElectricMeterDisplay.Both)
            {
                // The derived energy view model is used only for ProductionElectricMeter; the
                // public constructor passes MixedElectricMeter, so it gets the base class.
                m_EnergyIndicator = (type == IndicatorType.ProductionElectricMeter ? new EnergyIndicatorViewModel(urn) : new BaseEnergyIndicatorViewModel(urn));
            }
            if (m_ElectricMeterDisplay == ElectricMeterDisplay.Power || m_ElectricMeterDisplay == ElectricMeterDisplay.PowerAndEnergy || m_ElectricMeterDisplay == ElectricMeterDisplay.Both)
            {
                // The power child is built for the Power and both displays, and each enabled flag
                // follows the same mapping.
                m_PowerIndicator = new PowerIndicatorViewModel(urn, isProduction);
            }
        }

        /// <summary>
        /// The energy indicator
        /// </summary>
        public BaseEnergyIndicatorViewModel EnergyIndicator
        {
            get { return m_EnergyIndicator; }
        }

        /// <summary>
        /// The power indicator
        /// </summary>
        public PowerIndicatorViewModel PowerIndicator
        {
            get { return m_PowerIndicator; }
        }

        public ElectricMeterDisplay ElectricMeterDisplay
        {
            get
            {
                return m_ElectricMeterDisplay;
            }
            
        }

        /// <summary>
        /// Clean up the current view model
        /// </summary>
        public override void Cleanup()
        {
            // Either child may be null depending on the display, so each is checked before
            // cleanup.
            base.Cleanup();
            if (m_PowerIndicator != null)
            {
                m_PowerIndicator.Cleanup();
            }

            if (m_EnergyIndicator != null)
            {
                m_EnergyIndicator.Cleanup();
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (EnergyIndicator != null)
            {
                EnergyIndicator.ApplyProperties(properties);
            }
            if (PowerIndicator != null)
            {
                PowerIndicator.ApplyProperties(properties);
            }
        }

        /// <summary>
        /// A null collection is ignored; this overload never calls the base implementation.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null)
            {
                return;
            }

            if (EnergyIndicator != null)
            {
                EnergyIndicator.ApplyProperties(metadata);
            }

            if (PowerIndicator != null)
            {
                PowerIndicator.ApplyProperties(metadata);
            }
        }

        #endregion
    }
}
