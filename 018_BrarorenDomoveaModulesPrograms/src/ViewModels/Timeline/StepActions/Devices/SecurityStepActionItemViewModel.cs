/*
 * Turns alarm and security step actions into readable text. For GlobalAlarmControl devices, the
 * constructor also builds a GlobalAlarmControlActionViewModel, which supplies zone names when a
 * group target is described. GetDescription handles three action names. Whenever it ends up with
 * an empty string, because the name is unknown, the parameters are malformed or no zone matches,
 * it returns the base "name - parameters" text.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public class SecurityStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// This field is assigned only for GlobalAlarmControl devices and stays null for every
        /// other device type.
        /// </summary>
        private readonly GlobalAlarmControlActionViewModel m_GlobalAlarmControlAction;

        public SecurityStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService) 
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            if (device.DeviceType == DeviceType.GlobalAlarmControl)
            {
                m_GlobalAlarmControlAction = new GlobalAlarmControlActionViewModel(device.Urn, device.Name);
                m_GlobalAlarmControlAction.ApplyProperties(device.Metadatas);
            }
        }

        protected override string GetDescription()
        {
            var description = string.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "SetAlarmTarget":
                    // A parameter of "1" shows the "on" alarm label, and any other value shows the
                    // "off" label.
                    description = StepActionInfos.Parameters == "1" ? DevicesResources.ActionAlarmLabelOn : DevicesResources.ActionAlarmLabelOff;
                    break;

                case "TurnOnOff":
                    // old parameter value for sabotage switch
                    description = StepActionInfos.Parameters == "1" ? DevicesResources.OldAlarmActionOn : DevicesResources.OldAlarmActionOff;
                    break;

                case "SetAlarmGroupTarget":
                    // Alarm devices carry a plain on/off parameter, while other devices encode a
                    // zone and a state.
                    if (DeviceInfos.DeviceType == DeviceType.Alarm)
                    {
                        description = StepActionInfos.Parameters == "1" ? DevicesResources.ActionAlarmLabelOn : DevicesResources.ActionAlarmLabelOff;
                    }
                    else
                    {
                        // The expected form is "zoneId|state". For example, "3|1" gives the start
                        // label for zone 3 and "3|0" gives the stop label.
                        var parameters = StepActionInfos.Parameters.Split('|');

                        // Any input that does not split into exactly two parts leaves the
                        // description empty, which leads to the base fallback.
                        if (parameters.Length == 2)
                        {
                            int zoneId;
                            if (int.TryParse(parameters[0], out zoneId))
                            {
                                // If several zones share the same id, the first one wins. A
                                // non-matching id leaves the description empty.
                                var zone = m_GlobalAlarmControlAction.Zones.FirstOrDefault(z => z.ZoneId == zoneId);

                                if (zone != null)
                                {
                                    description = string.Format(parameters[1] == "1" ? DevicesResources.ActionStartAlarmZone : DevicesResources.ActionStopAlarmZone, zone.Name);
                                }
                            }
                        }
                    }

                    break;
            }

            // Every path that produced no text, including unknown action names, ends up here.
            if (string.IsNullOrEmpty(description))
            {
                return base.GetDescription();
            }

            return description;
        }
    }
}
