/*
 * Adds three capability flags to the heat-and-cool thermostat action, set from device properties.
 * They expose whether the device has two setpoints, an HVAC mode encoding and a setpoint mode.
 * ApplyProperties derives each flag from an integer enum value. It then passes the same properties
 * up the chain to HeatAndCoolThermostatActionViewModel and HeatThermostatActionViewModel for mode,
 * unit and setpoint. MixedAtcThermostatActionViewModel builds on this and may overwrite IsSetpoint
 * afterwards.
 */
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    public class MixedThermostatActionViewModel : HeatAndCoolThermostatActionViewModel
    {
        /// <summary>
        /// Each flag starts false until its property key arrives.
        /// </summary>
        bool m_HasHeatintandCoolingThermostat;
        bool m_HasSetpoint;
        bool m_HasHVACMode;
        
        public MixedThermostatActionViewModel(string urn, bool isGroupedMode = false) : this(urn, ActionType.MixedThermostat, isGroupedMode)
        {
        }

        protected MixedThermostatActionViewModel(string urn, ActionType type, bool isGroupedMode = false) : base(urn, type, isGroupedMode)
        {
        }

        #region Public Properties

        /// <summary>
        /// The setter is public, and MixedAtcThermostatActionViewModel also assigns it from
        /// SetPointModeAtc.
        /// </summary>
        public bool IsSetpoint
        {
            get { return m_HasSetpoint; }
            set
            {
                if (m_HasSetpoint == value)
                    return;

                m_HasSetpoint = value;
                RaisePropertyChanged(() => IsSetpoint);
            }
        }

        public bool IsHeatingAndCoolingThermostat
        {
            get { return m_HasHeatintandCoolingThermostat; }
            set
            {
                if (m_HasHeatintandCoolingThermostat == value)
                    return;

                m_HasHeatintandCoolingThermostat = value;
                RaisePropertyChanged(() => IsHeatingAndCoolingThermostat);
            }
        }

        public bool IsHVACMode
        {
            get { return m_HasHVACMode; }
            set
            {
                if (m_HasHVACMode == value)
                    return;

                m_HasHVACMode = value;
                RaisePropertyChanged(() => IsHVACMode);
            }
        }

        #endregion

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A missing key or non-integer text leaves the flag as it was.
            if (properties.Properties.ContainsKey("ThermostatType"))
            {
                int thermostatType;
                if (int.TryParse(properties.Properties["ThermostatType"], out thermostatType))
                {
                    var type = (ThermostatType)thermostatType;
                    // True only for DoubleSetpoint; any other value, named or not, makes it false.
                    IsHeatingAndCoolingThermostat = type == ThermostatType.DoubleSetpoint;
                }
            }

            if (properties.Properties.ContainsKey("EncodingHVACMode"))
            {
                int hvacMode;
                if (int.TryParse(properties.Properties["EncodingHVACMode"], out hvacMode))
                {
                    var mode = (EncodingHVACMode)hvacMode;
                    // Any value other than None sets the flag, including integers with no named
                    // member.
                    IsHVACMode = mode != EncodingHVACMode.None;
                }
            }
            if (properties.Properties.ContainsKey("SetPointMode"))
            {
                int setPointMode;
                if (int.TryParse(properties.Properties["SetPointMode"], out setPointMode))
                {
                    var setpoint = (SetPointMode)setPointMode;
                    IsSetpoint = setpoint != SetPointMode.None;
                }
            }
            // Called last, so the capability flags are already updated when the base raises its
            // mode, unit and setpoint notifications.
            base.ApplyProperties(properties);
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // Reaches the empty metadata override in HeatAndCoolThermostatActionViewModel, so
            // metadata has no effect.
            base.ApplyProperties(metadata);
        }
    }
}
