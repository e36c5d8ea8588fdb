/*
 * Adds default per-mode setpoints to the mixed thermostat action. Comfort, standby, eco and
 * protection defaults are read from device properties and exposed both raw and as strings
 * formatted in SetpointUnit. Two parameterized commands ask the device to step one mode's default
 * up or down. The overridden SetpointUnit re-raises all five formatted strings, because each is
 * rendered in that unit. ApplyProperties runs the base chain first and then applies the ATC keys,
 * so SetPointModeAtc wins over the SetPointMode handled in MixedThermostatActionViewModel.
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
    public class MixedAtcThermostatActionViewModel : MixedThermostatActionViewModel
    {
        /// <summary>
        /// Each default starts at 0.0 and is replaced only when its own Default...Setpoint key
        /// arrives.
        /// </summary>
        protected double m_DefaultComfortSetPoint;
        protected double m_DefaultStandBySetPoint;
        protected double m_DefaultEcoSetPoint;
        protected double m_DefaultProtectionSetPoint;

        /// <summary>
        /// Typed on string because the mode arrives as a command parameter, which
        /// DefaultSetPointStepUp and DefaultSetPointStepDown parse.
        /// </summary>
        DelegateCommand<string> m_DefaultSetPointStepUpCommand;
        DelegateCommand<string> m_DefaultSetPointStepDownCommand;

        public MixedAtcThermostatActionViewModel(string urn, bool isGroupedMode = false) : this(urn, ActionType.MixedAtcThermostat, isGroupedMode)
        {
        }

        protected MixedAtcThermostatActionViewModel(string urn, ActionType type, bool isGroupedMode = false) : base(urn, type, isGroupedMode)
        {
        }

        #region Public Properties

        public DelegateCommand<string> DefaultSetPointStepUpCommand
        {
            // Built on first read. Nothing calls RaiseCanExecuteChanged on these two, and both
            // CanExecute methods always return true.
            get { return m_DefaultSetPointStepUpCommand ?? (m_DefaultSetPointStepUpCommand = new DelegateCommand<string>(DefaultSetPointStepUp, CanDefaultSetPointStepUp)); }
        }

        public DelegateCommand<string> DefaultSetPointStepDownCommand
        {
            get { return m_DefaultSetPointStepDownCommand ?? (m_DefaultSetPointStepDownCommand = new DelegateCommand<string>(DefaultSetPointStepDown, CanDefaultSetPointStepDown)); }
        }

        /// <summary>
        /// Replaces the base setter so one unit change notifies the status string and the four
        /// default-setpoint strings. All five read m_SetpointUnit when they are read.
        /// </summary>
        public override TemperatureUnits SetpointUnit
        {
            get { return m_SetpointUnit; }
            set
            {
                if (m_SetpointUnit == value)
                    return;

                m_SetpointUnit = value;
                RaisePropertyChanged(() => SetpointUnit);
                RaisePropertyChanged(() => FormatedStatusSetpointTemperatureString);
                RaisePropertyChanged(() => FormatedDefaultComfortSetPointString);
                RaisePropertyChanged(() => FormatedDefaultStandBySetPointString);
                RaisePropertyChanged(() => FormatedDefaultEcoSetPointString);
                RaisePropertyChanged(() => FormatedDefaultProtectionSetPointString);
            }
        }

        public double DefaultComfortSetPoint
        {
            get { return m_DefaultComfortSetPoint; }
            set
            {
                // Same NaN rule as the status setpoint: assigning NaN again is not treated as
                // equal, so it re-notifies.
                if (m_DefaultComfortSetPoint == value)
                    return;

                m_DefaultComfortSetPoint = value;
                RaisePropertyChanged(() => DefaultComfortSetPoint);
                RaisePropertyChanged(() => FormatedDefaultComfortSetPointString);
            }
        }

        public string FormatedDefaultComfortSetPointString
        {
            get
            {
                // NaN gives the DefaultTemperature placeholder, with C for Celsius and F for any
                // other unit.
                if (double.IsNaN(DefaultComfortSetPoint))
                    return string.Format("{0}°{1}", DevicesResources.DefaultTemperature, SetpointUnit == TemperatureUnits.Celsius ? "C" : "F");

                // The raw default first goes through GetConvertedTemperatureValue with the current
                // unit and is then formatted for that unit; the status setpoint in the base skips
                // the conversion step.
                return TemperatureHelper.GetCompleteFormatedValue(TemperatureHelper.GetConvertedTemperatureValue(DefaultComfortSetPoint, SetpointUnit), SetpointUnit);
            }
        }

        public double DefaultStandBySetPoint
        {
            get { return m_DefaultStandBySetPoint; }
            set
            {
                if (m_DefaultStandBySetPoint == value)
                    return;

                m_DefaultStandBySetPoint = value;
                RaisePropertyChanged(() => DefaultStandBySetPoint);
                RaisePropertyChanged(() => FormatedDefaultStandBySetPointString);
            }
        }

        public string FormatedDefaultStandBySetPointString
        {
            get
            {
                if (double.IsNaN(DefaultStandBySetPoint))
                    return string.Format("{0}°{1}", DevicesResources.DefaultTemperature, SetpointUnit == TemperatureUnits.Celsius ? "C" : "F");

                // Same placeholder and conversion path as the comfort string, applied to the
                // standby default.
                return TemperatureHelper.GetCompleteFormatedValue(TemperatureHelper.GetConvertedTemperatureValue(DefaultStandBySetPoint, SetpointUnit), SetpointUnit);
            }
        }

        public double DefaultEcoSetPoint
        {
            get { return m_DefaultEcoSetPoint; }
            set
            {
                if (m_DefaultEcoSetPoint == value)
                    return;

                m_DefaultEcoSetPoint = value;
                RaisePropertyChanged(() => DefaultEcoSetPoint);
                RaisePropertyChanged(() => FormatedDefaultEcoSetPointString);
            }
        }

        public string FormatedDefaultEcoSetPointString
        {
            get
            {
                if (double.IsNaN(DefaultEcoSetPoint))
                    return string.Format("{0}°{1}", DevicesResources.DefaultTemperature, SetpointUnit == TemperatureUnits.Celsius ? "C" : "F");

                return TemperatureHelper.GetCompleteFormatedValue(TemperatureHelper.GetConvertedTemperatureValue(DefaultEcoSetPoint, SetpointUnit), SetpointUnit);
            }
        }

        public double DefaultProtectionSetPoint
        {
            get { return m_DefaultProtectionSetPoint; }
            set
            {
                if (m_DefaultProtectionSetPoint == value)
                    return;

                m_DefaultProtectionSetPoint = value;
                RaisePropertyChanged(() => DefaultProtectionSetPoint);
                RaisePropertyChanged(() => FormatedDefaultProtectionSetPointString);
            }
        }

        public string FormatedDefaultProtectionSetPointString
        {
            get
            {
                if (double.IsNaN(DefaultProtectionSetPoint))
                    return string.Format("{0}°{1}", DevicesResources.DefaultTemperature, SetpointUnit == TemperatureUnits.Celsius ? "C" : "F");

                // Same path again for the protection default, so a unit change alters all four
                // strings together.
                return TemperatureHelper.GetCompleteFormatedValue(TemperatureHelper.GetConvertedTemperatureValue(DefaultProtectionSetPoint, SetpointUnit), SetpointUnit);
            }
        }

        #endregion

        /// <summary>
        /// Always true, so the command is never disabled. Any parameter is accepted here, even one
        /// that does not parse, and is filtered in DefaultSetPointStepUp.
        /// </summary>
        bool CanDefaultSetPointStepUp(string value)
        {
            return true;
        }

        void DefaultSetPointStepUp(string value)
        {
            int mode;
            // The parameter must parse as an integer. For example "2" becomes (HVACMode)2 and is
            // serialized as the single argument under key 0, while "abc" or null sends nothing.
            if (int.TryParse(value, out mode))
            {
                // Serializes the HVACMode value itself, whereas SetTargetMode in the base
                // serializes the int.
                DeviceService.SendDeviceActionAsync(Urn, "DefaultSetPointStepUp", new Dictionary<int, string> { { 0, Serializer.Serialize((HVACMode)mode) } });
            }
        }

        bool CanDefaultSetPointStepDown(string value)
        {
            return true;
        }

        void DefaultSetPointStepDown(string value)
        {
            int mode;
            if (int.TryParse(value, out mode))
            {
                // Mirrors DefaultSetPointStepUp, using the DefaultSetPointStepDown action name.
                DeviceService.SendDeviceActionAsync(Urn, "DefaultSetPointStepDown", new Dictionary<int, string> { { 0, Serializer.Serialize((HVACMode)mode) } });
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Base first, so the Mixed flags, heating/cooling mode, HVAC mode, unit and status
            // setpoint are all applied before the ATC keys below.
            base.ApplyProperties(properties);
            if (properties.Properties.ContainsKey("SetPointModeAtc"))
                IsSetpoint = Serializer.Deserialize<bool>(properties.Properties["SetPointModeAtc"]);

            if (properties.Properties.ContainsKey("DefaultComfortSetpoint"))
                DefaultComfortSetPoint = Serializer.Deserialize<double>(properties.Properties["DefaultComfortSetpoint"]);

            if (properties.Properties.ContainsKey("DefaultStandbySetpoint"))
                DefaultStandBySetPoint = Serializer.Deserialize<double>(properties.Properties["DefaultStandbySetpoint"]);

            if (properties.Properties.ContainsKey("DefaultEcoSetpoint"))
                DefaultEcoSetPoint = Serializer.Deserialize<double>(properties.Properties["DefaultEcoSetpoint"]);

            if (properties.Properties.ContainsKey("DefaultProtectionSetpoint"))
                DefaultProtectionSetPoint = Serializer.Deserialize<double>(properties.Properties["DefaultProtectionSetpoint"]);
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // Passes through to the empty override in HeatAndCoolThermostatActionViewModel, so
            // metadata changes nothing here.
            base.ApplyProperties(metadata);
        }
    }
}
