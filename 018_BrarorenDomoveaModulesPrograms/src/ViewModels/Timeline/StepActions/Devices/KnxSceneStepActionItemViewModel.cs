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
    /// View model for step action on KnxScene
    /// </summary>
    public class KnxSceneStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KnxSceneStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public KnxSceneStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
        }

        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            // Only "Launch" gets a scene-specific label; any parameter it carries is not shown.
            string description;
            switch (StepActionInfos.ActionName)
            {
                case "Launch":
                    description = DevicesResources.ActionSceneLaunch;
                    break;

                default:
                    // Every other action name uses the general description from the base class.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
