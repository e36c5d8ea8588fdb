using System;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions
{
    /// <summary>
    /// Wrapper for a GroupStepActionItem to suit ViewModel needs
    /// </summary>
    public class GroupStepActionItemViewModel : StepActionViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="group">Structure associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public GroupStepActionItemViewModel(GroupItem group, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(group, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // Groups are always placed in the Structure category, whatever their members are.
            this.Category = DeviceCategory.Structure;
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
                // A group reuses the light on/off wording; only the exact string "1" means on.
                case "SetTarget":
                    if (StepActionInfos.Parameters == "1") { description = DevicesResources.ActionLightOn; }
                    else { description = DevicesResources.ActionLightOff; }
                    break;

                // Open, Close and Stop use the shutter wording and ignore their parameter.
                case "Open":
                    description = DevicesResources.ActionShutterOpen;
                    break;

                case "Close":
                    description = DevicesResources.ActionShutterClose;
                    break;

                case "Stop":
                    description = DevicesResources.ActionShutterStop;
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
