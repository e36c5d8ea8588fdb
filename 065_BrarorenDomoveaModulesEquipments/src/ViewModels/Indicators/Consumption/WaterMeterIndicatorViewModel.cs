/*
 * Builds a water meter indicator from an optional flow child and an optional consumption child,
 * both addressed by the owner's URN and chosen by the display setting given at construction. It
 * also tracks a leakage alert threshold, first from the constructor and later from device
 * metadata. The threshold is shown only while flow is displayed and its value is known. Cleanup
 * and both ApplyProperties overloads pass on to whichever children exist.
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
    /// Represents the view model for a water meter indicator
    /// </summary>
    public class WaterMeterIndicatorViewModel : DeviceIndicatorViewModelBase, IFlowAndConsumptionMeterIndicatorViewModel
    {
        #region Fields
        private readonly WaterFlowIndicatorViewModel m_FlowIndicator;
        private readonly WaterConsumptionIndicatorViewModel m_ConsumptionIndicator;
        private VolumeMeterDisplay m_VolumeMeterDisplay;
        /// <summary>
        /// Starts from the constructor argument and is replaced when device metadata carries an
        /// AlertThresholdLeakage entry.
        /// </summary>
        private AlertThresholdLeakage m_AlertThresholdLeakage;
        #endregion

        #region Properties

        /// <summary>
        /// Indicate if the indicator is a flow indicator.
        /// </summary>
        public bool FlowEnabled
        {
            get
            {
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

        /// <summary>
        /// Indicate if the leakage alert threshold is displayed.
        /// </summary>
        public bool DisplayAlertThresholdLeakage
        {
            get
            {
                // Example: display Consumption with any threshold gives false, because FlowEnabled
                // is false; display Both with Unknown also gives false.
                return FlowEnabled && m_AlertThresholdLeakage != AlertThresholdLeakage.Unknown;
            }
        }

        #endregion

        #region Constructor /destructor
        public WaterMeterIndicatorViewModel(String urn, VolumeMeterDisplay display, AlertThresholdLeakage alert) : this(urn, display, alert, IndicatorType.Water)
        { }

        protected WaterMeterIndicatorViewModel(String urn, VolumeMeterDisplay display, AlertThresholdLeakage alert, IndicatorType type)
            : base(urn, type)
        {
            m_VolumeMeterDisplay = display;
            m_AlertThresholdLeakage = alert;
            if (m_VolumeMeterDisplay == VolumeMeterDisplay.Both || m_VolumeMeterDisplay == VolumeMeterDisplay.Consumption)
            {
                m_ConsumptionIndicator = new WaterConsumptionIndicatorViewModel(urn);
            }

            if (m_VolumeMeterDisplay == VolumeMeterDisplay.Both || m_VolumeMeterDisplay == VolumeMeterDisplay.Flow)
            {
                // The flow child's production flag is true only when the type argument is
                // ProductionElectricMeter; through the public constructor the type is Water, so
                // the flag is false.
                m_FlowIndicator = new WaterFlowIndicatorViewModel(urn, type == IndicatorType.ProductionElectricMeter);
            }
        }

        /// <summary>
        /// The consumption indicator
        /// </summary>
        public WaterConsumptionIndicatorViewModel ConsumptionIndicator
        {
            get { return m_ConsumptionIndicator; }
        }

        /// <summary>
        /// The flow indicator
        /// </summary>
        public WaterFlowIndicatorViewModel FlowIndicator
        {
            get { return m_FlowIndicator; }
        }

        /// <summary>
        /// Clean up the current view model
        /// </summary>
        public override void Cleanup()
        {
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
            base.ApplyProperties(properties);

            // Each check guards the next: null properties or null metadata skip the threshold
            // update, but the children below are still called.
            if ((properties != null) && (properties.Metadata != null) && (properties.Metadata.ContainsKey("AlertThresholdLeakage")))
            {
                AlertThresholdLeakage tmp = AlertThresholdLeakage.Unknown;
                // The parse result is ignored; if the text does not parse, TryParse leaves tmp at
                // the enum's default value, which then replaces the stored threshold if it
                // differs.
                Enum.TryParse(properties.Metadata["AlertThresholdLeakage"], out tmp);
                if (tmp != m_AlertThresholdLeakage)
                {
                    m_AlertThresholdLeakage = tmp;
                    // Only the derived display flag is announced, because the threshold has no
                    // public property of its own.
                    RaisePropertyChanged(() => DisplayAlertThresholdLeakage);
                }
            }
                // Children receive the properties after the threshold update, consumption first
                // and then flow.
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
            // Null metadata is ignored; otherwise it goes to each existing child, and the base
            // overload is not called here.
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
