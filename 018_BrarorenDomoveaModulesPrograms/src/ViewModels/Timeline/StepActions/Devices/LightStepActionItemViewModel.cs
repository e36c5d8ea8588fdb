/*
 * Builds the timeline text for a light step action. The constructor creates an
 * OnOffActionViewModel from the device's URN and type and applies the device metadata to it.
 * On/off steps then read that view model's labels instead of fixed resource strings. Dimming, RGB
 * channel and preset actions put the raw Parameters string into a localized format. Any other
 * action name falls back to the base description.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on light
    /// </summary>
    public class LightStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        #region Fields
        /// <summary>
        /// This is created once in the constructor. It is read only by GetDescription, for the
        /// SetTarget labels.
        /// </summary>
        private readonly OnOffActionViewModel m_OnOffAction;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public LightStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // The device URN and type identify the on/off view model, and the device metadata is
            // applied to it on the next line. GetDescription later reads its OnLabel and OffLabel.
            m_OnOffAction = new OnOffActionViewModel(device.Urn, device.DeviceType);
            m_OnOffAction.ApplyProperties(device.Metadatas);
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
                case "SetTarget":
                    // Only the exact string "1" selects OnLabel; any other value, including empty,
                    // selects OffLabel.
                    if (StepActionInfos.Parameters == "1") { description = m_OnOffAction.OnLabel; }
                    else { description = m_OnOffAction.OffLabel; }
                    break;
                case "SetLoadLevelTarget":
                    // The parameter is not parsed or checked. For example, "40" is inserted into
                    // the dimming text exactly as stored.
                    description = string.Format(DevicesResources.SetLightDimmingValue, StepActionInfos.Parameters);
                    break;
                case "SetRedValueTarget":
                    // Each colour channel inserts its raw parameter the same way, without range
                    // checks.
                    description = string.Format(DevicesResources.RgbSetRedColor, StepActionInfos.Parameters);
                    break;
                case "SetGreenValueTarget":
                    description = string.Format(DevicesResources.RgbSetGreenColor, StepActionInfos.Parameters);
                    break;
                case "SetBlueValueTarget":
                    description = string.Format(DevicesResources.RgbSetBlueColor, StepActionInfos.Parameters);
                    break;
                case "PlayPreset":
                    // The preset identifier is inserted as stored, with no lookup.
                    description = string.Format(DevicesResources.RgbPlayPreset, StepActionInfos.Parameters);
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
