/*
 * Builds a gas meter indicator from up to two child view models, one for flow and one for
 * consumption, both addressed by the same URN. The display choice given at construction decides
 * which children exist. The enabled flags read the same choice, so a true flag means the matching
 * child is non-null. Cleanup and both ApplyProperties overloads pass on to whichever children
 * exist and skip the absent ones.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
    /// <summary>
    /// Represents the view model for a gaz indicator
    /// </summary>
    public class GasMeterIndicatorViewModel : DeviceIndicatorViewModelBase, IFlowAndConsumptionMeterIndicatorViewModel
    {
        #region Fields
        private readonly GasFlowIndicatorViewModel m_FlowIndicator;
        private readonly GasConsumptionIndicatorViewModel m_ConsumptionIndicator;
        /// <summary>
        /// Not reassigned after the constructor here, so the enabled flags and the set of built
        /// children stay consistent.
        /// </summary>
        private VolumeMeterDisplay m_VolumeMeterDisplay;
        #endregion

        #region Properties

        /// <summary>
        /// Indicate if the indicator is a flow indicator. 
        /// </summary>
        public bool FlowEnabled
        {
            get
            {
                // True for Flow or Both; Consumption alone gives false.
                return m_VolumeMeterDisplay == VolumeMeterDisplay.Flow || m_VolumeMeterDisplay == VolumeMeterDisplay.Both;
            }
        }

        /// <summary>
        /// Indicate if the indicator is a consumption indicator. 
        /// </summary>
        public bool ConsumptionEnabled
        {
            get
            {
                return m_VolumeMeterDisplay == VolumeMeterDisplay.Both || m_VolumeMeterDisplay == VolumeMeterDisplay.Consumption;
            }
        }
        #endregion

        #region Constructor /destructor
        public GasMeterIndicatorViewModel(String urn, VolumeMeterDisplay display) : this(urn, display, IndicatorType.Gas)
        { }

        /// <summary>
        /// Each child is created only when the display asks for it; with Flow alone, the
        /// consumption child stays null and its getter returns null.
        /// </summary>
        protected GasMeterIndicatorViewModel(String urn, VolumeMeterDisplay display, IndicatorType type) : base(urn, type)
        {
            m_VolumeMeterDisplay = display;
            if (m_VolumeMeterDisplay == VolumeMeterDisplay.Both || m_VolumeMeterDisplay == VolumeMeterDisplay.Consumption)
            {
                m_ConsumptionIndicator = new GasConsumptionIndicatorViewModel(urn);
            }

            if (m_VolumeMeterDisplay == VolumeMeterDisplay.Both || m_VolumeMeterDisplay == VolumeMeterDisplay.Flow)
            {
                m_FlowIndicator = new GasFlowIndicatorViewModel(urn);
            }
        }

        /// <summary>
        /// The consumption indicator
        /// </summary>
        public GasConsumptionIndicatorViewModel ConsumptionIndicator
        {
            get { return m_ConsumptionIndicator; }
        }

        /// <summary>
        /// The flow indicator
        /// </summary>
        public GasFlowIndicatorViewModel FlowIndicator
        {
            get { return m_FlowIndicator; }
        }

        /// <summary>
        /// Clean up the current view model
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first, then the flow child, then the consumption child; the null
            // checks cover children that were never built.
            base.Cleanup();
            if (m_FlowIndicator != null)
            {
                m_FlowIndicator.Cleanup();
            }

            if (m_ConsumptionIndicator != null)
            {
                m_ConsumptionIndicator.Cleanup();
            }
        }
        
        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base applies its own state before the same properties go to the consumption
            // child and then to the flow child.
            base.ApplyProperties(properties);

            if (ConsumptionIndicator != null)
            {
                ConsumptionIndicator.ApplyProperties(properties);
            }
            if (FlowIndicator != null)
            {
                FlowIndicator.ApplyProperties(properties);
            }
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // A null collection returns at once without reaching any child; this overload does not
            // call the base.
            if (metadata == null)
            {
                return;
            }

            if (ConsumptionIndicator != null)
            {
                ConsumptionIndicator.ApplyProperties(metadata);
            }

            if (FlowIndicator != null)
            {
                FlowIndicator.ApplyProperties(metadata);
            }
        }

        #endregion
    }
}
