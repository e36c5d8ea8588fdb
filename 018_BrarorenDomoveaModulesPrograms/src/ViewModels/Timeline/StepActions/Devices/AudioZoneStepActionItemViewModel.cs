using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on audio
    /// </summary>
    public class AudioZoneStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AudioZoneStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public AudioZoneStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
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
                    // Audio zones reuse the light on/off wording; only the exact string "1" means
                    // on.
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.ActionLightOn; }
                    else { description = DevicesResources.ActionLightOff; }
                    break;

                case "SetMute":
                    // Only "1" means muted; any other value, including an empty one, reads as
                    // unmuted.
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.ActionAudioZoneMuted; }
                    else { description = DevicesResources.ActionAudioZoneUnmuted; }
                    break;

                case "SetVolumeTarget":
                    // The volume parameter is shown as stored, with no parsing or range check.
                    description = string.Format(DevicesResources.ActionSetVolume, StepActionInfos.Parameters);
                    break;

                default:
                    // Any other action name falls back to the base description.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
