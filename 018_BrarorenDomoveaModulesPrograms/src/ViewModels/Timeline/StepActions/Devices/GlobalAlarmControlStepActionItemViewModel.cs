/*
 * Adds nothing of its own: global alarm control devices reuse SecurityStepActionItemViewModel,
 * whose constructor builds the zone-aware action when the device type is GlobalAlarmControl.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public class GlobalAlarmControlStepActionItemViewModel : SecurityStepActionItemViewModel
    {
        /// <summary>
        /// Arguments go unchanged through the security base, where the base chain checks for nulls
        /// and maps the type to the Security category.
        /// </summary>
        public GlobalAlarmControlStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService) 
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
        }
    }
}
