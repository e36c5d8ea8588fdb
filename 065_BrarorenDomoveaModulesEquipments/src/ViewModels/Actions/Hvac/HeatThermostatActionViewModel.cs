/*
 * Presents a heating thermostat action. Commands send comfort, standby, economy and protection
 * mode requests, and setpoint step requests, to the device identified by Urn. ApplyProperties
 * turns device property strings into Mode, SetpointUnit and StatusSetpointTemperature. Commands
 * are created lazily and cached, and a Mode change re-evaluates all six so the step buttons are
 * disabled in Protection. SetpointUnit can also come from house metadata through the second
 * ApplyProperties. Sending a command changes no local state; the view updates only when the device
 * reports new properties.
 */
using System.Collections.Generic;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Scheduling;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    public class HeatThermostatActionViewModel : DeviceActionViewModelBase
    {
        /// <summary>
        /// Fixed at construction and only exposed through IsGroupedMode.
        /// </summary>
        readonly bool m_IsGroupedMode;

        HVACMode m_CurrentMode;

        DelegateCommand m_SetComfortMode;
        DelegateCommand m_SetEconomyMode;
        DelegateCommand m_SetPointStepDownCommand;
        DelegateCommand m_SetPointStepUpCommand;
        DelegateCommand m_SetProtectionMode;
        DelegateCommand m_SetStandbyMode;
        /// <summary>
        /// Protected so subclasses that override SetpointUnit store into the same field that the
        /// formatted strings read.
        /// </summary>
        protected TemperatureUnits m_SetpointUnit;
        /// <summary>
        /// Starts at 0.0, not NaN, so the placeholder text appears only after NaN is assigned.
        /// </summary>
        double m_StatusSetpointTemperature;

        public HeatThermostatActionViewModel(string urn, bool isGroupedMode = false) : this(urn, ActionType.HeatThermostat, isGroupedMode)
        {
        }
        protected HeatThermostatActionViewModel(string urn, ActionType type, bool isGroupedMode = false) : base(urn, type)
        {
            m_IsGroupedMode = isGroupedMode;
        }

        #region Public Properties

        public DelegateCommand SetComfortModeCommand
        {
            // Each mode command wraps SetTargetMode with a fixed HVACMode, so the four mode
            // buttons differ only in the value sent.
            get { return m_SetComfortMode ?? (m_SetComfortMode = new DelegateCommand(() => SetTargetMode(HVACMode.Comfort), () => CanSetTargetMode(HVACMode.Comfort))); }
        }

        public DelegateCommand SetStandbyModeCommand
        {
            get { return m_SetStandbyMode ?? (m_SetStandbyMode = new DelegateCommand(() => SetTargetMode(HVACMode.StandBy), () => CanSetTargetMode(HVACMode.StandBy))); }
        }

        public DelegateCommand SetEconomyModeCommand
        {
            get { return m_SetEconomyMode ?? (m_SetEconomyMode = new DelegateCommand(() => SetTargetMode(HVACMode.Economy), () => CanSetTargetMode(HVACMode.Economy))); }
        }

        public DelegateCommand SetProtectionModeCommand
        {
            get { return m_SetProtectionMode ?? (m_SetProtectionMode = new DelegateCommand(() => SetTargetMode(HVACMode.Protection), () => CanSetTargetMode(HVACMode.Protection))); }
        }

        public DelegateCommand SetPointStepDownCommand
        {
            get { return m_SetPointStepDownCommand ?? (m_SetPointStepDownCommand = new DelegateCommand(StepDown, CanStepDown)); }
        }

        public DelegateCommand SetPointStepUpCommand
        {
            get { return m_SetPointStepUpCommand ?? (m_SetPointStepUpCommand = new DelegateCommand(StepUp, CanStepUp)); }
        }

        public bool IsGroupedMode
        {
            get { return m_IsGroupedMode; }
        }

        public HVACMode Mode
        {
            get { return m_CurrentMode; }
            // Private: Mode is set only from device properties in ApplyProperties, never by the
            // view.
            private set
            {
                if (m_CurrentMode == value)
                    return;

                m_CurrentMode = value;
                RaisePropertyChanged(() => Mode);
                // Reading each command property here builds any command not yet created, so all
                // six exist after the first Mode change.
                SetProtectionModeCommand.RaiseCanExecuteChanged();
                SetComfortModeCommand.RaiseCanExecuteChanged();
                SetEconomyModeCommand.RaiseCanExecuteChanged();
                SetStandbyModeCommand.RaiseCanExecuteChanged();
                SetPointStepUpCommand.RaiseCanExecuteChanged();
                SetPointStepDownCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Virtual so MixedAtcThermostatActionViewModel can also notify its extra formatted strings
        /// when the unit changes.
        /// </summary>
        public virtual TemperatureUnits SetpointUnit
        {
            get { return m_SetpointUnit; }
            set
            {
                if (m_SetpointUnit == value)
                    return;

                m_SetpointUnit = value;
                RaisePropertyChanged(() => SetpointUnit);
                RaisePropertyChanged(() => FormatedStatusSetpointTemperatureString);
            }
        }

        public double StatusSetpointTemperature
        {
            get { return m_StatusSetpointTemperature; }
            set
            {
                // This is an exact double comparison. NaN never equals itself, so assigning NaN
                // again passes the check and re-raises both notifications.
                if (m_StatusSetpointTemperature == value)
                    return;

                m_StatusSetpointTemperature = value;
                RaisePropertyChanged(() => StatusSetpointTemperature);
                RaisePropertyChanged(() => FormatedStatusSetpointTemperatureString);
            }
        }

        public string FormatedStatusSetpointTemperatureString
        {
            get
            {
                // NaN shows the DefaultTemperature placeholder with a unit letter: C for Celsius
                // and F for any other unit value.
                if (double.IsNaN(StatusSetpointTemperature))
                    return string.Format("{0}°{1}", DevicesResources.DefaultTemperature, SetpointUnit == TemperatureUnits.Celsius ? "C" : "F");

                // The status value goes to the helper as it is, without the
                // GetConvertedTemperatureValue step used for the default setpoints in
                // MixedAtcThermostatActionViewModel.
                return TemperatureHelper.GetCompleteFormatedValue(StatusSetpointTemperature, SetpointUnit);
            }
        }

        #endregion

        public override void Cleanup()
        {
            base.Cleanup();
        }

        bool CanStepUp()
        {
            // Step buttons are disabled while the device reports Protection; the Mode setter
            // re-queries this on every change.
            return Mode != HVACMode.Protection;
        }

        void StepUp()
        {
            // No arguments are sent; the device applies the step and reports the new
            // StatusSetpoint afterwards.
            DeviceService.SendDeviceActionAsync(Urn, "SetPointStepUp");
        }

        bool CanStepDown()
        {
            return Mode != HVACMode.Protection;
        }

        void StepDown()
        {
            DeviceService.SendDeviceActionAsync(Urn, "SetPointStepDown");
        }

        bool CanSetTargetMode(HVACMode mode)
        {
            // Always true, so the mode buttons stay enabled whatever Mode is, including the button
            // for the current mode.
            return true;
        }

        void SetTargetMode(HVACMode mode)
        {
            // The mode's integer value is serialized as the single argument under key 0.
            DeviceService.SendDeviceActionAsync(Urn, "SetTargetMode", new Dictionary<int, string> { { 0, Serializer.Serialize((int)mode) } });
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Each key is optional; a missing key or non-integer text leaves that property
            // unchanged.
            if (properties.Properties.ContainsKey("StatusHVACMode"))
            {
                int mode;
                if (int.TryParse(properties.Properties["StatusHVACMode"], out mode))
                {
                    Mode = (HVACMode)mode;
                }
            }
            if (properties.Properties.ContainsKey("Unit"))
            {
                int unit;
                if (int.TryParse(properties.Properties["Unit"], out unit))
                {
                    // Any integer is cast, so a value with no named TemperatureUnits member is
                    // stored and then displayed with F.
                    SetpointUnit = (TemperatureUnits)unit;
                }
            }
            if (properties.Properties.ContainsKey("StatusSetpoint"))
            {
                // A StatusSetpoint that Serializer cannot read is ignored, and the previous
                // temperature is kept.
                try
                {
                    StatusSetpointTemperature = Serializer.Deserialize<double>(properties.Properties["StatusSetpoint"]);
                }
                catch
                {
                }
            }
            // Runs after this class's keys, so DeviceActionViewModelBase sees the properties last.
            base.ApplyProperties(properties);
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // HeatAndCoolThermostatActionViewModel overrides this with an empty body, so among the
            // types here it takes effect only for HeatThermostatActionViewModel itself.
            if (metadata.ContainsKey("TemperatureUnit"))
            {
                int unit;
                if (int.TryParse(metadata["TemperatureUnit"], out unit))
                {
                    SetpointUnit = (TemperatureUnits)unit;
                }
            }
        }
    }
}
