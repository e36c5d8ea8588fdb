/*
 * Extends the temperature indicator with thermostat state: HVAC mode, heating or cooling mode,
 * whether heat-and-cold and state indication apply, and the current heating or cooling status.
 * ApplyProperties first lets the temperature base read temperature and unit. It then reads the
 * thermostat keys in an order that matters, because the thermostat type decides whether the
 * cooling-mode key is read at all. Several read-only properties derive from the two flag fields,
 * so the setters and ApplyProperties raise their notifications by hand. Metadata updates have no
 * effect here.
 */
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    public class ThermostatIndicatorViewModel : TemperatureIndicatorViewModel
    {
        /// <summary>
        /// Picks the indicator type from the capability flag and starts with state indication on,
        /// so HasTemperatureViewer starts false. CoolingMode keeps its enum default here.
        /// </summary>
        public ThermostatIndicatorViewModel(string urn, bool hasHeatAndColdCapability)
            : base(urn, (hasHeatAndColdCapability) ? IndicatorType.ThermostatWithHeatAndCold : IndicatorType.Thermostat)
        {
            m_HasHeatAndColdCapability = hasHeatAndColdCapability;
            m_HasStateIndication = true;
        }

        /// <summary>
        /// With an explicit type, heat-and-cold capability is assumed and the mode starts as
        /// Heating.
        /// </summary>
        public ThermostatIndicatorViewModel(string urn, IndicatorType type) : base(urn, type)
        {
            m_HasHeatAndColdCapability = true;
            m_HasStateIndication = true;
            m_CoolingMode = HeatingCoolingMode.Heating;
        }
        #region Mode

        private HVACMode m_Mode = HVACMode.Normal;

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public HVACMode Mode
        {
            get { return m_Mode; }
            set
            {
                if (m_Mode == value) return;
                m_Mode = value;
                RaisePropertyChanged(() => Mode);
            }
        }
        #endregion

        #region CoolingMode

        private HeatingCoolingMode m_CoolingMode;
        public HeatingCoolingMode CoolingMode
        {
            get { return m_CoolingMode; }
            set
            {
                if (m_CoolingMode == value) return;
                m_CoolingMode = value;
                RaisePropertyChanged(() => CoolingMode);
                RaisePropertyChanged(() => CoolingModeString);
            }
        }

        public string CoolingModeString
        {
            get
            {
                // Empty when the device has no heat-and-cold capability. Otherwise any mode other
                // than Cooling shows the heating label.
                return (m_HasHeatAndColdCapability) ? ((CoolingMode != HeatingCoolingMode.Cooling) ? DevicesResources.ActionHeatingModeLabel : DevicesResources.ActionCoolingModeLabel) : string.Empty;
            }
        }

        #endregion

        #region HasStateIndication

        private bool m_HasStateIndication;

        public bool HasStateIndication
        {
            get { return m_HasStateIndication; }
            set
            {
                if (m_HasStateIndication == value) return;
                m_HasStateIndication = value;
                RaisePropertyChanged(() => HasStateIndication);
                // Both derived flags read m_HasStateIndication, so they are announced again here.
                RaisePropertyChanged(() => HasTemperatureViewer);
                RaisePropertyChanged(() => HasHeatAndColdIndication);
            }
        }

        #endregion

        #region HasTemperatureViewer

        public bool HasTemperatureViewer
        {
            // Shown exactly when there is no state indication, the inverse of HasStateIndication.
            get { return !m_HasStateIndication; }
        }

        #endregion

        #region HasHeatAndColdCapability

        private bool m_HasHeatAndColdCapability;

        #endregion


        #region HasHeatAndColdIndication

        public bool HasHeatAndColdIndication
        {
            // True only when both flags hold, so a change to either field must raise this
            // property, as the HasStateIndication setter and ApplyProperties do.
            get { return m_HasHeatAndColdCapability && m_HasStateIndication; }
        }

        #endregion


        #region ThermostatState

        private HeatingCoolingStatus m_ThermostatState;

        /// <summary>
        /// Gets or sets the thermostat state.
        /// </summary>
        /// <value>
        /// The thermostat state.
        /// </value>
        public HeatingCoolingStatus ThermostatState
        {
            get { return m_ThermostatState; }
            set
            {
                if (m_ThermostatState == value) return;
                m_ThermostatState = value;
                RaisePropertyChanged(() => ThermostatState);
                // IsVentilating derives from this field and has no setter of its own.
                RaisePropertyChanged(()=>IsVentilating);
            }
        }

        public bool IsVentilating
        {
            get
            {
                // Any status other than Off counts, including cast values with no named member.
                return m_ThermostatState != HeatingCoolingStatus.Off;
            }
        }
        #endregion


        public override void UpdateCulture(CultureInfo culture)
        {
 	        base.UpdateCulture(culture);
            // The labels come from localized resources, so a culture change must announce again
            // the string computed from them.
            RaisePropertyChanged(() => CoolingModeString);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Runs first, so Temperature, Unit and TemperatureState are updated before the
            // thermostat keys are read.
            base.ApplyProperties(properties);

            int statusHVACModeInt;
            if (properties.Properties.ContainsKey("StatusHVACMode") && int.TryParse(properties.Properties["StatusHVACMode"], out statusHVACModeInt))
            {
                // This is an unchecked cast. A missing or non-integer key leaves Mode at its
                // previous value, which is Normal at first.
                Mode = (HVACMode) statusHVACModeInt;
            }

            int thermostatTypeInt;
            ThermostatType thermostatType;
            if (properties.Properties.ContainsKey("ThermostatType") && int.TryParse(properties.Properties["ThermostatType"], out thermostatTypeInt))
            {
                thermostatType = (ThermostatType)thermostatTypeInt;
                // Only the Heating type disables heating and cooling. Any other value enables it, and
                // the setter on HasHeatAndColdIndication is raised by hand because the field has
                // no setter.
                m_HasHeatAndColdCapability = thermostatType != ThermostatType.Heating;
                RaisePropertyChanged(()=>HasHeatAndColdIndication);
            }

            int stateIndicationInt;
            StateIndication stateIndication;
            if (properties.Properties.ContainsKey("StateIndication") && int.TryParse(properties.Properties["StateIndication"], out stateIndicationInt))
            {
                stateIndication = (StateIndication)stateIndicationInt;
                // Any StateIndication other than None turns indication on, which also flips
                // HasTemperatureViewer off.
                HasStateIndication = stateIndication != StateIndication.None;

            }

            int coolingModeInt;
            // Gated by the capability computed just above. If the same update reports a Heating
            // thermostat type, its HeatingCoolingMode value is ignored and CoolingMode keeps its
            // last value.
            if (m_HasHeatAndColdCapability && properties.Properties.ContainsKey("HeatingCoolingMode") && int.TryParse(properties.Properties["HeatingCoolingMode"], out coolingModeInt))
            {
                CoolingMode = (HeatingCoolingMode)coolingModeInt;
            }

            int hvacStatusInt;
            if (properties.Properties.ContainsKey("HeatingCoolingStatus") && int.TryParse(properties.Properties["HeatingCoolingStatus"], out hvacStatusInt))
            {
                ThermostatState = (HeatingCoolingStatus)hvacStatusInt;
            }

            // Checked after HeatingCoolingStatus, so a false Indication wins: a non-Off status
            // arriving with Indication false still leaves ThermostatState at Off. A true
            // Indication changes nothing.
            if (properties.Properties.ContainsKey("Indication"))
            {
                bool indication = Serializer.Deserialize<bool>(properties.Properties["Indication"]);
                if(!indication) ThermostatState = HeatingCoolingStatus.Off;
            }
        }

        /// <summary>
        /// Empty override: a TemperatureUnit metadata entry, which the temperature base would apply
        /// to Unit, has no effect on a thermostat.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
        }
    }
}
