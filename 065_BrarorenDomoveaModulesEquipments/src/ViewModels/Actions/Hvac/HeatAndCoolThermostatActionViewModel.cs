/*
 * Extends the heat-only thermostat action with a heating/cooling switch: it sends
 * SetHeatingCoolingMode requests to the device through DeviceService and tracks the
 * HeatingCoolingMode the device reports. ApplyProperties reads that mode first, then passes the
 * same properties to the heat thermostat base, which applies the HVAC mode, unit and setpoint. The
 * current CoolingMode picks which building-protection label is shown. Every change to CoolingMode,
 * and every culture change, re-raises both label properties.
 */
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    public class HeatAndCoolThermostatActionViewModel : HeatThermostatActionViewModel
    {
        HeatingCoolingMode m_CoolingMode;

        DelegateCommand m_SetCoolingCommand;
        DelegateCommand m_SetHeatingModeCommand;

        public HeatAndCoolThermostatActionViewModel(string urn, bool isGroupedMode = false) : this(urn, ActionType.HeatAndCoolThermostat, isGroupedMode)
        {
        }

        protected HeatAndCoolThermostatActionViewModel(string urn, ActionType type, bool isGroupedMode = false) : base(urn, type, isGroupedMode)
        {
        }

        #region Public Properties

        /// <summary>
        /// Built on first read and cached, so RaiseCanExecuteChanged in the CoolingMode setter
        /// reaches the same instance the view binds to.
        /// </summary>
        public DelegateCommand SetHeatingModeCommand
        {
            get { return m_SetCoolingCommand ?? (m_SetCoolingCommand = new DelegateCommand(SetHeatingMode, CanSetHeatingMode)); }
        }

        public DelegateCommand SetCoolingModeCommand
        {
            get { return m_SetHeatingModeCommand ?? (m_SetHeatingModeCommand = new DelegateCommand(SetCoolingMode, CanSetCoolingMode)); }
        }

        public HeatingCoolingMode CoolingMode
        {
            get { return m_CoolingMode; }
            set
            {
                // Returning early on an unchanged value stops repeated device reports from
                // re-raising notifications and command state.
                if (m_CoolingMode == value)
                    return;

                m_CoolingMode = value;
                RaisePropertyChanged(() => CoolingMode);
                // Both protection labels are computed from CoolingMode on every read, so the view
                // must be told they changed too.
                RaisePropertyChanged(() => ProtectionModeString);
                RaisePropertyChanged(() => ProtectionModeSmallString);
                SetHeatingModeCommand.RaiseCanExecuteChanged();
                SetCoolingModeCommand.RaiseCanExecuteChanged();
            }
        }

        public string ProtectionModeString
        {
            // Any mode other than Cooling gives the heating text, including cast integers with no
            // named member.
            get { return CoolingMode == HeatingCoolingMode.Cooling ? DevicesResources.ActionThermostatCoolingModeBuildingProtection : DevicesResources.ActionThermostatHeatingModeBuildingProtection; }
        }

        public string ProtectionModeSmallString
        {
            get { return CoolingMode == HeatingCoolingMode.Cooling ? DevicesResources.ActionThermostatCoolingModeBuildingProtectionRuban : DevicesResources.ActionThermostatHeatingModeBuildingProtectionRuban; }
        }

        #endregion

        public override void Cleanup()
        {
            base.Cleanup();
        }

        bool CanSetCoolingMode()
        {
            return true;
        }

        void SetCoolingMode()
        {
            // Sends the value 0 as the single argument under key 0, and SetHeatingMode sends 1.
            // CoolingMode is not changed here; it only follows once the device reports
            // HeatingCoolingMode back through ApplyProperties.
            DeviceService.SendDeviceActionAsync(Urn, "SetHeatingCoolingMode", new Dictionary<int, string> { { 0, Serializer.Serialize(0) } });
        }

        bool CanSetHeatingMode()
        {
            return true;
        }

        void SetHeatingMode()
        {
            DeviceService.SendDeviceActionAsync(Urn, "SetHeatingCoolingMode", new Dictionary<int, string> { { 0, Serializer.Serialize(1) } });
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Resource strings are read in the current culture on every get, so a culture switch
            // must re-raise them to redraw.
            RaisePropertyChanged(() => ProtectionModeString);
            RaisePropertyChanged(() => ProtectionModeSmallString);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A missing key or non-integer text leaves CoolingMode as it was.
            if (properties.Properties.ContainsKey("HeatingCoolingMode"))
            {
                int mode;
                if (int.TryParse(properties.Properties["HeatingCoolingMode"], out mode))
                {
                    CoolingMode = (HeatingCoolingMode)mode;
                }
            }
            // Runs after CoolingMode is set, so the base's HVAC mode, unit and setpoint updates
            // come next. Subclasses apply their own keys before calling this.
            base.ApplyProperties(properties);
        }
        /// <summary>
        /// Empty and does not call base, so the TemperatureUnit metadata that
        /// HeatThermostatActionViewModel applies is ignored for this type and for the Mixed types
        /// that chain to it.
        /// </summary>
        public override void ApplyProperties(Braroren.Domovea.Business.HouseConfig.Models.MetadataCollection metadata)
        {
        }
    }
}
