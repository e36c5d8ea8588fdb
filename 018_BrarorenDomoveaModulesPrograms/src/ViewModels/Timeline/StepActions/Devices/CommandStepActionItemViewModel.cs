/*
 * Builds the timeline row for command devices (push buttons and air switches). Each device type
 * gets its own action view model, and that model's labels turn the step's action name and
 * parameter into display text. The constructor rejects every other device type, then creates the
 * matching action and configures it from the device metadata. GetDescription casts the action back
 * to the type its action name expects, and falls back to the base text when the action name is not
 * recognised.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Pulse;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public class CommandStepActionItemViewModel: DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// Holds a PushButtonOnOffActionViewModel for push buttons or a PulseActionViewModel for
        /// air switches, and is assigned only in the constructor.
        /// </summary>
        DeviceActionViewModelBase m_Action;

        public CommandStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // The base constructors have already run at this point, so
            // DeviceStepActionItemViewModelBase has mapped the type to a category. Because this
            // guard comes first, the switch below always assigns m_Action.
            if (device.DeviceType != DeviceType.PushButton && device.DeviceType != DeviceType.AirSwitch) throw new InvalidOperationException("Bad device type for a CommandStepActionItemViewModel");

            switch (device.DeviceType)
            {
                case DeviceType.PushButton:
                    m_Action = new PushButtonOnOffActionViewModel(device.Urn);
                    // Metadata is applied right after creation so the action's labels are
                    // configured before GetDescription reads them.
                    m_Action.ApplyProperties(device.Metadatas);
                    break;
                case DeviceType.AirSwitch:
                    m_Action = new PulseActionViewModel(device.Urn);
                    m_Action.ApplyProperties(device.Metadatas);
                    break;
            }
        }

        protected override string GetDescription()
        {
            var description = String.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "SetTarget":
                    var pushButtonOnOffAction = m_Action as PushButtonOnOffActionViewModel;
                    if (pushButtonOnOffAction != null)
                    {
                        // A parameter of exactly "1" selects OnLabel, and any other value,
                        // including "0" or null, selects OffLabel.
                        description = (StepActionInfos.Parameters == "1") ? pushButtonOnOffAction.OnLabel : pushButtonOnOffAction.OffLabel;
                    }
                    break;
                case "Pulse":
                    var pulseAction = m_Action as PulseActionViewModel;
                    if (pulseAction != null)
                    {
                        // A pulse has a single label, so the step's parameters are not consulted.
                        description = pulseAction.OnLabel;
                    }
                    break;
                default:
                    // Any other action name uses the base "ActionName - Parameters" text.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
