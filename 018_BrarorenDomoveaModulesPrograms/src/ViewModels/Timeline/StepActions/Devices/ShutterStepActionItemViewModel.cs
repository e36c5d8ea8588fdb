/*
 * Builds the timeline text for a shutter step action. The constructor always creates a
 * position/inclination view model from the device. Depending on the device type, it also creates
 * at most one weather comfort view model, each with the device metadata applied. GetDescription
 * switches on the action name. Fixed actions map to resource strings, and inclination is formatted
 * as a percentage or converted to degrees depending on the position mode. Sun tracking per front
 * looks up the front's name in whichever weather comfort view model exists.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Unity;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on shutter
    /// </summary>
    public class ShutterStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        #region Fields
        /// <summary>
        /// The device type is kept so that GetDescription can choose which weather comfort view
        /// model to read front names from.
        /// </summary>
        private readonly DeviceType m_deviceType;
        /// <summary>
        /// This is always created. Its Mode decides both the unit and whether the inclination value
        /// is converted.
        /// </summary>
        private readonly PositionAndInclinationActionViewModel m_PositionAndInclinationAction;
        /// <summary>
        /// This is set only when the device type is Somfy and stays null otherwise.
        /// </summary>
        private readonly WeatherComfortActionViewModel m_WeatherComfortAction;
        /// <summary>
        /// This is set only when the device type is YKK531 and stays null otherwise.
        /// </summary>
        private readonly WeatherComfort531ActionViewModel m_WeatherComfort531Action;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ShutterStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public ShutterStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            m_PositionAndInclinationAction = new PositionAndInclinationActionViewModel(device.Urn, device.DeviceType);
            m_PositionAndInclinationAction.ApplyProperties(device.Metadatas);
            m_deviceType = device.DeviceType;
            // Any other device type creates neither weather comfort view model.
            switch (m_deviceType)
            {
                case DeviceType.Somfy:
                    m_WeatherComfortAction = new WeatherComfortActionViewModel(device.Urn);
                    m_WeatherComfortAction.ApplyProperties(device.Metadatas);
                    break;

                case DeviceType.YKK531:
                    m_WeatherComfort531Action = new WeatherComfort531ActionViewModel(device.Urn);
                    m_WeatherComfort531Action.ApplyProperties(device.Metadatas);
                    break;
            }
        }

        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            string description;
            switch (StepActionInfos.ActionName)
            {
                case "Open":
                    description = DevicesResources.ActionShutterOpen;
                    break;

                case "Close":
                    description = DevicesResources.ActionShutterClose;
                    break;

                case "Stop":
                    description = DevicesResources.ActionShutterStop;
                    break;

                case "SetPositionTarget":
                    // The position parameter is inserted as stored, without parsing.
                    description = string.Format(DevicesResources.ShutterPositionValue, StepActionInfos.Parameters);
                    break;

                case "SetInclinationTarget":
                    // The degree sign is used only in FineTuningPercentageMode, because that is
                    // the mode in which the value is converted to an angle below. Every other mode
                    // shows a percent sign.
                    string unit = m_PositionAndInclinationAction.Mode != PositionInclinationMode.FineTuningPercentageMode ? "%" : "°";
                    // If parsing fails, double.TryParse sets the out value to 0, so 0 is what gets
                    // formatted.
                    double inclinationValue = double.NaN;
                    if (double.TryParse(StepActionInfos.Parameters, out inclinationValue))
                    {
                        // In fine-tuning mode, the stored percentage is mapped onto 0 to 180
                        // degrees. For example, 50 becomes 180 × 50 / 100 = 90, and 100 becomes
                        // 180. In other modes the parsed number is shown unchanged.
                        if (m_PositionAndInclinationAction.Mode == PositionInclinationMode.FineTuningPercentageMode)
                        {
                            // Percentage to angle value
                            inclinationValue = 180.0 * inclinationValue / 100.0;
                        }
                    }
                    // The format receives the value and the unit chosen above.
                    description = string.Format(DevicesResources.ShutterInclinationValue, inclinationValue, unit);
                    break;

                case "SetShutterAutomationActivation":
                    // Only the exact string "1" means on here and in the other toggle cases below.
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.SetShutterAutomationActivationOn; }
                    else { description = DevicesResources.SetShutterAutomationActivationOff; }
                    break;

                case "SetWeatherComfort":
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.SetWeatherComfortOn; }
                    else { description = DevicesResources.SetWeatherComfortOff; }
                    break;

                case "SetSunTrackingOnFront1":
                    // The front name stays empty for device types other than Somfy and YKK531, so
                    // the text is formatted with an empty name.
                    string frontname = string.Empty;
                    switch (m_deviceType)
                    {
                        case DeviceType.Somfy:
                            // If the stored name still equals the view model's default
                            // placeholder, the localized default front name is shown; otherwise
                            // the custom name is shown.
                            frontname = m_WeatherComfortAction.Front1Name == m_WeatherComfortAction.DefaultValueForCustomFrontName1 ? DevicesResources.DefaultFrontName1 : m_WeatherComfortAction.Front1Name;
                            break;

                        case DeviceType.YKK531:
                            frontname = m_WeatherComfort531Action.Front1Name == m_WeatherComfort531Action.DefaultValueForCustomFrontName1 ? DevicesResources.DefaultFrontName1 : m_WeatherComfort531Action.Front1Name;
                            break;
                    }

                    // The same front name fills both the on and off formats, and the parameter
                    // chooses which one.
                    description = StepActionInfos.Parameters == "1" ? string.Format(DevicesResources.SetSunTrackingOnFrontOn, frontname) : string.Format(DevicesResources.SetSunTrackingOnFrontOff, frontname);
                    break;

                case "SetSunTrackingOnFront2":
                    // This follows the same lookup as front 1, using the front 2 name and default.
                    string frontname2 = string.Empty;
                    switch (m_deviceType)
                    {
                        case DeviceType.Somfy:
                           frontname2 = m_WeatherComfortAction.Front2Name == m_WeatherComfortAction.DefaultValueForCustomFrontName2 ? DevicesResources.DefaultFrontName2 : m_WeatherComfortAction.Front2Name;
                            break;

                        case DeviceType.YKK531:
                            frontname2 = m_WeatherComfort531Action.Front2Name == m_WeatherComfort531Action.DefaultValueForCustomFrontName2 ? DevicesResources.DefaultFrontName2 : m_WeatherComfort531Action.Front2Name;
                            break;
                    }

                    description = StepActionInfos.Parameters == "1" ? string.Format(DevicesResources.SetSunTrackingOnFrontOn, frontname2) : string.Format(DevicesResources.SetSunTrackingOnFrontOff, frontname2);
                    break;

                case "SetSunTrackingOnFront3":
                    // This follows the same lookup as front 1, using the front 3 name and default.
                    string frontname3 = string.Empty;
                    switch (m_deviceType)
                    {
                        case DeviceType.Somfy:
                            frontname3 = m_WeatherComfortAction.Front3Name == m_WeatherComfortAction.DefaultValueForCustomFrontName3 ? DevicesResources.DefaultFrontName3 : m_WeatherComfortAction.Front3Name;
                            break;

                        case DeviceType.YKK531:
                            frontname3 = m_WeatherComfort531Action.Front3Name == m_WeatherComfort531Action.DefaultValueForCustomFrontName3 ? DevicesResources.DefaultFrontName3 : m_WeatherComfort531Action.Front3Name;
                            break;
                    }

                    description = StepActionInfos.Parameters == "1" ? string.Format(DevicesResources.SetSunTrackingOnFrontOn, frontname3) : string.Format(DevicesResources.SetSunTrackingOnFrontOff, frontname3);
                    break;

                case "SetSunTrackingOnFront4":
                    // This follows the same lookup as front 1, using the front 4 name and default.
                    string frontname4 = string.Empty;
                    switch (m_deviceType)
                    {
                        case DeviceType.Somfy:
                            frontname4 = m_WeatherComfortAction.Front4Name == m_WeatherComfortAction.DefaultValueForCustomFrontName4 ? DevicesResources.DefaultFrontName4 : m_WeatherComfortAction.Front4Name;
                            break;

                        case DeviceType.YKK531:
                            frontname4 = m_WeatherComfort531Action.Front4Name == m_WeatherComfort531Action.DefaultValueForCustomFrontName4 ? DevicesResources.DefaultFrontName4 : m_WeatherComfort531Action.Front4Name;
                            break;
                    }

                    description = StepActionInfos.Parameters == "1" ? string.Format(DevicesResources.SetSunTrackingOnFrontOn, frontname4) : string.Format(DevicesResources.SetSunTrackingOnFrontOff, frontname4);
                    break;

                case "SetSunTracking":
                    // This is the global sun tracking toggle, with no front name.
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.SetSunTrackingOn; }
                    else { description = DevicesResources.SetSunTrackingOff; }
                    break;

                case "SetPresenceAbsence":
                    // "1" gives the presence text; anything else gives absence.
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.SetPresence; }
                    else { description = DevicesResources.SetAbsence; }
                    break;

                default:
                    // Action names not listed here are described by the base class.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
