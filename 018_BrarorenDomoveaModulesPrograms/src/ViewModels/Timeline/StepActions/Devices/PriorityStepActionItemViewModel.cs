/*
 * Describes priority step actions using the begin and end labels of a PriorityActionViewModel that
 * is configured from the device metadata. The "SetPriorityStateTarget" action chooses between the
 * two labels based on its parameter. Every other action name falls back to the base "name -
 * parameters" text.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Priority;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public class PriorityStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        /// <summary>
        /// This action is created once per row from the device Urn and is used only as a source of
        /// labels.
        /// </summary>
        private readonly PriorityActionViewModel m_PriorityAction;

        public PriorityStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate,
            ITimeProgrammationWrapperService timeProgrammationWrapperService,
            IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            m_PriorityAction = new PriorityActionViewModel(device.Urn);
            m_PriorityAction.ApplyProperties(device.Metadatas);
        }

        protected override string GetDescription()
        {
            var description = String.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "SetPriorityStateTarget":
                    // For example, a parameter of "1" shows BeginPriorityLabel, while "0" or any
                    // other value shows EndPriorityLabel.
                    description = StepActionInfos.Parameters == "1" ? m_PriorityAction.BeginPriorityLabel : m_PriorityAction.EndPriorityLabel;

                    break;
                default:
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
