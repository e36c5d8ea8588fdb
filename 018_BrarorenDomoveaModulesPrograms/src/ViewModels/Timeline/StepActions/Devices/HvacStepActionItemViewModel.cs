/*
 * Builds the text shown on the programme timeline for an HVAC step action. It picks a localized
 * string from the action name and its Parameters string, and falls back to the base description
 * when no case produces text. The constructor only forwards its arguments to the base class, so
 * all the logic sits in GetDescription. For set points, the temperature is converted for the unit
 * named in the device's metadata and then formatted with a C or F suffix.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on hvac
    /// </summary>
    public class HvacStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HvacStepActionItemViewModel" /> class. 
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public HvacStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
        }

        #region DeviceStepActionItemViewModelBase
        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            // This starts empty so that any branch that sets nothing ends in the base description
            // at the return. That covers an unknown action name, a parameter that does not parse,
            // and a value that matches no case.
            string actionDescription = string.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "SetPriorityStateTarget":
                    // Only the exact string "0" gives the auto mode text. Any other value,
                    // including an empty string, gives the stop mode text.
                    if (StepActionInfos.Parameters != "0") { actionDescription = DevicesResources.StopMode; }
                    else { actionDescription = DevicesResources.AutoMode; }
                    break;
                case "Derogate":
                    actionDescription = DevicesResources.RethrowMode;
                    break;
                case "SetTarget":
                    // Only the exact string "1" reads as on. Every other value reads as off.
                    if (StepActionInfos.Parameters == "1") { actionDescription = DevicesResources.ActionLightOn; }
                    else { actionDescription = DevicesResources.ActionLightOff; }
                    break;
                case "SetTargetMode":
                    int targetMode;
                    // A non-numeric parameter breaks out with the description still empty, so the
                    // base description is used.
                    if (!int.TryParse(StepActionInfos.Parameters, out targetMode)) { break; }
                    // Values outside 1 to 4 match no case and also fall back to the base
                    // description.
                    switch (targetMode)
                    {
                        // 1  = OnOffControlMode.Comfort
                        case 1:
                            actionDescription = DevicesResources.ActionSetComfortMode;
                            break;
                        // 2  = OnOffControlMode.Reduced
                        case 2:
                            actionDescription = DevicesResources.ActionSetReducedMode;
                            break;
                        // 3  = OnOffControlMode.Economy
                        case 3:
                            actionDescription = DevicesResources.ActionSetEconomyMode;
                            break;
                        // 4  = OnOffControlMode.BuildingProtection
                        case 4:
                            actionDescription = DevicesResources.ActionSetBuildingProtectionMode;
                            break;
                    }
                    break;
                case "SetHeatingCoolingMode":
                    int heatingCoolingMode;
                    if (!int.TryParse(StepActionInfos.Parameters, out heatingCoolingMode)) { break; }
                    // Only 0 and 1 are handled; any other number falls back to the base
                    // description.
                    switch (heatingCoolingMode)
                    {
                        // 0 = HVAC Cooling
                        case 0:
                            actionDescription = DevicesResources.ActionCoolingModeLabel;
                            break;
                        // 1 = HVAC Heating
                        case 1:
                            actionDescription = DevicesResources.ActionHeatingModeLabel;
                            break;
                    }
                    break;
                case "SetTargetComfortSetpoint":
                    // Parameters is expected to hold two fields separated by '|', and only the
                    // second field is read. For example, "x|21.5" yields 21.5. Split is called
                    // directly, so Parameters must not be null here.
                    var splittedParameters = StepActionInfos.Parameters.Split('|');
                    // Any other field count falls back to the base description, for example "21.5"
                    // alone or "a|b|c".
                    if (splittedParameters.Length != 2) { break; }
                    double targetTemp;
                    // The single-argument double.TryParse uses the current culture, so the decimal
                    // separator in the stored value must match it.
                    if (double.TryParse(splittedParameters[1], out targetTemp))
                    {
                        var temperatureUnit = TemperatureUnits.Celcius;
                        // The unit name comes from the device's "TemperatureUnit" metadata entry
                        // and is parsed by name into TemperatureUnits.
                        var temperatureUnitText = DeviceInfos.Metadatas.GetMetadataValue("TemperatureUnit");
                        Enum.TryParse(temperatureUnitText, out temperatureUnit);
                        // The parsed value goes through TemperatureHelper for the chosen unit
                        // before GetFormatedValue shapes it for display.
                        targetTemp = TemperatureHelper.GetConvertedTemperatureValue(targetTemp, temperatureUnit);
                        // The suffix is "C" only for Celcius; every other unit value prints "F".
                        actionDescription = string.Format(DevicesResources.ActionHvacSetPointValue,
                            TemperatureHelper.GetFormatedValue(targetTemp),
                            temperatureUnit == TemperatureUnits.Celcius ? "C" : "F");
                    }
                    break;
            }

            // Any branch that left the text empty delegates to the base description.
            return string.IsNullOrEmpty(actionDescription) ? base.GetDescription() : actionDescription;
        }
        #endregion
    }
}
